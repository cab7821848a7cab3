// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOFeature
	{
		public void ProcessFeatures(IFMEOFeatureVector features, StringCollection parameters) { throw new NotImplementedException(); }
		public void ProcessFeaturesOnDisk(IFMEOFeatureVectorOnDisk featureArray, StringCollection parameters) { throw new NotImplementedException(); }
	}
}
