// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOPolygon
	{
		public IFMEOCurve BoundaryAsCurve { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	}
}
