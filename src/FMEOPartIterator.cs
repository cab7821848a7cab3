/*
 * Steps through the parts of a native geometry and hands each part back as a managed geometry
 * wrapped with ownership set to false. Unlike the geometry wrappers, it is not registered with the
 * geometry tools, and it always destroys its native iterator on release.
 */
using System;
using System.Collections;

namespace Safe.FMEObjects
{
    internal sealed partial class FMEOPartIterator : IFMEOPartIterator
    {

        /// <summary>
        /// Holding the parent feature and parent iterator in fields keeps them reachable by the
        /// garbage collector for as long as this iterator is reachable.
        /// </summary>
        internal unsafe FMEOPartIterator(FMEOSession session, 
                    FMEOFeature parentFeature, FMEOPartIterator parentIterator,
                    IFMEPartIterator* fmePartIterator)
        {
            dotNetSession_ = session;
            parentFeature_ = parentFeature;
            parentIterator_ = parentIterator;
            fmePartIterator_ = fmePartIterator;
            iterators_ = new Hashtable(5,1);
        }

        internal FMEOFeature ParentFeature
        {
            get { return parentFeature_; }
        }

        internal FMEOPartIterator ParentIterator
        {
            get { return parentIterator_; }
        }

        internal unsafe IFMEPartIterator* NativeFMEPartIterator
        {
            get { return fmePartIterator_; }
        }

        /// <summary>
        /// With disposing false the native iterator is not destroyed.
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
        private FMEOFeature parentFeature_;
        private FMEOPartIterator parentIterator_;
        private Hashtable iterators_;
        private unsafe IFMEPartIterator* fmePartIterator_;

        /// <summary>
        /// The null check, together with resetting the pointer to null, makes a second Dispose skip
        /// destroy.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (fmePartIterator_ != null)
            {
                fmePartIterator_->destroy();
            }
            fmePartIterator_ = null;
        }

        public unsafe bool Next()
        {
            return fmePartIterator_->next();
        }

        public unsafe void Reset()
        {
            fmePartIterator_->reset();
        }

        public unsafe IFMEOGeometry GetPart()
        {
            // The part's native pointer is wrapped with false for ownership, so the returned
            // wrapper is not marked as owning it.
            return ((FMEOGeometryTools)dotNetSession_.GeometryTools()).CreateDotNetGeometry(fmePartIterator_->getPart(), false);
        }
    };
}
