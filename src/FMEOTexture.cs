/*
 * Wraps a native texture in a managed object that exposes its wrap mode. It registers with the
 * session's geometry tools on construction and unregisters on release. It destroys the native
 * texture itself, and only when it owns it.
 */
using System;

namespace Safe.FMEObjects
{
    internal sealed partial class FMEOTexture : IFMEOTexture
    {

        /// <summary>
        /// The session's geometry tools must be an FMEOGeometryTools for the registration cast to
        /// succeed.
        /// </summary>
        internal unsafe FMEOTexture(FMEOSession session, IFMETexture* fmeTexture,
                                                           bool ownsNative)
        {
            dotNetSession_ = session;
            fmeTexture_ = fmeTexture;
            ownsNative_ = ownsNative;
            ((FMEOGeometryTools)session.GeometryTools()).AddTextureReference(this);
        }

        internal unsafe IFMETexture* NativeFMETexture
        {
            get { return fmeTexture_; }
        }

        /// <summary>
        /// ReleaseNative reads this flag, so its value at Dispose time decides whether destroy
        /// runs.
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
        private unsafe IFMETexture*  fmeTexture_;
        private bool ownsNative_;
        

        /// <summary>
        /// Enum values are cast to and from int. C# does not check such casts, so a native value
        /// with no FMEOTextureWrap member comes back as a bare number.
        /// </summary>
        public unsafe FMEOTextureWrap TextureWrap
        {
            get { return (FMEOTextureWrap)fmeTexture_->getTextureWrap(); }
            set { fmeTexture_->setTextureWrap((int)value); }
        }

        private unsafe void ReleaseNative()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveTextureReference(this);
            // Destroys only when the pointer is still set and the wrapper owns it. Nulling the
            // pointer afterwards makes a repeated Dispose skip destroy.
            if (fmeTexture_ != null && ownsNative_)
            {
                fmeTexture_->destroy();
            }
            fmeTexture_ = null;
        }
    };
}
