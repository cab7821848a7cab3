namespace Safe.FMEObjects.Constants.Feature
{
	/// <summary>
	/// A set of character encodings used when deserializing WKS. Encoding names
	/// are case-sensitive.
	/// </summary>
	public class Deserialization
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor: grouping class, never instantiated.
		/// </summary>
		private Deserialization()
		{
		}

		#endregion
	}
}
