/*
 * A disposable cache exposing string properties by name.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOPersistentCache : IDisposable
	{
		string GetProperty(string propertyName);
	}
}
