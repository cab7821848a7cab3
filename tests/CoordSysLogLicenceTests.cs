/*
 * Exercises the session's coordinate system manager, log file and licence manager through their
 * public calls. Each test opens its own session, drives one service, checks what it returns, what
 * it writes to files or what it reports through a callback, and disposes the session at the end.
 * The temporary files a test makes are deleted just before that.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Safe.FMEObjects;
using Xunit;

namespace FMEObjectsDotNet.Tests
{
    public class CoordSysLogLicenceTests
    {
        /// <summary>
        /// A geographic OGC definition shared by the tests; the Mercator definition in the second
        /// test embeds it as its base system.
        /// </summary>
        private const string Wgs84 = "GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]";

        [Fact]
        public void DefinitionsAreKeptByNameAndReadFromFile()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOCoordinateSystemManager manager = session.CoordSysManager();
            // SetCoordinateSystem returns the name it stored the definition under. LOCAL1 is
            // looked up again after the file is read, which shows that reading a file leaves
            // earlier definitions in place.
            Assert.Equal("LOCAL1", manager.SetCoordinateSystem("LOCAL1", new StringCollection { "DT_NAME", "WGS84", "UNIT", "METER" }));
            string file = Path.GetTempFileName();
            // The lines use both spaces and tabs as separators. Each line is a keyword, a name,
            // then key-value parameters, and the asserts below expect only the parameters after
            // the name back.
            File.WriteAllLines(file, new[] { "UNIT FOOT UNIT_FACTOR 0.3048", "ELLIPSOID GRS80 E_RAD 6378137 P_RAD 6356752.314", "DATUM\tD1\tELLIPSOID\tGRS80" });
            manager.ReadDefinitionsFromFile(file);
            StringCollection system = new StringCollection(), unit = new StringCollection(), ellipsoid = new StringCollection();
            manager.GetCoordinateSystem("LOCAL1", system);
            manager.GetUnit("FOOT", unit);
            manager.GetEllipsoid("GRS80", ellipsoid);
            Assert.Equal(new[] { "DT_NAME", "WGS84", "UNIT", "METER" }, system.Cast<string>());
            Assert.Equal(new[] { "UNIT_FACTOR", "0.3048" }, unit.Cast<string>());
            // Parameters come back as a flat key, value list: E_RAD, 6378137, P_RAD, 6356752.314,
            // so index 3 is the polar radius.
            Assert.Equal("6356752.314", ellipsoid[3]);
            StringCollection datum = new StringCollection();
            manager.GetDatum("D1", datum);
            Assert.Equal(new[] { "ELLIPSOID", "GRS80" }, datum.Cast<string>());
            // Reading a definitions file also sets the reproject directory to the folder that
            // holds the file.
            Assert.Equal(Path.GetDirectoryName(file), manager.ReprojectDirectory);
            manager.SetCoordinateSystemFromOGCDefinition("LL84", Wgs84);
            Assert.Contains("WGS 84", manager.GetCoordinateSystemAsOGCDefinition("LL84", ""));
            // Once LL84 is redefined with plain key-value parameters, no OGC text can be produced
            // for it, and the call throws.
            manager.SetCoordinateSystem("LL84", new StringCollection { "UNIT", "FOOT" });
            Assert.Throws<FMEOException>(() => manager.GetCoordinateSystemAsOGCDefinition("LL84", ""));
            File.Delete(file);
            session.Dispose();
        }

        [Fact]
        public void FeatureReprojectsBetweenOgcSystems()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOCoordinateSystemManager manager = session.CoordSysManager();
            manager.SetCoordinateSystemFromOGCDefinition("LL84", Wgs84);
            manager.SetCoordinateSystemFromOGCDefinition("MERCATOR", "PROJCS[\"World Mercator\"," + Wgs84 + ",PROJECTION[\"Mercator_1SP\"],PARAMETER[\"central_meridian\",0],PARAMETER[\"scale_factor\",1],PARAMETER[\"false_easting\",0],PARAMETER[\"false_northing\",0],UNIT[\"metre\",1]]");
            IFMEOFeature feature = session.CreateFeature();
            // The point lies at longitude 10, latitude 0. Mercator on the 6378137 m axis maps it
            // to x = 6378137 × 10 × π / 180 ≈ 1113195 and y = 0, checked to whole metres and to
            // three decimals.
            feature.Add2DCoordinate(10, 0);
            feature.CoordinateSystem = "LL84";
            feature.Reproject("MERCATOR");
            Assert.Equal("MERCATOR", feature.CoordinateSystem);
            Assert.Equal(1113195, feature.GetXCoordinate(0), 0);
            Assert.Equal(0, feature.GetYCoordinate(0), 3);
            // This is a round trip: the OGC text written out for MERCATOR, with null as the second
            // argument, is read back under a new name. Reprojecting the already projected point
            // into it must leave x unchanged.
            manager.SetCoordinateSystemFromOGCDefinition("MERCATOR_READ", manager.GetCoordinateSystemAsOGCDefinition("MERCATOR", null));
            feature.Reproject("MERCATOR_READ");
            Assert.Equal(1113195, feature.GetXCoordinate(0), 0);
            feature.Dispose();
            session.Dispose();
        }

        [Fact]
        public void CoordinateSystemErrorsAreReported()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOCoordinateSystemManager manager = session.CoordSysManager();
            // An unknown name, a truncated definition and a missing definitions file each throw.
            Assert.Throws<FMEOException>(() => manager.GetCoordinateSystem("NO_SUCH_SYSTEM", new StringCollection()));
            Assert.Throws<FMEOException>(() => manager.SetCoordinateSystemFromOGCDefinition("BAD", "GEOGCS[\"broken\""));
            Assert.Throws<FMEOException>(() => manager.ReadDefinitionsFromFile(Path.Combine(Path.GetTempPath(), "no-such-definitions.txt")));
            IFMEOFeature feature = session.CreateFeature();
            // A feature with no coordinate system cannot be reprojected, and the error message
            // says so.
            FMEOException error = Assert.Throws<FMEOException>(() => feature.Reproject("LL84"));
            Assert.Contains("no coordinate system", error.FmeErrorMessage);
            feature.Dispose();
            session.Dispose();
        }

        [Fact]
        public void LogFileWritesHoldsAndCallsBack()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOLogFile log = session.LogFile();
            List<string> heard = new List<string>();
            // Silent mode is turned on after the callback is set. The asserts below show that the
            // callback still hears every message.
            log.SetCallBack((severity, message) => heard.Add(severity + ":" + message));
            log.Silent(true);
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "old\n");
            // With false, the existing content is not kept: the first line read back is the first
            // message logged, not "old".
            log.SetFileName(file, false);
            log.LogMessageString("starting", FMEOMessageLevel.Inform);
            // Message number 42 with its parameters is written as "Message 42: a, b" in both the
            // file and the callback.
            log.LogMessage(42, new StringCollection { "a", "b" }, FMEOMessageLevel.Warn);
            // A bare feature logs a header line with an empty feature type between the quotes.
            log.LogFeature(session.CreateFeature(), FMEOMessageLevel.Error, 10);
            // While messages are held, they are kept for GetHeldMessages instead of being written
            // to the file. The callback still hears them: its last entry is the activity message
            // with severity StatusReport.
            log.HoldMessages(true);
            log.ActivityMessage("busy");
            log.HoldMessages(false);
            StringCollection held = new StringCollection();
            log.GetHeldMessages(held);
            Assert.Equal(file, log.FileName);
            // A path beneath a regular file cannot be opened as a log, so this call throws.
            Assert.Throws<FMEOException>(() => log.SetFileName(Path.Combine(file, "sub.log"), true));
            Assert.Equal(new[] { "STATUSREPORT|busy" }, held.Cast<string>());
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(new[] { "INFORM|starting", "WARN|Message 42: a, b", "ERROR|Feature Type: `'" }, lines[..3]);
            Assert.Equal(new[] { "Inform:starting", "Warn:Message 42: a, b" }, heard.GetRange(0, 2));
            Assert.Equal("StatusReport:busy", heard[^1]);
            IFMEOFeature point = session.CreateFeature();
            point.SetDoubleAttribute("depth", 1.5);
            point.SetGeometry(session.GeometryTools().CreatePointXYZ(1.5, 2, 3));
            // The feature is logged under the German culture, where the decimal separator is a
            // comma. The asserts expect 1.5 with a point, so feature values are formatted
            // independently of the current culture. The culture is restored right after.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            log.HoldMessages(true);
            log.LogFeature(point, FMEOMessageLevel.Inform, 1);
            log.HoldMessages(false);
            System.Globalization.CultureInfo.CurrentCulture = culture;
            held.Clear();
            log.GetHeldMessages(held);
            // In the held dump of the feature, index 1 holds the attribute line and index 3 the
            // coordinate line.
            Assert.Equal("INFORM|Attribute: `depth' has value `1.5'", held[1]);
            Assert.Equal("INFORM|(1.5,2,3)", held[3]);
            log.SetCallBack(null);
            File.Delete(file);
            session.Dispose();
        }

        [Fact]
        public void LicenceManagerRefusesEverything()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOLicenseManager licences = session.LicenseManager();
            StringCollection formats = new StringCollection();
            // The licence manager answers no to every query. It fills no formats, gives empty
            // strings for properties and for the licence type, and returns a nonzero status for
            // any licence file.
            Assert.False(licences.IsReaderLicensed("GEOJSON"));
            Assert.False(licences.IsAppLicensed("Example"));
            Assert.False(licences.HasBaseCapability("Professional"));
            Assert.False(licences.GetAllFormats(formats));
            Assert.Empty(formats);
            Assert.Equal("", licences.GetWriterLicenseProperty("GEOJSON", "expiry"));
            Assert.Equal("", licences.Get3rdLicenseProperty("vendor.lic", 1, 2, "key"));
            Assert.NotEqual(0, licences.ValidateLicenseFile("any.lic"));
            Assert.Equal("", licences.GetLicenseType());
            session.Dispose();
        }
    }
}
