/*
 * A growable list of rectangles with an int count and int indexes.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEORectangleVector : IDisposable
	{
		int Count { get; }
		void Append(IFMEORectangle rectangle);
		IFMEORectangle GetAt(int index);
		void Clear();
	}
}
