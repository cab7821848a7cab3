namespace Safe.FMEObjects.Constants.Feature
{
	/// <summary>
	/// List of recognized processing operations that are permitted on a feature in FME
	/// </summary>
	public class ProcessingOperations
	{
		/// <summary>
		/// Private constructor; nothing may create an instance.
		/// </summary>
		private ProcessingOperations()
		{
		}
	}
}
