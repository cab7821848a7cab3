// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOPoint
	{
		public double X { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public double Y { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public double Z { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	}
}
