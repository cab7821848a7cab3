using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	//////////////////////////////////////////////////////////////////////////
	///
	/// CLASS : FMEOLine ( Basic Class)
	/// Line curve geometry: no curvature, no breaks, no arcs, but possibly with measures.
	/// \ingroup FMEOGeometry FMEOLine
	///
	//////////////////////////////////////////////////////////////////////////
    public interface IFMEOLine : IFMEOSegment
	{
		// Accessors
		//
		int												NoOfPoints {	get; }

	    // General mutators
		void 											AppendLine( IFMEOLine line );

		/// <summary>
		/// Appends to the end, so the new point becomes index NoOfPoints - 1.
		/// </summary>
		void											AppendPoint( IFMEOPoint point );
		void											AppendPoint2D( FMEOCoord2D pointCoords );
		void											AppendPoint3D( FMEOCoord3D pointCoords );
		/// <summary>
		/// numOfPoints must not exceed the array length.
		/// </summary>
		void											AppendPoints2D( uint numOfPoints, FMEOCoord2D[] points );
		void											AppendPoints3D( uint numOfPoints, FMEOCoord3D[] points );
		void											AppendPointXY( double x, double y );
		void											AppendPointXYZ( double x, double y, double z );
		/// <summary>
		/// The parallel arrays must each hold at least numOfPoints values.
		/// </summary>
		void											AppendPointsXY( uint numOfPoints, double[] x, double[] y );
		void											AppendPointsXYZ( uint numOfPoints, double[] x, double[] y, double[] z );

		/// <summary>
		/// The caller allocates measureValues, sized to NoOfPoints, one value per vertex.
		/// </summary>
		void											GetNamedMeasureValues(string measureName, double[] measureValues);
		void											SetNamedMeasure(string measureName, double[] measureValues);

		void											GetDefaultMeasureValues( double[] measureValues );
		/// <summary>
		/// Supplies one value per vertex, in vertex order.
		/// </summary>
		void											SetDefaultMeasure( double[] measureValues );

		/// <summary>
		/// The index is zero-based and must be below NoOfPoints. The caller's point is filled in
		/// place.
		/// </summary>
		void											GetPointAt( uint index, IFMEOPoint point );
		void											SetPointAt( uint index, IFMEOPoint point );
		void											GetPointAt2D( uint index, FMEOCoord2D coords );
		void											SetPointAt2D( uint index, FMEOCoord2D coords );
		void											GetPointAt3D( uint index, FMEOCoord3D coords );
		void											SetPointAt3D( uint index, FMEOCoord3D coords );
		/// <summary>
		/// Writes through raw pointers, so the caller passes addresses of live doubles and must
		/// compile with unsafe code.
		/// </summary>
		unsafe void										GetPointAtXY( uint index, double* x, double* y );
		void											SetPointAtXY( uint index, double x, double y );
		unsafe void										GetPointAtXYZ( uint index, double* x, double* y, double* z );
		void											SetPointAtXYZ( uint index, double x, double y, double z );
		/// <summary>
		/// Returns the removed point, and later indices shift down by one.
		/// </summary>
		IFMEOPoint										RemovePointAt( uint index );

		// NOTE: These passed array have to have NoOfPoints elements!
		//
		void											GetPointsXY( double[] x, double[] y );
		void											GetPointsXYZ( double[] x, double[] y, double[] z );
		/// <summary>
		/// Clears all points, leaving the line empty.
		/// </summary>
		void											Reset();

		// Destroys existing points and replaces with new dimensionality & values in xyz arrays (2D ignores z array).
		// Passed array sizes have to be at least numOfPoints!
		void											ResetXYZ( uint numOfPoints, double[] x, double[] y, double[] z, [MarshalAs(UnmanagedType.U1)] Boolean is3D );
	};
}
