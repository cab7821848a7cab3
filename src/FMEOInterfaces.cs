/*
 * Declares interfaces, with no implementation, for features, geometry and the services around
 * them. A feature carries named attributes, a coordinate list and an optional geometry object. The
 * geometry types build on IFMEOGeometry, which is IDisposable, so IFMEOCurve can also be disposed.
 * Composites, donuts and solids expose their pieces through index accessors and through
 * cursor-style iterators. The bool returns and parameters are marked to marshal as one byte.
 * Several void getters return their results by filling a StringCollection, point or array that the
 * caller passes in.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects;

/// <summary>
/// A cursor over a constructive-solid-geometry tree. Besides the Next, Reset and GetPart trio
/// shared with the other iterators here, it can report the boolean operator and whether the
/// position is a branch, a left leaf or a right leaf. A walk can use these to tell interior
/// operator nodes from leaf operands.
/// </summary>
public interface IFMEOCSGSolidIterator : IDisposable
{
    FMEOCSGBooleanOperator GetOperator();
    /// <summary>
    /// U1 makes the bool cross an unmanaged boundary as a single byte instead of the default wider
    /// Boolean form. It has no effect on calls that stay in managed code, but an unmanaged
    /// implementation must use the same width.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsBranch();
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsLeftLeaf();
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsRightLeaf();
    /// <summary>
    /// Next returns a bool and GetPart takes no index, so a walk is a loop on Next that reads
    /// GetPart at each step. Reset is the only declared way back to the beginning.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool Next();
    void Reset();
    IFMEOSolid GetPart();
}

/// <summary>
/// Although it is itself an IFMEOSolid, this composite accepts only IFMEOSimpleSolid parts. Parts
/// are appended at the end and removed from the end, so the part list behaves as a stack that also
/// allows indexed reads.
/// </summary>
public interface IFMEOCompositeSolid : IFMEOSolid
{
    void AppendPart(IFMEOSimpleSolid solid);
    IFMEOSimpleSolid RemoveEndPart();
    /// <summary>
    /// The index is a uint, so a negative index cannot be expressed at all; NumParts is the count
    /// it is read against.
    /// </summary>
    IFMEOSimpleSolid GetPartAt(uint index);
    uint NumParts();
    IFMEOSimpleSolidIterator GetIterator();
}

/// <summary>
/// Unlike the composite solid, this composite accepts any IFMEOSurface as a part, and it is an
/// IFMEOSurface itself, so a composite can hold another composite. It has two iterators: a property
/// typed to simple surfaces and a method typed to general surfaces.
/// </summary>
public interface IFMEOCompositeSurface : IFMEOSurface
{
    IFMEOSimpleSurfaceIterator SimpleSurfaceIterator { get; }
    void AppendPart(IFMEOSurface surface);
    IFMEOSurfaceIterator GetIterator();
    IFMEOSurface GetPartAt(uint index);
    uint NumParts();
    IFMEOSurface RemoveEndPart();
    void ResolvePartDefaults();
}

/// <summary>
/// Coordinate-system, unit, datum and ellipsoid definitions are written and read through named
/// Set/Get pairs, and their parameters travel in a StringCollection.
/// </summary>
public interface IFMEOCoordinateSystemManager : IDisposable
{
    string ReprojectDirectory { get; }
    /// <summary>
    /// SetCoordinateSystem returns a string while GetCoordinateSystem returns void. The getter's
    /// only output channel is therefore the collection passed to it.
    /// </summary>
    string SetCoordinateSystem(string coordinateSystemName, StringCollection coordinateSystemParameters);
    void GetCoordinateSystem(string coordinateSystemName, StringCollection coordinateSystemParameters);
    string SetCoordinateSystemFromOGCDefinition(string coordinateSystemName, string ogcDefinition);
    /// <summary>
    /// Strings are immutable, so the ogcDefinition argument cannot carry a value back. The
    /// definition can only arrive as the return value.
    /// </summary>
    string GetCoordinateSystemAsOGCDefinition(string coordinateSystemName, string ogcDefinition);
    void SetUnit(string unitName, StringCollection unitParameters);
    void GetUnit(string unitName, StringCollection unitParameters);
    void SetDatum(string datumName, StringCollection datumParameters);
    void GetDatum(string datumName, StringCollection datumParameters);
    void SetEllipsoid(string ellipsoidName, StringCollection ellipsoidParameters);
    void GetEllipsoid(string ellipsoidName, StringCollection ellipsoidParameters);
    void ReadDefinitionsFromFile(string fileName);
}

/// <summary>
/// Start and end points are written into IFMEOPoint objects that the caller supplies rather than
/// being returned, so the caller provides and keeps those points.
/// </summary>
public interface IFMEOCurve : IFMEOGeometry
{
    void GetStartPoint(IFMEOPoint point);
    void GetEndPoint(IFMEOPoint point);
    void Reverse();
    void Scale(double xScale, double yScale, double zScale);
    void Rotate2D(IFMEOPoint center, double angle);
    void Offset(IFMEOPoint offsetPoint);
    IFMEOLine GetAsLine();
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsClosed2D();
    /// <summary>
    /// AcceptCurveVisitor pairs with IFMEOCurveVisitor, whose separate callbacks for arc, line and
    /// path are shaped to let a curve route itself to the matching callback. The caller then does
    /// not need to test the curve's type.
    /// </summary>
    void AcceptCurveVisitor(IFMEOCurveVisitor visitor);
    void Snip(FMEOSnipMeasureType snipMeasureType, [MarshalAs(UnmanagedType.U1)] bool measure3D, double startLocation, double endLocation);
    void SnipByPoints(IFMEOPoint startPoint, IFMEOPoint endPoint);
    void RemoveDuplicates([MarshalAs(UnmanagedType.U1)] bool checkZCoord);
    void DeleteDefaultMeasure();
    void RemoveNamedMeasure(string measureName);
}

public interface IFMEOCurveIterator : IDisposable
{
    [return: MarshalAs(UnmanagedType.U1)]
    bool Next();
    void Reset();
    IFMEOCurve GetPart();
}

/// <summary>
/// Unlike the iterators, this visitor is not IDisposable. Version is a plain int that an
/// implementation reports alongside its three visit callbacks.
/// </summary>
public interface IFMEOCurveVisitor
{
    int Version { get; }
    void VisitArc(IFMEOArc arc);
    void VisitLine(IFMEOLine line);
    void VisitPath(IFMEOPath path);
}

/// <summary>
/// Most prompts return a bool and fill StringCollection arguments, so a caller reads the outcome
/// from the bool and the collections together.
/// </summary>
public interface IFMEODialog : IDisposable
{
    [return: MarshalAs(UnmanagedType.U1)]
    bool SourcePrompt(string defaultSourceFormat, string defaultSourceDataset, FMEOFormatInfo sourceInfo, StringCollection userDirectives);
    [return: MarshalAs(UnmanagedType.U1)]
    bool DestinationPrompt(string defaultDestinationFormat, string defaultDestinationDataset, FMEOFormatInfo destinationInfo, StringCollection userDirectives);
    void About(string applicationName);
    [return: MarshalAs(UnmanagedType.U1)]
    bool Generate(FMEOGenerateInfo generateInfo);
    string GuessFormat(string fileName);
    string CoordinateSystemPrompt(string coordinateSystemName);
    [return: MarshalAs(UnmanagedType.U1)]
    bool ParameterPrompt(string fileName);
    [return: MarshalAs(UnmanagedType.U1)]
    bool XlatePrompt(string defaultSourceFormat, string defaultSourceDataset, string defaultDestinationFormat, string defaultDestinationDataset, FMEOFormatInfo sourceInfo, StringCollection sourceUserDirectives, FMEOFormatInfo destinationInfo, StringCollection destinationUserDirectives);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetAvailableFormats(StringCollection availableFormats);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetFormatInfo(string format, StringCollection formatInfo);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetFormatInfoEx(string format, StringCollection formatInfo);
    /// <summary>
    /// nint has the native pointer width of the process, so a window handle passes through whole in
    /// both 32-bit and 64-bit processes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool SetParentWindow(nint parentHandle);
    [return: MarshalAs(UnmanagedType.U1)]
    bool FeatTypeProperties(string format, [MarshalAs(UnmanagedType.U1)] bool source, IFMEOFeature schemaFeature);
}

/// <summary>
/// The outer boundary can be read and set either as a curve or as a simple area. Inner boundaries
/// are counted with an int but addressed with uint indexes, and they can be removed only from the
/// end.
/// </summary>
public interface IFMEODonut : IFMEOArea
{
    IFMEOCurve OuterBoundaryAsCurve { get; set; }
    IFMEOSimpleArea OuterBoundaryAsSimpleArea { get; set; }
    int NoOfInnerBoundaries { get; }
    void AddInnerBoundaryAsCurve(IFMEOCurve innerBoundary);
    void AddInnerBoundaryAsSimpleArea(IFMEOSimpleArea innerBoundary);
    IFMEOCurve GetInnerBoundaryAsCurveAt(uint index);
    IFMEOSimpleArea GetInnerBoundaryAsSimpleAreaAt(uint index);
    IFMEOCurve RemoveLastInnerBoundaryAsCurve();
    IFMEOSimpleArea RemoveLastInnerBoundaryAsSimpleArea();
    IFMEOSimpleAreaIterator GetIterator();
}

public interface IFMEOEllipse : IFMEOSimpleArea
{
    double Rotation { get; set; }
    double PrimaryRadius { get; set; }
    double SecondaryRadius { get; set; }
    IFMEOLine GetAsLine();
    IFMEOArc GetBoundaryAsArc();
    void SetBoundary(IFMEOArc boundary);
}

/// <summary>
/// Base has a setter but no getter, so code that needs the base face back reads it through
/// BaseAsFace or BaseAsFaceCopy.
/// </summary>
public interface IFMEOExtrusion : IFMEOSimpleSolid
{
    IFMEOBRepSolid AsBRepSolidCopy { get; }
    IFMEOFace Base { set; }
    IFMEOFace BaseAsFace { get; }
    IFMEOFace BaseAsFaceCopy { get; }
    IFMEOFace EndCapAsFaceCopy { get; }
    FMEOCoord3D ExtrusionVectorXYZ { get; set; }
}

public interface IFMEOFace : IFMEOSimpleSurface
{
    IFMEOArea AsArea { get; }
    IFMEOArea AsAreaInLocalCoordinates { get; }
    FMEOCoord3D Normal { get; }
    /// <summary>
    /// A rectangular double[,] whose dimensions the type does not fix. HasTransformationMatrix is
    /// the declared way to ask whether a face has one.
    /// </summary>
    double[,] TransformationMatrix { get; set; }
    void AddInnerBoundaryCurve(IFMEOCurve innerBoundary, FMEOCloseCurve3D closeMode);
    void AddInnerBoundarySimpleArea(IFMEOSimpleArea innerBoundary, FMEOCloseCurve3D closeMode);
    [return: MarshalAs(UnmanagedType.U1)]
    bool HasTransformationMatrix();
    void SetArea(IFMEOArea area, FMEOCloseCurve3D closeMode);
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsConvex();
}

public interface IFMEOFaceIterator : IDisposable
{
    [return: MarshalAs(UnmanagedType.U1)]
    bool Next();
    void Reset();
    IFMEOFace GetPart();
}

/// <summary>
/// Typed attribute getters and setters for string, int, short, double, float and bool come in
/// matching pairs. GetAttributeType reports which kind a stored attribute holds, and attributes are
/// looked up by name throughout.
/// </summary>
public interface IFMEOFeature : IDisposable
{
    string FeatureType { get; set; }
    FMEOGeometry GeometryType { get; set; }
    FMEODimension Dimension { get; set; }
    int NumberCoordinates { get; }
    int NumVertices { get; }
    string CoordinateSystem { get; set; }
    FMEOOrientationRule Orientation { get; set; }
    string GetStringAttribute(string attributeName);
    int GetIntAttribute(string attributeName);
    short GetShortAttribute(string attributeName);
    double GetDoubleAttribute(string attributeName);
    float GetFloatAttribute(string attributeName);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetBooleanAttribute(string attributeName);
    [return: MarshalAs(UnmanagedType.U1)]
    bool AttributeExists(string attributeName);
    void RemoveAttribute(string attributeName);
    void GetAllAttributeNames(StringCollection attributeNames);
    void SetStringAttribute(string attributeName, string attributeValue);
    void SetDoubleAttribute(string attributeName, double attributeValue);
    void SetFloatAttribute(string attributeName, float attributeValue);
    void SetIntAttribute(string attributeName, int attributeValue);
    void SetShortAttribute(string attributeName, short attributeValue);
    void SetBooleanAttribute(string attributeName, [MarshalAs(UnmanagedType.U1)] bool attributeValue);
    void SetAttribute(string attributeName);
    void SetSequencedAttribute(string attributeName, string attributeValue);
    void ResetCoordinates();
    /// <summary>
    /// Single coordinates come back as double[] return values, while the bulk getters further down
    /// write into the caller's arrays. NumberCoordinates is the count this interface offers for
    /// sizing those arrays.
    /// </summary>
    double[] Get2DCoordinate(int index);
    double[] Get3DCoordinate(int index);
    double GetXCoordinate(int index);
    double GetYCoordinate(int index);
    double GetZCoordinate(int index);
    void Add2DCoordinate(double xCoordinate, double yCoordinate);
    void Add3DCoordinate(double xCoordinate, double yCoordinate, double zCoordinate);
    string PerformFunction(string functionSpecification);
    void ResetFeature();
    void Clone(IFMEOFeature destinationFeature);
    void CloneAttributes(IFMEOFeature destinationFeature);
    void MergeAttributes(IFMEOFeature destinationFeature);
    void Rotate2D(double originX, double originY, double degreeAngle);
    void Scale(double scaleX, double scaleY, double scaleZ);
    void Offset(double offsetX, double offsetY, double offsetZ);
    void ConvertArcToPoints(double centerX, double centerY, double semiPrimaryAxis, double semiSecondaryAxis, int numberPoints, double startAngle, double endAngle, double rotation);
    void ConvertPointsToArc(string radiusAttributeName, string startAngleAttributeName, string sweepAngleAttributeName);
    void InterpolateSpline(int numberPointsPerSegment, [MarshalAs(UnmanagedType.U1)] bool calculatePhantomPoints);
    double[] BoundingBox();
    double[] BoundingCube();
    double[] GeneratePointInPolygon([MarshalAs(UnmanagedType.U1)] bool centralize);
    [return: MarshalAs(UnmanagedType.U1)]
    bool ChopUp(int vertexThreshold);
    void BuildAggregateFeature(IFMEOFeatureVector parts);
    void SplitAggregate(IFMEOFeatureVector parts, [MarshalAs(UnmanagedType.U1)] bool recurse);
    void GetDonutParts(IFMEOFeatureVector parts);
    void MakeDonuts(IFMEOFeatureVector parts, [MarshalAs(UnmanagedType.U1)] bool keepHoles);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetListAttribute(string attributeName, StringCollection attributeValues);
    void SetListAttribute(string attributeName, StringCollection attributeValues);
    void GetSequencedAttributeList(StringCollection attributeNames);
    void Reproject(string coordinateSystem);
    void Buffer(double width, double sampleAngle);
    void OuterShell();
    string ExportGeometryToOGCWKT();
    void ImportGeometryFromOGCWKT(string OGCWKT);
    string ExportGeometryToOGCWKB();
    void ImportGeometryFromOGCWKB(string OGCWKB);
    void ProcessFeatures(IFMEOFeatureVector features, StringCollection parameters);
    /// <summary>
    /// With a void return, the coordinates can arrive only by being written into the arrays passed
    /// in, so the caller decides their lengths before the call.
    /// </summary>
    void GetAll2DCoordinates(double[] x, double[] y);
    void GetAll3DCoordinates(double[] x, double[] y, double[] z);
    /// <summary>
    /// numCoords is a separate argument and is not taken from the arrays' Length, so the signature
    /// alone does not tie it to the lengths of x and y.
    /// </summary>
    void Add2DCoordinates(int numCoords, double[] x, double[] y);
    void Add3DCoordinates(int numCoords, double[] x, double[] y, double[] z);
    void ProcessFeaturesOnDisk(IFMEOFeatureVectorOnDisk featureArray, StringCollection parameters);
    /// <summary>
    /// SerializeSize takes the same kind of parameters collection as Serialize. This lets a caller
    /// learn a buffer size first and then pass a buffer and that size to Serialize.
    /// </summary>
    int SerializeSize(StringCollection parameters);
    [return: MarshalAs(UnmanagedType.U1)]
    bool Serialize(byte[] buffer, int size, StringCollection parameters);
    [return: MarshalAs(UnmanagedType.U1)]
    bool Deserialize(byte[] buffer, int size, StringCollection parameters);
    FMEOAttributeType GetAttributeType(string attributeName);
    void RemoveListAttribute(string attrName);
    IFMEOPartIterator GetPartIterator([MarshalAs(UnmanagedType.U1)] bool flatten, [MarshalAs(UnmanagedType.U1)] bool splitDonuts);
    [return: MarshalAs(UnmanagedType.U1)]
    bool HasGeometry();
    [return: MarshalAs(UnmanagedType.U1)]
    bool HasRichGeometry();
    IFMEOGeometry RemoveGeometry();
    IFMEOGeometry GetGeometry();
    void SetGeometry(IFMEOGeometry newGeometry);
    string GetEncodedAttribute(string attributeName, string attributeValueEncoding);
    void SetEncodedAttribute(string attributeName, string attributeValue, string attributeValueEncoding);
    void MatrixTransform(double m11, double m12, double m21, double m22);
    void MatrixTransform3D(double m11, double m12, double m13, double m21, double m22, double m23, double m31, double m32, double m33);
    string GetAttributeEncoding(string attrName);
}

/// <summary>
/// Its elements are IDisposable features, and the vector has both Clear and ClearAndDispose.
/// Emptying it therefore means choosing what happens to the features, not just to the list. Indexes
/// here are int, unlike the uint part indexes of the composites.
/// </summary>
public interface IFMEOFeatureVector : IDisposable
{
    int Count { get; }
    void Append(IFMEOFeature feature);
    void InsertAt(int index, IFMEOFeature feature);
    IFMEOFeature GetAt(int index);
    IFMEOFeature RemoveLast();
    [return: MarshalAs(UnmanagedType.U1)]
    bool Contains(IFMEOFeature feature);
    void Clear();
    void ClearAndDispose();
}

/// <summary>
/// It holds the same element type as IFMEOFeatureVector, but it removes by index instead of only
/// from the end. It has no Contains and no ClearAndDispose.
/// </summary>
public interface IFMEOFeatureVectorOnDisk : IDisposable
{
    int Count { get; }
    void Append(IFMEOFeature feature);
    IFMEOFeature GetAt(int index);
    void Clear();
    void InsertAt(int index, IFMEOFeature feature);
    IFMEOFeature Remove(int index);
}

/// <summary>
/// The root of the geometry types shown here. Besides bounds and dimension changes, it carries its
/// own named attributes, measures and a name with an encoding. Bounds writes into two points that
/// the caller supplies rather than returning them.
/// </summary>
public interface IFMEOGeometry : IDisposable
{
    FMEOGeometryClass GeometryClass { get; }
    FMEOGeometry ClassicType { get; }
    void Bounds(IFMEOPoint minPoint, IFMEOPoint maxPoint);
    [return: MarshalAs(UnmanagedType.U1)]
    bool Is3D();
    void Force2D();
    /// <summary>
    /// Force3D takes the Z value to assign, while Force2D takes nothing because dropping Z needs no
    /// value.
    /// </summary>
    void Force3D(double newZ);
    void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor);
    double GetArea();
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsCollection();
    void GetMeasureNames(StringCollection measureNames);
    void ClearMeasures();
    [return: MarshalAs(UnmanagedType.U1)]
    bool HasMeasures();
    [return: MarshalAs(UnmanagedType.U1)]
    bool MeasureExists(string measureName);
    [return: MarshalAs(UnmanagedType.U1)]
    bool DefaultMeasureExists();
    void GetAttributeNames(StringCollection attributeNames);
    /// <summary>
    /// RemoveAttributes and the CopyAttributes methods choose attributes by a regular-expression
    /// string. The copy methods also take a prefix and an overwriteExisting flag that governs names
    /// already present at the destination.
    /// </summary>
    void RemoveAttributes(string regExp);
    void CopyAttributesFromGeometry(IFMEOGeometry sourceGeometry, [MarshalAs(UnmanagedType.U1)] bool overwriteExisting, string regExp, string prefix);
    void CopyAttributesFromFeature(IFMEOFeature sourceFeature, [MarshalAs(UnmanagedType.U1)] bool overwriteExisting, string regExp, string prefix);
    void CopyAttributesToFeature(IFMEOFeature destFeature, [MarshalAs(UnmanagedType.U1)] bool overwriteExisting, string regExp, string prefix);
    /// <summary>
    /// GetAttribute returns only a bool, while the typed GetAttribute methods that follow return
    /// the value itself.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetAttribute(string attrName);
    [return: MarshalAs(UnmanagedType.U1)]
    bool GetAttributeBoolean(string attrName);
    string GetAttributeString(string attrName);
    int GetAttributeInt(string attrName);
    short GetAttributeShort(string attrName);
    double GetAttributeDouble(string attrName);
    float GetAttributeFloat(string attrName);
    void SetAttributeBoolean(string attrName, [MarshalAs(UnmanagedType.U1)] bool attrValue);
    void SetAttributeString(string attrName, string attrValue);
    void SetAttributeInt(string attrName, int attrValue);
    void SetAttributeShort(string attrName, short attrValue);
    void SetAttributeDouble(string attrName, double attrValue);
    void SetAttributeFloat(string attrName, float attrValue);
    string GetAttributeEncoded(string attrName, string attrValueEncoding);
    void SetAttributeEncoded(string attrName, string attrValue, string attrValueEncoding);
    FMEOAttributeType GetAttributeType(string attrName);
    void CopyAttributeListFromFeature(IFMEOFeature sourceFeature, [MarshalAs(UnmanagedType.U1)] bool overwriteExisting, StringCollection attrNames, string prefix);
    string GetName(string encoding);
    void SetName(string newName, string encoding);
    void DeleteName();
    string GetNameEncoding();
    void CopyNameFromGeometry(IFMEOGeometry sourceGeometry);
    void RemoveDefaultMeasure();
}

/// <summary>
/// It has the same cursor shape as the curve, face and solid iterators, but it is typed to
/// IFMEOGeometry, so GetPart can return a part of any geometry kind.
/// </summary>
public interface IFMEOGeometryIterator : IDisposable
{
    [return: MarshalAs(UnmanagedType.U1)]
    bool Next();
    void Reset();
    IFMEOGeometry GetPart();
}
