/*
 * A segment visitor has a Version and one method per segment kind, arc or line, each returning a
 * bool marshalled as one byte.
 */
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOSegmentVisitor
	{
		int Version { get; }
		[return: MarshalAs(UnmanagedType.U1)] bool VisitArc(IFMEOArc arc);
		[return: MarshalAs(UnmanagedType.U1)] bool VisitLine(IFMEOLine line);
	}
}
