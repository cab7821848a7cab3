/*
 * Checks FMEObjects features through xUnit: typed, list, sequenced and encoded attributes, classic
 * coordinate geometry, geometry objects moved between features, transforms and feature functions,
 * donuts and aggregates, WKT, WKB and byte serialization, and feature vectors held in memory or on
 * disk. Every test opens its own session and disposes it at the end. Square builds a polygon
 * feature through the classic coordinate calls, and its default size of 2 gives the area "4" that
 * several tests expect from "@Area()".
 */
using System.Collections.Specialized;
using Safe.FMEObjects;
using Xunit;

namespace FMEObjectsDotNet.Tests
{
    public class FeatureTests
    {
        /// <summary>
        /// The geometry type is set before the four vertices (0,0), (size,0), (size,size), (0,size)
        /// are added. A feature given coordinates alone keeps an Undefined type, as
        /// ClassicCoordinatesMakeTheGeometry shows.
        /// </summary>
        private static IFMEOFeature Square(IFMEOSession session, double size = 2)
        {
            IFMEOFeature feature = session.CreateFeature();
            feature.GeometryType = FMEOGeometry.Polygon;
            feature.Add2DCoordinates(4, new double[] { 0, size, size, 0 }, new double[] { 0, 0, size, size });
            return feature;
        }

        [Fact]
        public void AttributesKeepTheirValuesTypesAndOrder()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOFeature feature = session.CreateFeature();
            feature.SetStringAttribute("name", "lake");
            feature.SetIntAttribute("depth", 12);
            feature.SetShortAttribute("rank", 3);
            feature.SetDoubleAttribute("area", 1.5);
            feature.SetFloatAttribute("ratio", 0.25f);
            feature.SetBooleanAttribute("open", true);
            // Sets an attribute by name alone; it is removed again before the names are listed.
            feature.SetAttribute("flag");
            Assert.Equal("lake", feature.GetStringAttribute("name"));
            Assert.Equal(12, feature.GetIntAttribute("depth"));
            Assert.Equal((short)3, feature.GetShortAttribute("rank"));
            Assert.Equal(1.5, feature.GetDoubleAttribute("area"));
            Assert.Equal(0.25f, feature.GetFloatAttribute("ratio"));
            Assert.True(feature.GetBooleanAttribute("open"));
            // An integer attribute can also be read as a string, here "12".
            Assert.Equal("12", feature.GetStringAttribute("depth"));
            Assert.Equal(FMEOAttributeType.Int32, feature.GetAttributeType("depth"));
            feature.RemoveAttribute("flag");
            Assert.False(feature.AttributeExists("flag"));
            StringCollection names = new StringCollection();
            feature.GetAllAttributeNames(names);
            // Names come back in the order they were set, and the removed "flag" is absent.
            Assert.Equal(new[] { "name", "depth", "rank", "area", "ratio", "open" }, System.Linq.Enumerable.Cast<string>(names));

            // The "{}" name sets a list. Its items are then readable by index, so "kids{1}" is
            // "b".
            feature.SetListAttribute("kids{}", new StringCollection { "a", "b" });
            StringCollection kids = new StringCollection();
            Assert.True(feature.GetListAttribute("kids{}", kids));
            Assert.Equal(new[] { "a", "b" }, System.Linq.Enumerable.Cast<string>(kids));
            Assert.Equal("b", feature.GetStringAttribute("kids{1}"));
            feature.RemoveListAttribute("kids{}");
            // Once the list is removed, GetListAttribute reports false instead of throwing.
            Assert.False(feature.GetListAttribute("kids{}", new StringCollection()));

            feature.SetSequencedAttribute("second", "2");
            feature.SetSequencedAttribute("first", "1");
            StringCollection sequence = new StringCollection();
            feature.GetSequencedAttributeList(sequence);
            // The sequence keeps the order of the calls, "second" then "first".
            Assert.Equal(new[] { "second", "first" }, System.Linq.Enumerable.Cast<string>(sequence));

