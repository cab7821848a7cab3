// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOGeometryTools
	{
		public IFMEOCurve AppendCurve(IFMEOCurve startCurve, IFMEOCurve endCurve) { throw new NotImplementedException(); }
		public IFMEOArc CloseArcAsEllipse(IFMEOArc arc) { throw new NotImplementedException(); }
		public IFMEOCurve CloseCurve(IFMEOCurve curve) { throw new NotImplementedException(); }
		public IFMEOCurve CloseCurve3D(IFMEOCurve curve, FMEOCloseCurve3D mode) { throw new NotImplementedException(); }
		public IFMEOLine ConvertToLine(IFMEOCurve curve) { throw new NotImplementedException(); }
		public IFMEOArc CreateArcBy3Points(IFMEOPoint startPoint, IFMEOPoint midPoint, IFMEOPoint endPoint) { throw new NotImplementedException(); }
		public IFMEOArc CreateArcByBulge(IFMEOPoint startPoint, IFMEOPoint endPoint, double bulgeAngle) { throw new NotImplementedException(); }
		public IFMEOArc CreateArcByCenterPoint(IFMEOPoint centerPoint, double rotation, double primaryRadius, double secondaryRadius, double startAngle, double sweepAngle) { throw new NotImplementedException(); }
		public IFMEOArc CreateArcByCenterPointSE(IFMEOPoint centerPoint, double rotation, double primaryRadius, double secondaryRadius, double startAngle, double sweepAngle, IFMEOPoint startPoint, IFMEOPoint endPoint) { throw new NotImplementedException(); }
		public IFMEOArc CreateArcByRadius(IFMEOPoint startPoint, IFMEOPoint endPoint, double radius, Boolean counterClockwise) { throw new NotImplementedException(); }
		public IFMEOArc CreateArcCopy(IFMEOArc arc) { throw new NotImplementedException(); }
		public IFMEOArea CreateAreaCopy(IFMEOArea area) { throw new NotImplementedException(); }
		public IFMEOCurve CreateCurveCopy(IFMEOCurve curve) { throw new NotImplementedException(); }
		public IFMEODonut CreateDonutByCurve(IFMEOCurve outerBoundary) { throw new NotImplementedException(); }
		public IFMEODonut CreateDonutBySimpleArea(IFMEOSimpleArea outerBoundary) { throw new NotImplementedException(); }
		public IFMEODonut CreateDonutCopy(IFMEODonut donut) { throw new NotImplementedException(); }
		public IFMEOEllipse CreateEllipseByArc(IFMEOArc boundary) { throw new NotImplementedException(); }
		public IFMEOEllipse CreateEllipseByCenterPoint(IFMEOPoint centerPoint, double primaryRadius, double secondaryRadius, double rotation, FMEOOrientationRule orientation) { throw new NotImplementedException(); }
		public IFMEOEllipse CreateEllipseCopy(IFMEOEllipse ellipse) { throw new NotImplementedException(); }
		public IFMEOLine CreateLine() { throw new NotImplementedException(); }
		public IFMEOLine CreateLineCopy(IFMEOLine line) { throw new NotImplementedException(); }
		public IFMEOLine CreateLineWithDimension(Boolean is3D) { throw new NotImplementedException(); }
		public IFMEOLine CreateLineXY(uint noOfPoints, double[] xCoords, double[] yCoords) { throw new NotImplementedException(); }
		public IFMEOLine CreateLineXYZ(uint noOfPoints, double[] xCoords, double[] yCoords, double[] zCoords) { throw new NotImplementedException(); }
		public IFMEOPath CreatePath() { throw new NotImplementedException(); }
		public IFMEOPath CreatePathCopy(IFMEOPath path) { throw new NotImplementedException(); }
		public IFMEOPolygon CreatePolygonByCurve(IFMEOCurve boundary) { throw new NotImplementedException(); }
		public IFMEOPolygon CreatePolygonCopy(IFMEOPolygon polygon) { throw new NotImplementedException(); }
		public IFMEOSegment CreateSegmentCopy(IFMEOSegment segment) { throw new NotImplementedException(); }
		public IFMEOSimpleArea CreateSimpleAreaByCurve(IFMEOCurve boundary) { throw new NotImplementedException(); }
		public IFMEOSimpleArea CreateSimpleAreaCopy(IFMEOSimpleArea simpleArea) { throw new NotImplementedException(); }
		public IFMEOCurve ExtendToCurve(IFMEOCurve startCurve, IFMEOCurve endCurve) { throw new NotImplementedException(); }
		public IFMEOCurve ExtendToPoint(IFMEOCurve curve, IFMEOPoint point) { throw new NotImplementedException(); }
		public IFMEOCurve ExtendToPointXY(IFMEOCurve curve, double x, double y) { throw new NotImplementedException(); }
		public IFMEOCurve ExtendToPointXYZ(IFMEOCurve curve, double x, double y, double z) { throw new NotImplementedException(); }
		public IFMEOArea RefineArea(IFMEOArea sourceArea, uint refinementOptions) { throw new NotImplementedException(); }
		public IFMEOCurve RefineCurve(IFMEOCurve sourceCurve, uint refinementOptions) { throw new NotImplementedException(); }
		public IFMEOArc SetArcPrimaryRadius(IFMEOArc arc, double primaryRadius) { throw new NotImplementedException(); }
		public IFMEOArc SetArcRotation(IFMEOArc arc, double rotation) { throw new NotImplementedException(); }
		public IFMEOArc SetArcSecondaryRadius(IFMEOArc arc, double secondaryRadius) { throw new NotImplementedException(); }
		public IFMEOArc SetArcSweepAngle(IFMEOArc arc, double sweepAngle) { throw new NotImplementedException(); }
	}
}
