// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOFace
	{
		public void AddInnerBoundaryCurve(IFMEOCurve innerBoundary, FMEOCloseCurve3D closeMode) { throw new NotImplementedException(); }
		public void AddInnerBoundarySimpleArea(IFMEOSimpleArea innerBoundary, FMEOCloseCurve3D closeMode) { throw new NotImplementedException(); }
		public IFMEOArea AsArea { get { throw new NotImplementedException(); } }
		public IFMEOArea AsAreaInLocalCoordinates { get { throw new NotImplementedException(); } }
		public bool HasTransformationMatrix() { throw new NotImplementedException(); }
		public bool IsConvex() { throw new NotImplementedException(); }
		public FMEOCoord3D Normal { get { throw new NotImplementedException(); } }
		public void SetArea(IFMEOArea area, FMEOCloseCurve3D closeMode) { throw new NotImplementedException(); }
		public double[,] TransformationMatrix { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	}
}
