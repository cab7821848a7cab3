using System.Runtime.InteropServices;
using System;

namespace Safe.FMEObjects {


//
//	Enumeration declarations
//

///  @ingroup c_setupenums
///  The possible ways to specify an arc.
///  @since FME 2012.0
public enum FMEOArcType {

  /// <summary>
  /// These values are explicit from 0 to 3 and name the representations that the ConvertToArc
  /// methods and OptimalArcTypeRetrieval refer to.
  /// </summary>
  ArcByCenterPoint = 0,
  ArcByCenterPointStartEnd = 1,
  ArcByBulge = 2,
  ArcBy3Points = 3
};  //  FMEOArcType


///  @ingroup c_setupenums
///  The corresponding FME data types of the values that you may want to store
///  in FME attributes.
///  @since FME 2012.0
public enum FMEOAttributeType {

  /// <summary>
  /// The types are numbered consecutively from 0 (Undefined) to 12 (EncodedString). Inserting a
  /// member would shift every later number.
  /// </summary>
  Undefined = 0,
  Boolean = 1,
  Int8 = 2,
  UInt8 = 3,
  Int16 = 4,
  UInt16 = 5,
  Int32 = 6,
  UInt32 = 7,
  Real32 = 8,
  Real64 = 9,
  Real80 = 10,
  String = 11,
  EncodedString = 12
};  //  FMEOAttributeType


///  @ingroup c_setupenums
///  Specifies a CSG boolean operator.
///  @since FME 2012.0
public enum FMEOCSGBooleanOperator {

  /// <summary>
  /// None is 3, after the three operators, so the operators keep the values 0 to 2.
  /// </summary>
  Union = 0,
  Difference = 1,
  Intersection = 2,
  None = 3
};  //  FMEOCSGBooleanOperator  


///  @ingroup c_setupenums
///  Specifies which algorithm to use to close a curve in 3D.
///  @since FME 2012.0
public enum FMEOCloseCurve3D {

  /// <summary>
  /// The values are explicit from 0 to 2.
  /// </summary>
  Average_Mode = 0,
  Extend_Mode = 1,
  Extend_Or_Average_Z_Mode = 2
};  //  FMEOCloseCurve3D  


///  @ingroup c_setupenums
///  Specify the dimension of a coordinate.
///   FME 2013. 
public enum FMEODimension {

  /// <summary>
  /// The value equals the number of coordinates, so Three is 3 and Two is 2. Both are explicit, so
  /// declaration order does not matter.
  /// </summary>
  Three = 3,
  Two = 2
};  //  FMEODimension  


///  @ingroup c_setupenums
///  The geometric interpretation of the coordinates.
///  @since FME 2012.0
///  @see IFMEOGeometry#GetGeomType
public enum FMEOGeometry {

  /// <summary>
  /// These values are single bits (0x01, 0x02, 0x04, 0x08, 0x100, 0x200), so they can be tested
  /// with bitwise masks. Donut (0x08) is listed before Polygon (0x04), so declaration order does
  /// not follow numeric order. 0x10 to 0x80 are not used.
  /// </summary>
  Undefined = 0x00,
  Point = 0x01,
  Line = 0x02,
  Donut = 0x08,
  Polygon = 0x04,
  PointInPolygon = 0x100,
  Aggregate = 0x200
};  //  FMEOGeometry


///  @ingroup c_setupenums
///  The Geometry Engine Object Class Identifiers
///  @see IFMEOGeometry::getClass
///  @since FME 2012.0
public enum FMEOGeometryClass {

  /// <summary>
  /// Each member has a fixed number, and 28 and 32 are left out. Renumbering or filling a gap would
  /// change what an existing integer class id means.
  /// </summary>
  IFMEONull = 0,
  IFMEOArea = 1,
  IFMEOSimpleArea = 2,
  IFMEODonut = 3,
  IFMEOEllipse = 4,
  IFMEOPolygon = 5,
  IFMEOCurve  = 6,
  IFMEOPath = 7,
  IFMEOSegment = 8,
  IFMEOArc = 9,
  IFMEOLine = 10,
  IFMEOPoint = 11,
  IFMEORaster = 12,
  IFMEOText = 13,
  IFMEOAggregate = 14,
  IFMEOMultiArea = 15,
  IFMEOMultiCurve = 16,
  IFMEOMultiPoint = 17,
  IFMEOMultiText = 18,
  IFMEOFace = 19,
  IFMEOSolid  = 20,
  IFMEOTriangleStrip = 21,
  IFMEOTriangleFan = 22,
  IFMEOCompositeSurface = 23,
  IFMEORectangle = 24,
  IFMEOBox = 25,
  IFMEOExtrusion = 26,
  IFMEOBRepSolid = 27,
  IFMEORectangleFace = 29,
  IFMEOMultiSurface = 30,
  IFMEOMultiSolid = 31,
  IFMEOCompositeSolid = 33,
  IFMEOCSGSolid = 34,
  IFMEOMesh = 35
};  //  FMEOGeometryClass  


///  @ingroup c_setupenums
///  The types of objects which may be placed in the geometry library.
///  @since FME 2012.0
public enum FMEOLibraryObjectType {

  /// <summary>
  /// The first two members take the implicit values 0 and 1, and FMEOLibGeometryDefinition is
  /// pinned to 3, so 2 is unused. Inserting a member before the explicit one would shift the
  /// implicit values.
  /// </summary>
  FMEOLibAppearance,
  FMEOLibTexture,
  FMEOLibGeometryDefinition = 3
};  //  FMEOLibraryObjectType

  
///  @ingroup c_setupenums
///  The render texture type.
///  @since FME 2012.0
public enum FMEOMapperType {

