using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	/// <summary>
	/// The members that polygons, ellipses and donuts share.
	/// </summary>
	internal abstract unsafe class FMEOAreaBase : FMEOGeometryBase
	{
		internal IFMEArea* NativeArea { get { return (IFMEArea*)NativeGeometry; } }

		public double CalculateD(double tolerance, FMEOCoord3D normalVector) { throw new NotImplementedException(); }
		public bool IsConvex() { throw new NotImplementedException(); }
		public bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD) { throw new NotImplementedException(); }
		public bool IsOriented(FMEOOrientationRule rule) { throw new NotImplementedException(); }
		public bool IsPlanar(double tolerance) { throw new NotImplementedException(); }
		public void Orient(FMEOOrientationRule newRule) { throw new NotImplementedException(); }
	}
}
