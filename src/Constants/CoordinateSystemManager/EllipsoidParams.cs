namespace Safe.FMEObjects.Constants.CoordinateSystemManager
{
	/// <summary>
	/// Holds the list of possible ellipsoid types in string format. They identify
	/// the datum parameters exactly as defined in the FME software registry.
	/// </summary>
	public class EllipsoidParams
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor; queries use the ellipsoid placeholder.
		/// </summary>
		private EllipsoidParams()
		{
		}

		#endregion

		/// <summary>
		/// Get the description of the ellipsoid.
		/// </summary>
		public static string DESC_NM
		{
			get
			{
				return ("DESC_NM( ellipsoid )" );
			}
		}

		/// <summary>
		/// Get the organization which defined this ellipsoid.
		/// </summary>
		public static string SOURCE
		{
			get
			{
				return ("SOURCE( ellipsoid )" );
			}
		}

		/// <summary>
		/// Get the equatorial radius for this ellipsoid.
		/// </summary>
		public static string E_RAD
		{
			get
			{
				// E_RAD is the equatorial radius and P_RAD the polar radius; together they define
				// the ellipsoid shape.
				return ("E_RAD( ellipsoid )" );
			}
		}

		/// <summary>
		/// Get the polar radius for this ellipsoid.
		/// </summary>
		public static string P_RAD
		{
			get
			{
				return ("P_RAD( ellipsoid )" );
			}
		}
	}
}
