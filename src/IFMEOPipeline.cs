/*
 * Takes factory definitions as strings and features through ProcessFeature. GetOutputFeature fills
 * a given feature and returns a one-byte bool.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOPipeline : IDisposable
	{
		void AddFactory(string factoryDefinition);
		void ProcessFeature(IFMEOFeature feature);
		void AllDone();
		[return: MarshalAs(UnmanagedType.U1)] bool GetOutputFeature(IFMEOFeature feature);
	}
}
