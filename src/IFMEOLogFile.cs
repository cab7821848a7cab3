using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	//////////////////////////////////////////////////////////////////////////
	///
	/// CLASS : FMEOLogFile ( Basic Class)
	/// Writes messages of various severities to an operator's log file.
	/// \ingroup FMEORuntime FMEOLogFile
	///
	//////////////////////////////////////////////////////////////////////////
    public interface IFMEOLogFile : IDisposable
	{
		/// <summary>
		/// Read-only here. Use SetFileName to change it.
		/// </summary>
		string											FileName { get; }

		// Message logging functions take message number and severity and report them in user-friendly form.
		void											LogMessage(int messageNumber, FMEOMessageLevel severity);
		/// <summary>
		/// The parameters are substituted into the numbered message text.
		/// </summary>
		void											LogMessage(int messageNumber, StringCollection messageParameters, FMEOMessageLevel severity);
		/// <summary>
		/// maxCoordinates caps how many coordinates of the feature are written.
		/// </summary>
		void											LogFeature(IFMEOFeature feature, FMEOMessageLevel severity, int maxCoordinates);

		void											LogMessageString(string message, FMEOMessageLevel severity);
		/// <summary>
		/// Takes no severity, unlike the other log calls.
		/// </summary>
		void											ActivityMessage(string message);

		/// <summary>
		/// When append is false, the file is started anew instead of added to.
		/// </summary>
		void											SetFileName(string fileName, [MarshalAs(UnmanagedType.U1)] Boolean append);
		/// <summary>
		/// While holding is on, messages are kept for GetHeldMessages instead of being written.
		/// </summary>
		void											HoldMessages([MarshalAs(UnmanagedType.U1)] Boolean holdMessages);
		/// <summary>
		/// Fills the caller's collection with the held messages.
		/// </summary>
		void											GetHeldMessages(StringCollection messages);

		void											Silent([MarshalAs(UnmanagedType.U1)] Boolean silent);
		void											SetCallBack( FMEO_LogCallbackFunc func );
	};
}
