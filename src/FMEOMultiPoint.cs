/*
 * Wraps a native multi-point in a managed object that accepts geometry visitors and exposes its
 * points as parts. The part operations delegate to base-class helpers, typed here as IFMEOPoint.
 * The wrapper registers itself with the session's geometry tools when constructed and unregisters
 * in ReleaseNative, before the native object is released.
 */
using System;
using System.Collections;
using System.Text;

namespace Safe.FMEObjects
{
    internal sealed partial class FMEOMultiPoint : IFMEOMultiPoint
    {

    /// <summary>
    /// Only version 1 is accepted, and it calls VisitMultiPoint. A null visitor or any other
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
            visitor.VisitMultiPoint(this);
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
        /// throws. The ownership flag is kept for release time.
        /// </summary>
        internal unsafe FMEOMultiPoint(FMEOSession session, IFMEMultiPoint* fmeMultiPoint,
                                                           bool ownsNative)
        {
            dotNetSession_ = session;
            fmeMultiPoint_ = fmeMultiPoint;
            ownsNative_ = ownsNative;
            iterators_ = new Hashtable(5, 1);
            ((FMEOGeometryTools)session.GeometryTools()).AddMultiPointReference(this);
        }

        internal unsafe IFMEMultiPoint* NativeFMEMultiPoint
        {
            get { return fmeMultiPoint_; }
        }

        /// <summary>
        /// ReleaseNative reads this flag when the wrapper is disposed, so a change made after
        /// construction takes effect.
        /// </summary>
        internal bool OwnsNative
        {
            get { return ownsNative_; }
            set { ownsNative_ = value; }
        }

        /// <summary>
        /// With disposing false nothing is released; only Dispose() frees the native multi-point.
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
        private unsafe IFMEMultiPoint*  fmeMultiPoint_;
        private bool ownsNative_;
        private Hashtable iterators_;
        

        /// <summary>
        /// Unregisters first, then passes ownsNative_ to DestroyNative with the value it has at
        /// release, and finally nulls the pointer.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMultiPointReference(this);
            DestroyNative(ownsNative_);
            fmeMultiPoint_ = null;
        }


        /// <summary>
        /// AppendPart accepts only IFMEOPoint, so the compiler keeps the parts as points.
        /// </summary>
        public void AppendPart(IFMEOPoint point) { AppendGeometry(point); }
        /// <summary>
        /// The NativeIterator pointer is cast to a point iterator. The new iterator also receives
        /// the session and this multi-point.
        /// </summary>
        public unsafe IFMEOPointIterator GetIterator() { return new FMEOPointIterator(dotNetSession_, this, (IFMEPointIterator*)NativeIterator); }
        public IFMEOPoint GetPartAt(uint index) { return PartAt<IFMEOPoint>(index); }
        /// <summary>
        /// PartCount is returned unchanged as an int.
        /// </summary>
        public int NoOfParts { get { return PartCount; } }
        public IFMEOPoint RemoveLastPart() { return LastPartRemoved<IFMEOPoint>(); }
    }

    internal sealed partial class FMEOMultiPoint : FMEOGeometryBase
    {
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeMultiPoint_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    };
}
