// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOCompositeSolid
	{
		public void AppendPart(IFMEOSimpleSolid solid) { throw new NotImplementedException(); }
		public IFMEOSimpleSolidIterator GetIterator() { throw new NotImplementedException(); }
		public IFMEOSimpleSolid GetPartAt(uint index) { throw new NotImplementedException(); }
		public uint NumParts() { throw new NotImplementedException(); }
		public IFMEOSimpleSolid RemoveEndPart() { throw new NotImplementedException(); }
	}
}
