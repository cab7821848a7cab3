namespace Safe.FMEObjects.Constants.Session
{
	/// <summary>
	/// This is the list of recognized writer directives that modify the behavior
	/// of the feature writer created by the call to FMEOSession.CreateWriter or
	/// FMEOSession.createWriterLimited
	/// </summary>
	public class WriterDirectives
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor keeps this a holder of names that is never instantiated.
		/// </summary>
		private WriterDirectives()
		{
		}

		#endregion

	}
}
