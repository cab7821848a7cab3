// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOMultiSolid
	{
		public void AppendPart(IFMEOSolid solid) { throw new NotImplementedException(); }
		public void AppendParts(IFMEOMultiSolid multiSolid) { throw new NotImplementedException(); }
		public IFMEOMultiCurve AsWireframe { get { throw new NotImplementedException(); } }
		public IFMEOSolidIterator GetIterator() { throw new NotImplementedException(); }
		public IFMEOSolid GetPartAt(uint index) { throw new NotImplementedException(); }
		public uint NumParts() { throw new NotImplementedException(); }
		public IFMEOSolid RemoveLastPart() { throw new NotImplementedException(); }
	}
}
