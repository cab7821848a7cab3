using System;
using System.Runtime.InteropServices;
using Safe.FMEObjects;

namespace Safe.FMEObjects
{
	/// <summary>
	/// An interface for obtaining a coordinate system object given its name and
	/// perform coordinate transformations.
	/// This implementation of the IFMEOCoordinateSystemManager interface is currently
	/// the only one available. The interface is kept to separate the client code
	/// from implementation details.
	/// </summary>
	internal sealed class FMEOCoordinateSystemManager : IFMEOCoordinateSystemManager
	{
		/// <summary>
		/// Session that produced this manager.
		/// </summary>
		FMEOSession dotNetSession_;
		/// <summary>
		/// Native pointer returned as is by NativeFMECoordSysManager; no code in this class frees
		/// it.
		/// </summary>
		unsafe IFMECoordSysManager* fmeCoordSysManager_;

		/// <summary>
		/// Returns the underlying native FME interface.
		/// </summary>
		/// <returns>The native FME coordinate system manager interface</returns>
		internal unsafe IFMECoordSysManager* NativeFMECoordSysManager
		{
			get
			{
				return( fmeCoordSysManager_ );
			}
		}

		/// <summary>
		/// Called by Dispose to reclaim the resources associated
		/// with the FMEOCoordinateSystemManager.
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
			// Dispose(bool) has an empty body, so the call and the finalizer suppression are the
			// only effects.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
