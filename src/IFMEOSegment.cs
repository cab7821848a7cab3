/*
 * A curve segment that dispatches itself to a segment visitor.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOSegment : IFMEOCurve
	{
		void AcceptSegmentVisitor(IFMEOSegmentVisitor visitor);
	}
}
