// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOPipeline
	{
		public void AddFactory(string factoryDefinition) { throw new NotImplementedException(); }
		public void AllDone() { throw new NotImplementedException(); }
		public bool GetOutputFeature(IFMEOFeature feature) { throw new NotImplementedException(); }
		public void ProcessFeature(IFMEOFeature feature) { throw new NotImplementedException(); }
	}
}
