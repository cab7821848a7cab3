using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Collections;

namespace Safe.FMEObjects
{
	/// <summary>
	/// An implementation of the IFMEOTransformerManager interface
	/// </summary>
	internal sealed class FMEOTransformerManager : IFMEOTransformerManager
	{
		internal unsafe FMEOTransformerManager(FMEOSession session, IFMETransformerManager *fmeTransformerManager)
		{
			dotNetSession_ = session;
			fmeTransformerManager_ = fmeTransformerManager;
			transformerHash_ = new System.Collections.Hashtable();
		}

		/// <summary>
		/// Session that created this manager.
		/// </summary>
		FMEOSession dotNetSession_;
		unsafe IFMETransformerManager* fmeTransformerManager_;
		/// <summary>
		/// The transformers this manager made, until each is disposed.
		/// </summary>
		Hashtable transformerHash_;

		/// <summary>
		/// Returns the underlying native FME interface.
		/// </summary>
		/// <returns>The native FME transformer manager interface</returns>
		internal unsafe IFMETransformerManager* NativeFMETransformerManager
		{
			get
			{
				// Returns the native pointer as is; Dispose here does not release it.
				return( fmeTransformerManager_ );
			}
		}
		

		/// <summary>
		/// Called by Dispose to reclaim the resources associated
		/// with the FMEOTransformerManager.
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
			// Dispose(bool) is empty, so neither the native manager nor the table is released
			// here.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion


		public unsafe IFMEOTransformer CreateTransformer(string transformerName, StringCollection parameters, int version)
		{
			IFMETransformer* transformer = null;
			IFMETransformer** result = &transformer;
			dotNetSession_.UseStringArray(parameters, array => dotNetSession_.UseString(transformerName, name => fmeTransformerManager_->createTransformer(name, array, version, result)));
			FMEOTransformer dotNetTransformer = new FMEOTransformer(dotNetSession_, transformer);
			transformerHash_[dotNetTransformer] = dotNetTransformer;
			return dotNetTransformer;
		}

		internal void RemoveTransformerRef(FMEOTransformer transformer)
		{
			transformerHash_.Remove(transformer);
		}
	}
}
