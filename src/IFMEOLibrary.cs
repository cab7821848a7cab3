using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	//////////////////////////////////////////////////////////////////////////
	///
	/// CLASS : IFMEOLibrary ( Basic Class)
	/// A class that contains and manages storage for Appearances and
	/// GeometryDefinitions.  Implements: FMEOLibrary and FMEOLibraryIterator
	/// \ingroup FMEOLibrary
	///
	//////////////////////////////////////////////////////////////////////////
    public interface IFMEOLibrary : IDisposable
	{
		/// Get the Appearance from the library with a given reference.
		/// This returns a COPY. Client Should destory when finished with it
		IFMEOAppearance									GetAppearanceCopy( uint appearanceReference );

		/// Get the GeometryDefinition from the library with a given reference.
		/// This returns a COPY. Client Should destory when finished with it
		IFMEOGeometry									GetGeometryDefinitionCopy( uint geometryDefinitionReference );

		/// Get the texture from the library with a given reference.
		/// This returns a COPY. Client Should destory when finished with it
		IFMEOTexture									GetTextureCopy( uint textureReference );

		/// Get an iterator to traverse this object and all of its children.
		/// The iterator must be destroyed by the client when finished with it!
		IFMEOLibraryIterator							GetIterator();


		/// Add an Appearance to the library.
		uint											AddAppearance(IFMEOAppearance appearance);

		/// Add a GeometryDefinition to the library.
		uint											AddGeometryDefinition(IFMEOGeometry geometryDefinition);

		/// Add a texture to the library.
		uint											AddTexture(IFMEOTexture texture);


		/// Remove an Appearance from the library.
		void											DeleteAppearance(uint appearanceReference);

		/// Remove the GeometryDefinition from the library.
		void											DeleteGeometryDefinition(uint geometryDefinitionReference);

		/// Remove the texture from the library.
		void											DeleteTexture(uint textureReference);

		/// Destroy an iterator.
		void											DestroyIterator(IFMEOLibraryIterator iterator);

		/// Return TRUE if the specified reference is valid.
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											HasEntry(uint referenceToCheck);

		/// Return TRUE if the specified reference is valid and
		/// refers to the given object type.
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											HasType(uint referenceToCheck, Enum objectType);

		/// Make a copy of newAppearance and replace the current entry.
		void											ReplaceAppearance(uint appearanceReference, IFMEOAppearance newAppearance);

		/// Make a copy of newGeometryDefinition and replace the current entry.
		void											ReplaceGeometryDefinition(uint geometryDefinitionReference, IFMEOGeometry newGeometryDefinition);

		/// Make a copy of newTexture and replace the current entry.
		void											ReplaceTexture(uint textureReference, IFMEOTexture newTexture);
	};


	//////////////////////////////////////////////////////////////////////////
	///
	/// CLASS : IFMEOLibraryIterator ( Basic Class)
	/// Iterate through Appearances, GeometryDefinitions and Textures in a Library.
	/// \ingroup FMEOLibrary
	///
	//////////////////////////////////////////////////////////////////////////
    public interface IFMEOLibraryIterator : IDisposable
	{
		/// <summary>
		/// Valid only when Type() reports an appearance. The copy belongs to the caller.
		/// </summary>
		IFMEOAppearance 								GetAsAppearanceCopy();
		/// <summary>
		/// Valid only when Type() reports a texture. The copy belongs to the caller.
		/// </summary>
		IFMEOTexture 									GetAsTextureCopy();
		/// <summary>
		/// The reference is the same key accepted by the library's Get, Delete and Replace methods.
		/// </summary>
		uint											GetReference();

		/// <summary>
		/// Advances to the next entry and returns false when the entries are exhausted. Check the
		/// result before reading the current entry.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											Next();
		/// <summary>
		/// Check the type before choosing which GetAs...Copy method to call.
		/// </summary>
		FMEOLibraryObjectType							Type();
	};
}
