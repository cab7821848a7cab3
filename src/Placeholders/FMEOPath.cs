// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOPath
	{
		public void AppendSegment(IFMEOSegment segment) { throw new NotImplementedException(); }
		public IFMEOSegmentIterator GetIterator() { throw new NotImplementedException(); }
		public IFMEOSegment GetSegmentAt(uint index) { throw new NotImplementedException(); }
		public uint NumSegments() { throw new NotImplementedException(); }
	}
}
