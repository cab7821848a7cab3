/*
 * Wraps a native text geometry in a managed object that handles visitor dispatch and exposes the
 * text string, size and rotation. The string is converted through the session, using the encoding
 * the native text reports at each access. Construction registers the wrapper with the session's
 * geometry tools, and ReleaseNative unregisters it before the native text is released.
 */
using System;
using System.Text;

namespace Safe.FMEObjects
{
    internal sealed partial class FMEOText : IFMEOText
    {

    /// <summary>
    /// Only version 1 is accepted, and it calls VisitText. A null visitor or any other version
    /// throws FMEOException.
    /// </summary>
    public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
    {
        if (null == visitor)
        {
            throw new FMEOException("AcceptGeometryVisitor() was supplied with a "
            + "NULL IFMEOGeometryVisitor.");
        }

        switch (visitor.Version)
        {
            case 1:
            visitor.VisitText(this);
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
        /// ownsNative is stored for release.
        /// </summary>
        internal unsafe FMEOText(FMEOSession session, IFMEText* fmeText,
                                                           bool ownsNative)
        {
            dotNetSession_ = session;
            fmeText_ = fmeText;
            ownsNative_ = ownsNative;
            ((FMEOGeometryTools)session.GeometryTools()).AddTextReference(this);
        }

        internal unsafe IFMEText* NativeFMEText
        {
            get { return fmeText_; }
        }

        /// <summary>
        /// The flag is read at release time, so it can be changed after construction.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            set { ownsNative_ = value; }
        }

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
        private unsafe IFMEText*  fmeText_;
        private bool ownsNative_;
        

        /// <summary>
        /// Unregisters first, then calls DestroyNative with the current flag, and then nulls the
        /// pointer.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveTextReference(this);
            DestroyNative(ownsNative_);
            fmeText_ = null;
        }


        public unsafe string TextString
        {
            // Decode receives the stored encoding and a callback that fills buffer b of length l
            // from getText. The callback always returns 0.
            get { return Session.Decode(StoredEncoding, (b, l) => { fmeText_->getText(b, l); return 0; }); }
            // Encode receives the new value and the same stored encoding. The callback ignores its
            // encoding argument e and passes only the buffer and its length to setText.
            set { Session.Encode(value, StoredEncoding, (b, l, e) => fmeText_->setText(b, l)); }
        }

        /// <summary>
        /// The encoding is read anew at every access, so the getter and setter both use the native
        /// text's encoding at that moment.
        /// </summary>
        private unsafe string StoredEncoding { get { return Session.TakeString(fmeText_->getTextEncoding()); } }

        /// <summary>
        /// Values pass straight to and from native code, with no conversion or range check.
        /// </summary>
        public unsafe double Size { get { return fmeText_->getSize(); } set { fmeText_->setSize(value); } }
        public unsafe double Rotation { get { return fmeText_->getRotation(); } set { fmeText_->setRotation(value); } }
    }

    internal sealed partial class FMEOText : FMEOGeometryBase
    {
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeText_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    };
}
