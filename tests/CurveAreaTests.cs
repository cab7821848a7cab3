/*
 * Exercises the FMEObjects geometry tools through xUnit: lines with measures and snipping, arcs
 * built several ways, paths, polygons, donuts and ellipses, tool-level copy, close, extend and
 * refine, and curve and area visitors. Each test opens its own session, takes the geometry tools
 * from it, builds and checks geometry, and disposes the session last. The helpers Square, Length
 * and Point are shared by every test. Length strokes any curve into a line, so arc lengths are
 * compared against a vertex approximation with a limited number of decimal digits.
 */
using System;
using System.Collections.Generic;
using Safe.FMEObjects;
using Xunit;

namespace FMEObjectsDotNet.Tests
{
    public class CurveAreaTests
    {
        /// <summary>
        /// Builds an open four-vertex line running counterclockwise, whose lower-left corner lies
        /// on the diagonal because both X and Y start at x0. For example, Square(tools, 1, 2) gives
        /// (1,1), (3,1), (3,3), (1,3). The first vertex is not repeated at the end, which is why
        /// the first test appends (0,0) to close the line.
        /// </summary>
        private static IFMEOLine Square(IFMEOGeometryTools tools, double x0, double size)
        {
            double x1 = x0 + size;
            return tools.CreateLineXY(4, new[] { x0, x1, x1, x0 }, new[] { x0, x0, x1, x1 });
        }

        /// <summary>
        /// Gets a length by converting the curve to a line, so arcs become vertices, and summing
        /// the straight XY distances between consecutive vertices. Z is ignored, and a line with
        /// fewer than two vertices gives 0.
        /// </summary>
        private static double Length(IFMEOGeometryTools tools, IFMEOCurve curve)
        {
            IFMEOLine line = tools.ConvertToLine(curve);
            // Both arrays must be sized to the vertex count before GetPointsXY fills them.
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
            // A 4 by 4 square is open with four vertices; appending (0,0) repeats the first
            // vertex, giving five vertices and a closed line.
            IFMEOLine line = Square(tools, 0, 4);
            line.AppendPointXY(0, 0);
            Assert.Equal(5, line.NoOfPoints);
            Assert.True(line.IsClosed2D());
            FMEOCoord2D corner = new FMEOCoord2D();
            // Index 2 is the third vertex, the corner opposite the origin.
            line.GetPointAt2D(2, corner);
            Assert.Equal((4.0, 4.0), (corner.X, corner.Y));
            // Giving this vertex a Z of 1 is read back through the 3D accessor below.
            line.SetPointAtXYZ(2, 5, 5, 1);
            FMEOCoord3D coords = new FMEOCoord3D();
            line.GetPointAt3D(2, coords);
            Assert.Equal((5.0, 5.0, 1.0), (coords.X, coords.Y, coords.Z));
            // Each measure needs one value per vertex, so both arrays have five values here.
            line.SetDefaultMeasure(new double[] { 0, 1, 2, 3, 4 });
            line.SetNamedMeasure("time", new double[] { 9, 8, 7, 6, 5 });
            double[] values = new double[5];
            line.GetNamedMeasureValues("time", values);
            Assert.Equal(new double[] { 9, 8, 7, 6, 5 }, values);
            line.RemoveNamedMeasure("time");
            // After its removal, reading the named measure throws instead of returning stale
            // values.
            Assert.Throws<FMEOException>(() => line.GetNamedMeasureValues("time", values));
            // Dropping the closing vertex also drops its measure value, so the first four default
            // measures stay 0 to 3. The removed point is returned and disposed at the end.
            IFMEOPoint removed = line.RemovePointAt(4);
            Assert.Equal(4, line.NoOfPoints);
            line.GetDefaultMeasureValues(values);
            Assert.Equal(3.0, values[3]);
            Assert.True(tools.ConvertToLine(line).DefaultMeasureExists());
            // Replaces every vertex with (0,0), (10,0), (20,0); as asserted, the default measure
            // does not survive the reset.
            line.ResetXYZ(3, new double[] { 0, 10, 20 }, new double[] { 0, 0, 0 }, null, false);
            Assert.False(line.DefaultMeasureExists());
            // Percentage snip on a line of length 20: 25% is X 5 and 75% is X 15, and the interior
            // vertex at 10 is kept, giving 5, 10, 15.
            line.Snip(FMEOSnipMeasureType.SnipPercentage, false, 25, 75);
            double[] xs = new double[3], ys = new double[3];
            line.GetPointsXY(xs, ys);
            Assert.Equal(new double[] { 5, 10, 15 }, xs);
            line.Snip(FMEOSnipMeasureType.SnipDistance, false, 8, 2);
            line.GetPointsXY(xs, ys);
            Assert.Equal(new double[] { 13, 10, 7 }, xs);
            // The snip points lie off the line. (12,1) lands at X 12 and (9,0) at X 9, and the 13
            // to 7 direction is kept.
            line.SnipByPoints(Point(tools, 12, 1), Point(tools, 9, 0));
            line.GetPointsXY(xs, ys);
            Assert.Equal(new double[] { 12, 10, 9 }, xs);
            removed.Dispose();
            line.Dispose();
            session.Dispose();
        }

