namespace Safe.FMEObjects.Constants.Session
{
	/// <summary>
	/// This is the list of recognized reader directives that modify the behavior
	/// of the feature reader created by FMEOSession.CreateReader and
	/// FMEOSession.createReaderLimited
	/// </summary>
	public class ReaderDirectives
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor: the class only groups names and is never instantiated.
		/// </summary>
		private ReaderDirectives()
		{
		}

		#endregion

	}
}
