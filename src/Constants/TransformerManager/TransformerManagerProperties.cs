namespace Safe.FMEObjects.Constants.TransformerManager
{
	/// <summary>
	/// A list of recognized properties supported by the call
	/// IFMEOTransformerManager.GetProperty.
	/// </summary>
	public class TransformerManagerProperties
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor, used only as a name holder.
		/// </summary>
		private TransformerManagerProperties()
		{
		}
		#endregion

	}
}
