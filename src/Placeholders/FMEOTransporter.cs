// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOTransporter
	{
		public void Close() { throw new NotImplementedException(); }
		public bool Receive(IFMEOFeature feature) { throw new NotImplementedException(); }
		public void Send(IFMEOFeature feature) { throw new NotImplementedException(); }
	}
}
