// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOCompositeSurface
	{
		public void AppendPart(IFMEOSurface surface) { throw new NotImplementedException(); }
		public IFMEOSurfaceIterator GetIterator() { throw new NotImplementedException(); }
		public IFMEOSurface GetPartAt(uint index) { throw new NotImplementedException(); }
		public uint NumParts() { throw new NotImplementedException(); }
		public IFMEOSurface RemoveEndPart() { throw new NotImplementedException(); }
		public void ResolvePartDefaults() { throw new NotImplementedException(); }
		public IFMEOSimpleSurfaceIterator SimpleSurfaceIterator { get { throw new NotImplementedException(); } }
	}
}
