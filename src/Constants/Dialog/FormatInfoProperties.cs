namespace Safe.FMEObjects.Constants.Dialog
{
	/// <summary>
	/// List of recognized format info properties that can be retrieved from the
	/// FMEOFormatInfo object
	/// </summary>
	public class FormatInfoProperties
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor, used only as a name holder.
		/// </summary>
		private FormatInfoProperties()
		{
		}

		#endregion

	}
}
