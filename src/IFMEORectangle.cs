/*
 * A disposable axis-aligned box held as settable minimum and maximum X and Y.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEORectangle : IDisposable
	{
		double MinX { get; set; }
		double MinY { get; set; }
		double MaxX { get; set; }
		double MaxY { get; set; }
	}
}
