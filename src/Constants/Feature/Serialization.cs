namespace Safe.FMEObjects.Constants.Feature
{
	/// <summary>
	/// A set of character encodings used when serializing WKS. Encoding names
	/// are case-sensitive.
	/// </summary>
	public class Serialization
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor: grouping class, never instantiated.
		/// </summary>
		private Serialization()
		{
		}

		#endregion
	}
}
