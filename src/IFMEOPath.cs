/*
 * A path is a curve built from segments, reached by uint index or by iterator.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOPath : IFMEOCurve
	{
		void AppendSegment(IFMEOSegment segment);
		uint NumSegments();
		IFMEOSegment GetSegmentAt(uint index);
		IFMEOSegmentIterator GetIterator();
	}
}
