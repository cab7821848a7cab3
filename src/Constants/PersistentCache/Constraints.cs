namespace Safe.FMEObjects.Constants.PersistentCache
{
	/// <summary>
	/// List of recognized constraints used to find a persistent cache created
	/// by FMEOSession.createPersistentCache.
	/// </summary>
	public class Constraints
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor, used only as a name holder.
		/// </summary>
		private Constraints()
		{
		}

		#endregion
	}
}
