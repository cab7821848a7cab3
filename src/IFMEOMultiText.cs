/*
 * A collection of text parts, counted as an int but indexed by uint, with an iterator and 2D
 * transforms.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOMultiText : IFMEOGeometry
	{
		int NoOfParts { get; }
		void AppendPart(IFMEOText text);
		IFMEOText GetPartAt(uint index);
		IFMEOText RemoveLastPart();
		void Offset(IFMEOPoint offsetPoint);
		void Rotate2D(IFMEOPoint center, double angle);
		void Scale(double xScale, double yScale, double zScale);
		IFMEOTextIterator GetIterator();
	}
}