        [Fact]
        public void ArcsByCentreThreePointsBulgeAndRadius()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // Centre (0,0), no rotation, both radii 10, start angle 0, sweep 90: a
            // counterclockwise quarter circle from (10,0) to (0,10).
            IFMEOArc quarter = tools.CreateArcByCenterPoint(Point(tools, 0, 0), 0, 10, 10, 0, 90);
            IFMEOPoint end = Point(tools, 0, 0);
            quarter.GetEndPoint(end);
            Assert.Equal(0, end.X, 9);
            Assert.Equal(10, end.Y, 9);
            // Quarter circumference is 2·π·10/4 = 5π, checked to three digits because Length
            // measures the stroked vertices.
            Assert.Equal(Math.PI * 5, Length(tools, quarter), 3);
            // For a 90 degree sweep the bulge equals tan(90/4 degrees), that is tan(π/8).
            Assert.Equal(Math.Tan(Math.PI / 8), quarter.Bulge, 9);
            // The copy is mirrored so the original quarter arc stays unchanged. The midpoint at 45
            // degrees, (5√2, 5√2), becomes (−5√2, 5√2), so Y is unchanged.
            IFMEOArc mirrored = tools.CreateArcCopy(quarter);
            mirrored.Scale(-1, 1, 1);
            Assert.Equal(5 * Math.Sqrt(2), mirrored.MidPoint.Y, 9);
            // The second argument rotates the arc 45 degrees, so it runs from 45 to 135 degrees.
            // The end (−5√2, 5√2) becomes (−10√2, 5√2) after doubling X, which the next two
            // asserts check.
            IFMEOArc stretched = tools.CreateArcByCenterPoint(Point(tools, 0, 0), 45, 10, 10, 0, 90);
            stretched.Scale(2, 1, 1);
            stretched.GetEndPoint(end);
            Assert.Equal(-10 * Math.Sqrt(2), end.X, 9);
            Assert.Equal(5 * Math.Sqrt(2), end.Y, 9);
            // Passing through (0,−10) on the way from (10,0) to (−10,0) makes this arc clockwise,
            // reported as a sweep of −180 with radius 10.
            IFMEOArc half = tools.CreateArcBy3Points(Point(tools, 10, 0), Point(tools, 0, -10), Point(tools, -10, 0));
            Assert.True(half.IsCW());
            Assert.Equal((10.0, -180.0), (half.PrimaryRadius, half.SweepAngle));
            Assert.Equal(FMEOArcType.ArcBy3Points, half.OptimalArcTypeRetrieval);
            // A bulge of 1 across the 20-unit chord is a half circle whose midpoint is at (0,10).
            IFMEOArc bulge = tools.CreateArcByBulge(Point(tools, 10, 0), Point(tools, -10, 0), 1);
            Assert.Equal(10, bulge.MidPoint.Y, 9);
            // A radius of 10 on a chord of length 20 can only be a half circle, so the sweep is
            // 180.
            IFMEOArc byRadius = tools.CreateArcByRadius(Point(tools, 10, 0), Point(tools, -10, 0), 10, true);
            Assert.Equal(180, byRadius.SweepAngle, 9);
            IFMEOPath halves = byRadius.BisectArc();
            Assert.Equal(2u, halves.NumSegments());
            // A fresh quarter arc with measures 0 to 90 is cut at its 45 degree point. The XML
            // then holds the measures 0, 22.5 and 45 for the start, midpoint and new end.
            IFMEOArc snipped = tools.CreateArcByCenterPoint(Point(tools, 0, 0), 0, 10, 10, 0, 90);
            snipped.SetDefaultMeasure(0, 90);
            snipped.SnipByPoints(Point(tools, 10, 0), Point(tools, 5 * Math.Sqrt(2), 5 * Math.Sqrt(2)));
            Assert.Equal(45, snipped.SweepAngle, 9);
            Assert.Contains("<item>0</item><item>22.5</item><item>45</item>", tools.CreateXMLFromGeometry(snipped));
            // Changes the sweep of the half circle from 180 to 90 in place.
            tools.SetArcSweepAngle(byRadius, 90);
            Assert.Equal(90, byRadius.SweepAngle);
            // This variant also takes explicit start and end points. Shrinking its sweep to 45
            // moves the end to 45 degrees, Y = 10·sin 45° = 5√2.
            IFMEOArc withEnds = tools.CreateArcByCenterPointSE(Point(tools, 0, 0), 0, 10, 10, 0, 90, Point(tools, 10, 0), Point(tools, 0, 10));
            tools.SetArcSweepAngle(withEnds, 45);
            withEnds.GetEndPoint(end);
            Assert.Equal(5 * Math.Sqrt(2), end.Y, 9);
            // Rotating about a point other than the centre must keep the arc circular.
            IFMEOArc turned = tools.CreateArcByCenterPoint(Point(tools, 3, 4), 0, 10, 10, 0, 90);
            turned.Rotate2D(Point(tools, 1, 1), 45);
            Assert.True(turned.IsCircular());
            turned.ConvertToArcByBulge();
            // A counterclockwise half circle whose Z rises 0, 5, 10 at start, middle and end. The
            // end of the second bisected half keeps Z 10.
            IFMEOArc climbing = tools.CreateArcBy3Points(tools.CreatePointXYZ(10, 0, 0), tools.CreatePointXYZ(0, 10, 5), tools.CreatePointXYZ(-10, 0, 10));
            climbing.GetStartPoint(end);
            Assert.Equal(0, end.Z);
            climbing.BisectArc().GetSegmentAt(1).GetEndPoint(end);
            Assert.Equal(10, end.Z);
            // Start Z 0 and end Z 10 given explicitly give a midpoint Z of 5, halfway up.
            Assert.Equal(5, tools.CreateArcByCenterPointSE(tools.CreatePointXYZ(0, 0, 0), 0, 10, 10, 0, 180, tools.CreatePointXYZ(10, 0, 0), tools.CreatePointXYZ(-10, 0, 10)).MidPoint.Z);
            IFMEOLine climbed = climbing.GetAsLine();
            FMEOCoord3D step = new FMEOCoord3D();
            climbed.GetPointAt3D(1, step);
            // The first stroked vertex is expected to have climbed 10/180 of the total rise of 10.
            Assert.Equal(10.0 / 180, step.Z, 9);
            // The half circle is 10π long, so keeping distance 0 to 5π leaves half of it, a 90
            // degree sweep.
            climbing.Snip(FMEOSnipMeasureType.SnipDistance, false, 0, Math.PI * 5);
            Assert.Equal(90, climbing.SweepAngle, 2);
            // An elliptical quarter arc with radii 2 and 1. The 50% snip must halve its stroked
            // length, not merely its angle.
            IFMEOArc elliptic = tools.CreateArcByCenterPoint(Point(tools, 0, 0), 0, 2, 1, 0, 90);
            double whole = Length(tools, elliptic);
            elliptic.Snip(FMEOSnipMeasureType.SnipPercentage, false, 0, 50);
            Assert.Equal(whole / 2, Length(tools, elliptic), 3);
            IFMEOArc overrun = tools.CreateArcByCenterPoint(Point(tools, 0, 0), 0, 10, 10, 0, 90);
            // An end percentage past 100 is cut at the arc end. Keeping 50% onward leaves start 45
            // and sweep 45.
            overrun.Snip(FMEOSnipMeasureType.SnipPercentage, false, 50, 150);
            Assert.Equal((45.0, 45.0), (overrun.StartAngle, overrun.SweepAngle));
            // Three collinear points define no circle, and the exception message names the reason.
            FMEOException error = Assert.Throws<FMEOException>(() => tools.CreateArcBy3Points(Point(tools, 0, 0), Point(tools, 1, 1), Point(tools, 2, 2)));
            Assert.Contains("collinear", error.FmeErrorMessage);
            session.Dispose();
        }

