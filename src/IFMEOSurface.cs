/*
 * A geometry that dispatches itself to a surface visitor.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOSurface : IFMEOGeometry
	{
		void AcceptSurfaceVisitor(IFMEOSurfaceVisitor visitor);
	}
}
