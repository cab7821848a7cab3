using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	/// <summary>
	/// The members that arcs, lines and paths share.
	/// </summary>
	internal abstract unsafe class FMEOCurveBase : FMEOGeometryBase
	{
		internal IFMECurve* NativeCurve { get { return (IFMECurve*)NativeGeometry; } }

		public void DeleteDefaultMeasure() { throw new NotImplementedException(); }
		public IFMEOLine GetAsLine() { throw new NotImplementedException(); }
		public void GetEndPoint(IFMEOPoint point) { throw new NotImplementedException(); }
		public void GetStartPoint(IFMEOPoint point) { throw new NotImplementedException(); }
		public bool IsClosed2D() { throw new NotImplementedException(); }
		public void RemoveNamedMeasure(string measureName) { throw new NotImplementedException(); }
		public void Snip(FMEOSnipMeasureType snipMeasureType, bool measure3D, double startLocation, double endLocation) { throw new NotImplementedException(); }
		public void SnipByPoints(IFMEOPoint startPoint, IFMEOPoint endPoint) { throw new NotImplementedException(); }
	}
}
