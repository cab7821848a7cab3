namespace Safe.FMEObjects.Constants.CoordinateSystemManager
{
	/// <summary>
	/// Holds the list of possible unit types in string format. They identify the
	/// unit parameters exactly as defined in the FME software registry.
	/// </summary>
	public class UnitParams
	{
		#region Construction/Destruction

		/// <summary>
		/// Private constructor; queries use the unit placeholder.
		/// </summary>
		private UnitParams()
		{
		}

		#endregion

		/// <summary>
		/// Get the unit type for the unit.
		/// </summary>
		public static string UNIT_TYPE
		{
			get
			{
				return( "UNIT_TYPE( unit )" );
			}
		}

		/// <summary>
		/// Get the unit of measure for the unit.
		/// </summary>
		public static string LENGTH
		{
			get
			{
				return( "LENGTH( unit )" );
			}
		}

		/// <summary>
		/// Get the angular conversion factor for this unit.
		/// </summary>
		public static string ANGLE
		{
			get
			{
				// Angular conversion factor, as distinct from the LENGTH query.
				return( "ANGLE( unit )" );
			}
		}

		/// <summary>
		/// Get the abbreviation used for this unit.
		/// </summary>
		public static string UNIT_ABBREVIATION
		{
			get
			{
				return( "UNIT_ABBREVIATION( unit )" );
			}
		}

		/// <summary>
		/// Get the unit factor for this unit.
		/// </summary>
		public static string UNIT_FACTOR
		{
			get
			{
				return( "UNIT_FACTOR( unit )" );
			}
		}
	}
}
