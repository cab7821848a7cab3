/*
 * An iterator over generic geometry parts; Next's bool is marshalled as one byte.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOPartIterator : IDisposable
	{
		[return: MarshalAs(UnmanagedType.U1)] bool Next();
		void Reset();
		IFMEOGeometry GetPart();
	}
}
