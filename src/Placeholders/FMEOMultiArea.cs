// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOMultiArea
	{
		public void AppendPart(IFMEOArea area) { throw new NotImplementedException(); }
		public double CalculateD(double tolerance, FMEOCoord3D normalVector) { throw new NotImplementedException(); }
		public IFMEOAreaIterator GetIterator() { throw new NotImplementedException(); }
		public IFMEOArea GetPartAt(uint index) { throw new NotImplementedException(); }
		public Boolean IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD) { throw new NotImplementedException(); }
		public Boolean IsPlanar(double tolerance) { throw new NotImplementedException(); }
		public int NoOfParts { get { throw new NotImplementedException(); } }
		public IFMEOArea RemoveLastPart() { throw new NotImplementedException(); }
	}
}
