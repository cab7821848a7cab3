namespace Safe.FMEObjects.Constants.PersistentCache
{
	/// <summary>
	/// List of recognized directives that modify the behavior of the persistent cache
	/// created by FMEOSession.createPersistentCache.
	/// </summary>
	public class CreatePersistentCacheDirectives
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor, used only as a name holder.
		/// </summary>
		private CreatePersistentCacheDirectives()
		{
		}
		#endregion

	}
}
