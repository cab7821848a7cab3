namespace Safe.FMEObjects
{
	//////////////////////////////////////////////////////////////////////////
	///
	/// CLASS : FMEOMultiCurve ( Basic Class)
	/// AreaMultiCurve geometry: the complete set of constituent curves.
	/// \ingroup FMEOGeometry FMEOMultiCurve
	///
	//////////////////////////////////////////////////////////////////////////
    public interface IFMEOMultiCurve : IFMEOGeometry
	{
		// Accessors
		//
		int												NoOfParts { get; }

		// Mutators
		//
		void											AppendPart( IFMEOCurve curve );
		/// <summary>
		/// The index is zero-based and must be below NoOfParts.
		/// </summary>
		IFMEOCurve										GetPartAt( uint index );
		/// <summary>
		/// Removes the part at the end of the list.
		/// </summary>
		IFMEOCurve										RemoveLastPart();

		// Transformers.
		void											Offset ( IFMEOPoint offsetPoint);
		/// <summary>
		/// Rotation in the plane about center.
		/// </summary>
		void											Rotate2D( IFMEOPoint center, double angle);
		void											Scale( double xScale, double yScale, double zScale );

		/// <summary>
		/// The iterator walks the constituent curves.
		/// </summary>
		IFMEOCurveIterator								GetIterator();
	};
}
