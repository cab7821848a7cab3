/*
 * Exercises the geometry side of the API through xUnit facts. Each fact opens its own session,
 * builds geometries with that session's geometry tools and disposes the session after its last
 * assertion. The facts cover points and their bounds, typed and encoded attributes and names,
 * aggregates and multi-points with their iterators and WKT export, in-place and copying
 * transforms, and an XML round trip. They also cover visitor dispatch through a recording proxy,
 * tokenizing, and the errors raised for null arguments, out-of-range indexes and self-containing
 * aggregates.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using Safe.FMEObjects;
using Xunit;
using ValueEncoding = Safe.FMEObjects.Constants.Feature.ValueEncoding;

namespace FMEObjectsDotNet.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void PointHasItsCoordinatesAndBounds()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // CreatePointXY gives a 2D point; assigning Z afterwards is what turns Is3D true, as
            // the assertions on either side of the assignment show.
            IFMEOPoint point = tools.CreatePointXY(1, 2);
            Assert.False(point.Is3D());
            point.Z = 3;
            Assert.Equal((1.0, 2.0, 3.0, true), (point.X, point.Y, point.Z, point.Is3D()));
            Assert.Equal((FMEOGeometryClass.IFMEOPoint, FMEOGeometry.Point), (point.GeometryClass, point.ClassicType));
            IFMEOPoint min = tools.CreatePoint(), max = tools.CreatePoint();
            // Bounds fills the two caller-made points rather than returning new ones; for a single
            // point min and max are both (1, 2, 3).
            point.Bounds(min, max);
            Assert.Equal((1.0, 2.0, 3.0, 1.0, 2.0, 3.0), (min.X, min.Y, min.Z, max.X, max.Y, max.Z));
            // Force2D drops the third dimension, and Z then reads back as 0 rather than the
            // earlier 3.
            point.Force2D();
            Assert.Equal((0.0, false), (point.Z, point.Is3D()));
            session.Dispose();
        }

        [Fact]
        public void GeometryKeepsTypedAndEncodedAttributesAndItsName()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOGeometry point = tools.CreatePointXY(1, 2);
            point.SetAttributeInt("count", 7);
            point.SetAttributeDouble("depth", 2.5);
            point.SetAttributeString("kind", "well");
            // The label is stored through the UTF16 encoding, yet the next two assertions read it
            // back unchanged both encoded and as a plain string.
            point.SetAttributeEncoded("label", "Brunnen ü", ValueEncoding.UTF16);
            // Reading the Int32 attribute "count" as a string yields its text form "7".
            Assert.Equal((7, 2.5, "well", "7"), (point.GetAttributeInt("count"), point.GetAttributeDouble("depth"), point.GetAttributeString("kind"), point.GetAttributeString("count")));
            Assert.Equal("Brunnen ü", point.GetAttributeEncoded("label", ValueEncoding.UTF16));
            Assert.Equal("Brunnen ü", point.GetAttributeString("label"));
            Assert.Equal((FMEOAttributeType.Int32, FMEOAttributeType.EncodedString), (point.GetAttributeType("count"), point.GetAttributeType("label")));
            // The argument is a regular expression: "^d" matches only "depth", so count, kind and
            // label remain and are listed in that order.
            point.RemoveAttributes("^d");
            StringCollection names = new StringCollection();
            point.GetAttributeNames(names);
            Assert.Equal(new[] { "count", "kind", "label" }, names.Cast<string>());
            Assert.False(point.GetAttribute("depth"));
            // An unbalanced "(" is not a valid pattern, so the call throws instead of removing
            // nothing.
            Assert.Throws<FMEOException>(() => point.RemoveAttributes("("));

            IFMEOGeometry other = tools.CreateNull();
            // Only attributes whose names match "^k" are copied, and each gets the prefix, so
            // "kind" arrives as "copy_kind".
            other.CopyAttributesFromGeometry(point, true, "^k", "copy_");
            Assert.Equal("well", other.GetAttributeString("copy_kind"));
            point.SetName("Brunnen ü", ValueEncoding.UTF8);
            // The copied name keeps the UTF8 encoding it was set with, which GetNameEncoding
            // reports as "UTF-8".
            other.CopyNameFromGeometry(point);
            Assert.Equal(("Brunnen ü", "UTF-8"), (other.GetName(ValueEncoding.UTF8), other.GetNameEncoding()));
            other.DeleteName();
            // After DeleteName the name reads back as an empty string rather than failing.
            Assert.Equal("", other.GetName(null));
            session.Dispose();
        }

        [Fact]
        public void AggregateAndMultiPointHandOutTheirParts()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOAggregate aggregate = tools.CreateAggregate();
            aggregate.AppendPart(tools.CreatePointXY(1, 2));
            aggregate.AppendPart(tools.CreateTextByLocation(tools.CreatePointXY(3, 4), "label", 2, 45));
            aggregate.AppendPart(tools.CreateNull());
            // A point, a text and a null part of mixed kinds still leave the aggregate reporting
            // both simple-aggregate and collection.
            Assert.Equal((3, true, true), (aggregate.NoOfParts, aggregate.IsSimpleAggregate, aggregate.IsCollection()));
            Assert.Equal("label", ((IFMEOText)aggregate.GetPartAt(1)).TextString);
            List<FMEOGeometryClass> kinds = new List<FMEOGeometryClass>();
            // The iterator starts before the first part, so Next must succeed before each GetPart;
            // parts come back in append order.
            IFMEOGeometryIterator parts = aggregate.GetIterator();
            while (parts.Next()) kinds.Add(parts.GetPart().GeometryClass);
            Assert.Equal(new[] { FMEOGeometryClass.IFMEOPoint, FMEOGeometryClass.IFMEOText, FMEOGeometryClass.IFMEONull }, kinds);
            // RemoveLastPart returns the removed part, here the null appended last.
            Assert.IsAssignableFrom<IFMEONull>(aggregate.RemoveLastPart());

            IFMEOMultiPoint multi = tools.CreateMultiPoint();
            // Appends (1,0,1), (2,0,1) and (3,0,1), which makes the multi-point 3D.
            for (int i = 1; i <= 3; i++) multi.AppendPart(tools.CreatePointXYZ(i, 0, 1));
            IFMEOPointIterator points = multi.GetIterator();
            double sum = 0;
            while (points.Next()) sum += points.GetPart().X;
            // Reset rewinds the iterator, so after one Next the current part is the first again: X
            // is 1, while the loop summed 1 + 2 + 3 = 6.
            points.Reset();
            Assert.True(points.Next());
            Assert.Equal((6.0, 1.0, 3, true), (sum, points.GetPart().X, tools.GetPartCount(multi, true, false, false), multi.Is3D()));
            // The removed last part is the point with X 3, leaving 2 parts.
            Assert.Equal(3.0, multi.RemoveLastPart().X);
            Assert.Equal(2, multi.NoOfParts);
            IFMEOFeature feature = session.CreateFeature();
            // One 3D member in the WKT makes the whole collection 3D.
            feature.ImportGeometryFromOGCWKT("GEOMETRYCOLLECTION (POINT (1 2), LINESTRING Z (0 0 1, 1 1 2))");
            Assert.True(feature.GetGeometry().Is3D());
            // On export the 2D point is promoted with Z 0, so every member carries three
            // ordinates.
            Assert.Equal("GEOMETRYCOLLECTION Z(POINT Z(1 2 0), LINESTRING Z(0 0 1, 1 1 2))", feature.ExportGeometryToOGCWKT());
            // The outer ring is the closed triangle (0,0), (4,0), (0,4) at Z 1; the inner ring
            // added next is a 2D triangle.
            IFMEODonut donut = tools.CreateDonutByCurve(tools.CreateLineXYZ(4, new double[] { 0, 4, 0, 0 }, new double[] { 0, 0, 4, 0 }, new double[] { 1, 1, 1, 1 }));
            donut.AddInnerBoundaryAsCurve(tools.CreateLineXY(4, new double[] { 1, 2, 1, 1 }, new double[] { 1, 1, 2, 1 }));
            feature.SetGeometry(donut);
            // The 2D inner ring is written with Z 0 next to the outer ring's Z 1.
            Assert.Equal("POLYGON Z((0 0 1, 4 0 1, 0 4 1, 0 0 1), (1 1 0, 2 1 0, 1 2 0, 1 1 0))", feature.ExportGeometryToOGCWKT());
            session.Dispose();
        }

        [Fact]
        public void Force3DGivesEachTwoDimensionalPartTheNewZ()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOAggregate aggregate = tools.CreateAggregate();
            aggregate.AppendPart(tools.CreatePointXYZ(1, 2, 3));
            aggregate.AppendPart(tools.CreatePointXY(4, 5));
            // Force3D(7) fills only parts without Z: the first point keeps 3, the 2D point gets 7.
            aggregate.Force3D(7);
            Assert.Equal((3.0, 7.0), (((IFMEOPoint)aggregate.GetPartAt(0)).Z, ((IFMEOPoint)aggregate.GetPartAt(1)).Z));
            session.Dispose();
        }

        [Fact]
        public void GeometrySurvivesAnXmlRoundTrip()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOMultiPoint multi = tools.CreateMultiPoint();
            multi.AppendPart(tools.CreatePointXYZ(1.5, -2, 3));
            multi.AppendPart(tools.CreatePointXYZ(4, 5, 6));
            multi.SetAttributeBoolean("checked", true);
            multi.SetAttributeEncoded("label", "Gauß", ValueEncoding.UTF8);
            multi.SetName("wells", null);
            // A value of spaces only and one holding a CR LF pair check that whitespace survives
            // the XML text unchanged.
            multi.SetAttributeString("pad", "  ");
            multi.SetAttributeString("note", "a\r\nb");
            string xml = tools.CreateXMLFromGeometry(multi);
            IFMEOMultiPoint back = (IFMEOMultiPoint)tools.CreateGeometryFromXML(xml);
            // Serializing the parsed copy yields identical XML, so the round trip is stable, not
            // just readable.
            Assert.Equal(xml, tools.CreateXMLFromGeometry(back));
            Assert.Equal((2, -2.0, true, "Gauß", "wells"), (back.NoOfParts, back.GetPartAt(0).Y, back.GetAttributeBoolean("checked"), back.GetAttributeEncoded("label", ValueEncoding.UTF8), back.GetName(null)));
            Assert.Equal(("  ", "a\r\nb"), (back.GetAttributeString("pad"), back.GetAttributeString("note")));
            session.Dispose();
        }

        [Fact]
        public void MultiPointMovesWithOffsetScaleAndRotate2D()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOMultiPoint multi = tools.CreateMultiPoint();
            multi.AppendPart(tools.CreatePointXY(0, 0));
            multi.AppendPart(tools.CreatePointXY(2, 1));
            // Trace: (0,0) and (2,1) offset by (1,1) become (1,1) and (3,2), scaled by 2 and 3
            // become (2,3) and (6,6), and a 90-degree turn about (2,3) leaves (2,3) and moves
            // (6,6) to (-1,7).
            multi.Offset(tools.CreatePointXY(1, 1));
            multi.Scale(2, 3, 1);
            multi.Rotate2D(tools.CreatePointXY(2, 3), 90);
            IFMEOPoint min = tools.CreatePoint(), max = tools.CreatePoint();
            multi.Bounds(min, max);
            // Rounding to 9 places absorbs the floating error of the rotation, giving min (-1, 3)
            // and max (2, 7).
            Assert.Equal((-1.0, 3.0, 2.0, 7.0), (System.Math.Round(min.X, 9), System.Math.Round(min.Y, 9), System.Math.Round(max.X, 9), System.Math.Round(max.Y, 9)));
            // The tools' Offset returns the moved geometry, whose min X is -1 + 10 = 9.
            IFMEOGeometry moved = tools.Offset(multi, tools.CreatePointXY(10, 0));
            moved.Bounds(min, max);
            Assert.Equal(9.0, System.Math.Round(min.X, 9));
            IFMEOText text = tools.CreateTextByLocation(tools.CreatePointXY(1, 0), "north", 1, 30);
            // Rotating the text by 90 adds to its 30-degree rotation, giving 120.
            Assert.Equal(120, ((IFMEOText)tools.Rotate2D(text, tools.CreatePointXY(0, 0), 90)).Rotation);
            session.Dispose();
        }

        /// <summary>
        /// Stands in for a visitor: it answers the Version query and logs every other call.
        /// </summary>
        public class KindRecorder : DispatchProxy
        {
            public int Version = 1;
            public List<string> Seen = new List<string>();
            /// <summary>
            /// For each visit call it logs the method name after its first five characters, plus
            /// the runtime type of the first argument; it always reports success.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                if (method.Name == "get_Version") return Version;
                Seen.Add(method.Name.Substring(5) + ":" + args[0].GetType().Name);
                return true;
            }
        }

        [Fact]
        public void VisitorSeesEachKindAndRefusesAnotherVersion()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // The proxy implements the visitor interface and derives from KindRecorder, so casting
            // it through object reaches Seen and Version.
            IFMEOGeometryVisitor visitor = DispatchProxy.Create<IFMEOGeometryVisitor, KindRecorder>();
            IFMEOGeometry[] kinds = { tools.CreatePoint(), tools.CreateTextByLocation(tools.CreatePoint(), "t", 1, 0), tools.CreateNull(), tools.CreateAggregate(),
                tools.CreateMultiPoint(), tools.CreateMultiText(), tools.CreateMultiCurve(), tools.CreateMultiArea() };
            // Each geometry calls back the visitor method for its own kind, as the recorded list
            // below shows.
            foreach (IFMEOGeometry geometry in kinds) geometry.AcceptGeometryVisitor(visitor);
            Assert.Equal(new[] { "Point:FMEOPoint", "Text:FMEOText", "Null:FMEONull", "Aggregate:FMEOAggregate", "MultiPoint:FMEOMultiPoint",
                "MultiText:FMEOMultiText", "MultiCurve:FMEOMultiCurve", "MultiArea:FMEOMultiArea" }, ((KindRecorder)(object)visitor).Seen);
            ((KindRecorder)(object)visitor).Version = 2;
            // With Version now 2 the visitor is refused, and accepting it throws.
            Assert.Throws<FMEOException>(() => kinds[0].AcceptGeometryVisitor(visitor));
            session.Dispose();
        }

        [Fact]
        public void TokenizingSkipsSeparatorsInARow()
        {
            StringCollection tokens = new StringCollection();
            // The input has two spaces in a row, yet no empty token appears between "a" and "b".
            new FMEOUtilities().AppendTokenizeStringToStringCollection(tokens, "a  b", " ");
            Assert.Equal(new[] { "a", "b" }, tokens.Cast<string>());
        }

        [Fact]
        public void NullArgumentsAndOutOfRangePartsAreErrors()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // The error message names the method that got the null argument.
            FMEOException missing = Assert.Throws<FMEOException>(() => tools.CreateGeometryCopy(null));
            Assert.Equal("Object input parameter has not been set in method CreateGeometryCopy", missing.FmeErrorMessage);
            IFMEOMultiPoint multi = tools.CreateMultiPoint();
            Assert.Throws<FMEOException>(() => multi.AppendPart(null));
            multi.AppendPart(tools.CreatePoint());
            // With a single part only index 0 is valid.
            FMEOException outOfRange = Assert.Throws<FMEOException>(() => multi.GetPartAt(1));
            Assert.Contains("out of range", outOfRange.FmeErrorMessage);
            // Each null-argument error message ends with the name of the failing method.
            Assert.EndsWith(" CreateSimpleAreaByCurve", Assert.Throws<FMEOException>(() => tools.CreateSimpleAreaByCurve(null)).FmeErrorMessage);
            Assert.EndsWith(" CreateTextByLocation", Assert.Throws<FMEOException>(() => tools.CreateTextByLocation(null, "a", 1, 0)).FmeErrorMessage);
            Assert.EndsWith(" ExtendToPointXY", Assert.Throws<FMEOException>(() => tools.ExtendToPointXY(null, 1, 2)).FmeErrorMessage);
            Assert.EndsWith(" GetFormatInfoEx", Assert.Throws<FMEOException>(() => session.CreateDialog().GetFormatInfoEx("GEOJSON", null)).FmeErrorMessage);
            IFMEOAggregate aggregate = tools.CreateAggregate();
            // An aggregate may not be appended to itself.
            Assert.Throws<FMEOException>(() => aggregate.AppendPart(aggregate));
            // The failed append leaves the aggregate empty.
            Assert.Equal(0, tools.GetPartCount(aggregate, true, false, false));
            aggregate.AppendPart(tools.CreateAggregate());
            // Appending the outer aggregate to its own child would form a cycle, so it throws too.
            Assert.Throws<FMEOException>(() => ((IFMEOAggregate)aggregate.GetPartAt(0)).AppendPart(aggregate));
            session.Dispose();
        }
    }
}
