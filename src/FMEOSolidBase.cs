using System;

namespace Safe.FMEObjects
{
	/// <summary>
	/// What the solid classes share: the geometry tools and turning native results into wrappers.
	/// </summary>
	internal abstract unsafe class FMEOSolidBase : FMEOGeometryBase
	{
		protected FMEOGeometryTools Tools { get { return (FMEOGeometryTools)Session.GeometryTools(); } }

		/// <summary>
		/// Wraps a native geometry that the caller owns (a copy) or only borrows (a part).
		/// </summary>
		protected IFMEOGeometry Wrap(void* geometry, bool ownsNative)
		{
			return Tools.CreateDotNetGeometry((IFMEGeometry*)geometry, ownsNative);
		}

		/// <summary>
		/// Checks a native call's status, then wraps the borrowed part it gave out.
		/// </summary>
		protected IFMEOGeometry TakePart(int status, void* part)
		{
			Session.CheckStatus(status);
			return Wrap(part, false);
		}

		protected static FMEOCoord3D ToCoord3D(Coord c)
		{
			return new FMEOCoord3D(c.X, c.Y, c.Z);
		}
	}
}
