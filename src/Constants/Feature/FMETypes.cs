namespace Safe.FMEObjects.Constants.Feature
{
	/// <summary>
	/// The list of recognized geometric feature types.
	/// </summary>
	public class FMETypes
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor: the class only exposes geometry type strings.
		/// </summary>
		private FMETypes()
		{
		}

		#endregion

		/// <summary>
		/// Not used in the FME data model - do not use.
		/// </summary>
		public static string NoGeometry
		{
			get
			{
				// Kept so the name is known, though the data model does not use it.
				return ("fme_no_geom" );
			}
		}

		/// <summary>
		/// Specifies a point feature.
		/// </summary>
		public static string Point
		{
			get
			{
				// Each type name carries the fme_ prefix, matching the values of the fme_type
				// attribute.
				return ("fme_point" );
			}
		}

		/// <summary>
		/// Specifies a line feature.
		/// </summary>
		public static string Line
		{
			get
			{
				return ("fme_line" );
			}
		}

		/// <summary>
		/// Specifies a area feature
		/// </summary>
		public static string Area
		{
			get
			{
				return ( "fme_area" );
			}
		}

		/// <summary>
		/// Specifies a text feature. 
		/// </summary>
		public static string Text
		{
			get
			{
				return ("fme_text" );
			}
		}

		/// <summary>
		/// Specifies an ellipse feature. 
		/// </summary>
		public static string Ellipse
		{
			get
			{
				return ( "fme_ellipse" );
			}
		}

		/// <summary>
		/// Specifies an arc feature. 
		/// </summary>
		public static string Arc
		{
			get
			{
				return ( "fme_arc" );
			}
		}

		/// <summary>
		/// Not used in the FME data mode - do not use.
		/// </summary>
		public static string Undefined
		{
			get
			{
				// Marked not for use, like NoGeometry.
				return ( "fme_undefined" );
			}
		}
	}
}
