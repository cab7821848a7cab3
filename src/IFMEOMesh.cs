/*
 * Declares a mesh surface that stores pools of vertices, vertex normals and texture coordinates,
 * each filled through the Append members. Parts are added with AddMeshPart, which describes a part
 * only by int index arrays and an appearance reference. An optional transformation matrix can be
 * set, read, queried and removed.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	//////////////////////////////////////////////////////////////////////////
	///
	/// CLASS : FMEOMesh ( Basic Class)
	/// Mesh surface geometry.
	/// \ingroup FMEOGeometry FMEOMesh
	///
	//////////////////////////////////////////////////////////////////////////
    public interface IFMEOMesh : IFMEOSurface
	{
		//
		// Accessors
		//
		int												MaxEdgeNumber();
		/// <summary>
		/// The counts are returned as ints, the same type used for the index parameters below.
		/// </summary>
		int												NumVertices();
		int												NumVertexNormals();
		int												NumTextureCoordinates();
		int												NumParts();
		//
		// Mutators
		//
		void											optimizeVertexPool();

		/// <summary>
		/// A single vertex comes back as an FMEOCoord3D, whereas GetVertices writes into three
		/// caller-supplied parallel arrays.
		/// </summary>
		FMEOCoord3D										GetVertexAt( int index );
		void											GetVertices( double[] x, double[] y, double[] z );

		FMEOCoord3D										GetVertexNormalAt( int index );
		void											GetVertexNormals( double[] x, double[] y, double[] z );

		/// <summary>
		/// A texture coordinate comes back as a double[] rather than a coordinate struct, since it
		/// can carry u, v, w and q values.
		/// </summary>
		double[]										GetTextureCoordinateAt( int index );
		void											GetTextureCoordinates( double[] u, double[] v, double[] w, double[] q );
		/// <summary>
		/// numVertices is given alongside three index arrays and an appearance reference, all ints.
		/// </summary>
		void											AddMeshPart( int numVertices,
																	int[] vertexIndices,
																	int[] vertexNormalIndices,
																	int[] textureCoordinateIndices,
																	int appearanceReference );
		void											AppendMesh( IFMEOMesh otherMesh );
		void											AppendMeshCopy( IFMEOMesh otherMesh );
		void											AppendTextureCoordinates( int numPoints,
																				double[] u,
																				double[] v,
																				double[] w,
																				double[] q );
		/// <summary>
		/// Vertices can be added one at a time, or in bulk through AppendVertices with an int count
		/// and parallel arrays.
		/// </summary>
		void											AppendVertex( double x, double y, double z );
		void											AppendVertexNormal( double x, double y, double z );
		void											AppendVertexNormals( int numPoints,
																			double[] x,
																			double[] y,
																			double[] z );
		void											AppendVertices(	int numPoints,
																		double[] x,
																		double[] y,
																		double[] z );

		IFMEOMeshPartIterator							GetPartIterator();
		IFMEOCompositeSurface							GetAsCompositeSurface();
		IFMEOMultiSurface								GetAsMultiSurface();

		// Remove degenerate triangles, return TRUE if any removed.
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											RemoveDegenerateTriangleMeshParts();

		// Transformation matrix mutators
		void											RemoveTransformationMatrix();
		/// <summary>
		/// The matrix is a rectangular double[,], and GetTransformationMatrix returns the same
		/// array type.
		/// </summary>
		void											SetTransformationMatrix( double[,] transformationMatrix );

		// Iterate through all triangle parts and set any fields that are absent to the values contained for the entire mesh.
		void											ResolvePartDefaults();

		double[,]										GetTransformationMatrix();
		/// <summary>
		/// Each texture coordinate component has its own presence check, Q, U, V and W, and each
		/// returns a one-byte Boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											HasTextureCoordinatesQ();
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											HasTextureCoordinatesU();
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											HasTextureCoordinatesV();
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											HasTextureCoordinatesW();
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean											HasTransformationMatrix();
	};
}
