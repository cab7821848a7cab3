/*
 * An iterator over simple areas; Next's bool is marshalled as one byte.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOSimpleAreaIterator : IDisposable
	{
		[return: MarshalAs(UnmanagedType.U1)] bool Next();
		void Reset();
		IFMEOSimpleArea GetPart();
	}
}
