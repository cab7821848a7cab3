// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOMeshPartIterator
	{
		public int GetAppearanceReference() { throw new NotImplementedException(); }
		public void GetTextureCoordinateIndices(int[] texCoordIndices) { throw new NotImplementedException(); }
		public void GetVertexIndices(int[] vertexIndices) { throw new NotImplementedException(); }
		public void GetVertexNormalIndices(int[] vertexNormalIndices) { throw new NotImplementedException(); }
		public Boolean HasTextureCoords() { throw new NotImplementedException(); }
		public Boolean HasVertexNormals() { throw new NotImplementedException(); }
		public Boolean Next() { throw new NotImplementedException(); }
		public int NumVertices() { throw new NotImplementedException(); }
		public void Reset() { throw new NotImplementedException(); }
		public Boolean Seek(int index) { throw new NotImplementedException(); }
	}
}
