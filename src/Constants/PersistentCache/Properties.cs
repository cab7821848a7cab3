namespace Safe.FMEObjects.Constants.PersistentCache
{
	/// <summary>
	/// List of recognized properties that can be retrieved from the persistent
	/// cache.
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
