// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOFeature
	{
		public void Add2DCoordinate(double xCoordinate, double yCoordinate) { throw new NotImplementedException(); }
		public void Add2DCoordinates(int numCoords, double[] x, double[] y) { throw new NotImplementedException(); }
		public void Add3DCoordinate(double xCoordinate, double yCoordinate, double zCoordinate) { throw new NotImplementedException(); }
		public void Add3DCoordinates(int numCoords, double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
		public bool AttributeExists(string attributeName) { throw new NotImplementedException(); }
		public double[] BoundingBox() { throw new NotImplementedException(); }
		public double[] BoundingCube() { throw new NotImplementedException(); }
		public void Buffer(double width, double sampleAngle) { throw new NotImplementedException(); }
		public void BuildAggregateFeature(IFMEOFeatureVector parts) { throw new NotImplementedException(); }
		public bool ChopUp(int vertexThreshold) { throw new NotImplementedException(); }
		public void Clone(IFMEOFeature destinationFeature) { throw new NotImplementedException(); }
		public void CloneAttributes(IFMEOFeature destinationFeature) { throw new NotImplementedException(); }
		public void ConvertArcToPoints(double centerX, double centerY, double semiPrimaryAxis, double semiSecondaryAxis, int numberPoints, double startAngle, double endAngle, double rotation) { throw new NotImplementedException(); }
		public void ConvertPointsToArc(string radiusAttributeName, string startAngleAttributeName, string sweepAngleAttributeName) { throw new NotImplementedException(); }
		public string CoordinateSystem { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public bool Deserialize(byte[] buffer, int size, StringCollection parameters) { throw new NotImplementedException(); }
		public FMEODimension Dimension { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string ExportGeometryToOGCWKB() { throw new NotImplementedException(); }
		public string ExportGeometryToOGCWKT() { throw new NotImplementedException(); }
		public string FeatureType { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public double[] GeneratePointInPolygon(bool centralize) { throw new NotImplementedException(); }
		public FMEOGeometry GeometryType { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public double[] Get2DCoordinate(int index) { throw new NotImplementedException(); }
		public double[] Get3DCoordinate(int index) { throw new NotImplementedException(); }
		public void GetAll2DCoordinates(double[] x, double[] y) { throw new NotImplementedException(); }
		public void GetAll3DCoordinates(double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
		public void GetAllAttributeNames(StringCollection attributeNames) { throw new NotImplementedException(); }
		public string GetAttributeEncoding(string attrName) { throw new NotImplementedException(); }
		public FMEOAttributeType GetAttributeType(string attributeName) { throw new NotImplementedException(); }
		public bool GetBooleanAttribute(string attributeName) { throw new NotImplementedException(); }
		public void GetDonutParts(IFMEOFeatureVector parts) { throw new NotImplementedException(); }
		public double GetDoubleAttribute(string attributeName) { throw new NotImplementedException(); }
		public string GetEncodedAttribute(string attributeName, string attributeValueEncoding) { throw new NotImplementedException(); }
		public float GetFloatAttribute(string attributeName) { throw new NotImplementedException(); }
		public IFMEOGeometry GetGeometry() { throw new NotImplementedException(); }
		public int GetIntAttribute(string attributeName) { throw new NotImplementedException(); }
		public bool GetListAttribute(string attributeName, StringCollection attributeValues) { throw new NotImplementedException(); }
		public IFMEOPartIterator GetPartIterator(bool flatten, bool splitDonuts) { throw new NotImplementedException(); }
		public void GetSequencedAttributeList(StringCollection attributeNames) { throw new NotImplementedException(); }
		public short GetShortAttribute(string attributeName) { throw new NotImplementedException(); }
		public string GetStringAttribute(string attributeName) { throw new NotImplementedException(); }
		public double GetXCoordinate(int index) { throw new NotImplementedException(); }
		public double GetYCoordinate(int index) { throw new NotImplementedException(); }
		public double GetZCoordinate(int index) { throw new NotImplementedException(); }
		public bool HasGeometry() { throw new NotImplementedException(); }
		public bool HasRichGeometry() { throw new NotImplementedException(); }
		public void ImportGeometryFromOGCWKB(string OGCWKB) { throw new NotImplementedException(); }
		public void ImportGeometryFromOGCWKT(string OGCWKT) { throw new NotImplementedException(); }
		public void InterpolateSpline(int numberPointsPerSegment, bool calculatePhantomPoints) { throw new NotImplementedException(); }
		public void MakeDonuts(IFMEOFeatureVector parts, bool keepHoles) { throw new NotImplementedException(); }
		public void MatrixTransform(double m11, double m12, double m21, double m22) { throw new NotImplementedException(); }
		public void MatrixTransform3D(double m11, double m12, double m13, double m21, double m22, double m23, double m31, double m32, double m33) { throw new NotImplementedException(); }
		public void MergeAttributes(IFMEOFeature destinationFeature) { throw new NotImplementedException(); }
		public int NumVertices { get { throw new NotImplementedException(); } }
		public int NumberCoordinates { get { throw new NotImplementedException(); } }
		public void Offset(double offsetX, double offsetY, double offsetZ) { throw new NotImplementedException(); }
		public FMEOOrientationRule Orientation { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public void OuterShell() { throw new NotImplementedException(); }
		public string PerformFunction(string functionSpecification) { throw new NotImplementedException(); }
		public void RemoveAttribute(string attributeName) { throw new NotImplementedException(); }
		public IFMEOGeometry RemoveGeometry() { throw new NotImplementedException(); }
		public void RemoveListAttribute(string attrName) { throw new NotImplementedException(); }
		public void ResetCoordinates() { throw new NotImplementedException(); }
		public void ResetFeature() { throw new NotImplementedException(); }
		public void Rotate2D(double originX, double originY, double degreeAngle) { throw new NotImplementedException(); }
		public void Scale(double scaleX, double scaleY, double scaleZ) { throw new NotImplementedException(); }
		public bool Serialize(byte[] buffer, int size, StringCollection parameters) { throw new NotImplementedException(); }
		public int SerializeSize(StringCollection parameters) { throw new NotImplementedException(); }
		public void SetAttribute(string attributeName) { throw new NotImplementedException(); }
		public void SetBooleanAttribute(string attributeName, bool attributeValue) { throw new NotImplementedException(); }
		public void SetDoubleAttribute(string attributeName, double attributeValue) { throw new NotImplementedException(); }
		public void SetEncodedAttribute(string attributeName, string attributeValue, string attributeValueEncoding) { throw new NotImplementedException(); }
		public void SetFloatAttribute(string attributeName, float attributeValue) { throw new NotImplementedException(); }
		public void SetGeometry(IFMEOGeometry newGeometry) { throw new NotImplementedException(); }
		public void SetIntAttribute(string attributeName, int attributeValue) { throw new NotImplementedException(); }
		public void SetListAttribute(string attributeName, StringCollection attributeValues) { throw new NotImplementedException(); }
		public void SetSequencedAttribute(string attributeName, string attributeValue) { throw new NotImplementedException(); }
		public void SetShortAttribute(string attributeName, short attributeValue) { throw new NotImplementedException(); }
		public void SetStringAttribute(string attributeName, string attributeValue) { throw new NotImplementedException(); }
		public void SplitAggregate(IFMEOFeatureVector parts, bool recurse) { throw new NotImplementedException(); }
	}
}
