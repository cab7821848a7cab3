// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOPersistentCache
	{
		public string GetProperty(string propertyName) { throw new NotImplementedException(); }
	}
}
