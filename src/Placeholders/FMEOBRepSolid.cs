// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOBRepSolid
	{
		public void AddInnerSurface(IFMEOSurface innerSurface) { throw new NotImplementedException(); }
		public IFMEOSurface GetInnerSurfaceAt(uint index) { throw new NotImplementedException(); }
		public IFMEOSurfaceIterator GetIterator() { throw new NotImplementedException(); }
		public int NumInnerSurfaces() { throw new NotImplementedException(); }
		public IFMEOSurface OuterSurface { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public IFMEOSurface RemoveLastInnerSurface() { throw new NotImplementedException(); }
	}
}
