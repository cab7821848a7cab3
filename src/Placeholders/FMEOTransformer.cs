// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOTransformer
	{
		public bool GetOutputFeature(IFMEOFeature feature) { throw new NotImplementedException(); }
		public bool ProcessFeature(IFMEOFeature feature) { throw new NotImplementedException(); }
	}
}
