/*
 * Exercises the service side of the library through one session per test: transformers and factory
 * pipelines that change features, bulk processing of feature vectors, workspace files run with
 * published parameters, a disk-backed spatial index, rectangle vectors, transporters over a file
 * and TCP, and a persistent cache. Square builds the polygon features that most tests feed in, and
 * Temp gives each test its own file paths under the system temp directory. Each test creates the
 * session first, makes every other object from it, and disposes the session last.
 */
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Safe.FMEObjects;
using Safe.FMEObjects.Constants.TransformerManager;
using Xunit;

namespace FMEObjectsDotNet.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// Builds a feature holding a size-by-size square whose lower left corner is at (x, 0). The
        /// ring repeats its first point to close, which is why it has five vertices. For x 5 and
        /// size 3 the xs are 5, 8, 8, 5, 5 and the ys are 0, 0, 3, 3, 0, which gives an area of 9.
        /// </summary>
        private static IFMEOFeature Square(IFMEOSession session, double x, double size)
        {
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOFeature feature = session.CreateFeature();
            double[] xs = { x, x + size, x + size, x, x }, ys = { 0, 0, size, size, 0 };
            feature.SetGeometry(tools.CreatePolygonByCurve(tools.CreateLineXY(5, xs, ys)));
            return feature;
        }

        /// <summary>
        /// Prefixing a new GUID keeps paths from separate calls and runs apart. It also means a
        /// name like "missing.fmw" always points at a file that does not exist.
        /// </summary>
        private static string Temp(string name) => Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + name);

        [Fact]
        public void TransformerCalculatesAreasAndKeepsItsLastError()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOTransformerManager manager = session.TransformerManager();
            // The single argument "area" names the attribute that receives each feature's computed
            // area.
            IFMEOTransformer area = manager.CreateTransformer("CalculateArea", new StringCollection { "area" }, CreateTransformerDirectives.DefaultVersion);
            IFMEOFeature output = session.CreateFeature();
            // Outputs come back in input order. The 2 by 2 square is read first with area 4, then
            // the 3 by 3 square with area 9, and a third read returns false because nothing is
            // left.
            Assert.True(area.ProcessFeature(Square(session, 0, 2)));
            Assert.True(area.ProcessFeature(Square(session, 5, 3)));
            Assert.True(area.GetOutputFeature(output));
            Assert.Equal(4, output.GetDoubleAttribute("area"));
            Assert.True(area.GetOutputFeature(output));
            Assert.Equal(9, output.GetDoubleAttribute("area"));
            Assert.False(area.GetOutputFeature(output));
            // An unknown operation is still accepted when the transformer is created. The failure
            // only appears when a feature is processed, as a false return plus LastErrorMsg. A
            // null feature throws instead, and its error message ends in the method name.
            IFMEOTransformer unknown = manager.CreateTransformer("Frobnicate", new StringCollection(), CreateTransformerDirectives.DefaultVersion);
            Assert.False(unknown.ProcessFeature(output));
            Assert.Contains("Unknown operation: Frobnicate", unknown.LastErrorMsg);
            FMEOException missing = Assert.Throws<FMEOException>(() => unknown.ProcessFeature(null));
            Assert.EndsWith("ProcessFeature", missing.FmeErrorMessage);
            session.Dispose();
        }

        [Fact]
        public void PipelineSetsAttributesWhenAllDone()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            // Factory lines may separate their words with spaces or tabs, and both forms are added
            // here. An unknown factory is refused at AddFactory with an exception, not later
            // during processing.
            IFMEOPipeline pipeline = session.CreateFactoryPipeline("lakes", null);
            pipeline.AddFactory("SetAttribute kind lake");
            pipeline.AddFactory("SetAttribute\tsize\tbig");
            Assert.Throws<FMEOException>(() => pipeline.AddFactory("Frobnicate kind"));
            pipeline.ProcessFeature(Square(session, 0, 1));
            IFMEOFeature output = session.CreateFeature();
            // The pipeline holds its features until AllDone is called. No output is available
            // before that call, and exactly one feature is available after it.
            Assert.False(pipeline.GetOutputFeature(output));
            pipeline.AllDone();
            Assert.True(pipeline.GetOutputFeature(output));
            Assert.Equal("lake", output.GetStringAttribute("kind"));
            Assert.Equal("big", output.GetStringAttribute("size"));
            Assert.False(pipeline.GetOutputFeature(output));
            pipeline.Dispose();
            session.Dispose();
        }

        [Fact]
        public void ProcessFeaturesAppliesTheOperationToEveryFeature()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOFeatureVector vector = session.CreateFeatureVector();
            // ProcessFeatures and ProcessFeaturesOnDisk take the operation as a string list: the
            // name first, then its arguments. Results are written back into the stored features,
            // which GetAt then shows.
            IFMEOFeatureVectorOnDisk onDisk = session.CreateFeatureVectorOnDisk(1);
            vector.Append(Square(session, 0, 2));
            onDisk.Append(Square(session, 0, 2));
            onDisk.Append(Square(session, 0, 3));
            IFMEOFeature feature = session.CreateFeature();
            feature.ProcessFeatures(vector, new StringCollection { "CalculateArea", "area" });
            feature.ProcessFeaturesOnDisk(onDisk, new StringCollection { "SetAttribute", "kind", "lake" });
            Assert.Equal(4, vector.GetAt(0).GetDoubleAttribute("area"));
            Assert.Equal("lake", onDisk.GetAt(1).GetStringAttribute("kind"));
            session.Dispose();
        }

        [Fact]
        public void WorkspaceRunsWithItsPublishedParameter()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            string source = Temp("in.geojson"), destination = Temp("out.geojson"), workspace = Temp(".fmw");
            // The source holds a single 2 by 2 polygon, so the feature written out must have an
            // area of 4.
            File.WriteAllText(source, "{\"type\":\"FeatureCollection\",\"features\":[{\"type\":\"Feature\",\"properties\":{},"
                + "\"geometry\":{\"type\":\"Polygon\",\"coordinates\":[[[0,0],[2,0],[2,2],[0,2],[0,0]]]}}]}");
            // The workspace lines are: a PARAMETER line with name, type, optional flag, default
            // value and label; a VALUES line with the comma list of choices; then READ, the
            // factory steps, and WRITE. $(KIND) is replaced with the parameter's value at run
            // time.
            File.WriteAllLines(workspace, new[] { "PARAMETER KIND TEXT YES lake Kind of water", "VALUES KIND lake,pond",
                "READ GEOJSON " + source, "SetAttribute kind $(KIND)", "CalculateArea area", "WRITE GEOJSON " + destination });
            IFMEOWorkspaceRunner runner = session.CreateWorkspaceRunner();
            StringCollection names = new StringCollection();
            runner.GetPublishedParamNames(workspace, names);
            Assert.Equal("KIND", Assert.Single(names));
            Assert.True(runner.GetParamOptional(workspace, "KIND"));
            Assert.Equal("TEXT", runner.GetParamType(workspace, "KIND"));
            Assert.Equal("lake,pond", runner.GetParamValues(workspace, "KIND"));
            Assert.Equal("Kind of water", runner.GetParamLabel(workspace, "KIND"));
            Assert.Equal("lake", runner.GetParamDefaultValue(workspace, "KIND"));
            // Parameters are passed as alternating name and value entries. Here "pond" overrides
            // the default "lake", and it is the value the reader finds in the output.
            Assert.True(runner.RunWithParameters(workspace, new StringCollection { "KIND", "pond" }));
            IFMEOReader reader = session.CreateReader("GEOJSON", null);
            reader.Open(destination, null);
            IFMEOFeature feature = session.CreateFeature();
            Assert.True(reader.Read(feature));
            Assert.Equal("pond", feature.GetStringAttribute("kind"));
            Assert.Equal(4, feature.GetDoubleAttribute("area"));
            reader.Close();
            // Run and PromptRun both succeed with the default value. A missing workspace makes Run
            // return false, but makes GetParamType throw.
            Assert.True(runner.Run(workspace) && runner.PromptRun(workspace));
            Assert.False(runner.Run(Temp("missing.fmw")));
            Assert.Throws<FMEOException>(() => runner.GetParamType(Temp("missing.fmw"), "KIND"));
            // A path containing a space, and a VALUES choice containing a space, must both survive
            // the splitting of lines into words. The value list must come back whole and the
            // output file must be written.
            string spaced = Temp("out file.geojson");
            File.WriteAllLines(workspace, new[] { "VALUES KIND Big Lake,Pond", "READ GEOJSON " + source, "WRITE GEOJSON " + spaced });
            Assert.Equal("Big Lake,Pond", runner.GetParamValues(workspace, "KIND"));
            Assert.True(runner.Run(workspace) && File.Exists(spaced));
            // The same kind of workspace written with tab separators must parse to the same
            // parameter type and run.
            File.WriteAllLines(workspace, new[] { "PARAMETER\tKIND\tTEXT\tNO\tlake\tKind", "READ\tGEOJSON\t" + source, "SetAttribute\tkind\t$(KIND)", "WRITE\tGEOJSON\t" + destination });
            Assert.Equal("TEXT", runner.GetParamType(workspace, "KIND"));
            Assert.True(runner.Run(workspace));
            session.Dispose();
        }

        [Fact]
        public void SpatialIndexFindsTheFeaturesInARectangle()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            // A write-mode index is filled with the ten points (0,0) to (9,9) and closed, then
            // reopened in read mode. The extra Close and Open check that a read index can be
            // opened a second time.
            string file = Temp(".idx");
            IFMEOSpatialIndex index = session.CreateSpatialIndex(file, "WRITE", null);
            index.Open();
            for (int i = 0; i < 10; i++)
            {
                IFMEOFeature point = session.CreateFeature();
                point.SetGeometry(session.GeometryTools().CreatePointXY(i, i));
                index.Store(point);
            }
            index.Close();
            index = session.CreateSpatialIndex(file, "READ", null);
            index.Open();
            index.Close();
            index.Open();
            // The rectangle's corners are reset through its properties after creation. The query
            // window from 2.5 to 5.5 on both axes contains only the points 3, 4 and 5, which come
            // back in that order, and then FetchNext reports false.
            IFMEORectangle rectangle = session.CreateRectangle(0, 0, 1, 1);
            (rectangle.MinX, rectangle.MinY, rectangle.MaxX, rectangle.MaxY) = (2.5, 2.5, 5.5, 5.5);
            index.QueryEnvelope(rectangle);
            IFMEOFeature found = session.CreateFeature();
            for (int i = 3; i <= 5; i++)
            {
                Assert.True(index.FetchNext(found));
                Assert.Equal(i, ((IFMEOPoint)found.GetGeometry()).X);
            }
            Assert.False(index.FetchNext(found));
            // Opening a read-mode index on a file that was never written throws.
            Assert.Throws<FMEOException>(() => session.CreateSpatialIndex(Temp(".idx"), "READ", null).Open());
            session.Dispose();
        }

        [Fact]
        public void RectangleVectorKeepsItsRectangles()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEORectangleVector vector = session.CreateRectangleVector();
            // GetAt returns the stored rectangle with its values intact, so MaxY is 3 from the
            // fourth argument. Count follows Append and Clear.
            IFMEORectangle rectangle = session.CreateRectangle(0, 1, 2, 3);
            vector.Append(rectangle);
            Assert.Equal(1, vector.Count);
            Assert.Equal(3, vector.GetAt(0).MaxY);
            vector.Clear();
            Assert.Equal(0, vector.Count);
            session.Dispose();
        }

        [Fact]
        public void TransportersCarryFeaturesThroughAFileAndTcp()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOTransporterManager manager = session.TransporterManager();
            string file = Temp(".ffs");
            // Binding a listener to port 0 lets the system pick a free loopback port. The listener
            // is stopped at once so the transporters can use that port number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
            probe.Stop();
            // The same send-and-receive round runs for a file, for plain TCP, and for the TCP
            // attribute mode, each with the connection string that mode takes.
            foreach ((FMETransporterTransferMode mode, string connection) in new[] { (FMETransporterTransferMode.File, file), (FMETransporterTransferMode.TCPIP, port), (FMETransporterTransferMode.TCPIPAttribute, port) })
            {
                // The receiver is created before the sender on the same connection. The sender is
                // closed after both sends, so when the third Receive returns false the stream has
                // already ended.
                IFMEOTransporter receiver = manager.CreateTransporter(mode, connection);
                IFMEOTransporter sender = manager.CreateTransporter(mode, connection);
                foreach (string name in new[] { "one", "two" })
                {
                    IFMEOFeature feature = Square(session, 0, 1);
                    feature.SetStringAttribute("name", name);
                    sender.Send(feature);
                }
                sender.Close();
                IFMEOFeature received = session.CreateFeature();
                Assert.True(receiver.Receive(received));
                Assert.Equal("one", received.GetStringAttribute("name"));
                Assert.True(receiver.Receive(received));
                Assert.Equal("two", received.GetStringAttribute("name"));
                Assert.False(receiver.Receive(received));
                receiver.Dispose();
            }
            session.Dispose();
        }

        [Fact]
        public void PersistentCacheGivesItsDirectives()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            // Directives are given as a list of name, then value. GetProperty returns the value
            // that was given for a name.
            IFMEOPersistentCache cache = session.CreatePersistentCache(new StringCollection { "CACHE_DIR", "/tmp/cache" });
            Assert.Equal("/tmp/cache", cache.GetProperty("CACHE_DIR"));
            cache.Dispose();
            session.Dispose();
        }
    }
}
