// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOMultiPoint
	{
		public void AppendPart(IFMEOPoint point) { throw new NotImplementedException(); }
		public IFMEOPointIterator GetIterator() { throw new NotImplementedException(); }
		public IFMEOPoint GetPartAt(uint index) { throw new NotImplementedException(); }
		public int NoOfParts { get { throw new NotImplementedException(); } }
		public IFMEOPoint RemoveLastPart() { throw new NotImplementedException(); }
	}
}
