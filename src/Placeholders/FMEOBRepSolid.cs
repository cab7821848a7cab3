// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOBRepSolid
	{
		public IFMEOSurfaceIterator GetIterator() { throw new NotImplementedException(); }
	}
}
