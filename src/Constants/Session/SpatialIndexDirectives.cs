namespace Safe.FMEObjects.Constants.Session
{
	/// <summary>
	/// This is the list of recognized spatial index directives that modify the behavior
	/// of the spatial index created by FMEOSession.CreateSpatialIndex
	/// </summary>
	public class SpatialIndexDirectives
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor: used only for its names, never as an instance.
		/// </summary>
		private SpatialIndexDirectives()
		{
		}

		#endregion

	}
}
