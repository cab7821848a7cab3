/*
 * Declares license queries. For readers, writers, functions, factories and apps, an IsXLicensed
 * Boolean check is paired with a GetXLicenseProperty string lookup keyed by item name and
 * property. There are also whole-license lookups and listing members. Each listing member takes a
 * StringCollection from the caller and returns a one-byte Boolean, so the caller creates the
 * collection before the call.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Safe.FMEObjects
{
	//////////////////////////////////////////////////////////////////////////
	///
	/// CLASS : FMEOLicenseManager ( Basic Class)
	/// Queries the licensed status of Readers, Writers, Functions, and Factories.
	/// Also provides information about the licensed properties of those items.
	/// \ingroup FMEORuntime FMEOLicenseManager
	///
	//////////////////////////////////////////////////////////////////////////
    public interface IFMEOLicenseManager : IDisposable
	{
		/// <summary>
		/// Each licensed check returns a Boolean marshaled as one byte through U1.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											IsReaderLicensed(string readerName);
		string											GetReaderLicenseProperty(string readerName, string property);

		[return: MarshalAs(UnmanagedType.U1)]
		Boolean										    IsWriterLicensed(string writerName);
		string											GetWriterLicenseProperty(string writerName, string property);

		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											IsFunctionLicensed(string functionName);
		string											GetFunctionLicenseProperty(string functionName, string property);

		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											IsFactoryLicensed(string factoryName);
		string											GetFactoryLicenseProperty(string factoryName, string property);

		/// <summary>
		/// Unlike the other property lookups, this one names no item. It identifies the license by
		/// a file name and two int vendor values.
		/// </summary>
		string											Get3rdLicenseProperty( string licenseFileName, int vendorID, int vendorRegKey, string property );

		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											GetAllFormats(StringCollection formats);
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											GetAllFunctions(StringCollection functions);
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											GetAllFactories(StringCollection factories);

		/// <summary>
		/// The result is an int rather than a Boolean, so callers compare it against codes defined
		/// outside this interface.
		/// </summary>
		int												ValidateLicenseFile(string licenseFilePath);
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											HasBaseCapability(string capability);
		/// <summary>
		/// This takes only a property name, so it reads from the license as a whole rather than
		/// from any one reader, writer or function.
		/// </summary>
		string											GetLicenseProperty(string property);

		[return: MarshalAs(UnmanagedType.U1)]
		Boolean										    IsAppLicensed(string appName);
		string											GetAppLicenseProperty(string appName, string property);
	
		// Return a code describing the type of the license.
		string											GetLicenseType();
	}
}
