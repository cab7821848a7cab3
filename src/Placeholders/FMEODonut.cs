// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEODonut
	{
		public void AddInnerBoundaryAsCurve(IFMEOCurve innerBoundary) { throw new NotImplementedException(); }
		public void AddInnerBoundaryAsSimpleArea(IFMEOSimpleArea innerBoundary) { throw new NotImplementedException(); }
		public IFMEOCurve GetInnerBoundaryAsCurveAt(uint index) { throw new NotImplementedException(); }
		public IFMEOSimpleArea GetInnerBoundaryAsSimpleAreaAt(uint index) { throw new NotImplementedException(); }
		public IFMEOSimpleAreaIterator GetIterator() { throw new NotImplementedException(); }
		public int NoOfInnerBoundaries { get { throw new NotImplementedException(); } }
		public IFMEOCurve OuterBoundaryAsCurve { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public IFMEOSimpleArea OuterBoundaryAsSimpleArea { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public IFMEOCurve RemoveLastInnerBoundaryAsCurve() { throw new NotImplementedException(); }
		public IFMEOSimpleArea RemoveLastInnerBoundaryAsSimpleArea() { throw new NotImplementedException(); }
	}
}
