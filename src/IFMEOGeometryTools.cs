/*
 * Declares the tool set for geometry: building new geometries from coordinates, points, curves or
 * aggregates, duplicating existing ones through the Copy members, converting between kinds, and
 * producing transformed, refined or joined results. Every parameter and result is an interface
 * type, so callers deal only in IFMEO* references and never in concrete classes. Each Boolean
 * parameter carries MarshalAs U1, which fixes it as a one-byte value wherever a call is marshaled.
 * Because the interface extends IDisposable, whoever obtains an instance is expected to call
 * Dispose on it, for example through a using block.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	/// <summary>
	/// DestroyGeometry and SplitDoubleSidedSurface are the only members that return nothing. Every
	/// other member hands back an object, an int count or a string.
	/// </summary>
	public interface IFMEOGeometryTools : IDisposable
	{
		IFMEOCurve										AppendCurve( IFMEOCurve startCurve, IFMEOCurve endCurve );
		IFMEOArc										CloseArcAsEllipse( IFMEOArc arc );
		IFMEOCurve										CloseCurve( IFMEOCurve curve  );
		IFMEOLine										ConvertToLine( IFMEOCurve curve );
		IFMEOAggregate									CreateAggregate();
		IFMEOAggregate									CreateAggregateCopy( IFMEOAggregate aggregate );
		IFMEOArc										CreateArcBy3Points( IFMEOPoint startPoint, IFMEOPoint midPoint, IFMEOPoint endPoint );
		IFMEOAppearance									CreateAppearance();
		/// <summary>
		/// The arc constructors describe an arc in different ways. This one fixes both end points
		/// and gives the curvature as a single bulgeAngle, while CreateArcByCenterPoint fixes the
		/// centre, rotation, two radii and a start and sweep angle instead.
		/// </summary>
		IFMEOArc										CreateArcByBulge( IFMEOPoint startPoint, IFMEOPoint endPoint, 
																				double bulgeAngle);
		IFMEOArc										CreateArcByCenterPoint( IFMEOPoint centerPoint, double rotation, double primaryRadius,
																				double secondaryRadius, double startAngle, double sweepAngle );
		/// <summary>
		/// The SE form takes every centre-based value and also explicit startPoint and endPoint, so
		/// the angular description and the point description arrive in one call.
		/// </summary>
		IFMEOArc										CreateArcByCenterPointSE( IFMEOPoint centerPoint, double rotation, 
																				double primaryRadius, double secondaryRadius, double startAngle, 
																				double sweepAngle, IFMEOPoint startPoint, IFMEOPoint endPoint );
		IFMEOArc										CreateArcCopy( IFMEOArc arc );
		IFMEOArea										CreateAreaCopy( IFMEOArea area );
		IFMEOCurve										CreateCurveCopy( IFMEOCurve curve );
		IFMEODonut										CreateDonutByCurve( IFMEOCurve outerBoundary );
		IFMEODonut										CreateDonutBySimpleArea( IFMEOSimpleArea outerBoundary );
		IFMEODonut										CreateDonutCopy( IFMEODonut donut );
		IFMEOEllipse									CreateEllipseByArc( IFMEOArc boundary );
		/// <summary>
		/// Unlike the arc constructors, the ellipse constructor takes an FMEOOrientationRule and no
		/// start or sweep angle.
		/// </summary>
		IFMEOEllipse									CreateEllipseByCenterPoint( IFMEOPoint centerPoint, 
																					double primaryRadius, double secondaryRadius, 
																					double rotation, FMEOOrientationRule orientation );
		IFMEOEllipse									CreateEllipseCopy( IFMEOEllipse ellipse );


		IFMEOGeometry									CreateGeometryCopy( IFMEOGeometry geometry );
		/// <summary>
		/// CreateGeometryFromXML and CreateXMLFromGeometry below make a pair between a string
		/// definition and a geometry object.
		/// </summary>
		IFMEOGeometry									CreateGeometryFromXML( string geometryDef );
		IFMEOLine										CreateLine();
		IFMEOLine										CreateLineCopy( IFMEOLine line );
		/// <summary>
		/// is3D is a Boolean marshaled as one byte. The same U1 attribute appears on every Boolean
		/// parameter of this interface.
		/// </summary>
		IFMEOLine										CreateLineWithDimension( [MarshalAs(UnmanagedType.U1)] Boolean is3D );
		/// <summary>
		/// The point count is passed as its own uint beside the parallel x and y arrays.
		/// CreateLineXYZ adds a z array in the same way.
		/// </summary>
		IFMEOLine										CreateLineXY( uint noOfPoints, double[] xCoords, double[] yCoords );
		IFMEOLine										CreateLineXYZ( uint noOfPoints, double[] xCoords, double[] yCoords, double[] zCoords );
		IFMEOMultiArea									CreateMultiArea();
		IFMEOMultiArea									CreateMultiAreaCopy( IFMEOMultiArea multiArea );
		IFMEOMultiArea									CreateMultiAreaFromAggregate( IFMEOAggregate aggregate );
		IFMEOMultiCurve									CreateMultiCurve();
		IFMEOMultiCurve									CreateMultiCurveCopy( IFMEOMultiCurve multiCurve );
		IFMEOMultiCurve									CreateMultiCurveFromAggregate( IFMEOAggregate aggregate );
		IFMEOMultiPoint									CreateMultiPoint();
		IFMEOMultiPoint									CreateMultiPointCopy( IFMEOMultiPoint multiPoint );
		IFMEOMultiPoint									CreateMultiPointFromAggregate( IFMEOAggregate aggregate );
		IFMEOMultiText									CreateMultiText();
		IFMEOMultiText									CreateMultiTextCopy( IFMEOMultiText multiText );
		IFMEOMultiText									CreateMultiTextFromAggregate( IFMEOAggregate aggregate );
		IFMEONull										CreateNull();
		IFMEONull										CreateNullCopy( IFMEONull fmeNull );
		IFMEOPath										CreatePath();
		IFMEOPath										CreatePathCopy( IFMEOPath path );
		IFMEOPoint										CreatePoint();
		IFMEOPoint										CreatePointCopy( IFMEOPoint point );
		IFMEOPoint										CreatePointXY( double x, double y );
		IFMEOPoint										CreatePointXYZ( double x, double y, double z );
		IFMEOPolygon									CreatePolygonByCurve( IFMEOCurve boundary );
		IFMEOPolygon									CreatePolygonCopy( IFMEOPolygon polygon );
		IFMEOSegment									CreateSegmentCopy( IFMEOSegment segment );
		IFMEOSimpleArea									CreateSimpleAreaByCurve( IFMEOCurve boundary );
		IFMEOSimpleArea									CreateSimpleAreaCopy( IFMEOSimpleArea simpleArea );
		IFMEOText										CreateTextByLocation( IFMEOGeometry location, string textString, double textSize, double textRotation );
		IFMEOText										CreateTextCopy( IFMEOText text );
		IFMEOTexture									CreateTexture();
		string											CreateXMLFromGeometry( IFMEOGeometry geometry );
		/// <summary>
		/// This member takes any IFMEOGeometry, so one call serves every geometry kind created
		/// above.
		/// </summary>
		void											DestroyGeometry( IFMEOGeometry geometry );
		IFMEOCurve										ExtendToCurve( IFMEOCurve startCurve, IFMEOCurve endCurve );
		IFMEOCurve										ExtendToPoint( IFMEOCurve curve, IFMEOPoint point );
		IFMEOCurve										ExtendToPointXY( IFMEOCurve curve, double x, double y );
		IFMEOCurve										ExtendToPointXYZ( IFMEOCurve curve, double x, double y, double z );
		IFMEOGeometry									ExtractTextLocation( IFMEOText text );
		/// <summary>
		/// recursive, splitDonuts and splitPaths are independent one-byte flags, so any of their
		/// eight combinations can be passed. The result is an int.
		/// </summary>
		int												GetPartCount( IFMEOGeometry geometry, [MarshalAs(UnmanagedType.U1)] Boolean recursive, [MarshalAs(UnmanagedType.U1)] Boolean splitDonuts, [MarshalAs(UnmanagedType.U1)] Boolean splitPaths );
		IFMEOGeometry									Join( IFMEOGeometry firstGeom, IFMEOGeometry secondGeom, [MarshalAs(UnmanagedType.U1)] Boolean aggregatable );
		/// <summary>
		/// Offset takes its amount as an IFMEOPoint, whereas Scale takes three separate per-axis
		/// factors and Rotate2D takes a centre point and an angle.
		/// </summary>
		IFMEOGeometry 									Offset( IFMEOGeometry geometry, IFMEOPoint offsetPoint );
		IFMEOGeometry									Rotate2D( IFMEOGeometry geometry, IFMEOPoint centerPoint, double angle );
		IFMEOGeometry 									Scale( IFMEOGeometry geometry, double xScale, double yScale, double zScale );

		/// <summary>
		/// Refinement comes at three levels, curve, area and general geometry. Each takes its
		/// options as one uint and returns the same kind it was given.
		/// </summary>
		IFMEOCurve										RefineCurve( IFMEOCurve sourceCurve,
																		uint refinementOptions);

		IFMEOArea										RefineArea( IFMEOArea sourceArea,
																	uint refinementOptions);

		IFMEOGeometry									RefineGeometry( IFMEOGeometry sourceGeometry,
																		uint refinementOptions);
		// Mutators.
		IFMEOArc										SetArcRotation( IFMEOArc arc, double rotation );
		IFMEOArc										SetArcPrimaryRadius( IFMEOArc arc, double primaryRadius );
		IFMEOArc										SetArcSecondaryRadius( IFMEOArc arc, double secondaryRadius );
		IFMEOArc										SetArcSweepAngle( IFMEOArc arc, double sweepAngle );

		/// <summary>
		/// The FMEOCloseCurve3D mode taken here is the same enum that the CreateFace members below
		/// require.
		/// </summary>
		IFMEOCurve										CloseCurve3D( IFMEOCurve curve,  FMEOCloseCurve3D mode);

		IFMEOBox 										CreateBox();
		IFMEOBox 										CreateBoxCopy( IFMEOBox box );

		/// <summary>
		/// A box is given by its minimum and maximum corner values, listed in x, y, z order for
		/// each corner.
		/// </summary>
		IFMEOBox										CreateBoxXYZ( double minX, double minY, double minZ, 
																	double maxX, double maxY, double maxZ );
		/// <summary>
		/// transformationMatrix is a rectangular double[,], and the signature does not fix its
		/// dimensions. The face and rectangle-face variants below take one in the same way.
		/// </summary>
		IFMEOBox										CreateBoxXYZWithTransformationMatrix( double minX, double minY, double minZ,
																								double maxX, double maxY, double maxZ,
																								double[,] transformationMatrix );
		IFMEOBRepSolid 									CreateBRepSolidBySurface( IFMEOSurface outerSurface );
		IFMEOBRepSolid 									CreateBRepSolidCopy( IFMEOBRepSolid bRepSolid );
		IFMEOCompositeSolid 							CreateCompositeSolid();
		IFMEOCompositeSolid 							CreateCompositeSolidCopy( IFMEOCompositeSolid compositeSolid );
		IFMEOCompositeSurface 							CreateCompositeSurface();
		IFMEOCompositeSurface 							CreateCompositeSurfaceCopy( IFMEOCompositeSurface compositeSurface );
		/// <summary>
		/// The operator sits between the two solids in the argument list, and solid1 and solid2
		/// keep their own positions.
		/// </summary>
		IFMEOCSGSolid 									CreateCSGSolidBySolidsAndOperator( IFMEOSolid solid1, FMEOCSGBooleanOperator op, IFMEOSolid solid2 );
		IFMEOCSGSolid 									CreateCSGSolid( IFMEOSolid solid );
		IFMEOCSGSolid 									CreateCSGSolidCopy( IFMEOCSGSolid csgSolid );

		/// <summary>
		/// This matches CreateTextByLocation but adds a textEncoding string between the text and
		/// its size.
		/// </summary>
		IFMEOText										CreateTextByLocationEncoded( IFMEOGeometry location,
																					string textString,
																					string textEncoding,
																					double textSize,
																					double textRotation);

		/// <summary>
		/// extrusionVector is a plain double[], so the signature does not enforce its length.
		/// </summary>
		IFMEOExtrusion 									CreateExtrusionByFace( IFMEOFace face, double[] extrusionVector );
		IFMEOExtrusion 									CreateExtrusionCopy( IFMEOExtrusion extrusion );
		IFMEOFace 										CreateFaceByArea( IFMEOArea boundary, FMEOCloseCurve3D mode );
		IFMEOFace										CreateFaceByAreaWithTransformationMatrix( IFMEOArea boundary, FMEOCloseCurve3D mode,
																									double[,] m );
		IFMEOFace 										CreateFaceByLine( IFMEOLine boundary, FMEOCloseCurve3D mode );
		IFMEOFace										CreateFaceByLineWithTransformationMatrix( IFMEOLine boundary, FMEOCloseCurve3D mode,
																									double[,] m );
		IFMEOFace 										CreateFaceCopy( IFMEOFace face );
		/// <summary>
		/// Face points come as a uint count with parallel x, y and z arrays, plus the same close
		/// mode used by CloseCurve3D.
		/// </summary>
		IFMEOFace 										CreateFaceXYZ( uint numPoints, double[] xCoords, double[] yCoords, double[] zCoords, FMEOCloseCurve3D mode );
		IFMEOFace										CreateFaceXYZWithTransformationMatrix( uint numPoints, double[] xCoords, double[] yCoords, double[] zCoords,
																							FMEOCloseCurve3D mode, double[,] m );
		IFMEOMultiSolid 								CreateMultiSolid();
		IFMEOMultiSolid 								CreateMultiSolidCopy( IFMEOMultiSolid multiSolid );
		IFMEOMultiSurface 								CreateMultiSurface();
		IFMEOMultiSurface 								CreateMultiSurfaceCopy( IFMEOMultiSurface multiSurface );
		IFMEORectangleFace 								CreateRectangleFace();
		IFMEORectangleFace 								CreateRectangleFaceCopy( IFMEORectangleFace rectangle );
		IFMEORectangleFace 								CreateRectangleFaceXYZ( double firstX, double firstY, double firstZ, double secondX, double secondY, double secondZ );
		IFMEORectangleFace								CreateRectangleFaceXYZWithTransformationMatrix( double firstX, double firstY, double firstZ, double secondX, double secondY, double secondZ,
																										double[,] transformationMatrix );
		IFMEOSimpleSolid 								CreateSimpleSolidCopy( IFMEOSimpleSolid simpleSolid );
		IFMEOSimpleSurface 								CreateSimpleSurfaceCopy( IFMEOSimpleSurface simpleSurface );
		IFMEOSolid 										CreateSolidCopy( IFMEOSolid solid );
		IFMEOSurface 									CreateSurfaceCopy( IFMEOSurface surface );
		IFMEOTriangleStrip 								CreateTriangleStrip();
		IFMEOTriangleStrip 								CreateTriangleStripCopy( IFMEOTriangleStrip triangleStrip );
		/// <summary>
		/// The triangle strip and fan constructors count points with int, whereas CreateLineXY and
		/// CreateFaceXYZ use uint, so one count variable passed to both needs a conversion.
		/// </summary>
		IFMEOTriangleStrip 								CreateTriangleStripXYZ( int numPoints, double[] xCoords, double[] yCoords, double[] zCoords );
		IFMEOTriangleFan 								CreateTriangleFan();
		IFMEOTriangleFan 								CreateTriangleFanCopy( IFMEOTriangleFan triangleFan );
		IFMEOTriangleFan 								CreateTriangleFanXYZ( int numPoints, double[] xCoords, double[] yCoords, double[] zCoords );
		IFMEOGeometry 									Force2D( IFMEOGeometry geometry );
		IFMEOGeometry 									TriangulateToSurface( IFMEOGeometry geometry );

		IFMEOMesh										CreateMesh();
		IFMEOMesh										CreateMeshCopy( IFMEOMesh fmeMesh );

		IFMEOMesh										CreateTriangulatedMeshFromGeometry( IFMEOGeometry geometry );
		// Transformers
		IFMEOGeometry									MatrixTransform( IFMEOGeometry geometry, double m11, double m12, double m13, double m14,
																											double m21, double m22, double m23, double m24,
																											double m31, double m32, double m33, double m34 );
		/// <summary>
		/// applyOnlyIfShearExists is a one-byte flag, and the result comes back typed as a surface.
		/// </summary>
		IFMEOSurface									ApplyTransformationToTextureCoordinates( IFMEOSurface surface, [MarshalAs(UnmanagedType.U1)] Boolean applyOnlyIfShearExists );
		/// <summary>
		/// This member returns nothing, so whatever it produces can reach the caller only through
		/// the frontSide and backSide objects the caller supplies.
		/// </summary>
		void											SplitDoubleSidedSurface( IFMEOSurface doubleSidedSurface, IFMEOSurface frontSide, IFMEOSurface backSide );
		/// <summary>
		/// counterClockwise is a one-byte flag, so the same start point, end point and radius can
		/// describe two arcs depending on its value.
		/// </summary>
		IFMEOArc										CreateArcByRadius( IFMEOPoint startPoint, IFMEOPoint endPoint, double radius, [MarshalAs(UnmanagedType.U1)] Boolean counterClockwise );

	};
}
