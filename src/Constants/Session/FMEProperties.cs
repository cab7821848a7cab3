namespace Safe.FMEObjects.Constants.Session
{
	/// <summary>
	/// The list of recognized properties supported by the method
	/// methodFMEOSession.SetProperty and methodFMEOSession.GetProperty.
	/// </summary>
	public class FMEProperties
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor: a container of property names, never instantiated.
		/// </summary>
		private FMEProperties()
		{
		}

		#endregion

	}
}
