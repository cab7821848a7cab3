namespace Safe.FMEObjects.Constants.Transformer
{
	/// <summary>
	/// A list of recognized properties supported by the calls
	/// IFMEOTransformer.GetProperty and IFMEOTransformerManager.GetTransformerProperty.
	/// </summary>
	public class TransformerProperties
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor, used only as a name holder.
		/// </summary>
		private TransformerProperties()
		{
		}

		#endregion

	}
}
