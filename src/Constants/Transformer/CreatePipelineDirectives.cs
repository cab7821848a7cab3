namespace Safe.FMEObjects.Constants.Transformer
{
	/// <summary>
	///  A list of recognized directives for the
	/// IFMEOTransformerManager.CreateTransformerPipeline method.
	/// </summary>
	public class CreatePipelineDirectives
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor, used only as a name holder.
		/// </summary>
		private CreatePipelineDirectives()
		{
		}

		#endregion

	}
}
