/*
 * A disposable texture whose wrap mode can be read and set.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOTexture : IDisposable
	{
		FMEOTextureWrap TextureWrap { get; set; }
	}
}
