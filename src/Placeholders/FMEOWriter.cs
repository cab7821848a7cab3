// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOWriter
	{
		public void Abort() { throw new NotImplementedException(); }
		public void AddSchema(IFMEOFeature schemaFeature) { throw new NotImplementedException(); }
		public void Close() { throw new NotImplementedException(); }
		public void CommitTransaction() { throw new NotImplementedException(); }
		public void GetSchemaFeatures(IFMEOFeatureVector schemaFeatures) { throw new NotImplementedException(); }
		public void Open(string datasetName, System.Collections.Specialized.StringCollection parameters) { throw new NotImplementedException(); }
		public void RollbackTransaction() { throw new NotImplementedException(); }
		public void StartTransaction() { throw new NotImplementedException(); }
		public void Write(IFMEOFeature feature) { throw new NotImplementedException(); }
	}
}
