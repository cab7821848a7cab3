/*
 * A simple area whose boundary can be read or replaced as a curve.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOPolygon : IFMEOSimpleArea
	{
		IFMEOCurve BoundaryAsCurve { get; set; }
	}
}
