/*
 * A transformer takes features through ProcessFeature and fills given features from
 * GetOutputFeature. Both return one-byte bools, and LastErrorMsg gives a message.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOTransformer : IDisposable
	{
		string LastErrorMsg { get; }
		[return: MarshalAs(UnmanagedType.U1)] bool ProcessFeature(IFMEOFeature feature);
		[return: MarshalAs(UnmanagedType.U1)] bool GetOutputFeature(IFMEOFeature feature);
	}
}
