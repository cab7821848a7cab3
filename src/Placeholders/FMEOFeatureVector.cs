// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOFeatureVector
	{
		public void Append(IFMEOFeature feature) { throw new NotImplementedException(); }
		public void Clear() { throw new NotImplementedException(); }
		public void ClearAndDispose() { throw new NotImplementedException(); }
		public bool Contains(IFMEOFeature feature) { throw new NotImplementedException(); }
		public int Count { get { throw new NotImplementedException(); } }
		public IFMEOFeature GetAt(int index) { throw new NotImplementedException(); }
		public void InsertAt(int index, IFMEOFeature feature) { throw new NotImplementedException(); }
		public IFMEOFeature RemoveLast() { throw new NotImplementedException(); }
	}
}
