/*
 * A multi-surface's contract covers adding surfaces one at a time or from another multi-surface,
 * reading parts by index or iterator, and getting a wireframe as a multi-curve.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOMultiSurface : IFMEOGeometry
	{
		IFMEOMultiCurve AsWireframe { get; }
		void AppendPart(IFMEOSurface surface);
		void AppendParts(IFMEOMultiSurface multiSurface);
		IFMEOSurfaceIterator GetIterator();
		IFMEOSurface GetPartAt(uint index);
		uint NumParts();
		IFMEOSurface RemoveLastPart();
		void Offset(IFMEOPoint offsetPoint);
		void Rotate2D(IFMEOPoint center, double angle);
		void Scale(double xScale, double yScale, double zScale);
	}
}
