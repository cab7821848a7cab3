/*
 * A reader opens a dataset with a parameter collection. Read and ReadSchema fill a feature the
 * caller gives and return a one-byte bool. The example loops on Read until it returns false, then
 * calls Close.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOReader : IDisposable
	{
		void Open(string datasetName, StringCollection parameters);
		[return: MarshalAs(UnmanagedType.U1)] bool Read(IFMEOFeature feature);
		[return: MarshalAs(UnmanagedType.U1)] bool ReadSchema(IFMEOFeature feature);
		void Close();
		void Abort();
	}
}
