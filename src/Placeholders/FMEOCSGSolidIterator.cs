// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOCSGSolidIterator
	{
		public FMEOCSGBooleanOperator GetOperator() { throw new NotImplementedException(); }
		public IFMEOSolid GetPart() { throw new NotImplementedException(); }
		public bool IsBranch() { throw new NotImplementedException(); }
		public bool IsLeftLeaf() { throw new NotImplementedException(); }
		public bool IsRightLeaf() { throw new NotImplementedException(); }
		public bool Next() { throw new NotImplementedException(); }
		public void Reset() { throw new NotImplementedException(); }
	}
}
