// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOMesh
	{
		public void AddMeshPart(int numVertices, int[] vertexIndices, int[] vertexNormalIndices, int[] textureCoordinateIndices, int appearanceReference) { throw new NotImplementedException(); }
		public void AppendMesh(IFMEOMesh otherMesh) { throw new NotImplementedException(); }
		public void AppendMeshCopy(IFMEOMesh otherMesh) { throw new NotImplementedException(); }
		public void AppendTextureCoordinates(int numPoints, double[] u, double[] v, double[] w, double[] q) { throw new NotImplementedException(); }
		public void AppendVertex(double x, double y, double z) { throw new NotImplementedException(); }
		public void AppendVertexNormal(double x, double y, double z) { throw new NotImplementedException(); }
		public void AppendVertexNormals(int numPoints, double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
		public void AppendVertices(int numPoints, double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
		public IFMEOCompositeSurface GetAsCompositeSurface() { throw new NotImplementedException(); }
		public IFMEOMultiSurface GetAsMultiSurface() { throw new NotImplementedException(); }
		public IFMEOMeshPartIterator GetPartIterator() { throw new NotImplementedException(); }
		public double[] GetTextureCoordinateAt(int index) { throw new NotImplementedException(); }
		public void GetTextureCoordinates(double[] u, double[] v, double[] w, double[] q) { throw new NotImplementedException(); }
		public double[,] GetTransformationMatrix() { throw new NotImplementedException(); }
		public FMEOCoord3D GetVertexAt(int index) { throw new NotImplementedException(); }
		public FMEOCoord3D GetVertexNormalAt(int index) { throw new NotImplementedException(); }
		public void GetVertexNormals(double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
		public void GetVertices(double[] x, double[] y, double[] z) { throw new NotImplementedException(); }
		public Boolean HasTextureCoordinatesQ() { throw new NotImplementedException(); }
		public Boolean HasTextureCoordinatesU() { throw new NotImplementedException(); }
		public Boolean HasTextureCoordinatesV() { throw new NotImplementedException(); }
		public Boolean HasTextureCoordinatesW() { throw new NotImplementedException(); }
		public Boolean HasTransformationMatrix() { throw new NotImplementedException(); }
		public int MaxEdgeNumber() { throw new NotImplementedException(); }
		public int NumParts() { throw new NotImplementedException(); }
		public int NumTextureCoordinates() { throw new NotImplementedException(); }
		public int NumVertexNormals() { throw new NotImplementedException(); }
		public int NumVertices() { throw new NotImplementedException(); }
		public Boolean RemoveDegenerateTriangleMeshParts() { throw new NotImplementedException(); }
		public void RemoveTransformationMatrix() { throw new NotImplementedException(); }
		public void ResolvePartDefaults() { throw new NotImplementedException(); }
		public void SetTransformationMatrix(double[,] transformationMatrix) { throw new NotImplementedException(); }
		public void optimizeVertexPool() { throw new NotImplementedException(); }
	}
}