  /// <summary>
  /// Members up to FMEOMapperEmissiveMask take the implicit values 0 to 7. FMEOMapperSpecularMap
  /// restarts at 10, so 8 and 9 are skipped, and the last three become 11, 12 and 13.
  /// </summary>
  FMEOMapperAlphaMap,
  FMEOMapperAlphaMask,
  FMEOMapperAmbientMap,
  FMEOMapperAmbientMask,
  FMEOMapperDiffuseMap,
  FMEOMapperDiffuseMask,
  FMEOMapperEmissiveMap,
  FMEOMapperEmissiveMask,
  FMEOMapperSpecularMap = 10,
  FMEOMapperSpecularMask,
  FMEOMapperBumpMap,
  FMEOMapperBumpMask
};  //  FMEOMapperType  


///  @ingroup c_setupenums
///  Levels of information messages.
///  @since FME 2012.0
///  @see FMEOSession::log
///  @see @ref FMEO_LogCallbackFunc
public enum FMEOMessageLevel {

  /// <summary>
  /// The implicit values run from 0 (Inform) to 5 (StatusReport). Reordering the members changes
  /// the level that a numeric severity maps to.
  /// </summary>
  Inform,  // Status messages which the system wants to let the writer know about.
  Warn,  // Warning messages.  The FME reader or writer will continue reading or writing.
  Error,  // The FME Object may or may not recover.
  Fatal,  // Serious error.  The reader or writer will abort.
  Statistic,  // Statistical information.
  StatusReport  // Status (usually percentage complete) information.
};  //  FMEOMessageLevel


///  @ingroup c_setupenums
///  The normal vector orientation rules.
///  @since FME 2012.0
///  @see http://en.wikipedia.org/wiki/Right-hand_rule
public enum FMEOOrientationRule {

  /// <summary>
  /// Only these two rules exist, and they take the values 0 and 1.
  /// </summary>
  RightHandRule = 0,
  LeftHandRule = 
    1
};  //  FMEOOrientationRule


///  @ingroup c_setupenums
///  The refining methods that can be applied to an Aggregate, Multi, Area, Curve.
///  Not all methods apply to all geometry types.  For example setting
///  Area_Standardize has no meaning for a Curve.
///  @since FME 2012.0
///  @see IFMEOGeometry::Refine
///  @see IFMEOAggregate::Refine
public enum FMEORefineArea {

  /// <summary>
  /// Each option is a distinct bit, so options are combined with bitwise OR. For example,
  /// Path_ConcatLines | Arc_Stroke is 0x011. The enum has no Flags attribute, so a combined value
  /// prints as a number.
  /// </summary>
  Path_ConcatLines = 0x001,
  Path_ExtractSingleLines = 0x002,
  Path_ExtractSingleArcs = 0x004,
  Arc_Standardize = 0x008,
  Arc_Stroke = 0x010,
  Area_Standardize = 0x020
};  //  FMEORefineArea


///  @ingroup c_setupenums
///  The refining methods that can be applied to a Curve.
///  Not all methods apply to all geometry types.  For example setting
///  Area_Standardize has no meaning for a Curve.
///  @since FME 2012.0
///  @see IFMEOGeometry::Refine
///  @see IFMEOAggregate::Refine
public enum FMEORefineCurve {

  /// <summary>
  /// These are the same bit values as the matching members of FMEORefineArea and
  /// FMEORefineGeometry, without Area_Standardize. The three enums have to stay aligned so that a
  /// bit means the same option in each.
  /// </summary>
  Path_ConcatLines = 0x001,
  Path_ExtractSingleLines = 0x002,
  Path_ExtractSingleArcs = 0x004,
  Arc_Standardize = 0x008,
  Arc_Stroke = 0x010
};  //  FMEORefineCurve


///  @ingroup c_setupenums
///  The refining methods that can be applied to an Aggregate, Multi, Area, Curve.
///  Not all methods apply to all geometry types.  For example setting
///  Area_Standardize has no meaning for a Curve.
///  @since FME 2012.0
///  @see IFMEOGeometry::Refine
///  @see IFMEOAggregate::Refine
public enum FMEORefineGeometry {

  /// <summary>
  /// This is the widest refine set. Bits 0x001 to 0x020 match the curve and area enums, and 0x040
  /// to 0x100 apply only to aggregates and multis. A full combination of all nine bits is 0x1FF.
  /// </summary>
  Path_ConcatLines = 0x001,
  Path_ExtractSingleLines = 0x002,
  Path_ExtractSingleArcs = 0x004,
  Arc_Standardize = 0x008,
  Arc_Stroke = 0x010,
  Area_Standardize = 0x020,
  AggOrMulti_ExtractSingletons = 0x040,
  AggOrMulti_Recurse = 0x080,
  Agg_ConvertHomogenousToMulti = 0x100
};  //  FMEORefineGeometry


///  @ingroup c_setupenums
///  The unit of measure for the position of the intersection of a curve and a plane.
///  @since FME 2012.0
///  @see IFMEOCurve::SnipAt
public enum FMEOSnipMeasureType {

  /// <summary>
  /// The value chooses how the position passed to a snip is read: as a distance, a percentage, a
  /// vertex, or a point.
  /// </summary>
  SnipDistance = 0,
  SnipPercentage = 1,
  SnipVertex = 2,
  SnipPoint = 3
};  //  FMEOSnipMeasureType

  
///  @ingroup c_setupenums
///  The texture wrapping style.
///  @since FME 2012.0
public enum FMEOTextureWrap {

