// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOGeometryTools
	{
		public IFMEOSurface ApplyTransformationToTextureCoordinates(IFMEOSurface surface, Boolean applyOnlyIfShearExists) { throw new NotImplementedException(); }
		public IFMEOAppearance CreateAppearance() { throw new NotImplementedException(); }
		public IFMEOCompositeSurface CreateCompositeSurface() { throw new NotImplementedException(); }
		public IFMEOCompositeSurface CreateCompositeSurfaceCopy(IFMEOCompositeSurface compositeSurface) { throw new NotImplementedException(); }
		public IFMEOFace CreateFaceByArea(IFMEOArea boundary, FMEOCloseCurve3D mode) { throw new NotImplementedException(); }
		public IFMEOFace CreateFaceByAreaWithTransformationMatrix(IFMEOArea boundary, FMEOCloseCurve3D mode, double[,] m) { throw new NotImplementedException(); }
		public IFMEOFace CreateFaceByLine(IFMEOLine boundary, FMEOCloseCurve3D mode) { throw new NotImplementedException(); }
		public IFMEOFace CreateFaceByLineWithTransformationMatrix(IFMEOLine boundary, FMEOCloseCurve3D mode, double[,] m) { throw new NotImplementedException(); }
		public IFMEOFace CreateFaceCopy(IFMEOFace face) { throw new NotImplementedException(); }
		public IFMEOFace CreateFaceXYZ(uint numPoints, double[] xCoords, double[] yCoords, double[] zCoords, FMEOCloseCurve3D mode) { throw new NotImplementedException(); }
		public IFMEOFace CreateFaceXYZWithTransformationMatrix(uint numPoints, double[] xCoords, double[] yCoords, double[] zCoords, FMEOCloseCurve3D mode, double[,] m) { throw new NotImplementedException(); }
		public IFMEOMesh CreateMesh() { throw new NotImplementedException(); }
		public IFMEOMesh CreateMeshCopy(IFMEOMesh fmeMesh) { throw new NotImplementedException(); }
		public IFMEOMultiSurface CreateMultiSurface() { throw new NotImplementedException(); }
		public IFMEOMultiSurface CreateMultiSurfaceCopy(IFMEOMultiSurface multiSurface) { throw new NotImplementedException(); }
		public IFMEORectangleFace CreateRectangleFace() { throw new NotImplementedException(); }
		public IFMEORectangleFace CreateRectangleFaceCopy(IFMEORectangleFace rectangle) { throw new NotImplementedException(); }
		public IFMEORectangleFace CreateRectangleFaceXYZ(double firstX, double firstY, double firstZ, double secondX, double secondY, double secondZ) { throw new NotImplementedException(); }
		public IFMEORectangleFace CreateRectangleFaceXYZWithTransformationMatrix(double firstX, double firstY, double firstZ, double secondX, double secondY, double secondZ, double[,] transformationMatrix) { throw new NotImplementedException(); }
		public IFMEOSimpleSurface CreateSimpleSurfaceCopy(IFMEOSimpleSurface simpleSurface) { throw new NotImplementedException(); }
		public IFMEOSurface CreateSurfaceCopy(IFMEOSurface surface) { throw new NotImplementedException(); }
		public IFMEOTexture CreateTexture() { throw new NotImplementedException(); }
		public IFMEOTriangleFan CreateTriangleFan() { throw new NotImplementedException(); }
		public IFMEOTriangleFan CreateTriangleFanCopy(IFMEOTriangleFan triangleFan) { throw new NotImplementedException(); }
		public IFMEOTriangleFan CreateTriangleFanXYZ(int numPoints, double[] xCoords, double[] yCoords, double[] zCoords) { throw new NotImplementedException(); }
		public IFMEOTriangleStrip CreateTriangleStrip() { throw new NotImplementedException(); }
		public IFMEOTriangleStrip CreateTriangleStripCopy(IFMEOTriangleStrip triangleStrip) { throw new NotImplementedException(); }
		public IFMEOTriangleStrip CreateTriangleStripXYZ(int numPoints, double[] xCoords, double[] yCoords, double[] zCoords) { throw new NotImplementedException(); }
		public IFMEOMesh CreateTriangulatedMeshFromGeometry(IFMEOGeometry geometry) { throw new NotImplementedException(); }
		public void SplitDoubleSidedSurface(IFMEOSurface doubleSidedSurface, IFMEOSurface frontSide, IFMEOSurface backSide) { throw new NotImplementedException(); }
		public IFMEOGeometry TriangulateToSurface(IFMEOGeometry geometry) { throw new NotImplementedException(); }
	}
}
