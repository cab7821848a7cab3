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

		/// <summary>
		/// The library keeps a copy; the reference names it from then on.
		/// </summary>
		public unsafe uint AddAppearance(IFMEOAppearance appearance) { return fmeLibrary_->addEntry(NativeEntry(appearance, "AddAppearance")); }
		public unsafe uint AddTexture(IFMEOTexture texture) { return fmeLibrary_->addEntry(NativeEntry(texture, "AddTexture")); }
		public unsafe uint AddGeometryDefinition(IFMEOGeometry geometryDefinition) { return fmeLibrary_->addEntry(NativeEntry(geometryDefinition, "AddGeometryDefinition")); }

		public unsafe IFMEOAppearance GetAppearanceCopy(uint appearanceReference)
		{
			return new FMEOAppearance(dotNetSession_, (IFMEAppearance*)GetCopy(appearanceReference, FMEOLibraryObjectType.FMEOLibAppearance), true);
		}

		public unsafe IFMEOTexture GetTextureCopy(uint textureReference)
		{
			return new FMEOTexture(dotNetSession_, (IFMETexture*)GetCopy(textureReference, FMEOLibraryObjectType.FMEOLibTexture), true);
		}

		public unsafe IFMEOGeometry GetGeometryDefinitionCopy(uint geometryDefinitionReference)
		{
			IFMEGeometry* copy = (IFMEGeometry*)GetCopy(geometryDefinitionReference, FMEOLibraryObjectType.FMEOLibGeometryDefinition);
			return ((FMEOGeometryTools)dotNetSession_.GeometryTools()).CreateDotNetGeometry(copy, true);
		}

		public void ReplaceAppearance(uint appearanceReference, IFMEOAppearance newAppearance) { Replace(appearanceReference, FMEOLibraryObjectType.FMEOLibAppearance, newAppearance, "ReplaceAppearance"); }
		public void ReplaceTexture(uint textureReference, IFMEOTexture newTexture) { Replace(textureReference, FMEOLibraryObjectType.FMEOLibTexture, newTexture, "ReplaceTexture"); }
		public void ReplaceGeometryDefinition(uint geometryDefinitionReference, IFMEOGeometry newGeometryDefinition) { Replace(geometryDefinitionReference, FMEOLibraryObjectType.FMEOLibGeometryDefinition, newGeometryDefinition, "ReplaceGeometryDefinition"); }
		public void DeleteAppearance(uint appearanceReference) { Delete(appearanceReference, FMEOLibraryObjectType.FMEOLibAppearance); }
		public void DeleteTexture(uint textureReference) { Delete(textureReference, FMEOLibraryObjectType.FMEOLibTexture); }
		public void DeleteGeometryDefinition(uint geometryDefinitionReference) { Delete(geometryDefinitionReference, FMEOLibraryObjectType.FMEOLibGeometryDefinition); }
		public unsafe Boolean HasEntry(uint referenceToCheck) { return fmeLibrary_->hasEntry(referenceToCheck, -1); }

		public unsafe Boolean HasType(uint referenceToCheck, Enum objectType) { return fmeLibrary_->hasEntry(referenceToCheck, Convert.ToInt32(FMEOGeometryTools.Need(objectType, "HasType"))); }
		public unsafe IFMEOLibraryIterator GetIterator() { return new FMEOLibraryIterator(dotNetSession_, this, fmeLibrary_->getIterator()); }

		public void DestroyIterator(IFMEOLibraryIterator iterator) { FMEOGeometryTools.Need(iterator, "DestroyIterator").Dispose(); }

		/// <summary>
		/// A copy of the entry of that type; a reference to no such entry is an error.
		/// </summary>
		private unsafe void* GetCopy(uint reference, FMEOLibraryObjectType type)
		{
			void* copy = null;
			dotNetSession_.CheckStatus(fmeLibrary_->getEntryCopy(reference, (int)type, &copy));
			return copy;
		}

		private unsafe void Replace(uint reference, FMEOLibraryObjectType type, object entry, string memberName)
		{
			dotNetSession_.CheckStatus(fmeLibrary_->replaceEntry(reference, (int)type, NativeEntry(entry, memberName)));
		}

		private unsafe void Delete(uint reference, FMEOLibraryObjectType type)
		{
			dotNetSession_.CheckStatus(fmeLibrary_->deleteEntry(reference, (int)type));
		}

		/// <summary>
		/// The native object of an appearance, texture or geometry.
		/// </summary>
		private static unsafe void* NativeEntry(object entry, string memberName)
		{
			FMEOAppearance appearance = FMEOGeometryTools.Need(entry, memberName) as FMEOAppearance;
			FMEOTexture texture = entry as FMEOTexture;
			return appearance != null ? (void*)appearance.NativeFMEAppearance
				: texture != null ? (void*)texture.NativeFMETexture : FMEOGeometryTools.ExtractNativeGeometry((IFMEOGeometry)entry);
		}

		#endregion Public Methods

		#endregion Methods
	}
}