  /// <summary>
  /// FMEOTextureClampURepeatV is 0x0003, which contains the 0x0001 bit of FMEOTextureClampBoth, and
  /// RepeatBoth is 0. Compare these values for equality rather than testing bits. A mask test for
  /// ClampBoth would also match ClampURepeatV, and a test for RepeatBoth would match everything.
  /// </summary>
  FMEOTextureRepeatBoth     = 0x0000,
  FMEOTextureClampBoth      = 0x0001,
  FMEOTextureClampURepeatV  = 0x0003,
  FMEOTextureRepeatUClampV  = 0x0004,
  FMEOTextureMirror         = 0x0008,
  FMEOTextureBorderFill     = 0x0010,
  FMEOTextureNone           = 0x0020
};  //  FMEOTextureWrap


///  Callback that receives log messages with their severity.
public delegate void FMEO_LogCallbackFunc(FMEOMessageLevel severity, string message);
    
  
///  @ingroup c_setupenums
///  The mode of data transfer.
///  @since FME 2012.0
public enum FMETransporterTransferMode {

  /// <summary>
  /// The implicit values are TCPIP 0, TCPIPAttribute 1 and File 2. Any new mode must go at the end
  /// to keep these numbers.
  /// </summary>
  TCPIP,
  TCPIPAttribute,
  File
};  //  FMETransporterTransferMode


/// <summary>
/// Exposes a collection of geometry parts along with its instancing data. Every bool result and
/// parameter is marshalled as one byte (U1). Without that attribute, default bool marshalling would
/// assume a wider native type and read the wrong width.
/// </summary>
public interface IFMEOAggregate : Safe.FMEObjects.IFMEOGeometry
{
    /// <summary>Get the number of top-level parts in the aggregate.</summary>
    /// <returns>The number of parts in the aggregate.</returns>
    /// <since>FME 2012.0</since>
    int NoOfParts { get; }

    /// <summary>Determine if the aggregate is one of the subtypes of IFMEOMultiGeometry.</summary>
    /// <returns>TRUE if the aggregate is a subtype of IFMEOMultiGeometry.</returns>
    /// <since>FME 2012.0</since>
    bool IsAMulti { [return: MarshalAsAttribute(UnmanagedType.U1)] get; }

    /// <summary>
    /// This is read-only; no setter is declared for it in this interface.
    /// </summary>
    bool IsSimpleAggregate { [return: MarshalAsAttribute(UnmanagedType.U1)] get; }

    /// <summary>Append a Geometry-subclass to the aggregate.</summary>
    /// <remarks>The client writer must delete any memory that he has created for
    /// the part that is appended to the Aggregate.  The Aggregate will delete all
    /// the parts when it is destroyed.</remarks>
    /// <since>FME 2012.0</since>
    void AppendPart( IFMEOGeometry geometry);

    /// <summary>
    /// The index is unsigned, so a negative position cannot be passed. The valid range is implied
    /// by NoOfParts.
    /// </summary>
    IFMEOGeometry GetPartAt(uint index);

    /// <summary>Remove the last part in the aggregate's list.</summary>
    /// <returns>0 if no part was removed from the list.</returns>
    /// <since>FME 2012.0</since>
    IFMEOGeometry RemoveLastPart();

    /// <summary>Offset the aggregate.</summary>
    /// <since>FME 2012.0</since>
    void Offset( IFMEOPoint offsetPoint);

    /// <summary>Rotate the aggregate an angle counterclockwise around a center.</summary>
    /// <since>FME 2012.0</since>
    void Rotate2D( IFMEOPoint center,  double angle);

    /// <summary>Scale the aggregate about its origin.</summary>
    /// <since>FME 2012.0</since>
    void Scale( double xScale,  double yScale,  double zScale);

    /// <summary>Get an iterator to the component parts within this aggregate.</summary>
    /// <remarks>The iterator must be deleted after use.  Note that deleting the Agregate
    /// will not automatically delete any existing iterators.
    /// It is recommended to use a manager pattern to insure the iterator is deleted, see
    /// the FME C++ Reference Guide, v.2012 Beta, p. 81 for more details.</remarks>
    /// <since>FME 2012.0</since>
    IFMEOGeometryIterator GetIterator();

    /// <summary>
    /// Reads the flag written by SetMultipleGeometryFlag.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool GetMultipleGeometryFlag();

    /// <remarks>This method is used internally by FME code during memory allocation
    /// of a Geometry Library or for an Aggregate instance definition.</remarks>
    void SetMultipleGeometryFlag([MarshalAsAttribute(UnmanagedType.U1)] bool isMultipleGeometry);

    /// <summary>Determines whether any Primitive within this or possibly a component
    /// Aggregate has an instance into the active Geometry Library.</summary>
    /// <remarks>The Aggregate must have been read through a reader or created by a FME
    /// Objects transformer through an output port to function.</remarks>
    /// <since>FME 2012.0</since>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool HasGeometryInstance([MarshalAsAttribute(UnmanagedType.U1)] bool recursive);

    /// <remarks>gdReference must be an index pointer into the Geometry Library.</remarks>
    void SetGeometryDefinitionReference(int gdReference);

    /// <summary>Accesses the index pointer into the Geometry Library.</summary>
    /// <returns>The reference into the Geometry Library.  If no instance, -1.</returns>
    int GetGeometryDefinitionReference();

    /// <remarks>If the local origin has been set, then the point will affect
    /// the transformation of the encoded attribute named fme_geometry_instance_local_origin.
    /// Also, FME Objects will execute the transformation matrix and the local origin
    /// to produce a total transformation matrix when needed.</remarks>
    void SetGeometryInstanceLocalOrigin( double x,  double y,  double z);

    /// <summary>
    /// Returns the value stored by SetGeometryInstanceLocalOrigin as a single coordinate triple.
    /// </summary>
    FMEOCoord3D GetGeometryInstanceLocalOrigin();

