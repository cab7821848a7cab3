using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	//////////////////////////////////////////////////////////////////////////
	///
	/// CLASS : FMEOMeshPartIterator ( Basic Class)
	/// Utility class for iterating over Mesh part structures.
	/// \ingroup FMEOGeometry FMEOMeshPartIterator
	///
	//////////////////////////////////////////////////////////////////////////
    public interface IFMEOMeshPartIterator : IDisposable
	{

		/// <summary>
		/// Returns false when there are no more parts.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											Next();
		/// <summary>
		/// Rewinds the iterator so iteration starts again.
		/// </summary>
		void											Reset();

		// These have to be at least NumVertices large!
		void											GetTextureCoordinateIndices( int[] texCoordIndices );
		/// <summary>
		/// The array length must be at least NumVertices() of the current part.
		/// </summary>
		void											GetVertexIndices( int[] vertexIndices );
        int												GetAppearanceReference();
		/// <summary>
		/// Meaningful only when HasVertexNormals() is true.
		/// </summary>
		void											GetVertexNormalIndices( int[] vertexNormalIndices );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											HasTextureCoords();
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											HasVertexNormals();
		/// <summary>
		/// The index is a part position. The result is false when the seek fails.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											Seek(int index);
		/// <summary>
		/// Gives the vertex count of the current part, used to size the index arrays.
		/// </summary>
		int												NumVertices();
	};
}
