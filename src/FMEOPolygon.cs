/*
 * Wraps a native polygon in a managed object that geometry, area and simple-area visitors can all
 * reach, and whose boundary curve can be read and replaced. The constructor registers the polygon
 * with the session's geometry tools, and ReleaseNative unregisters it before the native polygon is
 * released.
 */
using System;
using System.Text;

namespace Safe.FMEObjects
{
    internal sealed partial class FMEOPolygon : IFMEOPolygon
    {

    /// <summary>
    /// Only version 1 is accepted, and it calls VisitPolygon. A null visitor or any other version
    /// throws FMEOException, and the message names both versions.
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
            visitor.VisitPolygon(this);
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
    /// Follows the same rule for area visitors, which also receive the polygon through
    /// VisitPolygon.
    /// </summary>
    public void AcceptAreaVisitor(IFMEOAreaVisitor visitor)
    {
        if (null == visitor)
        {
            throw new FMEOException("AcceptAreaVisitor(): The supplied "
            + "IFMEOAreaVisitor was NULL.");
        }

        switch (visitor.Version)
        {
            case 1:
            visitor.VisitPolygon(this);
            break;

            default:
            {
                StringBuilder msg = new StringBuilder(
                "Incorrect visitor version for IFMEOAreaVisitor. Version ");
                msg.Append(1);
                msg.Append(" expected. Version ");
                msg.Append(visitor.Version);
                msg.Append(" received");
                throw new FMEOException(msg.ToString());
            }
        }
    }

    /// <summary>
    /// Follows the same rule for simple-area visitors, again through VisitPolygon.
    /// </summary>
    public void AcceptSimpleAreaVisitor(IFMEOSimpleAreaVisitor visitor)
    {
        if (null == visitor)
        {
            throw new FMEOException("AcceptSimpleAreaVisitor(): The supplied "
            + "IFMEOSimpleAreaVisitor was NULL.");
        }

        switch (visitor.Version)
        {
            case 1:
            visitor.VisitPolygon(this);
            break;

            default:
            {
                StringBuilder msg = new StringBuilder(
                "Incorrect visitor version for IFMEOSimpleAreaVisitor. Version ");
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
        internal unsafe FMEOPolygon(FMEOSession session, IFMEPolygon* fmePolygon,
                                                           bool ownsNative)
        {
            dotNetSession_ = session;
            fmePolygon_ = fmePolygon;
            ownsNative_ = ownsNative;
            ((FMEOGeometryTools)session.GeometryTools()).AddPolygonReference(this);
        }

        internal unsafe IFMEPolygon* NativeFMEPolygon
        {
            get { return fmePolygon_; }
        }

        /// <summary>
        /// ReleaseNative reads this flag at Dispose time, so a later change decides how
        /// DestroyNative is called.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            set { ownsNative_ = value; }
        }

        /// <summary>
        /// Nothing is released when disposing is false; only Dispose() frees the native polygon.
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
        private unsafe IFMEPolygon*  fmePolygon_;
        private bool ownsNative_;
        

        /// <summary>
        /// Unregisters first, then calls DestroyNative with the current flag, and then nulls the
        /// pointer.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemovePolygonReference(this);
            DestroyNative(ownsNative_);
            fmePolygon_ = null;
        }

        /// <summary>
        /// The getter's curve stays the polygon's; the polygon takes the curve it is set to.
        /// </summary>
        public unsafe IFMEOCurve BoundaryAsCurve
        {
            // Made receives false as its last argument and a lambda that passes its argument to
            // getBoundary.
            get { return Made<IFMEOCurve>(r => fmePolygon_->getBoundary(r), false); }
            // The value goes through GivenArg together with the member name, and the result is
            // cast to IFMECurve* before it reaches setBoundary.
            set { fmePolygon_->setBoundary((IFMECurve*)FMEOGeometryTools.GivenArg(value, "BoundaryAsCurve")); }
        }
    }

    internal sealed partial class FMEOPolygon : FMEOAreaBase
    {
        /// <summary>
        /// The cast lets base-class code treat the polygon as a generic geometry.
        /// </summary>
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmePolygon_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    };
}
