// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOBox
	{
		public IFMEOBRepSolid AsBrepSolidCopy { get { throw new NotImplementedException(); } }
		public IFMEOExtrusion AsExtrusion { get { throw new NotImplementedException(); } }
	}
}
