/*
 * A visitor with a Version and one method each for faces, rectangle faces, triangle fans and
 * triangle strips. Every Visit method returns a bool marshalled as one byte.
 */
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOSimpleSurfaceVisitor
	{
		int Version { get; }
		[return: MarshalAs(UnmanagedType.U1)] bool VisitFace(IFMEOFace face);
		[return: MarshalAs(UnmanagedType.U1)] bool VisitRectangleFace(IFMEORectangleFace rectangleFace);
		[return: MarshalAs(UnmanagedType.U1)] bool VisitTriangleFan(IFMEOTriangleFan triangleFan);
		[return: MarshalAs(UnmanagedType.U1)] bool VisitTriangleStrip(IFMEOTriangleStrip triangleStrip);
	}
}
