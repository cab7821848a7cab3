// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOMultiCurve
	{
		public void AppendPart(IFMEOCurve curve) { throw new NotImplementedException(); }
		public IFMEOCurveIterator GetIterator() { throw new NotImplementedException(); }
		public IFMEOCurve GetPartAt(uint index) { throw new NotImplementedException(); }
		public int NoOfParts { get { throw new NotImplementedException(); } }
		public IFMEOCurve RemoveLastPart() { throw new NotImplementedException(); }
	}
}
