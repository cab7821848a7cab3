using System;

namespace Safe.FMEObjects
{
	/// <summary>
	/// What the surface classes (faces, rectangle faces, triangle strips and fans, composite
	/// surfaces, meshes) and the multi-surface share: wrapping native parts, taking parts over and
	/// the transformation matrix (4 x 4, row major).
	/// </summary>
	internal abstract unsafe class FMEOSurfaceBase : FMEOGeometryBase
	{
		/// <summary>
		/// Wraps a native geometry; a part that stays in its parent is not owned.
		/// </summary>
		protected IFMEOGeometry Wrap(void* geometry, bool ownsNative)
		{
			return ((FMEOGeometryTools)Session.GeometryTools()).CreateDotNetGeometry((IFMEGeometry*)geometry, ownsNative);
		}

		/// <summary>
		/// The native geometry of a part given to this geometry, which owns it from then on.
		/// </summary>
		protected static IFMEGeometry* TakeOver(IFMEOGeometry part, string memberName)
		{
			IFMEGeometry* native = FMEOGeometryTools.NativeArg(part, memberName);
			FMEOGeometryTools.ChangeGeometryOwnership(part, false);
			return native;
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
