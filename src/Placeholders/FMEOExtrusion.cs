// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOExtrusion
	{
		public IFMEOBRepSolid AsBRepSolidCopy { get { throw new NotImplementedException(); } }
		public IFMEOFace Base { set { throw new NotImplementedException(); } }
		public IFMEOFace BaseAsFace { get { throw new NotImplementedException(); } }
		public IFMEOFace BaseAsFaceCopy { get { throw new NotImplementedException(); } }
		public IFMEOFace EndCapAsFaceCopy { get { throw new NotImplementedException(); } }
		public FMEOCoord3D ExtrusionVectorXYZ { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	}
}