    /// <summary>
    /// The matrix is a two-dimensional array, and its shape is not fixed by this declaration.
    /// </summary>
    double[,] GetGeometryInstanceMatrix();

    /// <summary>
    /// Pairs with GetGeometryInstanceMatrix. Per the local origin remarks, the matrix is combined
    /// with the local origin when a total transformation is needed.
    /// </summary>
    void SetGeometryInstanceMatrix( double[,] matrix);
};  //  IFMEOAggregate


/// <summary>
/// This is disposable, so callers must call Dispose when they are done. Every Has method pairs with
/// a Get method that returns a default when the value is absent, so use Has to tell a default from
/// a real value.
/// </summary>
public interface IFMEOAppearance : System.IDisposable
{
    /// <summary>Check whether an alpha value is associated with this appearance.</summary>
    /// <returns>TRUE iff this appearance has an alpha value.</returns>
    /// <since>FME 2012.0</since>
    /// <see>GetAlpha</see>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool HasAlpha();

    /// <summary>Get the alpha value associated with this appearance.</summary>
    /// <remarks>If this appearance does has no alpha value, then 0.0 alpha is returned.</remarks>
    /// <since>FME 2012.0</since>
    /// <see>HasAlpha</see>
    double GetAlpha();

    /// <summary>Sets the alpha value for this appearance.</summary>
    /// <since>FME 2012.0</since>
    void SetAlpha( double newAlpha);

    /// <summary>Check whether a shininess value is associated with this appearance.</summary>
    /// <returns>TRUE iff this appearance has a shininess value.</returns>
    /// <since>FME 2012.0</since>
    /// <see>GetShininess</see>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool HasShininess();

    /// <summary>Get the shininess value associated with this appearance.</summary>
    /// <remarks>If this appearance does has no shininess value, then 0.0 shininess is returned.</remarks>
    /// <since>FME 2012.0</since>
    /// <see>HasShininess</see>
    double GetShininess();

    /// <summary>Sets the shininess value for this appearance.</summary>
    /// <since>FME 2012.0</since>
    void SetShininess( double newShininess);

    /// <summary>Check whether a texture reference is associated with this appearance.</summary>
    /// <returns>TRUE iff this appearance has a texture reference.</returns>
    /// <since>FME 2012.0</since>
    /// <see>GetTextureReference</see>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool HasTextureReference();

    /// <summary>Get the texture reference associated with this appearance.</summary>
    /// <since>FME 2012.0</since>
    /// <see>HasTextureReference</see>
    uint GetTextureReference();

    /// <summary>Sets the texture reference for this appearance.</summary>
    /// <since>FME 2012.0</since>
    void SetTextureReference( uint newTextureReference);

    /// <summary>Check whether an ambient color is associated with this appearance.</summary>
    /// <returns>TRUE iff this appearance has an ambient color.</returns>
    /// <since>FME 2012.0</since>
    /// <see>GetColorAmbient</see>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool HasColorAmbient();

    /// <summary>Check whether a diffuse color is associated with this appearance.</summary>
    /// <returns>TRUE iff this appearance has a diffuse color.</returns>
    /// <since>FME 2012.0</since>
    /// <see>GetColorDiffuse</see>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool HasColorDiffuse();

    /// <summary>Check whether an emissive color is associated with this appearance.</summary>
    /// <returns>TRUE iff this appearance has an emissive color.</returns>
    /// <since>FME 2012.0</since>
    /// <see>GetColorEmissive</see>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool HasColorEmissive();
    
    /// <summary>Check whether a specular color is associated with this appearance.</summary>
    /// <returns>TRUE iff this appearance has a specular color.</returns>
    /// <since>FME 2012.0</since>
    /// <see>GetColorSpecular</see>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool HasColorSpecular();

    /// <summary>Gets the ambient color in this appearance.</summary>
    /// <remarks>Returns an array of size 3 with values for red, green, and blue.
    /// If no ambient color is defined, white (1, 1, 1) is returned.</remarks>
    /// <since>FME 2012.0</since>
    /// <see>HasColorAmbient</see>
    double[] GetColorAmbient();

    /// <summary>Gets the diffuse color in this appearance.</summary>
    /// <remarks>Returns an array of size 3 with values for red, green, and blue.
    /// If no diffuse color is defined, white (1, 1, 1) is returned.</remarks>
    /// <since>FME 2012.0</since>
    /// <see>HasColorDiffuse</see>
    double[] GetColorDiffuse();

    /// <summary>Gets the emissive color in this appearance.</summary>
    /// <remarks>If no emissive color is defined, black (0, 0, 0) is returned.</remarks>
    /// <since>FME 2012.0</since>
    /// <see>HasColorEmissive</see>
    double[] GetColorEmissive();

    /// <summary>Gets the specular color in this appearance.</summary>
    /// <remarks>Returns an array of size 3 with values for red, green, and blue.
    /// If no specular color is defined, white (1, 1, 1) is returned.</remarks>
    /// <since>FME 2012.0</since>
    /// <see>HasColorSpecular</see>
    double[] GetColorSpecular();

    /// <summary>Sets the ambient color for this appearance.</summary>
    /// <since>FME 2012.0</since>
    void SetColorAmbient( double red,  double green,  double blue);

    /// <summary>Sets the diffuse color for this appearance.</summary>
    /// <since>FME 2012.0</since>
    void SetColorDiffuse( double red,  double green,  double blue);

    /// <summary>Sets the emissive color for this appearance.</summary>
    /// <since>FME 2012.0</since>
    void SetColorEmissive( double red,  double green,  double blue);

    /// <summary>Sets the specular color for this appearance.</summary>
    /// <since>FME 2012.0</since>
    void SetColorSpecular( double red,  double green,  double blue);

