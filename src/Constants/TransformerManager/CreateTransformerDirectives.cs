namespace Safe.FMEObjects.Constants.TransformerManager
{
	/// <summary>
	/// A list of recognized directives for the
	/// IFMEOTransformerManager.CreateTransformer method.
	/// </summary>
	public class CreateTransformerDirectives
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor, used only as a name holder.
		/// </summary>
		private CreateTransformerDirectives()
		{
		}
		#endregion

		/// <summary>
		/// This value specifies to use the default version (i.e. directive not set)
		/// </summary>
		public static int DefaultVersion
		{
			get
			{
				// The sentinel -1 means the version directive is not set, so the default version
				// is used.
				return( -1);
			}
		}
	}
}
