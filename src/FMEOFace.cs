/*
 * Wraps a native face pointer in a managed object that accepts three kinds of visitor, exposes the
 * face's area, normal, matrix and convexity, and passes boundary edits to native code. The
 * constructor registers the wrapper with the session's geometry tools, and ReleaseNative
 * unregisters it before the native face is released, so the registry and the live wrappers stay in
 * step. The second partial part overrides NativeGeometry and Session for FMEOSurfaceBase. Every
 * member that dereferences fmeFace_ must be called before Dispose, because the pointer is null
 * afterwards.
 */
using System;
using System.Collections;
using System.Text;

namespace Safe.FMEObjects
{
    internal sealed partial class FMEOFace : IFMEOFace
    {

    /// <summary>
    /// Only visitor version 1 is accepted, and it receives this face through VisitFace. A null
    /// visitor or any other version throws FMEOException; for example, version 2 gives "... Version
    /// 1 expected. Version 2 received".
    /// </summary>
    public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
    {
        if (null == visitor)
        {
            throw new FMEOException("AcceptGeometryVisitor(): The supplied "
            + "IFMEOGeometryVisitor was NULL.");
        }

        switch (visitor.Version)
        {
            case 1:
            visitor.VisitFace(this);
            break;

            default:
            {
                StringBuilder msg = new StringBuilder(
                "Incorrect visitor version for IFMEOGeometryVisitor. Version ");
                msg.Append(1);
                msg.Append(" expected. Version ");
                msg.Append(visitor.Version);
                msg.Append(" received");
                throw new FMEOException(msg.ToString());
            }
        }
    }

    /// <summary>
    /// Follows the same version rule as AcceptGeometryVisitor, but for simple-surface visitors. The
    /// face calls the VisitFace method of this visitor type.
    /// </summary>
    public void AcceptSimpleSurfaceVisitor(IFMEOSimpleSurfaceVisitor visitor)
    {
        if (null == visitor)
        {
            throw new FMEOException("AcceptSimpleSurfaceVisitor(): The supplied "
            + "IFMEOSimpleSurfaceVisitor was NULL.");
        }

        switch (visitor.Version)
        {
            case 1:
            visitor.VisitFace(this);
            break;

            default:
            {
                StringBuilder msg = new StringBuilder(
                "Incorrect visitor version for IFMEOSimpleSurfaceVisitor. Version ");
                msg.Append(1);
                msg.Append(" expected. Version ");
                msg.Append(visitor.Version);
                msg.Append(" received");
                throw new FMEOException(msg.ToString());
            }
        }
    }

    /// <summary>
    /// Follows the same rule again for surface visitors. A null visitor or a version other than 1
    /// throws before any visit happens.
    /// </summary>
    public void AcceptSurfaceVisitor(IFMEOSurfaceVisitor visitor)
    {
        if (null == visitor)
        {
            throw new FMEOException("AcceptSurfaceVisitor(): The supplied "
            + "IFMEOSurfaceVisitor was NULL.");
        }

        switch (visitor.Version)
        {
            case 1:
            visitor.VisitFace(this);
            break;

            default:
            {
                StringBuilder msg = new StringBuilder(
                "Incorrect visitor version for IFMEOSurfaceVisitor. Version ");
                msg.Append(1);
                msg.Append(" expected. Version ");
                msg.Append(visitor.Version);
                msg.Append(" received");
                throw new FMEOException(msg.ToString());
            }
        }
    }
        /// <summary>
        /// The session's GeometryTools() result is cast to FMEOGeometryTools to register this
        /// wrapper, so a different tools type makes the cast throw. ownsNative is only stored here
        /// and is read later, when the wrapper is released.
        /// </summary>
        internal unsafe FMEOFace(FMEOSession session, IFMEFace* fmeFace,
                                                           bool ownsNative)
        {
            dotNetSession_ = session;
            fmeFace_ = fmeFace;
            ownsNative_ = ownsNative;
            iterators_ = new Hashtable(5, 1);
            ((FMEOGeometryTools)session.GeometryTools()).AddFaceReference(this);
        }

        internal unsafe IFMEFace* NativeFMEFace
        {
            get { return fmeFace_; }
        }

        /// <summary>
        /// The setter lets ownership change after construction. ReleaseNative reads the value
        /// current at Dispose time, not the value given to the constructor.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            set { ownsNative_ = value; }
        }

