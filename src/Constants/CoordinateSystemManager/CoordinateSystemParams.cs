namespace Safe.FMEObjects.Constants.CoordinateSystemManager
{
	/// <summary>
	/// Holds the list of possible parameters for the coordinate system types
	/// in string format. They identify the parameters exactly as defined in the 
	/// FME software registry.
	/// </summary>
	public class CoordinateSystemParams
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor. Each value below is a query template with a name or value
		/// placeholder, written exactly as in the registry.
		/// </summary>
		private CoordinateSystemParams()
		{
		}

		#endregion

		/// <summary>
		/// Get the coordinate system, projection and datum names.
		/// </summary>
		public static string CS_NAME
		{
			get
			{
				// The placeholder text must stay exactly as written, because it matches the
				// registry entry.
				return ("CS_NAME( name )" );
			}
		}

		/// <summary>
		/// Get the description for this coordinate system, projection and datum.
		/// </summary>
		public static string DESC_NM
		{
			get
			{
				// Same parameter name as in DatumParams and EllipsoidParams, but with a different
				// placeholder, so the strings differ.
				return ("DESC_NM( name )" );
			}
		}

		/// <summary>
		///  Get the datum name for the coordinate system.
		///  
		///  Applies to coordinate systems: LOCAL Ground
		/// </summary>
		public static string DT_NAME
		{
			get
			{
				// Listed for LOCAL and Ground coordinate systems only.
				return ("DT_NAME( name )" );
			}
		}

		/// <summary>
		///  Get the ellipsoid name associated with the coordinate system.
		///  
		///  Applies to coordinate systems: LOCAL Ground
		/// </summary>
		public static string EL_NAME
		{
			get
			{
				// Listed for LOCAL and Ground coordinate systems only.
				return ("EL_NAME( name )" );
			}
		}

		/// <summary>
		///  Get the latitude origin value for the coordinate system.
		///  
		///  Applies to projections:
		///  AZMEA
		///  GEOREF
		///  GUONE
		///  LABRD
		///  LAEAC
		///  LAMBERT_1SP
		///  LAMBERT_2SP
		///  LELOS
		///  LLONLY
		///  LORSK
		///  MERCAT
		///  Obliqueless Mercator
		///  Stereographic
		///  Polar Stereographic
		///  TSTEREO
		///  TMERCA
		///  TRANM
		///  UTM
		/// </summary>
		public static string ORG_LAT
		{
			get
			{
				// The latitude and longitude origin apply to the same set of projections.
				return ("ORG_LAT( value )" );
			}
		}

		/// <summary>
		///  Get the longitude origin value for the coordinate system.
		///  
		///  Applies to projections:
		///  AZMEA
		///  GEOREF
		///  GUONE
		///  LABRD
		///  LAEAC
		///  LAMBERT_1SP
		///  LAMBERT_2SP
		///  LELOS
		///  LLONLY
		///  LORSK
		///  MERCAT
		///  Obliqueless Mercator
		///  Stereographic
		///  Polar Stereographic
		///  TSTEREO
		///  TMERCA
		///  TRANM
		///  UTM
		/// </summary>
		public static string ORG_LNG
		{
			get
			{
				return ("ORG_LNG( value )" );
			}
		}

		/// <summary>
		///  Get the scale reduction factor for the coordinate system.
		///  
		///  Applies to projections:
		///  AZMEA
		///  GEOREF
		///  GUONE
		///  LAMBERT_1SP
		///  LAMBERT_2SP
		///  LELOS
		///  Mercator
		///  Obliqueless Mercator
		///  Stereographic
		///  Polar Stereographic
		///  TMERCA
		///  TRANM
		///  UTM
		/// </summary>
		public static string SCL_RED
		{
			get
			{
				// Covers fewer projections than the origin values; for example, LABRD and LORSK
				// are not listed.
				return ("SCL_RED( value )" );
			}
		}

		/// <summary>
		///  Get the map scale for the coordinate system.
		///  
		///  Applies to projections: LELOS
		/// </summary>
		public static string MAP_SCL
		{
			get
			{
				// Listed for LELOS only.
				return ("MAP_SCL( value )" );
			}
		}

		/// <summary>
		///  Get the x offset from origin to false eastings and northings.
		///  
		///  Applies to projections:
		///  AZMEA
		///  GEOREF
		///  GUONE
		///  LABRD
		///  LAEAC
		///  LAMBERT_1SP
		///  LAMBERT_2SP
		///  LELOS
		///  LLONLY
		///  LORSK
		///  Mercator
		///  Obliqueless Mercator
		///  Stereographic
		///  Polar Stereographic
		///  TSTEREO
		///  TMERCA
		///  TRANM
		///  UTM
		///  British National Grid (BNG_DET)
		/// </summary>
		public static string ZERO_X
		{
			get
			{
				// The x and y offsets also cover British National Grid, unlike the origin values.
				return ("ZERO_X( value )" );
			}
		}

		/// <summary>
		///  Get the y offset from origin to false eastings and northings.
		///  
		///  Applies to projections:
		///  AZMEA
		///  GEOREF
		///  GUONE
		///  LABRD
		///  LAEAC
		///  LAMBERT_1SP
		///  LAMBERT_2SP
		///  LELOS
		///  LLONLY
		///  LORSK
		///  Mercator
		///  Obliqueless Mercator
		///  Stereographic
		///  Polar Stereographic
		///  TSTEREO
		///  TMERCA
		///  TRANM
		///  UTM
		///  British National Grid (BNG_DET)
		/// </summary>
		public static string ZERO_Y
		{
			get
			{
				return ("ZERO_Y( value )" );
			}
		}

		/// <summary>
		///  Get parm 1: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM1
		{
			get
			{
				// PARM1 to PARM24 are numbered slots whose meaning depends on the datum,
				// projection, ellipsoid or group in use.
				return ("PARM1( value )" );
			}
		}

		/// <summary>
		///  Get parm 2: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM2
		{
			get
			{
				return ("PARM2( value )" );
			}
		}

		/// <summary>
		///  Get parm 3: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM3
		{
			get
			{
				return ("PARM3( value )" );
			}
		}

		/// <summary>
		///  Get parm 4: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM4
		{
			get
			{
				return ("PARM4( value )" );
			}
		}

		/// <summary>
		///  Get parm 5: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM5
		{
			get
			{
				return ("PARM5( value )" );
			}
		}

		/// <summary>
		///  Get parm 6: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM6
		{
			get
			{
				return ("PARM6( value )" );
			}
		}

		/// <summary>
		///  Get parm 7: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM7
		{
			get
			{
				return ("PARM7( value )" );
			}
		}

		/// <summary>
		///  Get parm 8: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM8
		{
			get
			{
				return ("PARM8( value )" );
			}
		}

		/// <summary>
		///  Get parm 9: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM9
		{
			get
			{
				return ("PARM9( value )" );
			}
		}

		/// <summary>
		///  Get parm 10: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM10
		{
			get
			{
				return ("PARM10( value )" );
			}
		}

		/// <summary>
		///  Get parm 11: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM11
		{
			get
			{
				return ("PARM11( value )" );
			}
		}

		/// <summary>
		///  Get parm 12: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM12
		{
			get
			{
				return ("PARM12( value )" );
			}
		}

		/// <summary>
		///  Get parm 13: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM13
		{
			get
			{
				return ("PARM13( value )" );
			}
		}

		/// <summary>
		///  Get parm 14: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM14
		{
			get
			{
				return ("PARM14( value )" );
			}
		}

		/// <summary>
		///  Get parm 15: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM15
		{
			get
			{
				return ("PARM15( value )" );
			}
		}

		/// <summary>
		///  Get parm 16: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM16
		{
			get
			{
				return ("PARM16( value )" );
			}
		}

		/// <summary>
		///  Get parm 17: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM17
		{
			get
			{
				return ("PARM17( value )" );
			}
		}

		/// <summary>
		///  Get parm 18: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM18
		{
			get
			{
				return ("PARM18( value )");
			}
		}

		/// <summary>
		///  Get parm 19: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM19
		{
			get
			{
				return ("PARM19( value )" );
			}
		}

		/// <summary>
		///  Get parm 20: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM20
		{
			get
			{
				return ("PARM20( value )" );
			}
		}

		/// <summary>
		///  Get parm 21: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM21
		{
			get
			{
				return ("PARM21( value )" );
			}
		}

		/// <summary>
		///  Get parm 22: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM22
		{
			get
			{
				return ("PARM22( value )" );
			}
		}

		/// <summary>
		///  Get parm 23: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM23
		{
			get
			{
				return ("PARM23( value )" );
			}
		}

		/// <summary>
		///  Get parm 24: Relating to datum, projection, ellipsoid, or group.
		/// </summary>
		public static string PARM24
		{
			get
			{
				// Last of the numbered slots.
				return ("PARM24( value )" );
				
			}
		}

		/// <summary>
		///  Get the x offset to from some user-defined location to an absolute origin.
		/// </summary>
		public static string X_OFF
		{
			get
			{
				// Offset from a user-defined location, not the false easting offset given by
				// ZERO_X.
				return ("X_OFF( value )" );
			}
		}

		/// <summary>
		///  Get the y offset to from some user-defined location to an absolute origin.
		/// </summary>
		public static string Y_OFF
		{
			get
			{
				return ("Y_OFF( value )" );
			}
		}

		/// <summary>
		///  Get the projection name for the coordinate system.
		///  
		///  Applies to coordinate systems: LOCAL Projected Compound
		/// </summary>
		public static string PROJ
		{
			get
			{
				// Listed for LOCAL, projected and compound coordinate systems.
				return ("PROJ( name )" );
			}
		}

		/// <summary>
		///  Get the unit names for the coordinate system.
		/// </summary>
		public static string UNIT
		{
			get
			{
				return ("UNIT( name )" );
			}
		}

		/// <summary>
		///  Get the height longitude origin value for the coordinate system.
		///  (The longitude value on the globe at which height measurements are made.)
		/// </summary>
		public static string HGT_LNG
		{
			get
			{
				// HGT_LNG, HGT_LAT and HGT_ZZ together give the point where height is measured.
				return ("HGT_LNG( value )" );
			}
		}

		/// <summary>
		///  Get the height latitude origin value for the coordinate system.
		///  (The latitude value on the globe at which height measurements are made.)
		/// </summary>
		public static string HGT_LAT
		{
			get
			{
				return ("HGT_LAT( value )" );
			}
		}

		/// <summary>
		///  Get the height elevation value for the coordinate system.
		///  (The height value which is made at the HGT_LNG, HGT_LAT.)
		/// </summary>
		public static string HGT_ZZ
		{
			get
			{
				return ("HGT_ZZ( value )" );
			}
		}

		/// <summary>
		///  Get the bound minimum longitude value for the coordinate system.
		///  
		///  Applies to coordinate systems: LOCAL
		/// </summary>
		public static string MIN_LNG
		{
			get
			{
				// MIN_LNG, MIN_LAT, MAX_LNG and MAX_LAT give the geographic bounds for LOCAL
				// systems.
				return ("MIN_LNG( value )" );
			}
		}

		/// <summary>
		///  Get the bound minimum latitude value for the coordinate system.
		///  
		///  Applies to coordinate systems: LOCAL
		/// </summary>
		public static string MIN_LAT
		{
			get
			{
				return ("MIN_LAT( value )" );
			}
		}

		/// <summary>
		///  Get the bound maximum longitude value for the coordinate system.
		///  
		///  Applies to coordinate systems: LOCAL
		/// </summary>
		public static string MAX_LNG
		{
			get
			{
				return ("MAX_LNG( value )" );
			}
		}

		/// <summary>
		///  Get the bound maximum latitude value for the coordinate system.
		///  
		///  Applies to coordinate systems: LOCAL
		/// </summary>
		public static string MAX_LAT
		{
			get
			{
				return ("MAX_LAT( value )" );
			}
		}

		/// <summary>
		///  Get the projection mapped minimum X value for the coordinate system.
		///  
		///  Applies to projections: USER_DEFINED
		/// </summary>
		public static string MIN_XX
		{
			get
			{
				// Bounds in projected units, listed for USER_DEFINED projections only.
				return ("MIN_XX( value )" );
			}
		}

		/// <summary>
		///  Get the projection mapped minimum Y value for the coordinate system.
		///  
		///  Applies to projections: USER_DEFINED
		/// </summary>
		public static string MIN_YY
		{
			get
			{
				return ("MIN_YY( value )" );
			}
		}

		/// <summary>
		///  Get the projection mapped maximum X value for the coordinate system.
		///  
		///  Applies to projections: USER_DEFINED
		/// </summary>
		public static string MAX_XX
		{
			get
			{
				return ("MAX_XX( value )" );
			}
		}

		/// <summary>
		///  Get the projection mapped maximum Y value for the coordinate system.
		///  
		///  Applies to projections: USER_DEFINED
		/// </summary>
		public static string MAX_YY
		{
			get
			{
				return ("MAX_YY( value )" );
			}
		}

		/// <summary>
		///  Get the geometrically intra-altering quatrant value for the coordinate system.
		///  (Used to flip or mirror the coordinates about the X or Y axis.)
		///  
		///  Applies to coordinate systems: COMPOUND, LOCAL, Projected, or Ground
		/// </summary>
		public static string QUAD
		{
			get
			{
				// Flips or mirrors coordinates about an axis.
				return ("QUAD( value )" );
				}
		}

		/// <summary>
		///  Get the geometric quadtant disposition order value for the coordinate system.
		///  
		///  Applies to coordinate systems: COMPOUND, LOCAL, Projected, or Ground
		/// </summary>
		public static string ORDER
		{
			get
			{
				// Order value paired with QUAD.
				return ("ORDER( value )");
			}
		}

		/// <summary>
		///  Get the number of UTM zones supported for this coordinate system.
		///  
		///  Applies to coordinate systems: Projected
		/// </summary>
		public static string ZONES
		{
			get
			{
				// Listed for projected systems only.
				return ("ZONES( value )" );
			}
		}

		/// <summary>
		///  Get the coordinate system group name for this coordinate system.
		/// </summary>
		public static string GROUP
		{
			get
			{
				// The group, location, country and source values describe the coordinate system
				// rather than its geometry.
				return ("GROUP( value )" );
			}
		}

		/// <summary>
		///  Get the name of the national location associated with this coordinate system.
		/// </summary>
		public static string LOCATION
		{
			get
			{
				return ("LOCATION( value )");
			}
		}

		/// <summary>
		///  Get the name of the country associated with this coordinate system.
		/// </summary>
		public static string COUNTRY
		{
			get
			{
				return ("COUNTRY( value )" );
			}
		}

		/// <summary>
		///  Get the source organization which defined this coordinate system.
		/// </summary>
		public static string SOURCE
		{
			get
			{
				return ("SOURCE( value )" );
			}
		}
	}
}
