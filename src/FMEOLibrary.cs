using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	/// <summary>
	/// This class is an in-process only implementation of the IFMEOLibrary interface.  It
	/// should not be directly accessed by any external applications - use the equivalent methods
	/// exposed on the FMEOSession object.
	/// </summary>
	internal sealed class FMEOLibrary : IFMEOLibrary
	{
		internal unsafe FMEOLibrary(FMEOSession session, IFMELibrary *fmeLibrary)
		{
			dotNetSession_ = session;
			fmeLibrary_ = fmeLibrary;
		}

		#region Member Variables (User Defined)

		/// <summary>
		/// The parent session for this object.
		/// </summary>
		private FMEOSession dotNetSession_;

		/// <summary>
		/// The native FME library object.
		/// </summary>
		private unsafe IFMELibrary* fmeLibrary_;

		#endregion Member variables (User Defined)

		#region Properties

		/// <summary>
		/// Returns the stored pointer; reading it passes no ownership.
		/// </summary>
		internal unsafe IFMELibrary* NativeFMELibrary
		{
			get
			{
				return this.fmeLibrary_;
			}
		}

		#endregion Properties

		#region Methods

		#region Private Methods

		/// <summary>
		/// Releases the resources held by the library object; there are none to release.
		/// </summary>
		private void DoDispose()
		{
		}

		#endregion Private Methods

		#region Protected Methods

		/// <summary>
		/// Disposing the library object destroys the internal FME library.
		/// </summary>
		/// <param name="disposing"></param>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// DoDispose in this class releases nothing, so disposing never deletes fmeLibrary_
			// from here. A call with false does nothing at all.
			if (disposing)
			{
				DoDispose();
			}
		}

		#endregion Protected Methods

		#region Public Methods

		/// <summary>
		/// Dispose the object (and its native instance)
		/// </summary>
		public void Dispose()
		{
			//call dispose to dispose the native instance
			Dispose(true);

			//no finalization is needed any more
			GC.SuppressFinalize(this);
		}

		#endregion Public Methods

		#endregion Methods

		public uint AddAppearance(IFMEOAppearance appearance) { throw new NotImplementedException(); }
		public uint AddGeometryDefinition(IFMEOGeometry geometryDefinition) { throw new NotImplementedException(); }
		public uint AddTexture(IFMEOTexture texture) { throw new NotImplementedException(); }
		public void DeleteAppearance(uint appearanceReference) { throw new NotImplementedException(); }
		public void DeleteGeometryDefinition(uint geometryDefinitionReference) { throw new NotImplementedException(); }
		public void DeleteTexture(uint textureReference) { throw new NotImplementedException(); }
		public void DestroyIterator(IFMEOLibraryIterator iterator) { throw new NotImplementedException(); }
		public IFMEOAppearance GetAppearanceCopy(uint appearanceReference) { throw new NotImplementedException(); }
		public IFMEOGeometry GetGeometryDefinitionCopy(uint geometryDefinitionReference) { throw new NotImplementedException(); }
		public IFMEOLibraryIterator GetIterator() { throw new NotImplementedException(); }
		public IFMEOTexture GetTextureCopy(uint textureReference) { throw new NotImplementedException(); }
		public Boolean HasEntry(uint referenceToCheck) { throw new NotImplementedException(); }
		public Boolean HasType(uint referenceToCheck, Enum objectType) { throw new NotImplementedException(); }
		public void ReplaceAppearance(uint appearanceReference, IFMEOAppearance newAppearance) { throw new NotImplementedException(); }
		public void ReplaceGeometryDefinition(uint geometryDefinitionReference, IFMEOGeometry newGeometryDefinition) { throw new NotImplementedException(); }
		public void ReplaceTexture(uint textureReference, IFMEOTexture newTexture) { throw new NotImplementedException(); }
	}
}
