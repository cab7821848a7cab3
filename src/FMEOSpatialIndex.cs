using System.Runtime.InteropServices;
namespace Safe.FMEObjects
{
	/// <summary>
	/// An interface for creating and reading spatial indices for WKS data.
	/// This implementation of the IFMEOSpatialIndex interface is currently
	/// the only one available. The interface is kept to separate the client code
	/// from implementation details.
	/// </summary>
	internal sealed partial class FMEOSpatialIndex : IFMEOSpatialIndex
	{
		internal unsafe FMEOSpatialIndex(FMEOSession session, IFMESpatialIndex *fmeSpatialIndex)
		{
			dotNetSession_ = session;
			fmeSpatialIndex_ = fmeSpatialIndex;
		}

		FMEOSession dotNetSession_;
		unsafe IFMESpatialIndex* fmeSpatialIndex_;

		/// <summary>
		/// Returns the underlying native FME interface.
		/// </summary>
		/// <returns>The native FME spatial index interface</returns>
		internal unsafe IFMESpatialIndex* NativeFMESpatialIndex
		{
			get
			{
				return( fmeSpatialIndex_ );
			}
		}

		/// <summary>
		/// Called by Dispose to reclaim the resources associated
		/// with the FMEOSpatialIndex.
		/// </summary>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The native index is released only on an explicit Dispose, never from a finalizer
			// path where disposing is false.
			if ( disposing )
			{
				// Defined at the end of this class.
				ReleaseNativeSpatialIndex();
			}
		}

		public unsafe void Open()
		{
			dotNetSession_.CheckStatus(fmeSpatialIndex_->open());
		}

		/// <summary>
		/// In WRITE mode this stores the features into the index file.
		/// </summary>
		public unsafe void Close()
		{
			dotNetSession_.CheckStatus(fmeSpatialIndex_->close());
		}

		public unsafe void Store(IFMEOFeature feature)
		{
			fmeSpatialIndex_->store(FMEOFeature.Native(feature, "Store"));
		}

		public unsafe void QueryEnvelope(IFMEORectangle rectangle)
		{
			fmeSpatialIndex_->queryEnvelope(((FMEORectangle)FMEOGeometryTools.Need(rectangle, "QueryEnvelope")).NativeFMERectangle);
		}

		public unsafe bool FetchNext(IFMEOFeature feature)
		{
			return fmeSpatialIndex_->fetchNext(FMEOFeature.Native(feature, "FetchNext"));
		}

		#region IDisposable Members

		/// <summary>
		/// Releases the resources held by this object and suppresses its
		/// finalization.
		/// </summary>
		public void Dispose() 
		{
			Dispose(true);
			// Skips finalization after the explicit release, since no further cleanup remains.
			System.GC.SuppressFinalize(this);
		}
		#endregion

		private unsafe void ReleaseNativeSpatialIndex()
		{
			dotNetSession_.RemoveSpatialIndexRef(this);
			if (fmeSpatialIndex_ != null)
			{
				fmeSpatialIndex_->destroy();
			}
			fmeSpatialIndex_ = null;
		}
	}
}
