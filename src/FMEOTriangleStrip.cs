/*
 * Wraps a native triangle strip in a managed object that geometry, simple-surface and surface
 * visitors can reach, each through VisitTriangleStrip. Construction registers the wrapper with the
 * session's geometry tools, and ReleaseNative unregisters it before the native object is released
 * according to the ownership flag. The second partial part overrides NativeGeometry and Session
 * for FMEOSurfaceBase.
 */
using System;
using System.Collections;
using System.Text;

namespace Safe.FMEObjects
{
    internal sealed partial class FMEOTriangleStrip : IFMEOTriangleStrip
    {

    /// <summary>
    /// Only version 1 is accepted. A null visitor or any other version throws FMEOException; for
    /// example, version 2 gives "... Version 1 expected. Version 2 received".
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
            visitor.VisitTriangleStrip(this);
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
            visitor.VisitTriangleStrip(this);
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
            visitor.VisitTriangleStrip(this);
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
        internal unsafe FMEOTriangleStrip(FMEOSession session, IFMETriangleStrip* fmeTriangleStrip,
                                                           bool ownsNative)
        {
            dotNetSession_ = session;
            fmeTriangleStrip_ = fmeTriangleStrip;
            ownsNative_ = ownsNative;
            iterators_ = new Hashtable(5, 1);
            ((FMEOGeometryTools)session.GeometryTools()).AddTriangleStripReference(this);
        }

        internal unsafe IFMETriangleStrip* NativeFMETriangleStrip
        {
            get { return fmeTriangleStrip_; }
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
        /// With disposing false nothing is released, so the native strip is freed only through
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
        private unsafe IFMETriangleStrip*  fmeTriangleStrip_;
        private bool ownsNative_;
        private Hashtable iterators_;
        

        /// <summary>
        /// The steps run in order: the wrapper leaves the registry, DestroyNative gets the current
        /// ownership flag, and then the pointer is nulled.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveTriangleStripReference(this);
            DestroyNative(ownsNative_);
            fmeTriangleStrip_ = null;
        }
    }

    internal sealed partial class FMEOTriangleStrip : FMEOSurfaceBase
    {
        /// <summary>
        /// The cast to IFMEGeometry* lets the base class handle the strip as a generic geometry.
        /// </summary>
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeTriangleStrip_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    };
}
