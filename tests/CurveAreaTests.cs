using System;
using System.Collections.Generic;
using Safe.FMEObjects;
using Xunit;

namespace FMEObjectsDotNet.Tests
{
    public class CurveAreaTests
    {
        private static IFMEOLine Square(IFMEOGeometryTools tools, double x0, double size)
        {
            double x1 = x0 + size;
            return tools.CreateLineXY(4, new[] { x0, x1, x1, x0 }, new[] { x0, x0, x1, x1 });
        }

        private static double Length(IFMEOGeometryTools tools, IFMEOCurve curve)
        {
            IFMEOLine line = tools.ConvertToLine(curve);
            double[] x = new double[line.NoOfPoints], y = new double[line.NoOfPoints];
            line.GetPointsXY(x, y);
            double length = 0;
            for (int i = 1; i < x.Length; i++) length += Math.Sqrt((x[i] - x[i - 1]) * (x[i] - x[i - 1]) + (y[i] - y[i - 1]) * (y[i] - y[i - 1]));
            return length;
        }

        private static IFMEOPoint Point(IFMEOGeometryTools tools, double x, double y) => tools.CreatePointXY(x, y);

        [Fact]
        public void LinesHoldPointsAndMeasures()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOLine line = Square(tools, 0, 4);
            line.AppendPointXY(0, 0);
            Assert.Equal(5, line.NoOfPoints);
            Assert.True(line.IsClosed2D());
            FMEOCoord2D corner = new FMEOCoord2D();
            line.GetPointAt2D(2, corner);
            Assert.Equal((4.0, 4.0), (corner.X, corner.Y));
            line.SetPointAtXYZ(2, 5, 5, 1);
            FMEOCoord3D coords = new FMEOCoord3D();
            line.GetPointAt3D(2, coords);
            Assert.Equal((5.0, 5.0, 1.0), (coords.X, coords.Y, coords.Z));
            line.SetDefaultMeasure(new double[] { 0, 1, 2, 3, 4 });
            line.SetNamedMeasure("time", new double[] { 9, 8, 7, 6, 5 });
            double[] values = new double[5];
            line.GetNamedMeasureValues("time", values);
            Assert.Equal(new double[] { 9, 8, 7, 6, 5 }, values);
            line.RemoveNamedMeasure("time");
            Assert.Throws<FMEOException>(() => line.GetNamedMeasureValues("time", values));
            IFMEOPoint removed = line.RemovePointAt(4);
            Assert.Equal(4, line.NoOfPoints);
            line.GetDefaultMeasureValues(values);
            Assert.Equal(3.0, values[3]);
            line.ResetXYZ(3, new double[] { 0, 10, 20 }, new double[] { 0, 0, 0 }, null, false);
            line.Snip(FMEOSnipMeasureType.SnipPercentage, false, 25, 75);
            double[] xs = new double[3], ys = new double[3];
            line.GetPointsXY(xs, ys);
            Assert.Equal(new double[] { 5, 10, 15 }, xs);
            removed.Dispose();
            line.Dispose();
            session.Dispose();
        }

        private sealed class Visitor : IFMEOCurveVisitor, IFMEOSegmentVisitor, IFMEOAreaVisitor, IFMEOSimpleAreaVisitor
        {
            public readonly List<string> Seen = new List<string>();
            public int Version { get; set; } = 1;
            public void VisitArc(IFMEOArc arc) => Seen.Add("arc");
            public void VisitLine(IFMEOLine line) => Seen.Add("line");
            public void VisitPath(IFMEOPath path) => Seen.Add("path");
            bool IFMEOSegmentVisitor.VisitArc(IFMEOArc arc) { Seen.Add("segment arc"); return true; }
            bool IFMEOSegmentVisitor.VisitLine(IFMEOLine line) { Seen.Add("segment line"); return true; }
            public bool VisitDonut(IFMEODonut donut) { Seen.Add("donut"); return true; }
            public bool VisitEllipse(IFMEOEllipse ellipse) { Seen.Add("ellipse"); return true; }
            public bool VisitPolygon(IFMEOPolygon polygon) { Seen.Add("polygon"); return true; }
        }

        [Fact]
        public void VisitorsSeeEachKind()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            Visitor visitor = new Visitor();
            IFMEOLine line = Square(tools, 0, 1);
            line.AcceptCurveVisitor(visitor);
            line.AcceptSegmentVisitor(visitor);
            tools.CreatePath().AcceptCurveVisitor(visitor);
            IFMEOPolygon polygon = tools.CreatePolygonByCurve(tools.CreateLineCopy(line));
            polygon.AcceptSimpleAreaVisitor(visitor);
            tools.CreateDonutByCurve(line).AcceptAreaVisitor(visitor);
            Assert.Equal(new[] { "line", "segment line", "path", "polygon", "donut" }, visitor.Seen);
            visitor.Version = 2;
            Assert.Throws<FMEOException>(() => polygon.AcceptAreaVisitor(visitor));
            session.Dispose();
        }

        [Fact]
        public void EmptyLineHasNoStartPoint()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOLine empty = tools.CreateLineXY(1, new double[] { 1 }, new double[] { 2 });
            IFMEOPoint point = empty.RemovePointAt(0);
            Assert.Throws<FMEOException>(() => empty.GetStartPoint(point));
            Assert.Throws<FMEOException>(() => empty.GetStartPoint(null));
            empty.Dispose();
            session.Dispose();
        }
    }
}
