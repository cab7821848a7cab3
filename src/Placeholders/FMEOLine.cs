// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOLine
	{
		public void AppendLine(IFMEOLine line) { throw new NotImplementedException(); }
		public void AppendPoint(IFMEOPoint point) { throw new NotImplementedException(); }
		public void AppendPoint2D(FMEOCoord2D pointCoords) { throw new NotImplementedException(); }
		public void AppendPoint3D(FMEOCoord3D pointCoords) { throw new NotImplementedException(); }
		public void AppendPointXY(double x, double y) { throw new NotImplementedException(); }
		public void AppendPointXYZ(double x, double y, double z) { throw new NotImplementedException(); }
		public void AppendPoints2D(uint numOfPoints, FMEOCoord2D[] points) { throw new NotImplementedException(); }
		public void AppendPoints3D(uint numOfPoints, FMEOCoord3D[] points) { throw new NotImplementedException(); }
		public void AppendPointsXY(uint numOfPoints, double[] x, double[] y) { throw new NotImplementedException(); }
		public void AppendPointsXYZ(uint numOfPoints, double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
		public void GetDefaultMeasureValues(double[] measureValues) { throw new NotImplementedException(); }
		public void GetNamedMeasureValues(string measureName, double[] measureValues) { throw new NotImplementedException(); }
		public void GetPointAt(uint index, IFMEOPoint point) { throw new NotImplementedException(); }
		public void GetPointAt2D(uint index, FMEOCoord2D coords) { throw new NotImplementedException(); }
		public void GetPointAt3D(uint index, FMEOCoord3D coords) { throw new NotImplementedException(); }
		public unsafe void GetPointAtXY(uint index, double* x, double* y) { throw new NotImplementedException(); }
		public unsafe void GetPointAtXYZ(uint index, double* x, double* y, double* z) { throw new NotImplementedException(); }
		public void GetPointsXY(double[] x, double[] y) { throw new NotImplementedException(); }
		public void GetPointsXYZ(double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
		public int NoOfPoints { get { throw new NotImplementedException(); } }
		public IFMEOPoint RemovePointAt(uint index) { throw new NotImplementedException(); }
		public void Reset() { throw new NotImplementedException(); }
		public void ResetXYZ(uint numOfPoints, double[] x, double[] y, double[] z, Boolean is3D) { throw new NotImplementedException(); }
		public void SetDefaultMeasure(double[] measureValues) { throw new NotImplementedException(); }
		public void SetNamedMeasure(string measureName, double[] measureValues) { throw new NotImplementedException(); }
		public void SetPointAt(uint index, IFMEOPoint point) { throw new NotImplementedException(); }
		public void SetPointAt2D(uint index, FMEOCoord2D coords) { throw new NotImplementedException(); }
		public void SetPointAt3D(uint index, FMEOCoord3D coords) { throw new NotImplementedException(); }
		public void SetPointAtXY(uint index, double x, double y) { throw new NotImplementedException(); }
		public void SetPointAtXYZ(uint index, double x, double y, double z) { throw new NotImplementedException(); }
	}
}