        [Fact]
        public void PathsOfLinesAndArcs()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOPath path = tools.CreatePath();
            // The line runs from (20,0) to (10,0), which is where the following arc starts, so the
            // segments join end to start.
            path.AppendSegment(tools.CreateLineXY(2, new double[] { 20, 10 }, new double[] { 0, 0 }));
            path.AppendSegment(tools.CreateArcByCenterPoint(Point(tools, 0, 0), 0, 10, 10, 0, 90));
            Assert.Equal(2u, path.NumSegments());
            // Appending keeps the arc as an arc segment rather than converting it to a line.
            Assert.IsAssignableFrom<IFMEOArc>(path.GetSegmentAt(1));
            IFMEOSegmentIterator iterator = path.GetIterator();
            int segments = 0;
            // The iterator starts before the first segment, so each Next must succeed before
            // GetPart is used.
            while (iterator.Next()) { Assert.NotNull(iterator.GetPart()); segments++; }
            Assert.Equal(2, segments);
            IFMEOPoint end = Point(tools, 0, 0);
            path.GetEndPoint(end);
            Assert.Equal(10, end.Y, 9);
            // 10 for the line plus 5π for the quarter arc, to three digits because the arc is
            // stroked.
            Assert.Equal(10 + Math.PI * 5, Length(tools, path.GetAsLine()), 3);
            // Appends a zero-length line at (0,10). The check after RemoveDuplicates confirms that
            // the arc at index 1 is still an arc.
            path.AppendSegment(tools.CreateLineXY(2, new double[] { 0, 0 }, new double[] { 10, 10 }));
            path.RemoveDuplicates(false);
            Assert.IsAssignableFrom<IFMEOArc>(path.GetSegmentAt(1));
            IFMEOPath lifted = tools.CreatePath();
            lifted.AppendSegment(tools.CreateLineXYZ(2, new double[] { 0, 1 }, new double[] { 0, 0 }, new double[] { 5, 6 }));
            Assert.True(lifted.Is3D());
            IFMEOPath closed = tools.CreatePath();
            // Start angle 90 with sweep 90 runs from (0,10) to (−10,0). The line then returns from
            // (−10,0) to (0,10), closing the path.
            closed.AppendSegment(tools.CreateArcByCenterPoint(Point(tools, 0, 0), 0, 10, 10, 90, 90));
            closed.AppendSegment(tools.CreateLineXY(2, new double[] { -10, 0 }, new double[] { 0, 10 }));
            Assert.True(closed.IsClosed2D());
            // The iterator is disposed before the path it walks.
            iterator.Dispose();
            path.Dispose();
            session.Dispose();
        }

        [Fact]
        public void PolygonsEllipsesAndDonuts()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // The boundary may be an open line; the 4 by 4 square has area 16.
            IFMEOPolygon polygon = tools.CreatePolygonByCurve(Square(tools, 0, 4));
            Assert.Equal(16, polygon.GetArea());
            // A 1 by 1 square at coordinates near 500000 and 5000000 must still give area 1 to six
            // digits.
            Assert.Equal(1, tools.CreatePolygonByCurve(tools.CreateLineXY(5, new[] { 500000.1, 500001.1, 500001.1, 500000.1, 500000.1 }, new[] { 5000000.1, 5000000.1, 5000001.1, 5000001.1, 5000000.1 })).GetArea(), 6);
            // The square runs counterclockwise, so it is convex, planar with zero tolerance and
            // oriented by the right-hand rule.
            Assert.True(polygon.IsConvex() && polygon.IsPlanar(0) && polygon.IsOriented(FMEOOrientationRule.RightHandRule));
            polygon.Orient(FMEOOrientationRule.LeftHandRule);
            Assert.False(polygon.IsOriented(FMEOOrientationRule.RightHandRule));
            // With normal (0,0,1) and every vertex at Z 0, the plane offset D is expected to be 0.
            Assert.Equal(0, polygon.CalculateD(0, new FMEOCoord3D(0, 0, 1)));
            // The vertex (2,1) dents the shape inward between (0,0) and (4,0), so it is not
            // convex.
            Assert.False(tools.CreatePolygonByCurve(tools.CreateLineXY(5, new double[] { 2, 4, 4, 0, 0 }, new double[] { 1, 0, 4, 4, 0 })).IsConvex());
            IFMEOMultiArea wall = tools.CreateMultiArea();
            // new double[4] makes every X zero, so both parts stand in the plane X = 0 and the
            // multi-area counts as planar.
            wall.AppendPart(tools.CreatePolygonByCurve(tools.CreateLineXYZ(4, new double[4], new double[] { 0, 1, 1, 0 }, new double[] { 0, 0, 1, 1 })));
            wall.AppendPart(tools.CreatePolygonByCurve(tools.CreateLineXYZ(4, new double[4], new double[] { 2, 2, 3, 3 }, new double[] { 0, 1, 1, 0 })));
            Assert.True(wall.IsPlanar(1e-9));
            IFMEOPolygon raised = tools.CreatePolygonByCurve(Square(tools, 0, 1));
            // Replacing the boundary with a line at Z 5 makes the polygon 3D.
            raised.BoundaryAsCurve = tools.CreateLineXYZ(4, new double[] { 1, 2, 2, 1 }, new double[] { 1, 1, 2, 2 }, new double[] { 5, 5, 5, 5 });
            Assert.True(raised.Is3D());
            IFMEODonut donut = tools.CreateDonutBySimpleArea(polygon);
            // The hole is Square(1,2), from (1,1) to (3,3), with area 4, so the donut has 16 − 4 =
            // 12.
            donut.AddInnerBoundaryAsCurve(Square(tools, 1, 2));
            Assert.Equal(12, donut.GetArea());
            Assert.Equal(1, donut.NoOfInnerBoundaries);
            // One inner boundary with Z is enough to make the whole donut 3D. It is removed again
            // on the next line.
            donut.AddInnerBoundaryAsCurve(tools.CreateLineXYZ(4, new double[] { 1, 2, 2, 1 }, new double[] { 1, 1, 2, 2 }, new double[] { 5, 5, 5, 5 }));
            Assert.True(donut.Is3D());
            donut.RemoveLastInnerBoundaryAsCurve();
            Assert.IsAssignableFrom<IFMEOPolygon>(donut.GetInnerBoundaryAsSimpleAreaAt(0));
            IFMEOSimpleAreaIterator inners = donut.GetIterator();
            Assert.True(inners.Next());
            Assert.False(inners.Next());
            // Only index 0 exists, so index 1 throws rather than returning null.
            Assert.Throws<FMEOException>(() => donut.GetInnerBoundaryAsCurveAt(1));
            IFMEOCurve hole = donut.RemoveLastInnerBoundaryAsCurve();
            Assert.Equal(4, ((IFMEOLine)hole).NoOfPoints);
            // With no holes left, removing one more returns null instead of throwing.
            Assert.Null(donut.RemoveLastInnerBoundaryAsSimpleArea());
            IFMEOLine measured = Square(tools, 1, 1);
            measured.SetNamedMeasure("depth", new double[] { 1, 2, 3, 4 });
            donut.AddInnerBoundaryAsCurve(measured);
            // A measure carried by an inner boundary is reported by the donut.
            Assert.True(donut.MeasureExists("depth"));
            donut.ClearMeasures();
            Assert.DoesNotContain("depth", tools.CreateXMLFromGeometry(donut));
            IFMEOEllipse ellipse = tools.CreateEllipseByCenterPoint(Point(tools, 0, 0), 3, 2, 0, FMEOOrientationRule.RightHandRule);
            // Ellipse area is π·3·2 = 6π.
            Assert.Equal(Math.PI * 6, ellipse.GetArea(), 9);
            // Making both radii 3 turns it into a circle: a full 360 degree boundary with
            // circumference 6π, checked to two digits because it is stroked.
            ellipse.SecondaryRadius = 3;
            Assert.Equal(360, ellipse.GetBoundaryAsArc().SweepAngle);
            Assert.Equal(Math.PI * 6, Length(tools, ellipse.GetAsLine()), 2);
            // A boundary centred at Z 5 makes the ellipse 3D.
            ellipse.SetBoundary(tools.CreateArcByCenterPoint(tools.CreatePointXYZ(0, 0, 5), 0, 2, 1, 0, 360));
            Assert.True(ellipse.Is3D());
            inners.Dispose();
            donut.Dispose();
            session.Dispose();
        }

        [Fact]
        public void FullTurnArcsAndEllipsesAreClosed()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // A 360 degree arc and a rotated ellipse, once stroked, must both end where they
            // start.
            Assert.True(tools.CreateArcByCenterPoint(Point(tools, 0, 0), 0, 2, 2, 0, 360).IsClosed2D());
            Assert.True(tools.CreateEllipseByCenterPoint(Point(tools, 0, 0), 3, 2, 30, FMEOOrientationRule.RightHandRule).GetAsLine().IsClosed2D());
            session.Dispose();
        }

        [Fact]
        public void ToolsCopyCloseExtendAndRefine()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOLine open = tools.CreateLineXY(3, new double[] { 0, 4, 4 }, new double[] { 0, 0, 4 });
            // CloseCurve returns a new closed curve and leaves its input open.
            IFMEOCurve closed = tools.CloseCurve(open);
            Assert.True(closed.IsClosed2D() && !open.IsClosed2D());
            Assert.Equal(3, ((IFMEOLine)tools.CreateCurveCopy(open)).NoOfPoints);
            // Reaching (4,5) adds 1 to the original 4 + 4, giving 9.
            Assert.Equal(9, Length(tools, tools.ExtendToPointXY(open, 4, 5)));
            IFMEOLine far = tools.CreateLineXY(2, new double[] { 10, 10 }, new double[] { 0, 10 });
            // The extended curve measures 14, which is 6 more than the original 8.
            Assert.Equal(14, Length(tools, tools.ExtendToCurve(open, far)), 9);
            IFMEOPath path = tools.CreatePath();
            path.AppendSegment(tools.CreateLineXY(2, new double[] { 0, 1 }, new double[] { 0, 0 }));
            path.AppendSegment(tools.CreateLineXY(2, new double[] { 1, 2 }, new double[] { 0, 0 }));
            // The flags are combined bitwise. The two touching collinear lines merge into one line
            // with the shared vertex kept once, leaving three vertices.
            IFMEOCurve refined = tools.RefineCurve(path, (uint)(FMEORefineGeometry.Path_ConcatLines | FMEORefineGeometry.Path_ExtractSingleLines));
            Assert.Equal(3, ((IFMEOLine)refined).NoOfPoints);
            IFMEOLine lifted = tools.CreateLineXYZ(3, new double[] { 0, 4, 0 }, new double[] { 0, 0, 0 }, new double[] { 0, 0, 2 });
            // In this mode closing the 3D line adds a fourth vertex.
            Assert.Equal(4, ((IFMEOLine)tools.CloseCurve3D(lifted, FMEOCloseCurve3D.Extend_Mode)).NoOfPoints);
            // A quarter arc of radius 1 closed into an ellipse is a full unit circle, and the area
            // copy keeps area π.
            IFMEOEllipse ellipse = tools.CreateEllipseByArc(tools.CloseArcAsEllipse(tools.CreateArcByCenterPoint(Point(tools, 0, 0), 0, 1, 1, 0, 90)));
            Assert.Equal(Math.PI, tools.CreateAreaCopy(ellipse).GetArea(), 9);
            IFMEODonut donut = tools.CreateDonutByCurve(Square(tools, 0, 4));
            // A donut with no holes standardizes to a plain polygon.
            Assert.IsAssignableFrom<IFMEOPolygon>(tools.RefineArea(donut, (uint)FMEORefineGeometry.Area_Standardize));
            IFMEOAggregate aggregate = tools.CreateAggregate();
            aggregate.AppendPart(tools.CreatePointXY(1, 2));
            // Stroking arcs leaves an aggregate holding a single point as an aggregate, while
            // extracting singletons returns the point itself.
            Assert.Equal(FMEOGeometryClass.IFMEOAggregate, tools.RefineGeometry(aggregate, (uint)FMEORefineGeometry.Arc_Stroke).GeometryClass);
            Assert.Equal(FMEOGeometryClass.IFMEOPoint, tools.RefineGeometry(aggregate, (uint)FMEORefineGeometry.AggOrMulti_ExtractSingletons).GeometryClass);
            aggregate.AppendPart(tools.CreatePointXY(3, 4));
            // Two points are homogeneous, so they convert to a multipoint with two parts.
            Assert.Equal(2, ((IFMEOMultiPoint)tools.RefineGeometry(aggregate, (uint)FMEORefineGeometry.Agg_ConvertHomogenousToMulti)).NoOfParts);
            session.Dispose();
        }

        /// <summary>
        /// Records which visitor method ran, so a test can check the order of dispatch.
        /// </summary>
        private sealed class Visitor : IFMEOCurveVisitor, IFMEOSegmentVisitor, IFMEOAreaVisitor, IFMEOSimpleAreaVisitor
        {
            /// <summary>
            /// Entries are appended in call order; the test compares the whole list.
            /// </summary>
            public readonly List<string> Seen = new List<string>();
            /// <summary>
            /// Starts at 1. The test sets it to 2 and then expects the area visit to throw.
            /// </summary>
            public int Version { get; set; } = 1;
            public void VisitArc(IFMEOArc arc) => Seen.Add("arc");
            public void VisitLine(IFMEOLine line) => Seen.Add("line");
            public void VisitPath(IFMEOPath path) => Seen.Add("path");
            /// <summary>
            /// Explicit implementation is required because the curve visitor's VisitArc and
            /// VisitLine have the same parameters but return void.
            /// </summary>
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
            // A plain line calls VisitLine on the curve visitor and, as a segment, VisitLine on
            // the segment visitor.
            line.AcceptCurveVisitor(visitor);
            line.AcceptSegmentVisitor(visitor);
            // Even an empty path is dispatched to VisitPath.
            tools.CreatePath().AcceptCurveVisitor(visitor);
            // The polygon is built from a copy, while the original line goes to the donut below.
            IFMEOPolygon polygon = tools.CreatePolygonByCurve(tools.CreateLineCopy(line));
            polygon.AcceptSimpleAreaVisitor(visitor);
            tools.CreateDonutByCurve(line).AcceptAreaVisitor(visitor);
            Assert.Equal(new[] { "line", "segment line", "path", "polygon", "donut" }, visitor.Seen);
            visitor.Version = 2;
            // The same visitor with Version 2 makes the area visit throw.
            Assert.Throws<FMEOException>(() => polygon.AcceptAreaVisitor(visitor));
            session.Dispose();
        }

        [Fact]
        public void EmptyLineHasNoStartPoint()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // A one-vertex line becomes empty after its only vertex is removed. Asking for its
            // start point then throws, with or without a point to fill.
            IFMEOLine empty = tools.CreateLineXY(1, new double[] { 1 }, new double[] { 2 });
            IFMEOPoint point = empty.RemovePointAt(0);
            Assert.Throws<FMEOException>(() => empty.GetStartPoint(point));
            Assert.Throws<FMEOException>(() => empty.GetStartPoint(null));
            empty.Dispose();
            session.Dispose();
        }
    }
}