    /// <summary>Check whether a name is associated with this appearance.</summary>
    /// <returns>TRUE iff this appearance has a texture color name.</returns>
    /// <since>FME 2012.0</since>
    /// <see>GetName</see>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool HasName();

    /// <summary>Gets the name in this appearance.</summary>
    /// <since>FME 2012.0</since>
    string GetName( string encoding);

    /// <summary>Sets the name for this appearance.</summary>
    /// <remarks>The encoding is optional, this defaults to FME_MAPPED_STRING.</remarks>
    /// <since>FME 2012.0</since>
    void SetName( string newName,  string encoding);

    /// <summary>Removes the mapper reference of the specified type from the appearance object.</summary>
    /// <since>FME 2012.0</since>
    void RemoveMapperReference(FMEOMapperType mapperType);

    /// <summary>Removes the FMEOMapperAlphaMap type mapper reference from the appearance object.</summary>
    /// <since>FME 2012.0</since>
    void RemoveTextureReference();

    /// <summary>Checks whether the specified type mapper reference has been set on the appearance object.</summary>
    /// <returns>TRUE iff this appearance has the given mapper type.</returns>
    /// <since>FME 2012.0</since>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool HasMapperReference(FMEOMapperType mapperType);

    /// <summary>Gets the unsigned integer value of the specified type mapper reference.</summary>
    /// <since>FME 2012.0</since>
    uint GetMapperReference(FMEOMapperType mapperType);

    /// <summary>Sets the mapper reference of the specified type for the appearance object.</summary>
    /// <since>FME 2012.0</since>
    void SetMapperReference(FMEOMapperType mapperType,  uint newMapperReference);
};  //  IFMEOAppearance


/// <summary>
/// Several arc properties are read-only, and they are changed through the Set and Convert methods
/// declared below. The unsafe Get methods write their results through pointers, so callers must
/// pass valid addresses.
/// </summary>
public interface IFMEOArc : Safe.FMEObjects.IFMEOSegment
{
    /// <summary>
    /// The bulge value, as used by the ArcByBulge representation.
    /// </summary>
    double Bulge { get; }

    /// <summary>Get the type that will be used for the most efficient retrieval
    /// of properties.</summary>
    /// <returns>The optimal arc type to use when getting the properties.</returns>
    /// <since>FME 2012.0</since>
    FMEOArcType OptimalArcTypeRetrieval {  get; }

    /// <summary>
    /// The rotation of the arc. It is changed through SetRotation because this property has no
    /// setter.
    /// </summary>
    double Rotation { get; }

    /// <summary>
    /// Unlike the other angle and radius properties, StartAngle can be set directly.
    /// </summary>
    double StartAngle { get; set; }

    /// <summary>
    /// The sweep is read here and changed through SetSweepAngle.
    /// </summary>
    double SweepAngle { get; }

    /// <summary>
    /// The primary radius is read here and changed through SetPrimaryRadius.
    /// </summary>
    double PrimaryRadius { get; }

    /// <summary>
    /// The secondary radius is read here and changed through SetSecondaryRadius.
    /// </summary>
    double SecondaryRadius { get; }

    /// <summary>Get/Set the x,y,z-coordinates of the center point of the arc.</summary>
    /// <remarks>Returns the point at the center of the arc in the x,y plane in 3D coordinates.  The
    /// z coordinate is set to be the mean of the x,y-plane coordinates of the arc's
    /// start and end points.</remarks>
    /// <since>FME 2012.0</since>
    IFMEOPoint CenterPoint { get; set; }

    /// <summary>Get/Set the x,y,z-coordinates of the mid point of the arc.</summary>
    /// <remarks>Returns a point at the mid-top of the arc.  It is on the x,y-plane in 3D
    /// coordinates and the z-coordinate is set to the x,y-plane mean value. If 
    /// IFMEOGeometry::MeasureType() is not defined, z will be set to DBL_MAX.</remarks>
    /// <since>FME 2012.0</since>
    IFMEOPoint MidPoint { get; set; }

    /// <summary>Get the properties of an arc based on the center, radii, and angles of the arc.</summary>
    /// <remarks>Every new parameter in FME 2010 will be added to the end of the argument list.</remarks>
    /// <since>FME 2012.0</since>
    unsafe void GetPropertiesAsCentered(IFMEOPoint centerPoint,  double *rotation,
       double *primaryRadius,  double *secondaryRadius,  double *startAngle,  double *sweepAngle);

    /// <summary>Get the properties of an arc based on center, radii, angles, and endpoints of the arc.</summary>
    /// <remarks>Every new parameter in FME 2010 will be added to the end of the argument list.
    /// This method provides syntactic sugar to the CenterAngles method.</remarks>
    /// <since>FME 2012.0</since>
    unsafe void GetPropertiesAsCenteredWithEnds(IFMEOPoint centerPoint, double *rotation, 
      double *primaryRadius, double *secondaryRadius, double *startAngle, double *sweepAngle,
      IFMEOPoint startPoint, IFMEOPoint endPoint);

    /// <summary>Get the properties of an arc as specified through 3 points.</summary>
    /// <remarks>Every new parameter in FME 2010 will be added to the end of the argument list.</remarks>
    /// <since>FME 2012.0</since>
    void GetPropertiesAs3Points(IFMEOPoint startPoint,  IFMEOPoint midPoint,
        IFMEOPoint endPoint);

    /// <summary>Get the properties of an arc as specified by its endpoints and bulge value.</summary>
    /// <remarks>Every new parameter in FME 2010 will be added to the end of the argument list.</remarks>
    /// <since>FME 2012.0</since>
    unsafe void GetPropertiesAsBulge(IFMEOPoint startPoint, IFMEOPoint endPoint, 
      double *bulge);

