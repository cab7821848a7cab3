/*
 * Declares a collection geometry of solids. Parts can be appended singly or from another
 * multi-solid, read by uint index and removed only from the end. Unlike the multi-area, the count
 * comes from a uint NumParts method, and AsWireframe returns the contents as a multi-curve.
 */
namespace Safe.FMEObjects
{
	//////////////////////////////////////////////////////////////////////////
	///
	/// CLASS : FMEOMultiSolid ( Basic Class)
	/// MultiSolid geometry: the complete set of constituent Solids
	/// \ingroup FMEOGeometry FMEOMultiSolid
	///
	//////////////////////////////////////////////////////////////////////////
    public interface IFMEOMultiSolid : IFMEOGeometry
	{
		IFMEOMultiCurve									AsWireframe { get; }
		
		void											AppendPart( IFMEOSolid solid );
		void											AppendParts(IFMEOMultiSolid multiSolid);
		IFMEOSolidIterator								GetIterator();
		IFMEOSolid										GetPartAt( uint index );
		/// <summary>
		/// The count is a uint, matching GetPartAt's uint index, so no conversion is needed in a
		/// loop.
		/// </summary>
		uint											NumParts();
		IFMEOSolid										RemoveLastPart();
		void											Offset ( IFMEOPoint offsetPoint);
		void											Rotate2D( IFMEOPoint center, double angle);
		void											Scale( double xScale, double yScale, double zScale );
	};
}
