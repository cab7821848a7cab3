// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOEllipse
	{
		public IFMEOLine GetAsLine() { throw new NotImplementedException(); }
		public IFMEOArc GetBoundaryAsArc() { throw new NotImplementedException(); }
		public double PrimaryRadius { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public double Rotation { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public double SecondaryRadius { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public void SetBoundary(IFMEOArc boundary) { throw new NotImplementedException(); }
	}
}
