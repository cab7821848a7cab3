/*
 * A visitor with a Version and one method each for B-rep solids, boxes and extrusions; every
 * result is marshalled as a one-byte bool.
 */
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOSimpleSolidVisitor
	{
		int Version { get; }
		[return: MarshalAs(UnmanagedType.U1)] bool VisitBRepSolid(IFMEOBRepSolid bRepSolid);
		[return: MarshalAs(UnmanagedType.U1)] bool VisitBox(IFMEOBox box);
		[return: MarshalAs(UnmanagedType.U1)] bool VisitExtrusion(IFMEOExtrusion extrusion);
	}
}
