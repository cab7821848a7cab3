// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEORectangleVector
	{
		public void Append(IFMEORectangle rectangle) { throw new NotImplementedException(); }
		public void Clear() { throw new NotImplementedException(); }
		public int Count { get { throw new NotImplementedException(); } }
		public IFMEORectangle GetAt(int index) { throw new NotImplementedException(); }
	}
}