            // Stored as big-endian UTF-16. It reads back the same through either encoding or as a
            // plain string, but its type becomes EncodedString.
            feature.SetEncodedAttribute("label", "Zürich", Safe.FMEObjects.Constants.Feature.ValueEncoding.UTF16_BigEndian);
            Assert.Equal("UTF-16BE", feature.GetAttributeEncoding("label"));
            Assert.Equal("Zürich", feature.GetEncodedAttribute("label", "UTF-16BE"));
            Assert.Equal("Zürich", feature.GetEncodedAttribute("label", "UTF-8"));
            Assert.Equal("Zürich", feature.GetStringAttribute("label"));
            Assert.Equal(FMEOAttributeType.EncodedString, feature.GetAttributeType("label"));

            feature.FeatureType = "lakes";
            feature.CoordinateSystem = "LL84";
            Assert.Equal("lakes", feature.FeatureType);
            Assert.Equal("LL84", feature.CoordinateSystem);
            session.Dispose();
        }

        [Fact]
        public void RemovedAttributeLeavesTheSequence()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOFeature feature = session.CreateFeature();
            // "b" is set twice, which moves it to the end: b, a, c, b gives a, c, b, and removing
            // "c" leaves a, b.
            foreach (string name in new[] { "b", "a", "c", "b" }) feature.SetSequencedAttribute(name, name);
            feature.RemoveAttribute("c");
            StringCollection sequence = new StringCollection();
            feature.GetSequencedAttributeList(sequence);
            Assert.Equal(new[] { "a", "b" }, System.Linq.Enumerable.Cast<string>(sequence));
            feature.RemoveAttribute("b");
            // An attribute set without sequencing still appears among all names after "a".
            feature.SetStringAttribute("d", "d");
            StringCollection names = new StringCollection();
            feature.GetAllAttributeNames(names);
            Assert.Equal(new[] { "a", "d" }, System.Linq.Enumerable.Cast<string>(names));
            feature.SetSequencedAttribute("kids{0}", "x");
            // Removing the whole list also drops its sequenced element, leaving only "a".
            feature.RemoveListAttribute("kids{}");
            sequence.Clear();
            feature.GetSequencedAttributeList(sequence);
            Assert.Equal(new[] { "a" }, System.Linq.Enumerable.Cast<string>(sequence));
            session.Dispose();
        }

        [Fact]
        public void PlainStringAttributesReadAsEncodedText()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOFeature feature = session.CreateFeature();
            feature.SetStringAttribute("name", "Zürich See");
            // A plain string attribute can be read back through a requested encoding unchanged.
            Assert.Equal("Zürich See", feature.GetEncodedAttribute("name", Safe.FMEObjects.Constants.Feature.ValueEncoding.UTF8));
            IFMEOPoint point = session.GeometryTools().CreatePointXY(0, 0);
            // Geometry objects carry their own attributes, read here as UTF-16.
            point.SetAttributeString("type", "pier");
            Assert.Equal("pier", point.GetAttributeEncoded("type", Safe.FMEObjects.Constants.Feature.ValueEncoding.UTF16));
            session.Dispose();
        }

        [Fact]
        public void MissingOrWrongTypedAttributeReadsThrow()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOFeature feature = session.CreateFeature();
            feature.SetStringAttribute("name", "lake");
            // A missing attribute throws, and the message includes the attribute name.
            FMEOException missing = Assert.Throws<FMEOException>(() => feature.GetStringAttribute("nothing"));
            Assert.Contains("nothing", missing.FmeErrorMessage);
            // Text that is not a number cannot be read as an integer.
            Assert.Throws<FMEOException>(() => feature.GetIntAttribute("name"));
            // Asking for a missing attribute's type gives Undefined instead of throwing.
            Assert.Equal(FMEOAttributeType.Undefined, feature.GetAttributeType("nothing"));
            session.Dispose();
        }

        [Fact]
        public void ClassicCoordinatesMakeTheGeometry()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOFeature feature = session.CreateFeature();
            feature.Add2DCoordinate(0, 0);
            feature.Add2DCoordinate(4, 0);
            Assert.Equal(FMEOGeometry.Undefined, feature.GeometryType);
            feature.GeometryType = FMEOGeometry.Line;
            // One 3D coordinate raises the whole feature to three dimensions; the two earlier
            // vertices get Z 0, as the bounding cube shows.
            feature.Add3DCoordinate(4, 3, 7);
            Assert.Equal(FMEODimension.Three, feature.Dimension);
            Assert.Equal(3, feature.NumberCoordinates);
            Assert.Equal(new double[] { 4, 3, 7 }, feature.Get3DCoordinate(2));
            Assert.Equal(new double[] { 4, 0 }, feature.Get2DCoordinate(1));
            Assert.Equal(7, feature.GetZCoordinate(2));
            double[] x = new double[3], y = new double[3], z = new double[3];
            feature.GetAll3DCoordinates(x, y, z);
            Assert.Equal(new double[] { 0, 4, 4 }, x);
            Assert.Equal(new double[] { 0, 0, 3 }, y);
            // Bounding box order is minimum X, minimum Y, maximum X, maximum Y; the bounding cube
            // adds Z to each corner.
            Assert.Equal(new double[] { 0, 0, 4, 3 }, feature.BoundingBox());
            Assert.Equal(new double[] { 0, 0, 0, 4, 3, 7 }, feature.BoundingCube());
            // The length is 3D: 4 for (0,0,0) to (4,0,0), plus √(3² + 7²) = √58 for the climb to
            // (4,3,7).
            Assert.Equal(4 + System.Math.Sqrt(58), double.Parse(feature.PerformFunction("@Length()")), 9);
            Assert.Throws<FMEOException>(() => feature.GetXCoordinate(3));
            // Dropping to two dimensions makes Z read as 0.
            feature.Dimension = FMEODimension.Two;
            Assert.Equal(0, feature.GetZCoordinate(2));
            // Clearing coordinates keeps the geometry type, while ResetFeature below clears
            // attributes and type as well.
            feature.ResetCoordinates();
            Assert.Equal(0, feature.NumberCoordinates);
            Assert.Equal(FMEOGeometry.Line, feature.GeometryType);
            feature.SetStringAttribute("a", "b");
            feature.ResetFeature();
            Assert.False(feature.AttributeExists("a"));
            Assert.Equal(FMEOGeometry.Undefined, feature.GeometryType);
            session.Dispose();
        }

        [Fact]
        public void UndefinedGeometryTypeSurvivesSerializingAndDisk()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOFeature feature = session.CreateFeature();
            feature.Add2DCoordinates(2, new double[] { 0, 1 }, new double[] { 0, 1 });
            // SerializeSize gives the exact buffer length needed, passed here with the same null
            // argument as the Serialize call.
            byte[] buffer = new byte[feature.SerializeSize(null)];
            feature.Serialize(buffer, buffer.Length, null);
            IFMEOFeature read = session.CreateFeature();
            read.Deserialize(buffer, buffer.Length, null);
            // An Undefined geometry type survives both the byte round trip and storage in an
            // on-disk vector.
            Assert.Equal(FMEOGeometry.Undefined, read.GeometryType);
            IFMEOFeatureVectorOnDisk disk = session.CreateFeatureVectorOnDisk(1);
            disk.Append(feature);
            Assert.Equal(FMEOGeometry.Undefined, disk.GetAt(0).GeometryType);
            Assert.Equal(2, disk.GetAt(0).NumberCoordinates);
            disk.Dispose();
            session.Dispose();
        }

        [Fact]
        public void GeometryMovesBetweenFeaturesAndIteratesByParts()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOFeature square = Square(session);
            Assert.True(square.HasGeometry());
            // Classic coordinates count as geometry but not as rich geometry, yet GetGeometry
            // still returns an area object.
            Assert.False(square.HasRichGeometry());
            Assert.IsAssignableFrom<IFMEOArea>(square.GetGeometry());
            IFMEOFeature other = session.CreateFeature();
            // RemoveGeometry takes the geometry away from the square, so it has none afterwards
            // while the other feature gets area 4.
            other.SetGeometry(square.RemoveGeometry());
            Assert.False(square.HasGeometry());
            Assert.Equal("4", other.PerformFunction("@Area()"));
            // Null geometry is rejected.
            Assert.Throws<FMEOException>(() => other.SetGeometry(null));
            IFMEOLine line = session.GeometryTools().CreateLine();
            line.AppendPointsXY(3, new double[] { 0, 3, 3 }, new double[] { 0, 0, 4 });
            square.SetGeometry(line);
            Assert.Equal(FMEOGeometry.Line, square.GeometryType);
            double[] x = new double[3], y = new double[3];
            // Assert.IsAssignableFrom returns the cast line, which is read directly.
            Assert.IsAssignableFrom<IFMEOLine>(square.GetGeometry()).GetPointsXY(x, y);
            Assert.Equal(new double[] { 0, 0, 4 }, y);
            square.RemoveGeometry().Dispose();
            Assert.Equal(0, square.NumberCoordinates);

            // A collection holding one point and a multipoint of two points.
            other.ImportGeometryFromOGCWKT("GEOMETRYCOLLECTION (POINT (1 2), MULTIPOINT ((3 4), (5 6)))");
            Assert.True(other.HasRichGeometry());
            IFMEOPartIterator parts = other.GetPartIterator(false, false);
            int count = 0;
            while (parts.Next()) count++;
            // Without recursion only the two top-level parts are visited.
            Assert.Equal(2, count);
            parts = other.GetPartIterator(true, false);
            count = 0;
            while (parts.Next() && parts.GetPart() is IFMEOPoint) count++;
            Assert.Equal(3, count);
            // Reset allows the iterator to be walked again from the start.
            parts.Reset();
            Assert.True(parts.Next());
            // GetGeometry on a feature without geometry must not throw, and iterating its parts
            // yields nothing.
            IFMEOFeature empty = session.CreateFeature();
            empty.GetGeometry();
            Assert.False(empty.GetPartIterator(false, false).Next());
            session.Dispose();
        }

        [Fact]
        public void GeometryOperationsChangeTheFeature()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOFeature feature = Square(session);
            feature.Offset(1, 1, 0);
            feature.Scale(2, 2, 1);
            // The square 0..2 moved by 1 spans 1..3, and doubled it spans 2..6.
            Assert.Equal(new double[] { 2, 2, 6, 6 }, feature.BoundingBox());
            feature.Rotate2D(2, 2, 90);
            // A 90 degree turn about (2,2) maps (x,y) to (4 − y, x), so X spans −2..2 and Y spans
            // 2..6. Rounding removes floating noise.
            Assert.Equal(new double[] { -2, 2, 2, 6 }, System.Array.ConvertAll(feature.BoundingBox(), System.Math.Round));
            feature.MatrixTransform(1, 0, 0, 2);
            feature.MatrixTransform3D(0.5, 0, 0, 0, 0.5, 0, 0, 0, 1);
            // Area 16 is multiplied by determinant 2 and then by 0.5·0.5, leaving 8.
            Assert.Equal("8", feature.PerformFunction("@Area()"));
            Assert.Equal(FMEOOrientationRule.RightHandRule, feature.Orientation);
            feature.Orientation = FMEOOrientationRule.LeftHandRule;
            Assert.Equal(FMEOOrientationRule.LeftHandRule, feature.Orientation);
            IFMEOFeature donut = session.CreateFeature();
            donut.ImportGeometryFromOGCWKT("POLYGON ((0 0, 10 0, 10 10, 0 10, 0 0), (2 2, 4 2, 4 4, 2 4, 2 2))");
            // An imported polygon with a hole reports right-hand orientation.
            Assert.Equal(FMEOOrientationRule.RightHandRule, donut.Orientation);
            Assert.Equal(new double[] { 0, 4 }, System.Array.ConvertAll(feature.GeneratePointInPolygon(true), System.Math.Round));

            feature.Buffer(1, 10);
            // Buffering a 2 by 4 rectangle by 1 adds its perimeter 12 plus π for the rounded
            // corners, about 23.14. The range allows for stroked corners.
            Assert.InRange(double.Parse(feature.PerformFunction("@Area()")), 8 + 12 + 3.1, 8 + 12 + 3.15);
            Assert.True(feature.ChopUp(10));
            Assert.Equal(FMEOGeometry.Polygon, feature.GeometryType);
            // The first ChopUp reports a change and leaves a polygon; the second reports false.
            Assert.False(feature.ChopUp(1000));
            IFMEOFeature points = session.CreateFeature();
            points.ImportGeometryFromOGCWKT("MULTIPOINT ((0 0), (1 1), (2 2), (3 3), (4 4))");
            Assert.True(points.ChopUp(2));
            // Chopping five points into pieces of two keeps all five vertices.
            Assert.Equal(5, points.NumVertices);
            IFMEOFeature zigzag = session.CreateFeature();
            zigzag.ImportGeometryFromOGCWKT("LINESTRING (0 0, 1 1, 2 0, 3 1, 4 0)");
            Assert.True(zigzag.ChopUp(3));
            // Five vertices chopped at three give two pieces sharing the vertex (2 0).
            Assert.Equal("MULTILINESTRING ((0 0, 1 1, 2 0), (2 0, 3 1, 4 0))", zigzag.ExportGeometryToOGCWKT());
            zigzag.ImportGeometryFromOGCWKT("GEOMETRYCOLLECTION (POINT (0 0), LINESTRING (2 0, 4 0))");
            Assert.True(zigzag.ChopUp(2));
            // Chopping keeps the line's length of 2.
            Assert.Equal("2", zigzag.PerformFunction("@Length()"));

            feature.ConvertArcToPoints(0, 0, 2, 2, 3, 0, 180, 0);
            // The arc becomes three vertices, the middle one at Y 2.
            Assert.Equal(3, feature.NumberCoordinates);
            Assert.Equal(2, feature.GetYCoordinate(1), 9);
            // Fitting an arc writes its radius, start and sweep into the named attributes: radius
            // 2 and sweep 180.
            feature.ConvertPointsToArc("radius", "start", "sweep");
            Assert.Equal(2, feature.GetDoubleAttribute("radius"), 9);
            Assert.Equal(180, feature.GetDoubleAttribute("sweep"), 9);

            feature.ResetFeature();
            feature.GeometryType = FMEOGeometry.Line;
            feature.Add2DCoordinates(3, new double[] { 0, 1, 2 }, new double[] { 0, 1, 0 });
            feature.InterpolateSpline(4, true);
            // Spline interpolation of the three vertices gives nine, and vertex 4 is at Y 1, the
            // peak.
            Assert.Equal(9, feature.NumberCoordinates);
            Assert.Equal(1, feature.GetYCoordinate(4), 9);
            feature.ResetCoordinates();
            feature.Add3DCoordinates(3, new double[] { 0, 1, 2 }, new double[] { 0, 1, 0 }, new double[] { 5, 5, 5 });
            feature.ConvertPointsToArc("radius", "start", "sweep");
            // Fitting an arc to points that all have Z 5 keeps the feature 3D.
            Assert.Equal(FMEODimension.Three, feature.Dimension);
            session.Dispose();
        }

        [Fact]
        public void RotatingAFeatureTurnsItsText()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOFeature feature = session.CreateFeature();
            // A text at (1,0) with rotation 0.
            feature.SetGeometry(tools.CreateTextByLocation(tools.CreatePointXY(1, 0), "label", 2, 0));
            feature.Rotate2D(0, 0, 90);
            // Rotating the feature by 90 degrees about the origin also turns the text to 90 and
            // moves its location to Y 1.
            Assert.Equal(90, ((IFMEOText)feature.GetGeometry()).Rotation, 9);
            Assert.Equal(1, feature.GetYCoordinate(0), 9);
            session.Dispose();
        }

        [Fact]
        public void AggregatesAndDonutsSplitAndJoin()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOFeature outer = Square(session, 10);
            outer.SetStringAttribute("name", "lake");
            IFMEOFeatureVector holes = session.CreateFeatureVector();
            IFMEOFeature hole = Square(session);
            // The 2 by 2 square is moved to span 4..6 inside the 10 by 10 outer square.
            hole.Offset(4, 4, 0);
            holes.Append(hole);
            outer.MakeDonuts(holes, false);
            Assert.Equal(FMEOGeometry.Donut, outer.GeometryType);
            // 100 minus the hole of 4 gives 96.
            Assert.Equal("96", outer.PerformFunction("@Area()"));
            Assert.Equal(10, outer.NumVertices);

            IFMEOFeatureVector parts = session.CreateFeatureVector();
            outer.GetDonutParts(parts);
            Assert.Equal(2, parts.Count);
            // Each part keeps the source feature's attributes, and part 1 is the hole with area 4.
            Assert.Equal("lake", parts.GetAt(1).GetStringAttribute("name"));
            Assert.Equal("4", parts.GetAt(1).PerformFunction("@Area()"));

            outer.OuterShell();
            // OuterShell drops the hole, restoring area 100.
            Assert.Equal("100", outer.PerformFunction("@Area()"));
            outer.BuildAggregateFeature(parts);
            Assert.Equal(FMEOGeometry.Aggregate, outer.GeometryType);
            IFMEOFeatureVector split = session.CreateFeatureVector();
            // Splitting the aggregate gives back the two parts, the first being the outer square.
            outer.SplitAggregate(split, true);
            Assert.Equal(2, split.Count);
            Assert.Equal("100", split.GetAt(0).PerformFunction("@Area()"));
            // A square without holes cannot be split into donut parts.
            Assert.Throws<FMEOException>(() => hole.GetDonutParts(parts));
            Assert.Throws<FMEOException>(() => outer.SplitAggregate(null, false));
            IFMEOFeatureVector tall = session.CreateFeatureVector();
            tall.Append(session.CreateFeature());
            tall.GetAt(0).SetGeometry(session.GeometryTools().CreatePointXYZ(1, 2, 3));
            outer.BuildAggregateFeature(tall);
            // One 3D point makes the exported collection and point carry Z.
            Assert.Equal("GEOMETRYCOLLECTION Z(POINT Z(1 2 3))", outer.ExportGeometryToOGCWKT());
            session.Dispose();
        }

        [Fact]
        public void GeometryAndFeaturesTravelAsTextAndBytes()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOFeature feature = Square(session);
            feature.SetIntAttribute("depth", 12);
            feature.FeatureType = "lakes";
            // Spaces and line breaks are used to check that attribute text survives byte
            // serialization unchanged.
            feature.SetStringAttribute("note", " \r\n");
            // The exported ring repeats its first vertex at the end.
            Assert.Equal("POLYGON ((0 0, 2 0, 2 2, 0 2, 0 0))", feature.ExportGeometryToOGCWKT());
            IFMEOFeature copy = session.CreateFeature();
            copy.ImportGeometryFromOGCWKB(feature.ExportGeometryToOGCWKB());
            Assert.Equal(feature.ExportGeometryToOGCWKT(), copy.ExportGeometryToOGCWKT());
            copy.ImportGeometryFromOGCWKT("POINT Z (1 2 3)");
            // The exporter writes "Z(" with no space before the parenthesis.
            Assert.Equal("POINT Z(1 2 3)", copy.ExportGeometryToOGCWKT());
            IFMEOMultiPoint mixed = session.GeometryTools().CreateMultiPoint();
            mixed.AppendPart(session.GeometryTools().CreatePointXY(1, 2));
            mixed.AppendPart(session.GeometryTools().CreatePointXYZ(1, 2, 3));
            copy.SetGeometry(mixed);
            // In a mixed multipoint the 2D point is written with Z 0.
            Assert.Equal("MULTIPOINT Z((1 2 0), (1 2 3))", copy.ExportGeometryToOGCWKT());
            Assert.Throws<FMEOException>(() => copy.ImportGeometryFromOGCWKT("POLYGON ((0 0, 1"));

            byte[] buffer = new byte[feature.SerializeSize(null)];
            // A buffer too small makes Serialize return false instead of throwing.
            Assert.False(feature.Serialize(new byte[10], 10, null));
            Assert.True(feature.Serialize(buffer, buffer.Length, null));
            IFMEOFeature read = session.CreateFeature();
            Assert.True(read.Deserialize(buffer, buffer.Length, null));
            Assert.Equal(12, read.GetIntAttribute("depth"));
            Assert.Equal(FMEOAttributeType.Int32, read.GetAttributeType("depth"));
            Assert.Equal("lakes", read.FeatureType);
            Assert.Equal(" \r\n", read.GetStringAttribute("note"));
            Assert.Equal("4", read.PerformFunction("@Area()"));
            // Bytes that are not a serialized feature make Deserialize return false.
            Assert.False(read.Deserialize(new byte[] { 60, 120 }, 2, null));

            IFMEOFeature clone = session.CreateFeature();
            clone.SetStringAttribute("own", "x");
            // MergeAttributes adds the source's attributes to the target and keeps the target's
            // own, while CloneAttributes below removes "own".
            feature.MergeAttributes(clone);
            Assert.True(clone.AttributeExists("own") && clone.AttributeExists("depth"));
            feature.CloneAttributes(clone);
            Assert.False(clone.AttributeExists("own"));
            // Clone also copies the feature type and geometry.
            feature.Clone(clone);
            Assert.Equal("lakes", clone.FeatureType);
            Assert.Equal("4", clone.PerformFunction("@Area()"));
            Assert.Throws<FMEOException>(() => feature.Clone(null));
            Assert.Throws<FMEOException>(() => feature.PerformFunction("@Nothing()"));
            session.Dispose();
        }

        [Fact]
        public void FeatureVectorsHoldFeatures()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOFeature first = Square(session), second = session.CreateFeature();
            first.SetStringAttribute("name", "first");
            first.SetStringAttribute("note", " \r\n");
            IFMEOFeatureVector vector = session.CreateFeatureVector();
            vector.Append(second);
            vector.InsertAt(0, first);
            Assert.Equal(2, vector.Count);
            // The in-memory vector returns the same instances that were inserted, with InsertAt(0)
            // putting first at the front.
            Assert.Same(first, vector.GetAt(0));
            Assert.True(vector.Contains(second));
            Assert.Same(second, vector.RemoveLast());
            // After RemoveLast only index 0 remains. Here an out-of-range index throws
            // ArgumentOutOfRangeException, while the on-disk vector throws FMEOException.
            Assert.Throws<System.ArgumentOutOfRangeException>(() => vector.GetAt(1));
            Assert.Throws<FMEOException>(() => vector.Append(null));
            vector.Clear();
            Assert.Equal(0, vector.Count);

            IFMEOFeatureVectorOnDisk disk = session.CreateFeatureVectorOnDisk(1);
            disk.Append(first);
            disk.InsertAt(0, second);
            Assert.Equal(2, disk.Count);
            // Reading from disk returns features with their attributes intact, including the
            // whitespace note.
            Assert.Equal("first", disk.GetAt(1).GetStringAttribute("name"));
            Assert.Equal(" \r\n", disk.GetAt(1).GetStringAttribute("note"));
            // Remove returns the removed feature, here the square with area 4.
            Assert.Equal("4", disk.Remove(1).PerformFunction("@Area()"));
            Assert.Equal(1, disk.Count);
            Assert.Throws<FMEOException>(() => disk.GetAt(5));
            disk.Clear();
            Assert.Equal(0, disk.Count);

            vector.Append(first);
            // ClearAndDispose leaves the vector empty.
            vector.ClearAndDispose();
            Assert.Equal(0, vector.Count);
            session.Dispose();
        }

        [Fact]
        public void OnDiskVectorDeletesItsFileWhenDisposed()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            // Temp files matching the pattern are listed before and after the on-disk vector is
            // created. Exactly one new file must appear, and it must be gone after Dispose.
            string[] before = System.IO.Directory.GetFiles(System.IO.Path.GetTempPath(), "tmp*.tmp");
            IFMEOFeatureVectorOnDisk disk = session.CreateFeatureVectorOnDisk(1);
            string file = Assert.Single(System.Linq.Enumerable.Except(System.IO.Directory.GetFiles(System.IO.Path.GetTempPath(), "tmp*.tmp"), before));
            disk.Dispose();
            Assert.False(System.IO.File.Exists(file));
            session.Dispose();
        }
    }
}
