/*
 * Checks the lifetime of the shared session. CreateSession returns the same object while it is
 * held, each Dispose gives back one hold, and only after the last one does CreateSession build a
 * new session. Test parallelization is switched off for the assembly so that tests relying on this
 * single session do not interleave.
 */
using System.Collections.Specialized;
using Safe.FMEObjects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FMEObjectsDotNet.Tests
{
    public class SessionTests
    {
        [Fact]
        public void SharedSessionHandsOutItsPartsAndFactories()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOSession second = FMEObjects.CreateSession();
            // second is the same object, so disposing it gives back only one hold, and session can
            // still be used afterwards.
            Assert.Same(session, second);
            second.Dispose();
            session.Init(new StringCollection { "FME_DEBUG", "NO" });
            Assert.Same(session.GeometryTools(), session.GeometryTools());
            Assert.Same(session.LogFile(), session.LogFile());
            Assert.Same(session.CoordSysManager(), session.CoordSysManager());
            Assert.Same(session.LicenseManager(), session.LicenseManager());
            Assert.Same(session.TransformerManager(), session.TransformerManager());
            Assert.Same(session.TransporterManager(), session.TransporterManager());
            Assert.Same(session.Library(), session.Library());
            IFMEOFeature feature = session.CreateFeature();
            Assert.NotSame(feature, session.CreateFeature());
            Assert.NotNull(session.CreateFeatureVector());
            Assert.NotNull(session.CreateRectangle(0, 0, 1, 1));
            feature.Dispose();
            session.Dispose();
            IFMEOSession fresh = FMEObjects.CreateSession();
            Assert.NotSame(session, fresh);
            fresh.Dispose();
        }

        [Fact]
        public void DisposingAReleasedSessionAgainGivesNoCountBack()
        {
            IFMEOSession stale = FMEObjects.CreateSession();
            stale.Dispose();
            IFMEOSession fresh = FMEObjects.CreateSession();
            // Disposing the stale reference a second time must not release fresh, because
            // CreateSession still returns fresh afterwards.
            stale.Dispose();
            Assert.Same(fresh, FMEObjects.CreateSession());
            fresh.Dispose();
            fresh.Dispose();
        }
    }
}
