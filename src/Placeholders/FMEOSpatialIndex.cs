// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOSpatialIndex
	{
		public void Close() { throw new NotImplementedException(); }
		public bool FetchNext(IFMEOFeature feature) { throw new NotImplementedException(); }
		public void Open() { throw new NotImplementedException(); }
		public void QueryEnvelope(IFMEORectangle rectangle) { throw new NotImplementedException(); }
		public void Store(IFMEOFeature feature) { throw new NotImplementedException(); }
	}
}
