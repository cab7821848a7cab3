using System;

namespace Safe.FMEObjects.Constants.Feature
{
	/// <summary>
	/// The list of attributes that contain the geometry and the visual properties
	/// such as color, symbol, height, start_angle, etc of the geomtry that they are
	/// associated with.
	/// </summary>
	public class FMEAttributes
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor: a holder of attribute names only.
		/// </summary>
		private FMEAttributes()
		{
		}

		#endregion

		/// <summary>
		/// Used to represent the geometry type of the feature.
		/// The value for this attribute will be one of the following strings
		/// representing the particular geometry type that the attribute
		/// modifies.
		/// 
		/// Array type = attribute
		/// Geometry types: (fme_point | fme_line | fme_area | fme_text | fme_arc)
		/// </summary>
		public static string FMEType
		{
			get
			{
				// Values stored under this attribute are the FMETypes strings, such as fme_point.
				return ("fme_type" );
			}
		}

		/// <summary>
		/// Used to specify a color to be associated with a feature
		/// 
		/// Array type = attribute
		/// Applies to geometry types: (fme_point | fme_line | fme_area | fme_text | fme_arc)
		/// </summary>
		public static string Color
		{
			get
			{
				// Attribute name only; the color value is stored under it on the feature.
				return ( "fme_color" );
			}
		}

		/// <summary>
		/// Used to specify a fill color to be associated with a feature
		/// 
		/// Array type = attribute
		/// Applies to geometry types: (fme_text)
		/// </summary>
		public static string FillColor
		{
			get
			{
				// Listed only for text features, unlike Color, which applies to all geometry
				// types.
				return ( "fme_fill_color" ) ;
			}
		}

		/// <summary>
		/// The geometry class that the feature contains e.g. fme_point
		/// 
		/// Array type = attribute
		/// Applies to geometry types: (all)
		/// </summary>
		public static string GeometryType
		{
			get
			{
				// Differs from fme_type: this attribute names the geometry class and applies to
				// every geometry type.
				return ( "fme_geometry" );
			}
		}

		/// <summary>
		/// Used to specify the rotation for features that may be rotated about their
		/// normal axis.
		///
		/// Array type = attribute
		/// Applies to geometry types: (fme_point | fme_text)
		/// </summary>
		public static string Rotation
		{
			get
			{
				// Only point and text features are rotated about their normal axis.
				return ( "fme_rotation" );
			}
		}

		/// <summary>
		/// Used to specify the primary axis of an ellipse/arc feature
		/// 
		/// Array type = attribute
		/// Applies to geometry types: (fme_ellipse | fme_arc)
		/// </summary>
		public static string PrimaryAxis
		{
			get
			{
				// Primary and secondary axes together give the ellipse or arc size.
				return ( "fme_primary_axis" );
			}
		}

		/// <summary>
		/// Used to specify the secondary axis of an ellipse/arc feature
		/// 
		/// Array type = attribute
		/// Applies to geometry types ( fme_ellipse | fme_arc )
		/// </summary>
		public static string SecondaryAxis
		{
			get
			{
				return ( "fme_secondary_axis" );
			}
		}

		/// <summary>
		/// Used to specify the start angle of an arc feature
		/// 
		/// Array type = attribute
		/// Applies to geometry types: (fme_arc)
		/// </summary>
		public static string StartAngle
		{
			get
			{
				// The start angle and sweep angle together describe an arc; both apply only to
				// fme_arc.
				return ( "fme_start_angle" );
			}
		}

		/// <summary>
		/// Used to specify the sweep angle of an arc feature
		/// 
		/// Array type = attribute
		/// Applies to geometry types: (fme_arc)
		/// </summary>
		public static string SweepAngle
		{
			get
			{
				return ( "fme_sweep_angle" );
			}
		}

		/// <summary>
		/// Used to specify the text string of a text feature
		/// 
		/// Array type = attribute
		/// Applies to geometry types: (fme_text)
		/// 
		/// </summary>
		public static string TextString
		{
			get
			{
				// Holds the text shown by an fme_text feature.
				return ( "fme_text_string" );
			}
		}

		/// <summary>
		/// Used to specify the size of a text feature
		/// 
		/// Array type = attribute
		/// Applies to geometry types: (fme_text)
		/// </summary>
		public static string TextSize
		{
			get
			{
				// Text size is used alongside fme_text_string on text features.
				return ( "fme_text_size" );
			}
		}
	}
}
