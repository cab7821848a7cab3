/*
 * A spatial index with Open and Close, Store for features, and QueryEnvelope by rectangle.
 * FetchNext fills a given feature and returns a one-byte bool.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOSpatialIndex : IDisposable
	{
		void Open();
		void Close();
		void Store(IFMEOFeature feature);
		void QueryEnvelope(IFMEORectangle rectangle);
		[return: MarshalAs(UnmanagedType.U1)] bool FetchNext(IFMEOFeature feature);
	}
}