        /// <summary>
        /// With disposing false nothing is released, so the native face is freed only through an
        /// explicit Dispose().
        /// </summary>
        protected void Dispose(bool disposing)
        {
           if(disposing)
           {
              ReleaseNative();
           }
        }
        /// <summary>
        /// Suppressing finalization after release stops a finalizer from running later on a wrapper
        /// that is already released.
        /// </summary>
        public void Dispose()
        {
           this.Dispose(true);
           GC.SuppressFinalize(this);
        }
        private FMEOSession dotNetSession_;
        private unsafe IFMEFace*  fmeFace_;
        private bool ownsNative_;
        private Hashtable iterators_;
        

        /// <summary>
        /// Wrap builds the managed IFMEOArea around the area that getArea(false) returns.
        /// </summary>
        public unsafe IFMEOArea AsArea
        {
            get { return Wrap<IFMEOArea>(fmeFace_->getArea(false)); }
        }

        /// <summary>
        /// Differs from AsArea only by passing true to getArea.
        /// </summary>
        public unsafe IFMEOArea AsAreaInLocalCoordinates
        {
            get { return Wrap<IFMEOArea>(fmeFace_->getArea(true)); }
        }

        /// <summary>
        /// The unit normal of the outer boundary, in world coordinates.
        /// </summary>
        public unsafe FMEOCoord3D Normal
        {
            get
            {
                // stackalloc memory lives only until the getter returns, so the three components
                // are copied into a new FMEOCoord3D first.
                double* normal = stackalloc double[3];
                fmeFace_->getNormal(normal);
                return new FMEOCoord3D(normal[0], normal[1], normal[2]);
            }
        }

        public double[,] TransformationMatrix
        {
            get { return GetMatrix(); }
            set { SetMatrix(value); }
        }

        public bool HasTransformationMatrix()
        {
            return HasMatrix();
        }

        public unsafe bool IsConvex()
        {
            return fmeFace_->isConvex();
        }

        /// <summary>
        /// The face keeps a copy of the area.
        /// </summary>
        public unsafe void SetArea(IFMEOArea area, FMEOCloseCurve3D closeMode)
        {
            // closeMode goes to native code as its int value. The native status result goes
            // through CheckStatus and is not dropped. NativeArg receives the member name along
            // with the argument.
            dotNetSession_.CheckStatus(fmeFace_->setArea((IFMEArea*)FMEOGeometryTools.NativeArg(area, "SetArea"), (int)closeMode));
        }

        /// <summary>
        /// Curves and simple areas share AddInnerBoundary, and each public member passes its own
        /// name through.
        /// </summary>
        public void AddInnerBoundaryCurve(IFMEOCurve innerBoundary, FMEOCloseCurve3D closeMode)
        {
            AddInnerBoundary(innerBoundary, closeMode, "AddInnerBoundaryCurve");
        }

        public void AddInnerBoundarySimpleArea(IFMEOSimpleArea innerBoundary, FMEOCloseCurve3D closeMode)
        {
            AddInnerBoundary(innerBoundary, closeMode, "AddInnerBoundarySimpleArea");
        }

        /// <summary>
        /// The face keeps a copy of the boundary; a curve is closed as closeMode says.
        /// </summary>
        private unsafe void AddInnerBoundary(IFMEOGeometry innerBoundary, FMEOCloseCurve3D closeMode, string memberName)
        {
            // Uses the same status handling as SetArea, with the caller's member name given to
            // NativeArg.
            dotNetSession_.CheckStatus(fmeFace_->addInnerBoundary(FMEOGeometryTools.NativeArg(innerBoundary, memberName), (int)closeMode));
        }

        /// <summary>
        /// The steps run in this order: the wrapper leaves the registry, DestroyNative gets the
        /// current ownership flag, and then the pointer is nulled so NativeGeometry returns null
        /// from then on.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveFaceReference(this);
            DestroyNative(ownsNative_);
            fmeFace_ = null;
        }
    }

    internal sealed partial class FMEOFace : FMEOSurfaceBase
    {
        /// <summary>
        /// The cast to IFMEGeometry* lets base-class code handle the face as a generic geometry.
        /// </summary>
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeFace_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    };
}
