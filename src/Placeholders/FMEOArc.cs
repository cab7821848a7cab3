// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOArc
	{
		public IFMEOPath BisectArc() { throw new NotImplementedException(); }
		public double Bulge { get { throw new NotImplementedException(); } }
		public IFMEOPoint CenterPoint { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public void ConvertToArcBy3Points() { throw new NotImplementedException(); }
		public void ConvertToArcByBulge() { throw new NotImplementedException(); }
		public void ConvertToArcByCenterPoint() { throw new NotImplementedException(); }
		public unsafe void GetDefaultMeasureValues(double* startPointValue, double* endPointValue) { throw new NotImplementedException(); }
		public unsafe void GetDefaultMeasureValuesAs3Points(double* startPointValue, double* midPointValue, double* endPointValue) { throw new NotImplementedException(); }
		public unsafe void GetNamedMeasureValues(string measureName, double* startPointValue, double* endPointValue) { throw new NotImplementedException(); }
		public unsafe void GetNamedMeasureValuesAs3Points(string measureName, double* startPointValue, double* midPointValue, double* endPointValue) { throw new NotImplementedException(); }
		public void GetPropertiesAs3Points(IFMEOPoint startPoint, IFMEOPoint midPoint, IFMEOPoint endPoint) { throw new NotImplementedException(); }
		public unsafe void GetPropertiesAsBulge(IFMEOPoint startPoint, IFMEOPoint endPoint, double* bulge) { throw new NotImplementedException(); }
		public unsafe void GetPropertiesAsCentered(IFMEOPoint centerPoint, double* rotation, double* primaryRadius, double* secondaryRadius, double* startAngle, double* sweepAngle) { throw new NotImplementedException(); }
		public unsafe void GetPropertiesAsCenteredWithEnds(IFMEOPoint centerPoint, double* rotation, double* primaryRadius, double* secondaryRadius, double* startAngle, double* sweepAngle, IFMEOPoint startPoint, IFMEOPoint endPoint) { throw new NotImplementedException(); }
		public bool HasExplicitEndpoints() { throw new NotImplementedException(); }
		public bool IsCW() { throw new NotImplementedException(); }
		public bool IsCircular() { throw new NotImplementedException(); }
		public IFMEOPoint MidPoint { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public FMEOArcType OptimalArcTypeRetrieval { get { throw new NotImplementedException(); } }
		public double PrimaryRadius { get { throw new NotImplementedException(); } }
		public double Rotation { get { throw new NotImplementedException(); } }
		public double SecondaryRadius { get { throw new NotImplementedException(); } }
		public void SetDefaultMeasure(double startPointValue, double endPointValue) { throw new NotImplementedException(); }
		public void SetDefaultMeasureAs3Points(double startPointValue, double midPointValue, double endPointValue) { throw new NotImplementedException(); }
		public void SetNamedMeasure(string measureName, double startPointValue, double endPointValue) { throw new NotImplementedException(); }
		public void SetNamedMeasureAs3Points(string measureName, double startPointValue, double midPointValue, double endPointValue) { throw new NotImplementedException(); }
		public void SetPrimaryRadius(double primaryRadius) { throw new NotImplementedException(); }
		public void SetRotation(double rotation) { throw new NotImplementedException(); }
		public void SetSecondaryRadius(double secondaryRadius) { throw new NotImplementedException(); }
		public void SetSweepAngle(double sweepAngle) { throw new NotImplementedException(); }
		public double StartAngle { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public double SweepAngle { get { throw new NotImplementedException(); } }
	}
}