    /// <summary>Get the values of one named measure on each endpoint.</summary>
    /// <since>FME 2012.0</since>
    unsafe void GetNamedMeasureValues( string measureName,  double *startPointValue, 
      double *endPointValue);

    /// <summary>Set the values of one named measure on each endpoint.</summary>
    /// <since>FME 2012.0</since>
    void SetNamedMeasure( string measureName,  double startPointValue, 
      double endPointValue);

    /// <summary>Get the values of one named measure on each end/mid of the arc.</summary>
    /// <remarks>Each parameter is a point on the arc. The measure must exist otherwise the onus is
    /// on the caller to initialize the measures.</remarks>
    /// <since>FME 2012.0</since>
    unsafe void GetNamedMeasureValuesAs3Points( string measureName,  double *startPointValue, 
      double *midPointValue, double *endPointValue);

    /// <summary>Set the values of one named measure on each endpoint and the midpoint of the arc.</summary>
    /// <since>FME 2012.0</since>
    void SetNamedMeasureAs3Points( string measureName,  double startPointValue, 
      double midPointValue, double endPointValue);

    /// <summary>Get the values of the default measure on each endpoint of the arc.</summary>
    /// <remarks>If the default measure has not been set then it will check for 'm',
    /// 'y_offset', 'z_offset' against the arc's point values/flags.</remarks>
    /// <since>FME 2012.0</since>
    unsafe void GetDefaultMeasureValues(double *startPointValue, double *endPointValue);

    /// <summary>Set the values of the default measure on each endpoint of the arc.</summary>
    /// <since>FME 2012.0</since>
    void SetDefaultMeasure(double startPointValue, double endPointValue);

    /// <summary>Get the values of the default measure on each end/mid of the arc.</summary>
    /// <remarks>Each parameter is a point on the arc. The measure must exist otherwise the onus is
    /// on the caller to initialize the measures.</remarks>
    /// <since>FME 2012.0</since>
    unsafe void GetDefaultMeasureValuesAs3Points( double *startPointValue, 
      double*midPointValue, double *endPointValue);

    /// <summary>Set the values of the default measure on each endpoint and the midpoint of the arc.</summary>
    /// <since>FME 2012.0</since>
    void SetDefaultMeasureAs3Points(double startPointValue, double midPointValue, 
      double endPointValue);
   
    /// <summary>Bisects the arc at its midpoint and returns an IFMEOPath with two individual IFMEOArc objects.</summary>
    /// <remarks>The client may use this method to retrieve the arc parts arising from an arc
    /// bisection.  That is, a new IFMEOPath is returned with two arcs, each roughly a follow-through
    /// of the original arc.  The calling FME process must destroy both the path and the arcs after use.</remarks>
    /// <since>FME 2012.0</since>
    IFMEOPath BisectArc();

    /// <summary>Returns TRUE if the arc is clockwise.</summary>
    /// <since>FME 2012.0</since>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool IsCW();

    /// <summary>Returns TRUE if the Arc is circular.</summary>
    /// <since>FME 2012.0</since>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool IsCircular();

    /// <summary>
    /// Tells whether the arc stores its endpoints explicitly.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool HasExplicitEndpoints();

    /// <summary>
    /// Setter for the read-only SweepAngle property.
    /// </summary>
    void SetSweepAngle(double sweepAngle);

    /// <summary>
    /// Changes the arc to the representation named by FMEOArcType.ArcByCenterPoint.
    /// </summary>
    void ConvertToArcByCenterPoint();

    /// <summary>
    /// Changes the arc to the representation named by FMEOArcType.ArcBy3Points.
    /// </summary>
    void ConvertToArcBy3Points();

    /// <summary>
    /// Changes the arc to the representation named by FMEOArcType.ArcByBulge.
    /// </summary>
    void ConvertToArcByBulge();

    /// <summary>
    /// Setter for the read-only PrimaryRadius property.
    /// </summary>
    void SetPrimaryRadius(double primaryRadius);

    /// <summary>
    /// Setter for the read-only SecondaryRadius property.
    /// </summary>
    void SetSecondaryRadius(double secondaryRadius);

    /// <summary>
    /// Setter for the read-only Rotation property.
    /// </summary>
    void SetRotation(double rotation);
};  //  IFMEOArc


/// <summary>
/// The base for area geometries. The concrete kind is found through AcceptAreaVisitor rather than
/// by casting.
/// </summary>
public interface IFMEOArea : Safe.FMEObjects.IFMEOGeometry
{
    /// <summary>Give this area to the given visitor.</summary>
    /// <remarks> This method was designed to be used in combination with an
    /// IFMEOAreaVisitor. Useful in all cases when the client does not want to know exactly
    /// what area child class she is dealing with.</remarks>
    /// <since>FME 2012.0</since>
    void AcceptAreaVisitor(IFMEOAreaVisitor visitor);

    /// <summary>Check if the area is oriented according to one specified rule.</summary>
    /// <returns>TRUE if the area is oriented.</returns>
    /// <since>FME 2012.0</since>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool IsOriented( FMEOOrientationRule rule);

    /// <summary>Attempts to orient the area to the given normal vector orientation rule.</summary>
    /// <since>FME 2012.0</since>
    void Orient(FMEOOrientationRule newRule);

    /// <summary>Offsets all the area in the specified direction.</summary>
    /// <remarks> This method will accept an instance of 2D or 3D coordinates. To distinguish the
    /// number of coordinates are in the point object, FMEOPoint::GetDimension();
    /// should be checked before adding the point.</remarks>
    /// <since>FME 2012.0</since>
    void Offset(IFMEOPoint offsetPoint);

