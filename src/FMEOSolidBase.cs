using System;

namespace Safe.FMEObjects
{
	/// <summary>
	/// What the solid classes share: wrapping the geometry that native calls hand out.
	/// </summary>
	internal abstract unsafe class FMEOSolidBase : FMEOGeometryBase
	{
		/// <summary>
		/// Wraps the geometry that a native call hands out; see FMEOGeometryTools.Made.
		/// </summary>
		protected T Made<T>(FMEOGeometryTools.GeometryCall call, bool ownsNative = true)
		{
			return ((FMEOGeometryTools)Session.GeometryTools()).Made<T>(call, ownsNative);
		}

		protected static FMEOCoord3D ToCoord3D(Coord c)
		{
			return new FMEOCoord3D(c.X, c.Y, c.Z);
		}
	}
}
