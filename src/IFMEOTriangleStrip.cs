/*
 * Marker interface: a simple surface with no members of its own.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOTriangleStrip : IFMEOSimpleSurface
	{
	}
}
