namespace Safe.FMEObjects.Constants.Reader
{
	/// <summary>
	/// The list of recognized properties supported by the method
	/// FMEOSession.GetReaderProperty and FMEOSession.SetReaderProperty.
	/// </summary>
	public class Properties
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor, used only as a name holder.
		/// </summary>
		private Properties()
		{
		}

		#endregion

	}
}
