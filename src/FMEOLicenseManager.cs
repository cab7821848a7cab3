using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using Safe.FMEObjects;

namespace Safe.FMEObjects
{
	/// <summary>
	/// Provides run-time access to application licensing.
	/// </summary>
	internal sealed class FMEOLicenseManager : IFMEOLicenseManager
	{
		internal unsafe FMEOLicenseManager(FMEOSession session, IFMELicenseManager *fmeLicenseManager)
		{
			dotNetSession_ = session;
			fmeLicenseManager_ = fmeLicenseManager;
		}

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
		

		public string Get3rdLicenseProperty(string licenseFileName, int vendorID, int vendorRegKey, string property) { throw new NotImplementedException(); }
		public Boolean GetAllFactories(StringCollection factories) { throw new NotImplementedException(); }
		public Boolean GetAllFormats(StringCollection formats) { throw new NotImplementedException(); }
		public Boolean GetAllFunctions(StringCollection functions) { throw new NotImplementedException(); }
		public string GetAppLicenseProperty(string appName, string property) { throw new NotImplementedException(); }
		public string GetFactoryLicenseProperty(string factoryName, string property) { throw new NotImplementedException(); }
		public string GetFunctionLicenseProperty(string functionName, string property) { throw new NotImplementedException(); }
		public string GetLicenseProperty(string property) { throw new NotImplementedException(); }
		public string GetLicenseType() { throw new NotImplementedException(); }
		public string GetReaderLicenseProperty(string readerName, string property) { throw new NotImplementedException(); }
		public string GetWriterLicenseProperty(string writerName, string property) { throw new NotImplementedException(); }
		public Boolean HasBaseCapability(string capability) { throw new NotImplementedException(); }
		public Boolean IsAppLicensed(string appName) { throw new NotImplementedException(); }
		public Boolean IsFactoryLicensed(string factoryName) { throw new NotImplementedException(); }
		public Boolean IsFunctionLicensed(string functionName) { throw new NotImplementedException(); }
		public Boolean IsReaderLicensed(string readerName) { throw new NotImplementedException(); }
		public Boolean IsWriterLicensed(string writerName) { throw new NotImplementedException(); }
		public int ValidateLicenseFile(string licenseFilePath) { throw new NotImplementedException(); }
	}
}
