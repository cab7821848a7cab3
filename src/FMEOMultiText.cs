/*
 * Wraps a native multi-text in a managed object that accepts geometry visitors and exposes its
 * text items as parts. The part operations delegate to base-class helpers typed as IFMEOText.
 * Construction registers the wrapper with the session's geometry tools, and ReleaseNative
 * unregisters it before the native object is released.
 */
using System;
using System.Collections;
using System.Text;

namespace Safe.FMEObjects
{
    internal sealed partial class FMEOMultiText : IFMEOMultiText
    {

    /// <summary>
    /// Only version 1 is accepted, and it calls VisitMultiText. A null visitor or any other version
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
            visitor.VisitMultiText(this);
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
        /// The session's geometry tools must be an FMEOGeometryTools, or the registration cast
        /// throws. ownsNative is kept for release time.
        /// </summary>
        internal unsafe FMEOMultiText(FMEOSession session, IFMEMultiText* fmeMultiText,
                                                           bool ownsNative)
        {
            dotNetSession_ = session;
            fmeMultiText_ = fmeMultiText;
            ownsNative_ = ownsNative;
            iterators_ = new Hashtable(5, 1);
            ((FMEOGeometryTools)session.GeometryTools()).AddMultiTextReference(this);
        }

        internal unsafe IFMEMultiText* NativeFMEMultiText
        {
            get { return fmeMultiText_; }
        }

        /// <summary>
        /// ReleaseNative reads the value current at Dispose time, so ownership can change after
        /// construction.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            set { ownsNative_ = value; }
        }

        /// <summary>
        /// Nothing is released when disposing is false.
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
        private unsafe IFMEMultiText*  fmeMultiText_;
        private bool ownsNative_;
        private Hashtable iterators_;
        

        /// <summary>
        /// Unregisters first, then calls DestroyNative with the current ownership flag, and then
        /// nulls the pointer.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMultiTextReference(this);
            DestroyNative(ownsNative_);
            fmeMultiText_ = null;
        }


        /// <summary>
        /// Only IFMEOText parts can be appended, so every part the compiler allows here is a text.
        /// </summary>
        public void AppendPart(IFMEOText text) { AppendGeometry(text); }
        /// <summary>
        /// The NativeIterator pointer is cast to a text iterator and wrapped together with the
        /// session and this multi-text.
        /// </summary>
        public unsafe IFMEOTextIterator GetIterator() { return new FMEOTextIterator(dotNetSession_, this, (IFMETextIterator*)NativeIterator); }
        public IFMEOText GetPartAt(uint index) { return PartAt<IFMEOText>(index); }
        /// <summary>
        /// PartCount is returned unchanged as an int.
        /// </summary>
        public int NoOfParts { get { return PartCount; } }
        public IFMEOText RemoveLastPart() { return LastPartRemoved<IFMEOText>(); }
    }

    internal sealed partial class FMEOMultiText : FMEOGeometryBase
    {
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeMultiText_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    };
}
