/*
 * Checks the GEOJSON reader and writer and the dialog object against temporary files. Small
 * helpers build typed features and closed square rings and hand back opened readers and writers.
 * Most facts write features, close the writer, then reopen the same path with a reader and compare
 * what comes back in order, with Read returning false once the file is used up. Others cover
 * schema features, transactions, aborts, the dialog's windowless defaults and the errors for
 * unknown formats, missing datasets and writing before Open.
 */
using System.Collections.Specialized;
using System.IO;
using Safe.FMEObjects;
using Xunit;

namespace FMEObjectsDotNet.Tests
{
    public class ReaderWriterTests
    {
        /// <summary>
        /// With a null geometry SetGeometry is skipped, so the feature carries only its type.
        /// </summary>
        private static IFMEOFeature Feature(IFMEOSession session, string type, IFMEOGeometry geometry)
        {
            IFMEOFeature feature = session.CreateFeature();
            feature.FeatureType = type;
            if (geometry != null) feature.SetGeometry(geometry);
            return feature;
        }

        /// <summary>
        /// Five vertices with the last repeating the first close the ring; Square(tools, 0, 10)
        /// runs (0,0), (10,0), (10,10), (0,10), (0,0).
        /// </summary>
        private static IFMEOLine Square(IFMEOGeometryTools tools, double min, double max)
            => tools.CreateLineXY(5, new double[] { min, max, max, min, min }, new double[] { min, min, max, max, min });

        private static IFMEOWriter OpenWriter(IFMEOSession session, string path)
        {
            IFMEOWriter writer = session.CreateWriter("GEOJSON", null);
            writer.Open(path, null);
            return writer;
        }

        private static IFMEOReader OpenReader(IFMEOSession session, string path)
        {
            IFMEOReader reader = session.CreateReader("GEOJSON", null);
            reader.Open(path, null);
            return reader;
        }

        [Fact]
        public void FeaturesWrittenAreReadBackWithAttributesTypeAndGeometry()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // GetTempFileName creates an empty file, which the writer then fills.
            string path = Path.GetTempFileName();
            IFMEOWriter writer = OpenWriter(session, path);
            IFMEOFeature point = Feature(session, "wells", tools.CreatePointXYZ(1, 2, 3));
            point.SetStringAttribute("name", "north");
            point.SetIntAttribute("depth", 40);
            point.SetDoubleAttribute("yield", 2.5);
            // 1e30 checks that a very large double survives the trip unchanged.
            point.SetDoubleAttribute("flow", 1e30);
            point.SetEncodedAttribute("label", "Zürich", Safe.FMEObjects.Constants.Feature.ValueEncoding.UTF16_BigEndian);
            writer.Write(point);
            // Writing does not add an "fme_feature_type" attribute to the caller's feature.
            Assert.False(point.AttributeExists("fme_feature_type"));
            writer.Write(Feature(session, "roads", tools.CreateLineXY(2, new double[] { 0, 3 }, new double[] { 0, 4 })));
            IFMEODonut donut = tools.CreateDonutByCurve(Square(tools, 0, 10));
            donut.AddInnerBoundaryAsCurve(Square(tools, 2, 4));
            writer.Write(Feature(session, "lakes", donut));
            // The writer is closed before a reader opens the same path.
            writer.Close();

            IFMEOReader reader = OpenReader(session, path);
            // One feature object is reused; each successful Read overwrites its type, attributes
            // and geometry.
            IFMEOFeature read = session.CreateFeature();
            Assert.True(reader.Read(read));
            Assert.Equal("wells", read.FeatureType);
            Assert.Equal("north", read.GetStringAttribute("name"));
            Assert.Equal(40, read.GetIntAttribute("depth"));
            Assert.Equal(2.5, read.GetDoubleAttribute("yield"));
            Assert.Equal(1e30, read.GetDoubleAttribute("flow"));
            // The label written with the UTF16 big-endian encoding reads back as a plain string.
            Assert.Equal("Zürich", read.GetStringAttribute("label"));
            Assert.Equal(3, ((IFMEOPoint)read.GetGeometry()).Z);
            Assert.True(reader.Read(read));
            Assert.Equal(2, ((IFMEOLine)read.GetGeometry()).NoOfPoints);
            Assert.True(reader.Read(read));
            Assert.IsAssignableFrom<IFMEODonut>(read.GetGeometry());
            // The donut's area is the 10 by 10 outer square minus the 2 by 2 hole: 100 - 4 = 96.
            Assert.Equal(96, read.GetGeometry().GetArea(), 6);
            // Three features were written, so the fourth Read returns false.
            Assert.False(reader.Read(read));
            reader.Close();
            // The same reader is reopened on hand-written JSON; a feature with null geometry and
            // no type reads back with an empty feature type.
            File.WriteAllText(path, "{\"type\":\"FeatureCollection\",\"features\":[{\"type\":\"Feature\",\"geometry\":null,\"properties\":{\"name\":\"plain\"}}]}");
            reader.Open(path, null);
            Assert.True(reader.Read(read));
            Assert.Equal("", read.FeatureType);
            // Properties set to null still let the point geometry be read.
            File.WriteAllText(path, "{\"type\":\"FeatureCollection\",\"features\":[{\"type\":\"Feature\",\"geometry\":{\"type\":\"Point\",\"coordinates\":[1,2]},\"properties\":null}]}");
            reader.Open(path, null);
            Assert.True(reader.Read(read));
            Assert.Equal(2, ((IFMEOPoint)read.GetGeometry()).Y);
            session.Dispose();
        }