    /// <summary>Remove all closing duplicate points from the area.</summary>
    /// <remarks>The removal of all closing duplicate points should be done for each donut in the
    /// area, and an outer ring of all 3 points identical should be reduced to a single
    /// point.</remarks>
    /// <since>FME 2012.0</since>
    void RemoveDuplicates([MarshalAsAttribute(UnmanagedType.U1)] bool checkZ);

    /// <summary>Mirror the area inplace to the opposite orientation.</summary>
    /// <since>FME 2012.0</since>
    void Reverse();

    /// <summary>Rotate 2D all of the points in the area a specified angle around a specified point, as center.</summary>
    /// <since>FME 2012.0</since>
    void Rotate2D(IFMEOPoint center, double angle);

    /// <summary>Scale the area based on a specified origin.</summary>
    /// <remarks> Be wary, if only the x and y-dimensions are valid, the z-value of the 
    /// area's coordinates should not be changed in the Scale method.</remarks>
    /// <since>FME 2012.0</since>
    void Scale(double xScale, double yScale, double zScale);

    /// <summary>Returns TRUE if the area is planar, according to the given tolerance.</summary>
    /// <since>FME 2012.0</since>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool IsPlanar(double tolerance);

    /// <summary>Returns TRUE if the area is in plane as given.</summary>
    /// <remarks>The three arguments define the equation of the plane: <br>
    /// ax + by + cz = d</remarks>
    /// <since>FME 2012.0</since>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD);

    /// <summary>This method calculates the plane equation of best fit.</summary>
    /// <remarks>This method computes the d value of the plane equation: 
    /// ax + by + cz = d. The "a", "b" and "c" values of the equation are passed
    /// to the method. The algorithm to compute the best-fit plane is done by taking
    /// points from the 3 longest edges of the polygon. This assures a well conditioned 
    /// system of equations.</remarks>	
    /// <since>FME 2012.0</since>
    double CalculateD(double tolerance, FMEOCoord3D normalVector);

    /// <summary>Returns TRUE if the IFMEOArea represents a convex shape.</summary>
    /// <remarks>This method checks to see if the Area is convex.  If
    /// it is not convex, i.e. it has at least one bulge or concavity, this
    /// method returns FALSE.  Otherwise it returns TRUE.</remarks>
    /// <since>FME 2012.0</since>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool IsConvex();
};  //  IFMEOArea


/// <summary>
/// This is disposable, and it must be disposed separately from the geometry it walks.
/// </summary>
public interface IFMEOAreaIterator : System.IDisposable
{
    /// <summary>Returns next part in iterator.</summary>
    /// <remarks> This method iterates to the next part in the area iterator.</remarks>
    /// <returns>TRUE if the next part exists.</returns>
    /// <since>FME 2012.0</since>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool Next();

    /// <summary>Reset the iteration pointer.</summary>
    /// <remarks> This method must be called before any iteration begins.</remarks>
    /// <since>FME 2012.0</since>
    void Reset();

    /// <summary>Returns part at the iterator's current position.</summary>
    /// <remarks>  This method returns the part that the iterator is pointing
    /// to.</remarks>
    /// <returns>null if iterator is at an invalid position.</returns>
    /// <since>FME 2012.0</since>
    IFMEOArea GetPart();
};  //  IFMEOAreaIterator


/// <summary>
/// This is implemented by the client and is not disposable. Returning false from a Visit method
/// asks the traversal to stop.
/// </summary>
public interface IFMEOAreaVisitor
{
    /// <summary>Return the version of this visitor interface.</summary>
    /// <returns> Version number.</returns>
    /// <since>FME 2012.0</since>
    int Version { get; }

    /// <summary>Visit an IFMEODonut.</summary>
    /// <returns>TRUE iff the visitor is supposed to continue visiting the area it is visiting.</returns>
    /// <since>FME 2012.0</since>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool VisitDonut(IFMEODonut donut);

    /// <summary>Visit an IFMEOEllipse.</summary>
    /// <returns>TRUE iff the visitor is supposed to continue visiting the area it is visiting.</returns>
    /// <since>FME 2012.0</since>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool VisitEllipse(IFMEOEllipse ellipse);

    /// <summary>Visit an IFMEOPolygon.</summary>
    /// <returns>TRUE iff the visitor is supposed to continue visiting the area it is visiting.</returns>
    /// <since>FME 2012.0</since>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool VisitPolygon(IFMEOPolygon polygon);
};  //  IFMEOAreaVisitor


/// <summary>
/// A solid bounded by one outer surface and any number of inner surfaces. Inner surfaces are
/// indexed by an unsigned position, and the valid range is given by NumInnerSurfaces.
/// </summary>
public interface IFMEOBRepSolid : Safe.FMEObjects.IFMEOSimpleSolid
{
    /// <summary>sets the outer boundary of the solid, or if the outer exists, returns a pointer to it</summary>
    /// <since>FME 2012.0</since>
    IFMEOSurface OuterSurface { get; set;  }

    /// <summary>Get an iterator to the component surfaces within this brep solid.</summary>
    /// <remarks>The iterator must be deleted after use.  Note that deleting the Brep solid
    /// will not automatically delete any existing iterators. It is recommended to 
    /// use a manager pattern to insure the iterator is deleted, see the FME C++ 
    /// Reference Guide p. 81 for more details.</remarks>
    /// <since>FME 2012.0</since>
    IFMEOSurfaceIterator GetIterator();

    /// <summary>Returns the number of inner or inlet surfaces on this brep solid</summary>
    /// <since>FME 2012.0</since>
    int NumInnerSurfaces();

