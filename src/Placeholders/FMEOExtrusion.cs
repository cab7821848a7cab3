// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOExtrusion
	{
		public IFMEOBRepSolid AsBRepSolidCopy { get { throw new NotImplementedException(); } }
	}
}
