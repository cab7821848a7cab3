namespace Safe.FMEObjects
{
	//////////////////////////////////////////////////////////////////////////
	///
	/// CLASS : FMEOMultiPoint ( Basic Class)
	/// MultiPoint geometry: the complete set of constituent points.
	/// \ingroup FMEOGeometry FMEOMultiPoint
	///
	//////////////////////////////////////////////////////////////////////////
    public interface IFMEOMultiPoint : IFMEOGeometry
	{
		// Accessors
		//
		int												NoOfParts { get; }

		// Mutators
		//
		void											AppendPart( IFMEOPoint point );
		/// <summary>
		/// The index is zero-based and must be below NoOfParts.
		/// </summary>
		IFMEOPoint										GetPartAt( uint index );
		/// <summary>
		/// Removes the point at the end of the list.
		/// </summary>
		IFMEOPoint										RemoveLastPart();

		// Transformers.
		void											Offset ( IFMEOPoint offsetPoint);
		/// <summary>
		/// Rotation in the plane about center.
		/// </summary>
		void											Rotate2D( IFMEOPoint center, double angle);
		void											Scale( double xScale, double yScale, double zScale );

		/// <summary>
		/// The iterator walks the constituent points.
		/// </summary>
		IFMEOPointIterator								GetIterator();
	};
}
