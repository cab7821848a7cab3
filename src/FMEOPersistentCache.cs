using System;
using System.Runtime.InteropServices;
namespace Safe.FMEObjects
{
	/// <summary>
	/// An implementation of the IFMEOPersistentCache interface
	/// 
	/// This class wraps a native IFMEPersistentCache object
	/// </summary>
	internal sealed partial class FMEOPersistentCache : IFMEOPersistentCache
	{
		#region Construction/Destruction

		/// <summary>
		/// Stores the pointer as given, with no null check and no added reference.
		/// </summary>
		unsafe internal FMEOPersistentCache( FMEOSession session, IFMEPersistentCache *fmePersistentCache )
		{
			dotNetSession_ = session;
			// Released in Dispose(true) through ReleaseNativePersistentCache.
			fmePersistentCache_ = fmePersistentCache;
		}
		#endregion

		/// <summary>
		/// Return the native IFMEPersistentCache pointer
		/// </summary>
		internal unsafe IFMEPersistentCache * NativeFMEPersistentCache
		{
			get 
			{
				// Gives null after Dispose, which resets it.
				return fmePersistentCache_;
			}
		}

		/// <summary>
		/// Called by Dispose to reclaim the resources associated
		/// with the FMEOPersistentCache.
		/// </summary>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if ( disposing )
			{
				// Defined at the end of this class; it runs only on an explicit
				// Dispose, not from a finalizer.
				ReleaseNativePersistentCache();
			}

		}

		#region IDisposable Members

		/// <summary>
		/// Releases the resources held by this object and suppresses its
		/// finalization.
		/// </summary>
		public void Dispose() 
		{
			Dispose(true);
			// Suppresses finalization after the explicit release.
			System.GC.SuppressFinalize(this);
		} 
		#endregion
		public unsafe string GetProperty(string propertyName)
		{
			return dotNetSession_.UseString(propertyName, name => dotNetSession_.TakeString(fmePersistentCache_->getProperty(name)));
		}

		FMEOSession dotNetSession_;
		unsafe IFMEPersistentCache* fmePersistentCache_;

		private unsafe void ReleaseNativePersistentCache()
		{
			if (fmePersistentCache_ != null)
			{
				fmePersistentCache_->destroy();
			}
			fmePersistentCache_ = null;
		}
	}
}
