// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOReader
	{
		public void Abort() { throw new NotImplementedException(); }
		public void Close() { throw new NotImplementedException(); }
		public void Open(string datasetName, StringCollection parameters) { throw new NotImplementedException(); }
		public bool Read(IFMEOFeature feature) { throw new NotImplementedException(); }
		public bool ReadSchema(IFMEOFeature feature) { throw new NotImplementedException(); }
	}
}
