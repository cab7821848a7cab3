// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEORectangle
	{
		public double MaxX { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public double MaxY { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public double MinX { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public double MinY { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	}
}
