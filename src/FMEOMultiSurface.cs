/*
 * Wraps a native multi-surface in a managed object that accepts geometry visitors and can give its
 * outline as a wireframe multi-curve. It lists, appends and removes surface parts through
 * base-class helpers typed as IFMEOSurface. Construction registers the wrapper with the session's
 * geometry tools, and ReleaseNative unregisters it before the native object is released.
 */
using System;
using System.Collections;
using System.Text;

namespace Safe.FMEObjects
{
    internal sealed partial class FMEOMultiSurface : IFMEOMultiSurface
    {

    /// <summary>
    /// Only version 1 is accepted, and it calls VisitMultiSurface. A null visitor or any other
    /// version throws FMEOException, and the message names both versions.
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
            visitor.VisitMultiSurface(this);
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
        /// The registration cast requires the session's geometry tools to be an FMEOGeometryTools.
        /// ownsNative is stored for use at release.
        /// </summary>
        internal unsafe FMEOMultiSurface(FMEOSession session, IFMEMultiSurface* fmeMultiSurface,
                                                           bool ownsNative)
        {
            dotNetSession_ = session;
            fmeMultiSurface_ = fmeMultiSurface;
            ownsNative_ = ownsNative;
            iterators_ = new Hashtable(5, 1);
            ((FMEOGeometryTools)session.GeometryTools()).AddMultiSurfaceReference(this);
        }

        internal unsafe IFMEMultiSurface* NativeFMEMultiSurface
        {
            get { return fmeMultiSurface_; }
        }

        /// <summary>
        /// ReleaseNative reads this flag at Dispose time, so it can be changed after construction.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            set { ownsNative_ = value; }
        }

        /// <summary>
        /// With disposing false nothing happens, so only Dispose() releases the native object.
        /// </summary>
        protected void Dispose(bool disposing)
        {
           if(disposing)
           {
              ReleaseNative();
           }
        }
        public void Dispose()
        {
           this.Dispose(true);
           GC.SuppressFinalize(this);
        }
        private FMEOSession dotNetSession_;
        private unsafe IFMEMultiSurface*  fmeMultiSurface_;
        private bool ownsNative_;
        private Hashtable iterators_;
        

        /// <summary>
        /// Made receives a lambda that hands its argument r to the native getAsWireframe, and
        /// Made's result is returned as IFMEOMultiCurve.
        /// </summary>
        public unsafe IFMEOMultiCurve AsWireframe { get { return Made<IFMEOMultiCurve>(r => NativeGeometry->getAsWireframe(r)); } }
        public void AppendPart(IFMEOSurface surface) { AppendGeometry(surface); }

        /// <summary>
        /// Appends copies of the other multi-surface's parts.
        /// </summary>
        public unsafe void AppendParts(IFMEOMultiSurface multiSurface) { NativeGeometry->appendParts(FMEOGeometryTools.NativeArg(multiSurface, "AppendParts")); }
        /// <summary>
        /// The NativeIterator pointer is cast to a surface iterator and wrapped together with the
        /// session and this multi-surface.
        /// </summary>
        public unsafe IFMEOSurfaceIterator GetIterator() { return new FMEOSurfaceIterator(dotNetSession_, this, (IFMESurfaceIterator*)NativeIterator); }
        public IFMEOSurface GetPartAt(uint index) { return PartAt<IFMEOSurface>(index); }
        /// <summary>
        /// PartCount is cast to uint, so the count comes back as an unsigned value.
        /// </summary>
        public uint NumParts() { return (uint)PartCount; }
        /// <summary>
        /// Removes the last surface and returns it typed as IFMEOSurface.
        /// </summary>
        public IFMEOSurface RemoveLastPart() { return LastPartRemoved<IFMEOSurface>(); }

        /// <summary>
        /// Unregisters first, then calls DestroyNative with the current ownership flag, and then
        /// nulls the pointer.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMultiSurfaceReference(this);
            DestroyNative(ownsNative_);
            fmeMultiSurface_ = null;
        }
    }

    internal sealed partial class FMEOMultiSurface : FMEOSurfaceBase
    {
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeMultiSurface_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    };
}
