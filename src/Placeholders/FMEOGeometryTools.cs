// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOGeometryTools
	{
		public IFMEOCurve AppendCurve(IFMEOCurve startCurve, IFMEOCurve endCurve) { throw new NotImplementedException(); }
		public IFMEOSurface ApplyTransformationToTextureCoordinates(IFMEOSurface surface, Boolean applyOnlyIfShearExists) { throw new NotImplementedException(); }
		public IFMEOArc CloseArcAsEllipse(IFMEOArc arc) { throw new NotImplementedException(); }
		public IFMEOCurve CloseCurve(IFMEOCurve curve) { throw new NotImplementedException(); }
		public IFMEOCurve CloseCurve3D(IFMEOCurve curve, FMEOCloseCurve3D mode) { throw new NotImplementedException(); }
		public IFMEOLine ConvertToLine(IFMEOCurve curve) { throw new NotImplementedException(); }
		public IFMEOAggregate CreateAggregate() { throw new NotImplementedException(); }
		public IFMEOAggregate CreateAggregateCopy(IFMEOAggregate aggregate) { throw new NotImplementedException(); }
		public IFMEOAppearance CreateAppearance() { throw new NotImplementedException(); }
		public IFMEOArc CreateArcBy3Points(IFMEOPoint startPoint, IFMEOPoint midPoint, IFMEOPoint endPoint) { throw new NotImplementedException(); }
		public IFMEOArc CreateArcByBulge(IFMEOPoint startPoint, IFMEOPoint endPoint, double bulgeAngle) { throw new NotImplementedException(); }
		public IFMEOArc CreateArcByCenterPoint(IFMEOPoint centerPoint, double rotation, double primaryRadius, double secondaryRadius, double startAngle, double sweepAngle) { throw new NotImplementedException(); }
		public IFMEOArc CreateArcByCenterPointSE(IFMEOPoint centerPoint, double rotation, double primaryRadius, double secondaryRadius, double startAngle, double sweepAngle, IFMEOPoint startPoint, IFMEOPoint endPoint) { throw new NotImplementedException(); }
		public IFMEOArc CreateArcByRadius(IFMEOPoint startPoint, IFMEOPoint endPoint, double radius, Boolean counterClockwise) { throw new NotImplementedException(); }
		public IFMEOArc CreateArcCopy(IFMEOArc arc) { throw new NotImplementedException(); }
		public IFMEOArea CreateAreaCopy(IFMEOArea area) { throw new NotImplementedException(); }
		public IFMEOBRepSolid CreateBRepSolidBySurface(IFMEOSurface outerSurface) { throw new NotImplementedException(); }
		public IFMEOBRepSolid CreateBRepSolidCopy(IFMEOBRepSolid bRepSolid) { throw new NotImplementedException(); }
		public IFMEOBox CreateBox() { throw new NotImplementedException(); }
		public IFMEOBox CreateBoxCopy(IFMEOBox box) { throw new NotImplementedException(); }
		public IFMEOBox CreateBoxXYZ(double minX, double minY, double minZ, double maxX, double maxY, double maxZ) { throw new NotImplementedException(); }
		public IFMEOBox CreateBoxXYZWithTransformationMatrix(double minX, double minY, double minZ, double maxX, double maxY, double maxZ, double[,] transformationMatrix) { throw new NotImplementedException(); }
		public IFMEOCSGSolid CreateCSGSolid(IFMEOSolid solid) { throw new NotImplementedException(); }
		public IFMEOCSGSolid CreateCSGSolidBySolidsAndOperator(IFMEOSolid solid1, FMEOCSGBooleanOperator op, IFMEOSolid solid2) { throw new NotImplementedException(); }
		public IFMEOCSGSolid CreateCSGSolidCopy(IFMEOCSGSolid csgSolid) { throw new NotImplementedException(); }
		public IFMEOCompositeSolid CreateCompositeSolid() { throw new NotImplementedException(); }
		public IFMEOCompositeSolid CreateCompositeSolidCopy(IFMEOCompositeSolid compositeSolid) { throw new NotImplementedException(); }
		public IFMEOCompositeSurface CreateCompositeSurface() { throw new NotImplementedException(); }
		public IFMEOCompositeSurface CreateCompositeSurfaceCopy(IFMEOCompositeSurface compositeSurface) { throw new NotImplementedException(); }
		public IFMEOCurve CreateCurveCopy(IFMEOCurve curve) { throw new NotImplementedException(); }
		public IFMEODonut CreateDonutByCurve(IFMEOCurve outerBoundary) { throw new NotImplementedException(); }
		public IFMEODonut CreateDonutBySimpleArea(IFMEOSimpleArea outerBoundary) { throw new NotImplementedException(); }
		public IFMEODonut CreateDonutCopy(IFMEODonut donut) { throw new NotImplementedException(); }
		public IFMEOEllipse CreateEllipseByArc(IFMEOArc boundary) { throw new NotImplementedException(); }
		public IFMEOEllipse CreateEllipseByCenterPoint(IFMEOPoint centerPoint, double primaryRadius, double secondaryRadius, double rotation, FMEOOrientationRule orientation) { throw new NotImplementedException(); }
		public IFMEOEllipse CreateEllipseCopy(IFMEOEllipse ellipse) { throw new NotImplementedException(); }
		public IFMEOExtrusion CreateExtrusionByFace(IFMEOFace face, double[] extrusionVector) { throw new NotImplementedException(); }
		public IFMEOExtrusion CreateExtrusionCopy(IFMEOExtrusion extrusion) { throw new NotImplementedException(); }
		public IFMEOFace CreateFaceByArea(IFMEOArea boundary, FMEOCloseCurve3D mode) { throw new NotImplementedException(); }
		public IFMEOFace CreateFaceByAreaWithTransformationMatrix(IFMEOArea boundary, FMEOCloseCurve3D mode, double[,] m) { throw new NotImplementedException(); }
		public IFMEOFace CreateFaceByLine(IFMEOLine boundary, FMEOCloseCurve3D mode) { throw new NotImplementedException(); }
		public IFMEOFace CreateFaceByLineWithTransformationMatrix(IFMEOLine boundary, FMEOCloseCurve3D mode, double[,] m) { throw new NotImplementedException(); }
		public IFMEOFace CreateFaceCopy(IFMEOFace face) { throw new NotImplementedException(); }
		public IFMEOFace CreateFaceXYZ(uint numPoints, double[] xCoords, double[] yCoords, double[] zCoords, FMEOCloseCurve3D mode) { throw new NotImplementedException(); }
		public IFMEOFace CreateFaceXYZWithTransformationMatrix(uint numPoints, double[] xCoords, double[] yCoords, double[] zCoords, FMEOCloseCurve3D mode, double[,] m) { throw new NotImplementedException(); }
		public IFMEOGeometry CreateGeometryCopy(IFMEOGeometry geometry) { throw new NotImplementedException(); }
		public IFMEOGeometry CreateGeometryFromXML(string geometryDef) { throw new NotImplementedException(); }
		public IFMEOLine CreateLine() { throw new NotImplementedException(); }
		public IFMEOLine CreateLineCopy(IFMEOLine line) { throw new NotImplementedException(); }
		public IFMEOLine CreateLineWithDimension(Boolean is3D) { throw new NotImplementedException(); }
		public IFMEOLine CreateLineXY(uint noOfPoints, double[] xCoords, double[] yCoords) { throw new NotImplementedException(); }
		public IFMEOLine CreateLineXYZ(uint noOfPoints, double[] xCoords, double[] yCoords, double[] zCoords) { throw new NotImplementedException(); }
		public IFMEOMesh CreateMesh() { throw new NotImplementedException(); }
		public IFMEOMesh CreateMeshCopy(IFMEOMesh fmeMesh) { throw new NotImplementedException(); }
		public IFMEOMultiArea CreateMultiArea() { throw new NotImplementedException(); }
		public IFMEOMultiArea CreateMultiAreaCopy(IFMEOMultiArea multiArea) { throw new NotImplementedException(); }
		public IFMEOMultiArea CreateMultiAreaFromAggregate(IFMEOAggregate aggregate) { throw new NotImplementedException(); }
		public IFMEOMultiCurve CreateMultiCurve() { throw new NotImplementedException(); }
		public IFMEOMultiCurve CreateMultiCurveCopy(IFMEOMultiCurve multiCurve) { throw new NotImplementedException(); }
		public IFMEOMultiCurve CreateMultiCurveFromAggregate(IFMEOAggregate aggregate) { throw new NotImplementedException(); }
		public IFMEOMultiPoint CreateMultiPoint() { throw new NotImplementedException(); }
		public IFMEOMultiPoint CreateMultiPointCopy(IFMEOMultiPoint multiPoint) { throw new NotImplementedException(); }
		public IFMEOMultiPoint CreateMultiPointFromAggregate(IFMEOAggregate aggregate) { throw new NotImplementedException(); }
		public IFMEOMultiSolid CreateMultiSolid() { throw new NotImplementedException(); }
		public IFMEOMultiSolid CreateMultiSolidCopy(IFMEOMultiSolid multiSolid) { throw new NotImplementedException(); }
		public IFMEOMultiSurface CreateMultiSurface() { throw new NotImplementedException(); }
		public IFMEOMultiSurface CreateMultiSurfaceCopy(IFMEOMultiSurface multiSurface) { throw new NotImplementedException(); }
		public IFMEOMultiText CreateMultiText() { throw new NotImplementedException(); }
		public IFMEOMultiText CreateMultiTextCopy(IFMEOMultiText multiText) { throw new NotImplementedException(); }
		public IFMEOMultiText CreateMultiTextFromAggregate(IFMEOAggregate aggregate) { throw new NotImplementedException(); }
		public IFMEONull CreateNull() { throw new NotImplementedException(); }
		public IFMEONull CreateNullCopy(IFMEONull fmeNull) { throw new NotImplementedException(); }
		public IFMEOPath CreatePath() { throw new NotImplementedException(); }
		public IFMEOPath CreatePathCopy(IFMEOPath path) { throw new NotImplementedException(); }
		public IFMEOPoint CreatePoint() { throw new NotImplementedException(); }
		public IFMEOPoint CreatePointCopy(IFMEOPoint point) { throw new NotImplementedException(); }
		public IFMEOPoint CreatePointXY(double x, double y) { throw new NotImplementedException(); }
		public IFMEOPoint CreatePointXYZ(double x, double y, double z) { throw new NotImplementedException(); }
		public IFMEOPolygon CreatePolygonByCurve(IFMEOCurve boundary) { throw new NotImplementedException(); }
		public IFMEOPolygon CreatePolygonCopy(IFMEOPolygon polygon) { throw new NotImplementedException(); }
		public IFMEORectangleFace CreateRectangleFace() { throw new NotImplementedException(); }
		public IFMEORectangleFace CreateRectangleFaceCopy(IFMEORectangleFace rectangle) { throw new NotImplementedException(); }
		public IFMEORectangleFace CreateRectangleFaceXYZ(double firstX, double firstY, double firstZ, double secondX, double secondY, double secondZ) { throw new NotImplementedException(); }
		public IFMEORectangleFace CreateRectangleFaceXYZWithTransformationMatrix(double firstX, double firstY, double firstZ, double secondX, double secondY, double secondZ, double[,] transformationMatrix) { throw new NotImplementedException(); }
		public IFMEOSegment CreateSegmentCopy(IFMEOSegment segment) { throw new NotImplementedException(); }
		public IFMEOSimpleArea CreateSimpleAreaByCurve(IFMEOCurve boundary) { throw new NotImplementedException(); }
		public IFMEOSimpleArea CreateSimpleAreaCopy(IFMEOSimpleArea simpleArea) { throw new NotImplementedException(); }
		public IFMEOSimpleSolid CreateSimpleSolidCopy(IFMEOSimpleSolid simpleSolid) { throw new NotImplementedException(); }
		public IFMEOSimpleSurface CreateSimpleSurfaceCopy(IFMEOSimpleSurface simpleSurface) { throw new NotImplementedException(); }
		public IFMEOSolid CreateSolidCopy(IFMEOSolid solid) { throw new NotImplementedException(); }
		public IFMEOSurface CreateSurfaceCopy(IFMEOSurface surface) { throw new NotImplementedException(); }
		public IFMEOText CreateTextByLocation(IFMEOGeometry location, string textString, double textSize, double textRotation) { throw new NotImplementedException(); }
		public IFMEOText CreateTextByLocationEncoded(IFMEOGeometry location, string textString, string textEncoding, double textSize, double textRotation) { throw new NotImplementedException(); }
		public IFMEOText CreateTextCopy(IFMEOText text) { throw new NotImplementedException(); }
		public IFMEOTexture CreateTexture() { throw new NotImplementedException(); }
		public IFMEOTriangleFan CreateTriangleFan() { throw new NotImplementedException(); }
		public IFMEOTriangleFan CreateTriangleFanCopy(IFMEOTriangleFan triangleFan) { throw new NotImplementedException(); }
		public IFMEOTriangleFan CreateTriangleFanXYZ(int numPoints, double[] xCoords, double[] yCoords, double[] zCoords) { throw new NotImplementedException(); }
		public IFMEOTriangleStrip CreateTriangleStrip() { throw new NotImplementedException(); }
		public IFMEOTriangleStrip CreateTriangleStripCopy(IFMEOTriangleStrip triangleStrip) { throw new NotImplementedException(); }
		public IFMEOTriangleStrip CreateTriangleStripXYZ(int numPoints, double[] xCoords, double[] yCoords, double[] zCoords) { throw new NotImplementedException(); }
		public IFMEOMesh CreateTriangulatedMeshFromGeometry(IFMEOGeometry geometry) { throw new NotImplementedException(); }
		public string CreateXMLFromGeometry(IFMEOGeometry geometry) { throw new NotImplementedException(); }
		public void DestroyGeometry(IFMEOGeometry geometry) { throw new NotImplementedException(); }
		public IFMEOCurve ExtendToCurve(IFMEOCurve startCurve, IFMEOCurve endCurve) { throw new NotImplementedException(); }
		public IFMEOCurve ExtendToPoint(IFMEOCurve curve, IFMEOPoint point) { throw new NotImplementedException(); }
		public IFMEOCurve ExtendToPointXY(IFMEOCurve curve, double x, double y) { throw new NotImplementedException(); }
		public IFMEOCurve ExtendToPointXYZ(IFMEOCurve curve, double x, double y, double z) { throw new NotImplementedException(); }
		public IFMEOGeometry ExtractTextLocation(IFMEOText text) { throw new NotImplementedException(); }
		public IFMEOGeometry Force2D(IFMEOGeometry geometry) { throw new NotImplementedException(); }
		public int GetPartCount(IFMEOGeometry geometry, Boolean recursive, Boolean splitDonuts, Boolean splitPaths) { throw new NotImplementedException(); }
		public IFMEOGeometry Join(IFMEOGeometry firstGeom, IFMEOGeometry secondGeom, Boolean aggregatable) { throw new NotImplementedException(); }
		public IFMEOGeometry MatrixTransform(IFMEOGeometry geometry, double m11, double m12, double m13, double m14, double m21, double m22, double m23, double m24, double m31, double m32, double m33, double m34) { throw new NotImplementedException(); }
		public IFMEOGeometry Offset(IFMEOGeometry geometry, IFMEOPoint offsetPoint) { throw new NotImplementedException(); }
		public IFMEOArea RefineArea(IFMEOArea sourceArea, uint refinementOptions) { throw new NotImplementedException(); }
		public IFMEOCurve RefineCurve(IFMEOCurve sourceCurve, uint refinementOptions) { throw new NotImplementedException(); }
		public IFMEOGeometry RefineGeometry(IFMEOGeometry sourceGeometry, uint refinementOptions) { throw new NotImplementedException(); }
		public IFMEOGeometry Rotate2D(IFMEOGeometry geometry, IFMEOPoint centerPoint, double angle) { throw new NotImplementedException(); }
		public IFMEOGeometry Scale(IFMEOGeometry geometry, double xScale, double yScale, double zScale) { throw new NotImplementedException(); }
		public IFMEOArc SetArcPrimaryRadius(IFMEOArc arc, double primaryRadius) { throw new NotImplementedException(); }
		public IFMEOArc SetArcRotation(IFMEOArc arc, double rotation) { throw new NotImplementedException(); }
		public IFMEOArc SetArcSecondaryRadius(IFMEOArc arc, double secondaryRadius) { throw new NotImplementedException(); }
		public IFMEOArc SetArcSweepAngle(IFMEOArc arc, double sweepAngle) { throw new NotImplementedException(); }
		public void SplitDoubleSidedSurface(IFMEOSurface doubleSidedSurface, IFMEOSurface frontSide, IFMEOSurface backSide) { throw new NotImplementedException(); }
		public IFMEOGeometry TriangulateToSurface(IFMEOGeometry geometry) { throw new NotImplementedException(); }
	}
}
