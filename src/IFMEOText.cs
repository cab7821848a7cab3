/*
 * A text geometry with settable string, size and rotation.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOText : IFMEOGeometry
	{
		string TextString { get; set; }
		double Size { get; set; }
		double Rotation { get; set; }
	}
}
