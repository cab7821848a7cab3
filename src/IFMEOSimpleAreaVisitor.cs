/*
 * A visitor with a Version and one method each for ellipses and polygons, each returning a
 * one-byte bool.
 */
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOSimpleAreaVisitor
	{
		int Version { get; }
		[return: MarshalAs(UnmanagedType.U1)] bool VisitEllipse(IFMEOEllipse ellipse);
		[return: MarshalAs(UnmanagedType.U1)] bool VisitPolygon(IFMEOPolygon polygon);
	}
}
