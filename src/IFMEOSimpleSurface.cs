/*
 * A surface that dispatches itself to a simple-surface visitor.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOSimpleSurface : IFMEOSurface
	{
		void AcceptSimpleSurfaceVisitor(IFMEOSimpleSurfaceVisitor visitor);
	}
}
