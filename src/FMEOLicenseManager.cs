using System;
using System.Runtime.InteropServices;
using Safe.FMEObjects;

namespace Safe.FMEObjects
{
	/// <summary>
	/// Provides run-time access to application licensing.
	/// </summary>
	internal sealed class FMEOLicenseManager : IFMEOLicenseManager
	{
		/// <summary>
		/// Session that owns this manager.
		/// </summary>
		FMEOSession dotNetSession_;
		/// <summary>
		/// Native pointer returned by NativeFMELicenseManager; this class never frees it.
		/// </summary>
		unsafe IFMELicenseManager* fmeLicenseManager_;

		/// <summary>
		/// Returns the underlying native FME interface.
		/// </summary>
		/// <returns>The native FME license manager interface</returns>
		internal unsafe IFMELicenseManager* NativeFMELicenseManager
		{
			get
			{
				return( fmeLicenseManager_ );
			}
		}

		/// <summary>
		/// Called by Dispose to reclaim the resources associated
		/// with the FMEOLicenseManager.
		/// </summary>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		#region IDisposable Members

		/// <summary>
		/// Releases the resources held by this object and suppresses its
		/// finalization.
		/// </summary>
		public void Dispose() 
		{
			// Dispose(bool) is empty, so nothing native is released here.
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion
		
	}
}
