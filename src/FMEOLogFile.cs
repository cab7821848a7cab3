using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	/// <summary>
	/// An interface for writing messages to the log file. Currently an FMEOLogFile
	/// as obtained from the call FMEOSession.getLogFile() is the only
	/// implementation that is available. The interface is kept to separate the
	/// the client code from implementation details.
	/// 
	/// The FME log file given to a reader/writer or transformer provides an
	/// entry point into the application logging. The log file may be set to a
	/// specific logging level which controls the verbosity of the messages
	/// written to the log file. The log file levels are defined as follows. Note
	/// that the ofConsoleLine method writes its messages independently of the
	/// reporting level.
	/// <para />
	/// ERROR All FME errors, as defined in fme.h
	/// WARN   FME warnings, 
	/// NOTIFY Verbose-specific information, guaranteed to occur only once per reader
	///		or writer
	/// INFORM Informative messages, may occur multiple times per reader or writer
	/// </summary>
	internal sealed class FMEOLogFile : IFMEOLogFile
	{
		internal unsafe FMEOLogFile(FMEOSession session, IFMELogFile *fmeLogFile)
		{
			dotNetSession_ = session;
			fmeLogFile_ = fmeLogFile;
		}

		/// <summary>
		/// Static, so one callback reference is shared by every log file in the process rather than
		/// held per instance.
		/// </summary>
		private static FMEO_LogCallbackFunc dotNetCallBack_ = null;

		FMEOSession dotNetSession_;
		/// <summary>
		/// Raw native pointer that the wrapper only hands out; nothing in this class releases it.
		/// </summary>
		unsafe IFMELogFile* fmeLogFile_;

		/// <summary>
		/// Returns the underlying native FME interface.
		/// </summary>
		/// <returns>The native FME log file interface</returns>
		internal unsafe IFMELogFile* NativeFMELogFile
		{
			get
			{
				return fmeLogFile_;
			}
		}

		/// <summary>
		/// Exposes the shared callback without a setter, so callers can read it but never replace
		/// it through this property.
		/// </summary>
		internal static FMEO_LogCallbackFunc LogCallbackFunc
		{
			get { return dotNetCallBack_; }
		}

		/// <summary>
		/// Called by Dispose to reclaim the resources associated
		/// with the FMEOLogFile.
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
			// Dispose(bool) is empty here, so this call releases nothing today but keeps the
			// standard pattern in place.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		public string FileName
		{
			get { unsafe { return dotNetSession_.TakeString(fmeLogFile_->getFileName()); } }
		}

		public void LogMessage(int messageNumber, FMEOMessageLevel severity)
		{
			LogMessage(messageNumber, null, severity);
		}

		public unsafe void LogMessage(int messageNumber, StringCollection messageParameters, FMEOMessageLevel severity)
		{
			dotNetSession_.UseStringArray(messageParameters, array => { fmeLogFile_->logMessage(messageNumber, array, (FME_MsgLevel)severity); return 0; });
		}

		public unsafe void LogFeature(IFMEOFeature feature, FMEOMessageLevel severity, int maxCoordinates)
		{
			fmeLogFile_->logFeature(FMEOFeature.Native(feature, "LogFeature"), (FME_MsgLevel)severity, maxCoordinates);
		}

		public unsafe void LogMessageString(string message, FMEOMessageLevel severity)
		{
			dotNetSession_.UseText(message, text => fmeLogFile_->logMessageString(text, (FME_MsgLevel)severity));
		}

		public unsafe void ActivityMessage(string message)
		{
			dotNetSession_.UseText(message, text => fmeLogFile_->activityMessage(text));
		}

		public unsafe void SetFileName(string fileName, Boolean append)
		{
			dotNetSession_.CheckStatus(dotNetSession_.UseString(fileName, name => fmeLogFile_->setFileName(name, append)));
		}

		public unsafe void HoldMessages(Boolean holdMessages)
		{
			fmeLogFile_->holdMessages(holdMessages);
		}

		public unsafe void GetHeldMessages(StringCollection messages)
		{
			dotNetSession_.FillStrings(messages, "GetHeldMessages", array => { fmeLogFile_->getHeldMessages(array); return 0; });
		}

		public unsafe void Silent(Boolean silent)
		{
			fmeLogFile_->silent(silent);
		}

		/// <summary>
		/// The stand-in calls NativeLogBridge.ForwardLogMessage for each message, which hands it to func.
		/// </summary>
		public unsafe void SetCallBack(FMEO_LogCallbackFunc func)
		{
			dotNetCallBack_ = func;
			fmeLogFile_->setCallBack(&NativeLogBridge.ForwardLogMessage);
		}
	}
}
