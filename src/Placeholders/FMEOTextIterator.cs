// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOTextIterator
	{
		public IFMEOText GetPart() { throw new NotImplementedException(); }
		public bool Next() { throw new NotImplementedException(); }
		public void Reset() { throw new NotImplementedException(); }
	}
}