    /// <summary>Adds an inner or inlet surface to this brep solid</summary>
    /// <remarks>IFMEOBRepSolid::SetOuterSurface also takes ownership of innerSurface.</remarks>
    /// <since>FME 2012.0</since>
    void AddInnerSurface(IFMEOSurface innerSurface);

    /// <summary>Retrieves one of the inner or inlet surfaces on this brep solid</summary>
    /// <remarks>calling this function does not transfer ownership from this brep solid</remarks>
    /// <since>FME 2012.0</since>
    IFMEOSurface GetInnerSurfaceAt(uint index);

    /// <summary>Remove the last surface in the brep solid's list.</summary>
    /// <returns>NULL if no part was removed from the list.</returns>
    /// <since>FME 2012.0</since>
    IFMEOSurface RemoveLastInnerSurface();
};  //  IFMEOBRepSolid


/// <summary>
/// LocalMinPointXYZ and LocalMaxPointXYZ describe the unrotated box, and world positions come from
/// applying TransformationMatrix to them.
/// </summary>
public interface IFMEOBox : Safe.FMEObjects.IFMEOSimpleSolid
{
    /// <summary>Return a reference to the box as if it is a Brep solid instance.</summary>
    /// <remarks>The returned reference contains the exact same information
    /// as the box, but it uses the (less optimized) BRep representation as
    /// the type when transforming, so it might have greater accuracy.  The
    /// returned reference is a copy of the original, the original is not
    /// affected if the reference is changed.  The calling FME process is
    /// responsible for destorying the reference when finished.</remarks>
    /// <since>FME 2012.0</since>
    IFMEOBRepSolid AsBrepSolidCopy { get; } 

    /// <summary>Get a reference to the box as if it is an extrusion instance.</summary>
    /// <remarks>The returned reference contains the exact same information
    /// as the box, but it uses the (more optimized) Extrusion representation
    /// as the type when transforming, so it might have better performance.
    /// The returned reference is a copy of the original, the original is
    /// not affected if the reference is changed.  The calling FME process
    /// is responsible for destorying the reference when finished.</remarks>
    /// <since>FME 2012.0</since>
    IFMEOExtrusion AsExtrusion { get; }

    /// <summary>Gets the length of the unrotated (local) box.</summary>
    /// <since>FME 2012.0</since>
    double LocalLength { get; }

    /// <summary>Gets the width of the unrotated (local) box.</summary>
    /// <since>FME 2012.0</since>
    double LocalWidth { get; }

    /// <summary>Gets the height of the unrotated (local) box.</summary>
    /// <since>FME 2012.0</since>
    double LocalHeight { get;  }

    /// <summary>
    /// Returns the box size as an array, alongside LocalLength, LocalWidth and LocalHeight.
    /// </summary>
    double[] LocalSize { get;  }

    /// <summary>Gets the x,y,z-coordinates of the center point</summary>
    /// <since>FME 2012.0</since>
    FMEOCoord3D CenterPointXYZ { get; }

    /// <summary>Gets/Sets the x,y,z-coordinates of the min point of the unrotated (local)  box</summary>
    /// <since>FME 2012.0</since>
    FMEOCoord3D LocalMinPointXYZ { get; set; }

    /// <summary>Gets/Sets the x,y,z-coordinates of the max point of the unrotated (local)  box</summary>
    /// <since>FME 2012.0</since>
    FMEOCoord3D LocalMaxPointXYZ { get; set; }

    /// <summary>Get the x,y,z-coordinates of the min point of the unrotated (local)  box</summary>
    /// <since>FME 2012.0</since>
    IFMEOPoint LocalMinPoint { get; }

    /// <summary>Get the x,y,z-coordinates of the max point of the unrotated (local)  box</summary>
    /// <since>FME 2012.0</since>
    IFMEOPoint LocalMaxPoint { get; }

    /// <summary>Get/Set the transformation matrix of the box</summary>
    /// <remarks>All of the operations on the box are done to the local box.
    /// If there is a transformation matrix, and we need the absolute points
    /// for the min and max we multiply them by the matrix in order to get
    /// them in the correct frame of reference to the world.</remarks>
    /// <since>FME 2012.0</since>
    double[,] TransformationMatrix { get; set; }

    /// <summary>Check the existence of a transformation matrix.</summary>
    /// <remarks>In this case, if we have a 3x3 transformation, we return the
    /// boolean true.</remarks>
    /// <returns>TRUE if a transformation matrix is defined.</returns>
    /// <since>FME 2012.0</since>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    bool HasTransformationMatrix();

};  //  IFMEOBox


/// <summary>
/// A solid built from a sequence of boolean operators applied to solids.
/// </summary>
public interface IFMEOCSGSolid : Safe.FMEObjects.IFMEOSolid
{
    /// <summary>
    /// Appends one term to the equation, pairing an operator with the solid it applies to.
    /// </summary>
    void AddOperatorAndSolid(FMEOCSGBooleanOperator op, IFMEOSolid solid);

    /// <summary>
    /// Returns the geometry that results from evaluating the equation. The result type is the
    /// general geometry interface, so it need not be a solid.
    /// </summary>
    IFMEOGeometry EvaluateCSG();

    /// <summary>This returns a multisolid containing all the primitive solids
    /// in the equation.</summary>
    /// <remarks>It does not modify the CompositeSolid. The  caller is responsible for
    /// deleting the multi.  The primitives are not deleted when the multi
    /// is deleted.</remarks>
    /// <since>FME 2012.0</since>
    IFMEOMultiSolid GetPrimitives();

    /// <summary>Get an iterator for traversing the terms of the equation.</summary>
    /// <since>FME 2012.0</since>
    IFMEOCSGSolidIterator GetPreorderIterator();
};  //  IFMEOCSGSolid



} // namespace FMEObjects
