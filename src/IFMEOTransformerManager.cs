/*
 * Makes transformers by name, with a parameter collection and an int version.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOTransformerManager : IDisposable
	{
		IFMEOTransformer CreateTransformer(string transformerName, StringCollection parameters, int version);
	}
}
