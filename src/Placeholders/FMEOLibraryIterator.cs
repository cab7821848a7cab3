// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOLibraryIterator
	{
		public IFMEOAppearance GetAsAppearanceCopy() { throw new NotImplementedException(); }
		public IFMEOTexture GetAsTextureCopy() { throw new NotImplementedException(); }
		public uint GetReference() { throw new NotImplementedException(); }
		public Boolean Next() { throw new NotImplementedException(); }
		public FMEOLibraryObjectType Type() { throw new NotImplementedException(); }
	}
}
