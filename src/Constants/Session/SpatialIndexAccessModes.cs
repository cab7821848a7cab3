namespace Safe.FMEObjects.Constants.Session
{
	/// <summary>
	/// The list of recognized spatial index access modes
	/// Used by FMEOSession.CreateSpatialIndex
	/// </summary>
	public class SpatialIndexAccessModes
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor; the class only serves the two mode names below.
		/// </summary>
		private SpatialIndexAccessModes()
		{
		}

		#endregion

		/// <summary>
		/// The name for the spatial index access mode that allows
		/// analysis and reading of the spatial index. 
		/// </summary>
		public static string Read
		{
			get
			{
				// Exact upper-case text that FMEOSession.CreateSpatialIndex receives as the mode.
				return ( "READ" );
			}
		}

		/// <summary>
		/// The name for the spatial index access mode that allows
		/// the creation and writing of the spatial index (required
		/// when creating a new spatial index) 
		/// </summary>
		public static string Write
		{
			get
			{
				// Needed when the index does not exist yet, because Read cannot create one.
				return ( "WRITE" );
			}
		}
	}
}
