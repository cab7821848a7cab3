/*
 * A transporter sends features and fills given ones from Receive, which returns a one-byte bool.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOTransporter : IDisposable
	{
		void Send(IFMEOFeature feature);
		[return: MarshalAs(UnmanagedType.U1)] bool Receive(IFMEOFeature feature);
		void Close();
	}
}
