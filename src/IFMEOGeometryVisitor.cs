/*
 * Declares a visitor over geometry: there is one Visit method for each of 27 geometry interfaces,
 * from points and lines through solids, surfaces and meshes, and every one returns a Boolean
 * marshaled as a single byte. A read-only int Version stands beside them. None of the methods
 * takes the general kinds IFMEOCurve, IFMEOArea, IFMEOSurface or IFMEOSolid, so an implementer
 * deals only with the specific kinds.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	/// <summary>
	/// Unlike the tools and license interfaces, this one does not extend IDisposable.
	/// </summary>
	public interface IFMEOGeometryVisitor
	{
		// Version.
		//
		int												Version { get; }

		// Vector and Region/Volume geometry.
		//
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitArc( IFMEOArc arc );
		/// <summary>
		/// Every Visit method carries the same return attribute, so its Boolean crosses any
		/// marshaling boundary as one byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitAggregate( IFMEOAggregate aggregrate );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitDonut( IFMEODonut donut );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitEllipse( IFMEOEllipse ellipse );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitLine( IFMEOLine line );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitMultiArea( IFMEOMultiArea multiArea );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitMultiCurve( IFMEOMultiCurve multiCurve );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitMultiPoint( IFMEOMultiPoint multiPoint );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitMultiText( IFMEOMultiText multiText);
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitNull( IFMEONull fmeNull );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitPath( IFMEOPath path );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitPoint( IFMEOPoint point );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitPolygon( IFMEOPolygon polygon );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitText( IFMEOText text );

		/// <summary>
		/// The methods from here on cover the solid and surface kinds. VisitMesh takes IFMEOMesh,
		/// which extends IFMEOSurface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitCSGSolid( IFMEOCSGSolid csgSolid );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitCompositeSolid( IFMEOCompositeSolid compositeSolid );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitBox( IFMEOBox box );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitBRepSolid( IFMEOBRepSolid bRepSolid );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitExtrusion( IFMEOExtrusion extrusion );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitCompositeSurface( IFMEOCompositeSurface compositeSurface );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitFace( IFMEOFace face );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitRectangleFace( IFMEORectangleFace rectangleFace ); 
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitTriangleFan( IFMEOTriangleFan triangleFan );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitTriangleStrip( IFMEOTriangleStrip triangleStrip );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitMultiSurface( IFMEOMultiSurface multiSurface );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitMultiSolid( IFMEOMultiSolid multiSolid );
		/// <summary>
		/// This is the last method, and its return is marshaled the same way as the others.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											VisitMesh(IFMEOMesh mesh);
	};
}
