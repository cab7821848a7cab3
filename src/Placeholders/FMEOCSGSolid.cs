// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOCSGSolid
	{
		public void AddOperatorAndSolid(FMEOCSGBooleanOperator op, IFMEOSolid solid) { throw new NotImplementedException(); }
		public IFMEOGeometry EvaluateCSG() { throw new NotImplementedException(); }
		public IFMEOCSGSolidIterator GetPreorderIterator() { throw new NotImplementedException(); }
		public IFMEOMultiSolid GetPrimitives() { throw new NotImplementedException(); }
	}
}
