/*
 * Curve members forward to the native curve, which is reached by casting the base class's geometry
 * pointer. Point results are written into IFMEOPoint objects that the caller supplies, and native
 * status codes go to Session.CheckStatus. A curve converted to a line comes back as a new wrapper
 * that owns its native geometry.
 */
using System;

namespace Safe.FMEObjects
{
	/// <summary>
	/// The members that arcs, lines and paths share.
	/// </summary>
	internal abstract unsafe class FMEOCurveBase : FMEOGeometryBase
	{
		internal IFMECurve* NativeCurve { get { return (IFMECurve*)NativeGeometry; } }

		/// <summary>
		/// Same as RemoveDefaultMeasure in the base, which removes the measure reached by a null
		/// name.
		/// </summary>
		public void DeleteDefaultMeasure() { RemoveDefaultMeasure(); }
		public IFMEOLine GetAsLine() { return Made<IFMEOLine>(r => NativeCurve->getAsLine(r)); }
		public void GetEndPoint(IFMEOPoint point) { Session.CheckStatus(NativeCurve->getEndPoint(NativePoint(point, "GetEndPoint"))); }
		public void GetStartPoint(IFMEOPoint point) { Session.CheckStatus(NativeCurve->getStartPoint(NativePoint(point, "GetStartPoint"))); }
		public bool IsClosed2D() { return NativeCurve->isClosed2D(); }
		/// <summary>
		/// The converted name goes to the base geometry pointer; the default measure is the one
		/// reached with null instead.
		/// </summary>
		public void RemoveNamedMeasure(string measureName) { Session.UseText(measureName, n => NativeGeometry->removeMeasure(n)); }
		public void Snip(FMEOSnipMeasureType snipMeasureType, bool measure3D, double startLocation, double endLocation) { Session.CheckStatus(NativeCurve->snip((int)snipMeasureType, measure3D, startLocation, endLocation)); }

		public void SnipByPoints(IFMEOPoint startPoint, IFMEOPoint endPoint)
		{
			Session.CheckStatus(NativeCurve->snipByPoints(NativePoint(startPoint, "SnipByPoints"), NativePoint(endPoint, "SnipByPoints")));
		}
	}
}
