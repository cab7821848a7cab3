// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOGeometryTools
	{
		public IFMEOBRepSolid CreateBRepSolidBySurface(IFMEOSurface outerSurface) { throw new NotImplementedException(); }
		public IFMEOBRepSolid CreateBRepSolidCopy(IFMEOBRepSolid bRepSolid) { throw new NotImplementedException(); }
		public IFMEOBox CreateBox() { throw new NotImplementedException(); }
		public IFMEOBox CreateBoxCopy(IFMEOBox box) { throw new NotImplementedException(); }
		public IFMEOBox CreateBoxXYZ(double minX, double minY, double minZ, double maxX, double maxY, double maxZ) { throw new NotImplementedException(); }
		public IFMEOBox CreateBoxXYZWithTransformationMatrix(double minX, double minY, double minZ, double maxX, double maxY, double maxZ, double[,] transformationMatrix) { throw new NotImplementedException(); }
		public IFMEOCSGSolid CreateCSGSolid(IFMEOSolid solid) { throw new NotImplementedException(); }
		public IFMEOCSGSolid CreateCSGSolidBySolidsAndOperator(IFMEOSolid solid1, FMEOCSGBooleanOperator op, IFMEOSolid solid2) { throw new NotImplementedException(); }
		public IFMEOCSGSolid CreateCSGSolidCopy(IFMEOCSGSolid csgSolid) { throw new NotImplementedException(); }
		public IFMEOCompositeSolid CreateCompositeSolid() { throw new NotImplementedException(); }
		public IFMEOCompositeSolid CreateCompositeSolidCopy(IFMEOCompositeSolid compositeSolid) { throw new NotImplementedException(); }
		public IFMEOExtrusion CreateExtrusionByFace(IFMEOFace face, double[] extrusionVector) { throw new NotImplementedException(); }
		public IFMEOExtrusion CreateExtrusionCopy(IFMEOExtrusion extrusion) { throw new NotImplementedException(); }
		public IFMEOMultiSolid CreateMultiSolid() { throw new NotImplementedException(); }
		public IFMEOMultiSolid CreateMultiSolidCopy(IFMEOMultiSolid multiSolid) { throw new NotImplementedException(); }
		public IFMEOSimpleSolid CreateSimpleSolidCopy(IFMEOSimpleSolid simpleSolid) { throw new NotImplementedException(); }
		public IFMEOSolid CreateSolidCopy(IFMEOSolid solid) { throw new NotImplementedException(); }
	}
}
