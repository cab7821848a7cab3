/*
 * FMEOLicenseManager answers licensing queries by forwarding them to a native license manager
 * pointer that the constructor stores together with the owning session. Most public queries are
 * one-line wrappers around IsLicensed, Property or GetAll, each passing a fixed kind keyword such
 * as READER, WRITER, FUNCTION, FACTORY, APP, CAPABILITY, LICENSE or FORMAT. These helpers use the
 * session's UseString to hand native strings to the native call, and TakeString to turn native
 * string results back into .NET strings.
 */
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

		FMEOSession dotNetSession_;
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
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion
		

		/// <summary>
		/// The only difference between the reader, writer, function, factory and app variants is
		/// the kind keyword passed to the shared helper. HasBaseCapability also goes through
		/// IsLicensed, using the CAPABILITY kind.
		/// </summary>
		public Boolean IsReaderLicensed(string readerName) { return IsLicensed("READER", readerName); }
		public string GetReaderLicenseProperty(string readerName, string property) { return Property("READER", readerName, property); }
		public Boolean IsWriterLicensed(string writerName) { return IsLicensed("WRITER", writerName); }
		public string GetWriterLicenseProperty(string writerName, string property) { return Property("WRITER", writerName, property); }
		public Boolean IsFunctionLicensed(string functionName) { return IsLicensed("FUNCTION", functionName); }
		public string GetFunctionLicenseProperty(string functionName, string property) { return Property("FUNCTION", functionName, property); }
		public Boolean IsFactoryLicensed(string factoryName) { return IsLicensed("FACTORY", factoryName); }
		public string GetFactoryLicenseProperty(string factoryName, string property) { return Property("FACTORY", factoryName, property); }
		public Boolean IsAppLicensed(string appName) { return IsLicensed("APP", appName); }
		public string GetAppLicenseProperty(string appName, string property) { return Property("APP", appName, property); }
		public Boolean HasBaseCapability(string capability) { return IsLicensed("CAPABILITY", capability); }
		/// <summary>
		/// This is the one query with no named item: it passes the LICENSE kind and an empty name
		/// to Property.
		/// </summary>
		public string GetLicenseProperty(string property) { return Property("LICENSE", "", property); }
		/// <summary>
		/// The caller's collection receives the names. The Boolean returned is whatever FillStrings
		/// gives back.
		/// </summary>
		public Boolean GetAllFormats(StringCollection formats) { return GetAll("FORMAT", formats, "GetAllFormats"); }
		public Boolean GetAllFunctions(StringCollection functions) { return GetAll("FUNCTION", functions, "GetAllFunctions"); }
		public Boolean GetAllFactories(StringCollection factories) { return GetAll("FACTORY", factories, "GetAllFactories"); }

		public unsafe string Get3rdLicenseProperty(string licenseFileName, int vendorID, int vendorRegKey, string property)
		{
			// The native pointer result is returned out of the nested UseString lambdas as an
			// IntPtr. It is then cast back to sbyte* so that TakeString can convert it.
			return dotNetSession_.TakeString((sbyte*)dotNetSession_.UseString(licenseFileName, file =>
				dotNetSession_.UseString(property, p => (IntPtr)fmeLicenseManager_->get3rdLicenseProperty(file, vendorID, vendorRegKey, p))));
		}

		public unsafe int ValidateLicenseFile(string licenseFilePath)
		{
			// The native int result is returned as it is, with no CheckStatus call.
			return dotNetSession_.UseString(licenseFilePath, path => fmeLicenseManager_->validateLicenseFile(path));
		}

		public unsafe string GetLicenseType()
		{
			return dotNetSession_.TakeString(fmeLicenseManager_->getLicenseType());
		}

		/// <summary>
		/// Asks whether a reader, writer, function, factory, application or capability is licensed.
		/// </summary>
		private unsafe Boolean IsLicensed(string kind, string name)
		{
			// UseString converts the kind first and the name inside it, so both converted values
			// are in scope for the single isLicensed call.
			return dotNetSession_.UseString(kind, k => dotNetSession_.UseString(name, n => fmeLicenseManager_->isLicensed(k, n)));
		}

		private unsafe string Property(string kind, string name, string property)
		{
			// This uses the same IntPtr round trip as Get3rdLicenseProperty, with three nested
			// conversions feeding one getLicenseProperty call.
			return dotNetSession_.TakeString((sbyte*)dotNetSession_.UseString(kind, k => dotNetSession_.UseString(name, n =>
				dotNetSession_.UseString(property, p => (IntPtr)fmeLicenseManager_->getLicenseProperty(k, n, p)))));
		}

		private unsafe Boolean GetAll(string kind, StringCollection names, string memberName)
		{
			// The memberName argument is passed to FillStrings together with the caller's
			// collection.
			return dotNetSession_.FillStrings(names, memberName, array => dotNetSession_.UseString(kind, k => fmeLicenseManager_->getAll(k, array)));
		}
	}
}
