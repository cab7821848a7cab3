namespace Safe.FMEObjects.Constants.Feature
{
	/// <summary>
	/// A set of character encoding values used when serializing WKS. Encoding names
	/// are case-sensitive.
	/// </summary>
	public class ValueEncoding
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor; the names below are case-sensitive and must be passed exactly as
		/// returned.
		/// </summary>
		private ValueEncoding()
		{
		}

		#endregion

		/// <summary>
		/// The name for the character encoding to serialize WKS into
		/// UTF-8
		/// </summary>
		public static string UTF8
		{
			get
			{
				return( "UTF-8" );
			}
		}

		/// <summary>
		/// The name for the character encoding to serialize WKS into
		/// UTF-16
		/// </summary>
		public static string UTF16
		{
			get
			{
				// Plain UTF-16 with no byte order in the name, unlike the BE and LE variants
				// below.
				return( "UTF-16" );
			}
		}

		/// <summary>
		/// The name for the character encoding to serialize WKS into
		/// UTF-16-BE (i.e. big endian)
		/// </summary>
		public static string UTF16_BigEndian
		{
			get
			{
				// Explicit big-endian byte order.
				return( "UTF-16BE" );
			}
		}

		/// <summary>
		/// The name for the character encoding to serialize WKS into
		/// UTF-16-LE (i.e. little endian)
		/// </summary>
		public static string UTF16_LittleEndian
		{
			get
			{
				// Explicit little-endian byte order.
				return( "UTF-16LE" );
			}
		}


		/// <summary>
		/// The name for the character encoding to serialize WKS into
		/// UTF-32
		/// </summary>
		public static string UTF32
		{
			get
			{
				// Plain UTF-32 with no byte order in the name, unlike the variants below.
				return( "UTF-32" );
			}
		}

		/// <summary>
		/// The name for the character encoding to serialize WKS into
		/// UTF-32-BE (i.e. big endian)
		/// </summary>
		public static string UTF32_BigEndian
		{
			get
			{
				// Big-endian UTF-32.
				return( "UTF-32BE" );
			}
		}

		/// <summary>
		/// The name for the character encoding to serialize WKS into
		/// UTF-32-LE (i.e. little endian)
		/// </summary>
		public static string UTF32_LittleEndian
		{
			get
			{
				// Little-endian UTF-32.
				return( "UTF-32LE" );
			}
		}
	}
}
