/*
 * Wraps a native null geometry in a managed object that accepts geometry visitors through
 * VisitNull; otherwise it only manages its own lifetime. Construction registers it with the
 * session's geometry tools, and ReleaseNative unregisters it and then releases the native object
 * according to the ownership flag.
 */
using System;
using System.Text;

namespace Safe.FMEObjects
{
    internal sealed partial class FMEONull : IFMEONull
    {

    /// <summary>
    /// Only version 1 is accepted. A null visitor or any other version throws FMEOException, and
    /// the message names the expected and received versions.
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
            visitor.VisitNull(this);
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
        /// The session's GeometryTools() result must be an FMEOGeometryTools for the registration
        /// cast to succeed.
        /// </summary>
        internal unsafe FMEONull(FMEOSession session, IFMENull* fmeNull,
                                                           bool ownsNative)
        {
            dotNetSession_ = session;
            fmeNull_ = fmeNull;
            ownsNative_ = ownsNative;
            ((FMEOGeometryTools)session.GeometryTools()).AddNullReference(this);
        }

        internal unsafe IFMENull* NativeFMENull
        {
            get { return fmeNull_; }
        }

        /// <summary>
        /// The flag is read at release time, so setting it later decides how DestroyNative is
        /// called.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            set { ownsNative_ = value; }
        }

        /// <summary>
        /// With disposing false nothing is released.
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
        private unsafe IFMENull*  fmeNull_;
        private bool ownsNative_;
        

        /// <summary>
        /// Unregisters first, then calls DestroyNative with the current flag, and then nulls the
        /// pointer so NativeGeometry returns null.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveNullReference(this);
            DestroyNative(ownsNative_);
            fmeNull_ = null;
        }
    }

    internal sealed partial class FMEONull : FMEOGeometryBase
    {
        /// <summary>
        /// The cast lets base-class code handle the null geometry as a generic IFMEGeometry.
        /// </summary>
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeNull_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    };
}
