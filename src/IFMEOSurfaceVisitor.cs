/*
 * A surface visitor has a Version and one method per surface kind: composite surface, face, mesh,
 * rectangle face, triangle fan and triangle strip. Each returns a bool marshalled as one byte, and
 * the four simple kinds repeat those of the simple-surface visitor.
 */
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOSurfaceVisitor
	{
		int Version { get; }
		[return: MarshalAs(UnmanagedType.U1)] bool VisitCompositeSurface(IFMEOCompositeSurface compositeSurface);
		[return: MarshalAs(UnmanagedType.U1)] bool VisitFace(IFMEOFace face);
		[return: MarshalAs(UnmanagedType.U1)] bool VisitMesh(IFMEOMesh mesh);
		[return: MarshalAs(UnmanagedType.U1)] bool VisitRectangleFace(IFMEORectangleFace rectangleFace);
		[return: MarshalAs(UnmanagedType.U1)] bool VisitTriangleFan(IFMEOTriangleFan triangleFan);
		[return: MarshalAs(UnmanagedType.U1)] bool VisitTriangleStrip(IFMEOTriangleStrip triangleStrip);
	}
}
