// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOGeometryTools
	{
		public IFMEOAggregate CreateAggregate() { throw new NotImplementedException(); }
		public IFMEOAggregate CreateAggregateCopy(IFMEOAggregate aggregate) { throw new NotImplementedException(); }
		public IFMEOGeometry CreateGeometryCopy(IFMEOGeometry geometry) { throw new NotImplementedException(); }
		public IFMEOGeometry CreateGeometryFromXML(string geometryDef) { throw new NotImplementedException(); }
		public IFMEOMultiArea CreateMultiArea() { throw new NotImplementedException(); }
		public IFMEOMultiArea CreateMultiAreaCopy(IFMEOMultiArea multiArea) { throw new NotImplementedException(); }
		public IFMEOMultiArea CreateMultiAreaFromAggregate(IFMEOAggregate aggregate) { throw new NotImplementedException(); }
		public IFMEOMultiCurve CreateMultiCurve() { throw new NotImplementedException(); }
		public IFMEOMultiCurve CreateMultiCurveCopy(IFMEOMultiCurve multiCurve) { throw new NotImplementedException(); }
		public IFMEOMultiCurve CreateMultiCurveFromAggregate(IFMEOAggregate aggregate) { throw new NotImplementedException(); }
		public IFMEOMultiPoint CreateMultiPoint() { throw new NotImplementedException(); }
		public IFMEOMultiPoint CreateMultiPointCopy(IFMEOMultiPoint multiPoint) { throw new NotImplementedException(); }
		public IFMEOMultiPoint CreateMultiPointFromAggregate(IFMEOAggregate aggregate) { throw new NotImplementedException(); }
		public IFMEOMultiText CreateMultiText() { throw new NotImplementedException(); }
		public IFMEOMultiText CreateMultiTextCopy(IFMEOMultiText multiText) { throw new NotImplementedException(); }
		public IFMEOMultiText CreateMultiTextFromAggregate(IFMEOAggregate aggregate) { throw new NotImplementedException(); }
		public IFMEONull CreateNull() { throw new NotImplementedException(); }
		public IFMEONull CreateNullCopy(IFMEONull fmeNull) { throw new NotImplementedException(); }
		public IFMEOPoint CreatePoint() { throw new NotImplementedException(); }
		public IFMEOPoint CreatePointCopy(IFMEOPoint point) { throw new NotImplementedException(); }
		public IFMEOPoint CreatePointXY(double x, double y) { throw new NotImplementedException(); }
		public IFMEOPoint CreatePointXYZ(double x, double y, double z) { throw new NotImplementedException(); }
		public IFMEOText CreateTextByLocation(IFMEOGeometry location, string textString, double textSize, double textRotation) { throw new NotImplementedException(); }
		public IFMEOText CreateTextByLocationEncoded(IFMEOGeometry location, string textString, string textEncoding, double textSize, double textRotation) { throw new NotImplementedException(); }
		public IFMEOText CreateTextCopy(IFMEOText text) { throw new NotImplementedException(); }
		public string CreateXMLFromGeometry(IFMEOGeometry geometry) { throw new NotImplementedException(); }
		public void DestroyGeometry(IFMEOGeometry geometry) { throw new NotImplementedException(); }
		public IFMEOGeometry ExtractTextLocation(IFMEOText text) { throw new NotImplementedException(); }
		public IFMEOGeometry Force2D(IFMEOGeometry geometry) { throw new NotImplementedException(); }
		public int GetPartCount(IFMEOGeometry geometry, Boolean recursive, Boolean splitDonuts, Boolean splitPaths) { throw new NotImplementedException(); }
		public IFMEOGeometry Join(IFMEOGeometry firstGeom, IFMEOGeometry secondGeom, Boolean aggregatable) { throw new NotImplementedException(); }
		public IFMEOGeometry MatrixTransform(IFMEOGeometry geometry, double m11, double m12, double m13, double m14, double m21, double m22, double m23, double m24, double m31, double m32, double m33, double m34) { throw new NotImplementedException(); }
		public IFMEOGeometry Offset(IFMEOGeometry geometry, IFMEOPoint offsetPoint) { throw new NotImplementedException(); }
		public IFMEOGeometry RefineGeometry(IFMEOGeometry sourceGeometry, uint refinementOptions) { throw new NotImplementedException(); }
		public IFMEOGeometry Rotate2D(IFMEOGeometry geometry, IFMEOPoint centerPoint, double angle) { throw new NotImplementedException(); }
		public IFMEOGeometry Scale(IFMEOGeometry geometry, double xScale, double yScale, double zScale) { throw new NotImplementedException(); }
	}
}