        [Fact]
        public void SchemaFeaturesAreKeptByTheWriterAndDerivedByTheReader()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            string path = Path.GetTempFileName();
            IFMEOWriter writer = OpenWriter(session, path);
            IFMEOFeature schema = Feature(session, "parcels", null);
            schema.SetStringAttribute("owner", "string");
            writer.AddSchema(schema);
            IFMEOFeature feature = Feature(session, "parcels", null);
            feature.SetIntAttribute("lot", 7);
            writer.Write(feature);
            IFMEOFeatureVector schemas = session.CreateFeatureVector();
            writer.GetSchemaFeatures(schemas);
            // Only the schema added explicitly is listed; the written feature's "lot" attribute
            // adds no second schema.
            Assert.Equal(1, schemas.Count);
            Assert.Equal("string", schemas.GetAt(0).GetStringAttribute("owner"));
            writer.Close();

            IFMEOReader reader = OpenReader(session, path);
            // The reader derives its schema from the data, giving type "parcels" and "lot" as
            // "int", and fills the reused schema feature.
            Assert.True(reader.ReadSchema(schema));
            Assert.Equal("parcels", schema.FeatureType);
            Assert.Equal("int", schema.GetStringAttribute("lot"));
            // The file holds a single feature type, so a second ReadSchema returns false.
            Assert.False(reader.ReadSchema(schema));
            reader.Abort();
            session.Dispose();
        }

        [Fact]
        public void RolledBackAndAbortedFeaturesDoNotReachTheFile()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            string path = Path.GetTempFileName();
            IFMEOWriter writer = OpenWriter(session, path);
            writer.StartTransaction();
            writer.Write(Feature(session, "kept", tools.CreatePointXY(0, 0)));
            // Only the committed feature is kept; the rolled-back "dropped" feature never reaches
            // the file, so exactly one Read succeeds.
            writer.CommitTransaction();
            writer.StartTransaction();
            writer.Write(Feature(session, "dropped", tools.CreatePointXY(1, 1)));
            writer.RollbackTransaction();
            writer.Close();
            IFMEOReader reader = OpenReader(session, path);
            IFMEOFeature read = session.CreateFeature();
            Assert.True(reader.Read(read));
            Assert.Equal("kept", read.FeatureType);
            Assert.False(reader.Read(read));

            // A random name is used because, unlike GetTempFileName, it creates no file, so the
            // existence check reflects the writer alone.
            string aborted = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            writer = OpenWriter(session, aborted);
            writer.Write(read);
            // Aborting instead of closing leaves no file behind.
            writer.Abort();
            Assert.False(File.Exists(aborted));
            session.Dispose();
        }

        [Fact]
        public void DialogsAcceptTheDefaultsWithoutAWindow()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEODialog dialog = session.CreateDialog();
            // The format is guessed from the extension; an unknown extension gives an empty
            // string.
            Assert.Equal("GEOJSON", dialog.GuessFormat("parcels.geojson"));
            Assert.Equal("", dialog.GuessFormat("notes.txt"));
            StringCollection formats = new StringCollection();
            Assert.True(dialog.GetAvailableFormats(formats));
            // GEOJSON is the only available format, and DWG is unknown to GetFormatInfoEx.
            Assert.Equal("GEOJSON", Assert.Single(formats));
            Assert.True(dialog.GetFormatInfo("GEOJSON", formats));
            Assert.False(dialog.GetFormatInfoEx("DWG", formats));
            FMEOFormatInfo source = new FMEOFormatInfo(), destination = new FMEOFormatInfo();
            // Without a window the prompts accept the values passed in and copy them into the info
            // objects.
            Assert.True(dialog.XlatePrompt("GEOJSON", "in.geojson", "GEOJSON", "out.geojson", source, null, destination, null));
            Assert.Equal("in.geojson", source.Dataset);
            Assert.Equal("GEOJSON", destination.Format);
            // The destination prompt overwrites the dataset set by the earlier translation prompt,
            // leaving "b.json".
            Assert.True(dialog.SourcePrompt("GEOJSON", "a.json", source, null) && dialog.DestinationPrompt("GEOJSON", "b.json", destination, null));
            Assert.Equal("b.json", destination.Dataset);
            // The coordinate system prompt returns the value it was given.
            Assert.Equal("EPSG:4326", dialog.CoordinateSystemPrompt("EPSG:4326"));
            Assert.True(dialog.Generate(new FMEOGenerateInfo()) && dialog.ParameterPrompt("x.fmw") && dialog.SetParentWindow(0) && dialog.FeatTypeProperties("GEOJSON", true, null));
            dialog.About("Tests");
            session.Dispose();
        }

        [Fact]
        public void UnknownFormatMissingDatasetAndWriteBeforeOpenAreErrors()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            // Unknown formats fail when the reader or writer is created, not later at Open.
            Assert.Throws<FMEOException>(() => session.CreateReader("DWG", null));
            Assert.Throws<FMEOException>(() => session.CreateWriter("DWG", null));
            IFMEOReader reader = session.CreateReader("GEOJSON", null);
            Assert.Throws<FMEOException>(() => reader.Open(Path.Combine(Path.GetTempPath(), "no-such-dataset.geojson"), null));
            IFMEOWriter writer = session.CreateWriter("GEOJSON", null);
            // Writing to a writer that was never opened throws.
            Assert.Throws<FMEOException>(() => writer.Write(session.CreateFeature()));
            session.Dispose();
        }
    }
}
