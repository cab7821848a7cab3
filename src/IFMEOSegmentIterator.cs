/*
 * An iterator over segments; Next's bool is marshalled as one byte.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOSegmentIterator : IDisposable
	{
		[return: MarshalAs(UnmanagedType.U1)] bool Next();
		void Reset();
		IFMEOSegment GetPart();
	}
}
