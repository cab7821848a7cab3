// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOText
	{
		public double Rotation { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public double Size { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string TextString { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	}
}
