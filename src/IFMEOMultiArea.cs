/*
 * Declares a collection geometry of areas. Parts are added at the end with AppendPart, read by
 * uint index through GetPartAt and removed only from the end by RemoveLastPart, while NoOfParts
 * reports the count as an int. There are also transforms, planarity tests and an area iterator.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	//////////////////////////////////////////////////////////////////////////
	///
	/// CLASS : FMEOMultiArea ( Basic Class)
	/// AreaMultiArea geometry: the complete set of constituent areas.
	/// \ingroup FMEOGeometry FMEOMultiArea
	///
	//////////////////////////////////////////////////////////////////////////
    public interface IFMEOMultiArea : IFMEOGeometry
	{
		// Accessors
		//
		int												NoOfParts { get; }

		// Mutators
		//
		void											AppendPart( IFMEOArea area );
		/// <summary>
		/// The index is uint but NoOfParts is int, so a loop over the parts needs a conversion.
		/// </summary>
		IFMEOArea										GetPartAt( uint index );
		IFMEOArea										RemoveLastPart();

		// Transformers.
		void											Offset ( IFMEOPoint offsetPoint);
		void											Rotate2D( IFMEOPoint center, double angle);
		void											Scale( double xScale, double yScale, double zScale );

		// Planarity.
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											IsPlanar( double tolerance);
		/// <summary>
		/// IsInPlane takes a normal vector and a valD value, and CalculateD returns a double for a
		/// tolerance and normal. Both are marshaled as shown.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											IsInPlane( double tolerance, FMEOCoord3D normalVector, double valD);
		double											CalculateD( double tolerance, FMEOCoord3D normalVector );

		IFMEOAreaIterator								GetIterator();
	};
}
