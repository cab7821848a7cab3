// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOAggregate
	{
		public void AppendPart(IFMEOGeometry geometry) { throw new NotImplementedException(); }
		public int GetGeometryDefinitionReference() { throw new NotImplementedException(); }
		public FMEOCoord3D GetGeometryInstanceLocalOrigin() { throw new NotImplementedException(); }
		public double[,] GetGeometryInstanceMatrix() { throw new NotImplementedException(); }
		public IFMEOGeometryIterator GetIterator() { throw new NotImplementedException(); }
		public bool GetMultipleGeometryFlag() { throw new NotImplementedException(); }
		public IFMEOGeometry GetPartAt(uint index) { throw new NotImplementedException(); }
		public bool HasGeometryInstance(bool recursive) { throw new NotImplementedException(); }
		public bool IsAMulti { get { throw new NotImplementedException(); } }
		public bool IsSimpleAggregate { get { throw new NotImplementedException(); } }
		public int NoOfParts { get { throw new NotImplementedException(); } }
		public IFMEOGeometry RemoveLastPart() { throw new NotImplementedException(); }
		public void SetGeometryDefinitionReference(int gdReference) { throw new NotImplementedException(); }
		public void SetGeometryInstanceLocalOrigin(double x, double y, double z) { throw new NotImplementedException(); }
		public void SetGeometryInstanceMatrix(double[,] matrix) { throw new NotImplementedException(); }
		public void SetMultipleGeometryFlag(bool isMultipleGeometry) { throw new NotImplementedException(); }
	}
}
