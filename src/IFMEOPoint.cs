/*
 * A point geometry whose three coordinates can be read and set.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOPoint : IFMEOGeometry
	{
		double X { get; set; }
		double Y { get; set; }
		double Z { get; set; }
	}
}
