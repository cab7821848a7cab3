/*
 * Makes transporters from a transfer mode and a connection string.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOTransporterManager : IDisposable
	{
		IFMEOTransporter CreateTransporter(FMETransporterTransferMode mode, string connection);
	}
}
