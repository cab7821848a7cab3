// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOBox
	{
		public IFMEOBRepSolid AsBrepSolidCopy { get { throw new NotImplementedException(); } }
		public IFMEOExtrusion AsExtrusion { get { throw new NotImplementedException(); } }
		public FMEOCoord3D CenterPointXYZ { get { throw new NotImplementedException(); } }
		public bool HasTransformationMatrix() { throw new NotImplementedException(); }
		public double LocalHeight { get { throw new NotImplementedException(); } }
		public double LocalLength { get { throw new NotImplementedException(); } }
		public IFMEOPoint LocalMaxPoint { get { throw new NotImplementedException(); } }
		public FMEOCoord3D LocalMaxPointXYZ { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public IFMEOPoint LocalMinPoint { get { throw new NotImplementedException(); } }
		public FMEOCoord3D LocalMinPointXYZ { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public double[] LocalSize { get { throw new NotImplementedException(); } }
		public double LocalWidth { get { throw new NotImplementedException(); } }
		public double[,] TransformationMatrix { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	}
}
