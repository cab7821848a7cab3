// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOMultiSurface
	{
		public void AppendPart(IFMEOSurface surface) { throw new NotImplementedException(); }
		public void AppendParts(IFMEOMultiSurface multiSurface) { throw new NotImplementedException(); }
		public IFMEOMultiCurve AsWireframe { get { throw new NotImplementedException(); } }
		public IFMEOSurfaceIterator GetIterator() { throw new NotImplementedException(); }
		public IFMEOSurface GetPartAt(uint index) { throw new NotImplementedException(); }
		public uint NumParts() { throw new NotImplementedException(); }
		public IFMEOSurface RemoveLastPart() { throw new NotImplementedException(); }
	}
}
