namespace Safe.FMEObjects.Constants.Reader
{
	/// <summary>
	/// The list of recognized constraint keywords that are used by the
	/// FMEOSession.ExtractConstraints method.
	/// </summary>
	public class Constraints
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor: a holder of keywords for ExtractConstraints.
		/// </summary>
		private Constraints()
		{
		}

		#endregion

	}
}
