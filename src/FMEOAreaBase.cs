/*
 * Area members forward to the native area object, which is reached by casting the geometry pointer
 * held by the base class. Plane tests take a normal vector as its X, Y and Z with a D value.
 * Orientation rules cross to native code as their integer value.
 */
using System;

namespace Safe.FMEObjects
{
	/// <summary>
	/// The members that polygons, ellipses and donuts share.
	/// </summary>
	internal abstract unsafe class FMEOAreaBase : FMEOGeometryBase
	{
		internal IFMEArea* NativeArea { get { return (IFMEArea*)NativeGeometry; } }

		public double CalculateD(double tolerance, FMEOCoord3D normalVector)
		{
			// The vector is checked with Need, naming this member, before its X, Y and Z are read.
			FMEOGeometryTools.Need(normalVector, "CalculateD");
			return NativeArea->calculateD(tolerance, normalVector.X, normalVector.Y, normalVector.Z);
		}

		public bool IsConvex() { return NativeArea->isConvex(); }

		public bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD)
		{
			FMEOGeometryTools.Need(normalVector, "IsInPlane");
			return NativeArea->isInPlane(tolerance, normalVector.X, normalVector.Y, normalVector.Z, valD);
		}

		public bool IsOriented(FMEOOrientationRule rule) { return NativeArea->isOriented((int)rule); }
		public bool IsPlanar(double tolerance) { return NativeArea->isPlanar(tolerance); }
		public void Orient(FMEOOrientationRule newRule) { NativeArea->orient((int)newRule); }
	}
}
