using System;

namespace Safe.FMEObjects
{
	/// <summary>
	/// What the surface classes (faces, rectangle faces, triangle strips and fans, composite
	/// surfaces, meshes) and the multi-surface share: wrapping native geometry and
	/// the transformation matrix (4 x 4, row major).
	/// </summary>
	internal abstract unsafe class FMEOSurfaceBase : FMEOGeometryBase
	{
		/// <summary>
		/// Wraps a native geometry made for the caller.
		/// </summary>
		protected T Wrap<T>(void* geometry)
		{
			return ((FMEOGeometryTools)Session.GeometryTools()).Wrap<T>(geometry);
		}

		protected bool HasMatrix()
		{
			return ((IFMESurface*)NativeGeometry)->hasTransformationMatrix();
		}

		protected double[,] GetMatrix()
		{
			double[,] matrix = new double[4, 4];
			fixed (double* m = matrix)
			{
				((IFMESurface*)NativeGeometry)->getTransformationMatrix(m);
			}
			return matrix;
		}

		/// <summary>
		/// A null matrix removes the surface's matrix.
		/// </summary>
		protected void SetMatrix(double[,] matrix)
		{
			fixed (double* m = matrix)
			{
				((IFMESurface*)NativeGeometry)->setTransformationMatrix(m);
			}
		}
	}
}
