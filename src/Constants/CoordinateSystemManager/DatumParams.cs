namespace Safe.FMEObjects.Constants.CoordinateSystemManager
{
	/// <summary>
	/// Holds the list of possible datum types in string format. They identify the
	/// datum parameters exactly as defined in the FME software registry.
	/// </summary>
	public class DatumParams
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor. The datum names below are bare strings with no placeholder.
		/// </summary>
		private DatumParams()
		{
		}

		#endregion

		/// <summary>
		/// Get the ellipsoid associated with this datum.
		/// </summary>
		public static string ELLIPSOID
		{
			get
			{
				// Queries use the datum placeholder to tell them apart from the same names in
				// other classes.
				return ("ELLIPSOID( datum )" );
			}
		}

		/// <summary>
		/// Get the description of the datum.
		/// </summary>
		public static string DESC_NM
		{
			get
			{
				return ("DESC_NM( datum )" );
			}
		}

		/// <summary>
		/// Get the originator of the datum.
		/// </summary>
		public static string SOURCE
		{
			get
			{
				return ("SOURCE( datum )" );
			}
		}

		/// <summary>
		/// Get if the datum is in use.
		/// </summary>
		public static string USE
		{
			get
			{
				return ("USE( datum )" );
			}
		}

		/// <summary>
		/// Get any Molodensky parameters that are defined.
		/// </summary>
		public static string MOLODENSKY
		{
			get
			{
				// Molodensky, Bursa-Wolf and multiple regression are separate parameter sets for a
				// datum.
				return ("MOLODENSKY( datum )" );
			}
		}

		/// <summary>
		/// Get any Bursa-Wolf parameters that are defined.
		/// </summary>
		public static string BURSA
		{
			get
			{
				return ("BURSA( datum )" );
			}
		}

		/// <summary>
		/// Get any multiple regression parameters that are defined.
		/// </summary>
		public static string MULREG
		{
			get
			{
				return ("MULREG( datum )" );
			}
		}

		/// <summary>
		/// Equivalent to calling EL_NAME(NAD27).
		/// </summary>
		public static string NAD27
		{
			get
			{
				// Bare datum name, not a query template.
				return ("NAD27" );
			}
		}

		/// <summary>
		/// Equivalent to calling EL_NAME(NAD83).
		/// </summary>
		public static string NAD83
		{
			get
			{
				return ("NAD83" );
			}
		}

		/// <summary>
		/// Equivalent to calling EL_NAME(WGS84).
		/// </summary>
		public static string WGS84
		{
			get
			{
				return ("WGS84" );
			}
		}

		/// <summary>
		/// Equivalent to calling EL_NAME(WGS72).
		/// </summary>
		public static string WGS72
		{
			get
			{
				return ("WGS72" );
			}
		}

		/// <summary>
		/// Equivalent to calling EL_NAME(HPGN).
		/// </summary>
		public static string HPGN
		{
			get
			{
				return ("HPGN" );
			}
		}

		/// <summary>
		/// Equivalent to calling EL_NAME(PARAMETER7).
		/// </summary>
		public static string PARAMETER7
		{
			get
			{
				return ("PARAMETER7" );
			}
		}

		/// <summary>
		/// Equivalent to calling EL_NAME(PARAMETER6).
		/// </summary>
		public static string PARAMETER6
		{
			get
			{
				return ("PARAMETER6" );
			}
		}

		/// <summary>
		/// Equivalent to calling EL_NAME(PARAMETER3).
		/// </summary>
		public static string PARAMETER3
		{
			get
			{
				return ("PARAMETER3" );
			}
		}

		/// <summary>
		/// Equivalent to calling EL_NAME(LCLGRF).
		/// </summary>
		public static string LCLGRF
		{
			get
			{
				return ("LCLGRF" );
			}
		}

		/// <summary>
		/// Equivalent to calling MOLODENSKY(dt_name, pnum, PARM1).
		/// </summary>
		public static string DELTA_X
		{
			get
			{
				// DELTA_X, DELTA_Y and DELTA_Z map to the first three Molodensky parameters.
				return ("DELTA_X" );
			}
		}

		/// <summary>
		/// Equivalent to calling MOLODENSKY(dt_name, pnum, PARM2).
		/// </summary>
		public static string DELTA_Y
		{
			get
			{
				return ("DELTA_Y" );
			}
		}

		/// <summary>
		/// Equivalent to calling MOLODENSKY(dt_name, pnum, PARM3).
		/// </summary>
		public static string DELTA_Z
		{
			get
			{
				return ("DELTA_Z" );
			}
		}

		/// <summary>
		/// Equivalent to calling BURSAWOLF(dt_name, pnum, PARM1).
		/// </summary>
		public static string ROT_X
		{
			get
			{
				// Bursa-Wolf parameter 1; only ROT_X, ROT_Z and BWSCALE are exposed here.
				return ("ROT_X" );
			}
		}

		/// <summary>
		/// Equivalent to calling BURSAWOLF(dt_name, pnum, PARM6).
		/// </summary>
		public static string ROT_Z
		{
			get
			{
				return ("ROT_Z" );
			}
		}

		/// <summary>
		/// Equivalent to calling BURSAWOLF(dt_name, pnum, PARM7).
		/// </summary>
		public static string BWSCALE
		{
			get
			{
				// Scale term of Bursa-Wolf, parameter 7.
				return ("BWSCALE" );
			}
		}

		/// <summary>
		/// Equivalent to calling EL_NAME(AGD66).
		/// </summary>
		public static string AGD66
		{
			get
			{
				return ("AGD66" );
			}
		}

		/// <summary>
		/// Equivalent to calling EL_NAME(AGD84).
		/// </summary>
		public static string AGD84
		{
			get
			{
				return ("AGD84" );
			}
		}

		/// <summary>
		/// Equivalent to calling EL_NAME(NZGD49).
		/// </summary>
		public static string NZGD49
		{
			get
			{
				return ("NZGD49" );
			}
		}

		/// <summary>
		/// Equivalent to calling EL_NAME(ATS77).
		/// </summary>
		public static string ATS77
		{
			get
			{
				return ("ATS77" );
			}
		}

		/// <summary>
		/// Equivalent to calling EL_NAME(PARAMETER4).
		/// </summary>
		public static string PARAMETER4
		{
			get
			{
				return ("PARAMETER4" );
			}
		}

		/// <summary>
		/// Get the ellipsoid name associated with datum GDA94.
		/// </summary>
		public static string GDA94
		{
			get
			{
				// From GDA94 on, each name is described as giving the ellipsoid name for that
				// datum.
				return ("GDA94" );
			}
		}

		/// <summary>
		/// Get the ellipsoid name associated with datum NZGD2K.
		/// </summary>
		public static string NZGD2K
		{
			get
			{
				return ("NZGD2K" );
			}
		}

		/// <summary>
		/// Get the ellipsoid name associated with datum CSRS.
		/// </summary>
		public static string CSRS
		{
			get
			{
				return ("CSRS" );
			}
		}

		/// <summary>
		/// Get the ellipsoid name associated with datum JGD2K.
		/// </summary>
		public static string JGD2K
		{
			get
			{
				return ("JGD2K" );
			}
		}

		/// <summary>
		/// Get the ellipsoid name associated with datum ED50.
		/// </summary>
		public static string ED50
		{
			get
			{
				return ("ED50" );
			}
		}

		/// <summary>
		/// Get the ellipsoid name associated with datum RGF93.
		/// </summary>
		public static string RGF93
		{
			get
			{
				return ("RGF93" );
			}
		}

		/// <summary>
		/// Get the ellipsoid name associated with datum ETRF89.
		/// </summary>
		public static string ETRF89
		{
			get
			{
				return ("ETRF89" );
			}
		}
	}
}
