/*
 * Wraps a native rectangle face in a managed object that geometry, simple-surface and surface
 * visitors can reach, each through VisitRectangleFace. Construction registers the wrapper with the
 * session's geometry tools, and ReleaseNative unregisters it before the native object is released
 * according to the ownership flag. The second partial part overrides NativeGeometry and Session
 * for FMEOSurfaceBase.
 */
using System;
using System.Collections;
using System.Text;

namespace Safe.FMEObjects
{
    internal sealed partial class FMEORectangleFace : IFMEORectangleFace
    {

    /// <summary>
    /// Only version 1 is accepted. A null visitor or any other version throws FMEOException; for
    /// example, version 3 gives "... Version 1 expected. Version 3 received".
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
            visitor.VisitRectangleFace(this);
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
    /// Follows the same version rule for simple-surface visitors.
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
            visitor.VisitRectangleFace(this);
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
    /// Follows the same version rule for surface visitors.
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
            visitor.VisitRectangleFace(this);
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
        /// The session's geometry tools must be an FMEOGeometryTools, or the registration cast
        /// throws. ownsNative is only stored here.
        /// </summary>
        internal unsafe FMEORectangleFace(FMEOSession session, IFMERectangleFace* fmeRectangleFace,
                                                           bool ownsNative)
        {
            dotNetSession_ = session;
            fmeRectangleFace_ = fmeRectangleFace;
            ownsNative_ = ownsNative;
            iterators_ = new Hashtable(5, 1);
            ((FMEOGeometryTools)session.GeometryTools()).AddRectangleFaceReference(this);
        }

        internal unsafe IFMERectangleFace* NativeFMERectangleFace
        {
            get { return fmeRectangleFace_; }
        }

        /// <summary>
        /// ReleaseNative reads the value current at Dispose time, not the value given to the
        /// constructor.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            set { ownsNative_ = value; }
        }

        /// <summary>
        /// With disposing false nothing is released, so the native face is freed only through
        /// Dispose().
        /// </summary>
        protected void Dispose(bool disposing)
        {
           if(disposing)
           {
              ReleaseNative();
           }
        }
        /// <summary>
        /// Suppressing finalization keeps a finalizer from running later on a wrapper that is
        /// already released.
        /// </summary>
        public void Dispose()
        {
           this.Dispose(true);
           GC.SuppressFinalize(this);
        }
        private FMEOSession dotNetSession_;
        private unsafe IFMERectangleFace*  fmeRectangleFace_;
        private bool ownsNative_;
        private Hashtable iterators_;
        

        /// <summary>
        /// The steps run in order: the wrapper leaves the registry, DestroyNative gets the current
        /// ownership flag, and then the pointer is nulled.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveRectangleFaceReference(this);
            DestroyNative(ownsNative_);
            fmeRectangleFace_ = null;
        }
    }

    internal sealed partial class FMEORectangleFace : FMEOSurfaceBase
    {
        /// <summary>
        /// The cast to IFMEGeometry* lets the base class handle the rectangle face as a generic
        /// geometry.
        /// </summary>
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeRectangleFace_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    };
}
