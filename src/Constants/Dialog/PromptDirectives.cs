namespace Safe.FMEObjects.Constants.Dialog
{
	/// <summary>
	/// List of recognized dialog directives that modify the behavior of the
	/// prompt methods in FMEOSession
	/// </summary>
	public class PromptDirectives
	{
		#region Copnstruction/Destruction

		/// <summary>
		/// Private constructor: a holder of dialog directive names.
		/// </summary>
		private PromptDirectives()
		{
		}

		#endregion

		/// <summary>
		/// The name for the dialog directive to specify the title of the dialog
		/// </summary>
		public static string Title
		{
			get
			{
				return( "TITLE" );
			}
		}

		/// <summary>
		/// The name for the dialog directive to limit the formats that are displayed.
		/// </summary>
		public static string LimitFormats
		{
			get
			{
				// Limits the formats shown in the dialog.
				return( "LIMIT_FORMATS" );
			}
		}

		/// <summary>
		/// The name for the dialog directive to only prompt for the settings
		/// </summary>
		public static string SettingsOnly
		{
			get
			{
				// Prompts only for the settings.
				return( "SETTINGS_ONLY" );
			}
		}

		/// <summary>
		/// The name for the dialog directive to suppress the reader/writer
		/// selection input and only prompt for those formats
		/// </summary>
		public static string SpatialSettings
		{
			get
			{
				// Hides reader and writer selection, so only the given formats are prompted for.
				return( "SPATIAL_SETTINGS" );
			}
		}
	}
}
