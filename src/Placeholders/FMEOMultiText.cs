// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOMultiText
	{
		public void AppendPart(IFMEOText text) { throw new NotImplementedException(); }
		public IFMEOTextIterator GetIterator() { throw new NotImplementedException(); }
		public IFMEOText GetPartAt(uint index) { throw new NotImplementedException(); }
		public int NoOfParts { get { throw new NotImplementedException(); } }
		public IFMEOText RemoveLastPart() { throw new NotImplementedException(); }
	}
}
