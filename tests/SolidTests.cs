/*
 * Exercises the solid geometries made by the geometry tools: boxes with and without a
 * transformation matrix, extrusions, boundary-representation solids, composite, CSG and multi
 * solids, their copies, bounds, areas, reprojection and visitor dispatch. Bounds flattens an
 * envelope into min x, y, z then max x, y, z so arrays can be compared. Square gives a unit face
 * at z 0. Tolerance compares doubles within 1e-9. Invalid input, such as a minimum above a maximum
 * or a zero extrusion vector, must throw and leave the object unchanged.
 */
using System.Collections.Generic;
using System.Reflection;
using Safe.FMEObjects;
using Xunit;

namespace FMEObjectsDotNet.Tests
{
    public class SolidTests
    {
        /// <summary>A visitor of any kind that records the Visit calls it gets.</summary>
        public class RecordingVisitor : DispatchProxy
        {
            /// <summary>
            /// Calls grows in call order. Tests read it by casting the proxy back to this class
            /// through object.
            /// </summary>
            public List<string> Calls = new List<string>();
            /// <summary>
            /// Every interface call arrives here. The Version getter is answered with 1 and is not
            /// recorded. Every other call is recorded by name and returns true as its result.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                if (method.Name == "get_Version") return 1;
                Calls.Add(method.Name);
                return true;
            }
        }

        private class Tolerance : IEqualityComparer<double>
        {
            /// <summary>
            /// GetHashCode is constant, so hashing never separates two values that Equals would
            /// treat as equal.
            /// </summary>
            public bool Equals(double a, double b) => System.Math.Abs(a - b) < 1e-9;
            public int GetHashCode(double d) => 0;
        }

        [Fact]
        public void BoxGivesItsLocalCornersSizeCentreAndMatrix()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // This box runs from (0,0,0) to (2,3,4). Its size is 2, 3, 4, its area is 2·(2·3 + 2·4
            // + 3·4) = 52, and its centre z is 2.
            IFMEOBox box = tools.CreateBoxXYZ(0, 0, 0, 2, 3, 4);
            Assert.Equal(new double[] { 2, 3, 4 }, box.LocalSize);
            Assert.Equal(new double[] { 0, 0, 0, 2, 3, 4 }, Bounds(tools, box));
            Assert.Equal(52, box.GetArea());
            Assert.Equal(2, box.CenterPointXYZ.Z);
            Assert.False(box.HasTransformationMatrix());
            // Moving the local maximum out to x 4 makes the x extent 4, which LocalLength then
            // reports.
            box.LocalMaxPointXYZ = new FMEOCoord3D(4, 3, 4);
            Assert.Equal(4, box.LocalLength);
            // The last column of this 3 by 4 matrix is the translation. The 2-unit box's centre x
            // of 1 moves to 11, while its local corners keep their untransformed values.
            IFMEOBox moved = tools.CreateBoxXYZWithTransformationMatrix(0, 0, 0, 2, 2, 2, new double[,] { { 1, 0, 0, 10 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 } });
            Assert.Equal(11, moved.CenterPointXYZ.X);
            Assert.Equal(10, moved.TransformationMatrix[0, 3]);
            Assert.Equal(0, moved.LocalMinPointXYZ.X);
            // The -1 in z mirrors the box. The assert expects the first face of its BRep copy to
            // have normal z 1 after the mirroring.
            IFMEOBox mirrored = tools.CreateBoxXYZWithTransformationMatrix(0, 0, 0, 1, 1, 1, new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, -1 } });
            Assert.Equal(1, ((IFMEOFace)((IFMEOCompositeSurface)mirrored.AsBrepSolidCopy.OuterSurface).GetPartAt(0)).Normal.Z);
            // The copy is a separate object and keeps the transformation matrix.
            IFMEOBox copy = tools.CreateBoxCopy(moved);
            Assert.NotSame(moved, copy);
            Assert.True(copy.HasTransformationMatrix());
            box.Dispose();
            moved.Dispose();
            mirrored.Dispose();
            copy.Dispose();
            session.Dispose();
        }

        [Fact]
        public void BoxWithMinAboveMaxIsRefused()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // A minimum y of 5 above a maximum y of 1 is refused at creation. On an existing box,
            // a failed set of LocalMinPointXYZ leaves the old x of 0 in place.
            Assert.Throws<FMEOException>(() => tools.CreateBoxXYZ(0, 5, 0, 1, 1, 1));
            IFMEOBox box = tools.CreateBox();
            Assert.Throws<FMEOException>(() => box.LocalMinPointXYZ = new FMEOCoord3D(2, 0, 0));
            Assert.Equal(0, box.LocalMinPointXYZ.X);
            box.Dispose();
            session.Dispose();
        }

        private static double[] Bounds(IFMEOGeometryTools tools, IFMEOGeometry geometry)
        {
            // Two new points are filled in by Bounds and then read out in min-then-max order.
            IFMEOPoint min = tools.CreatePoint(), max = tools.CreatePoint();
            geometry.Bounds(min, max);
            return new[] { min.X, min.Y, min.Z, max.X, max.Y, max.Z };
        }

        private static IFMEOFace Square(IFMEOGeometryTools tools)
        {
            // A unit square face in the z 0 plane, given as four corners without repeating the
            // first.
            return tools.CreateFaceXYZ(4, new double[] { 0, 1, 1, 0 }, new double[] { 0, 0, 1, 1 }, new double[] { 0, 0, 0, 0 }, FMEOCloseCurve3D.Extend_Mode);
        }

        [Fact]
        public void ExtrusionOfAFaceGivesItsEndCapAndABRepSolid()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // The unit square is extruded by 10 in z. The end cap's third vertex is (1,1,10), the
            // BRep copy has 6 faces, and both report an area of 2·1 + 4·10 = 42.
            IFMEOExtrusion extrusion = tools.CreateExtrusionByFace(Square(tools), new double[] { 0, 0, 10 });
            Assert.Equal(10, extrusion.ExtrusionVectorXYZ.Z);
            FMEOCoord3D corner = new FMEOCoord3D();
            ((IFMEOLine)((IFMEOPolygon)extrusion.EndCapAsFaceCopy.AsArea).BoundaryAsCurve).GetPointAt3D(2, corner);
            Assert.Equal(new[] { 1.0, 1, 10 }, new[] { corner.X, corner.Y, corner.Z });
            Assert.Equal(6u, ((IFMEOCompositeSurface)extrusion.AsBRepSolidCopy.OuterSurface).NumParts());
            Assert.Equal(new double[] { 42, 42 }, new[] { extrusion.GetArea(), extrusion.AsBRepSolidCopy.GetArea() });
            // A 2 by 3 by 4 box seen as an extrusion has vector z 4. The asserts expect its first
            // two BRep faces to point down and then up, and the third face to point along -y.
            IFMEOExtrusion fromBox = tools.CreateBoxXYZ(0, 0, 0, 2, 3, 4).AsExtrusion;
            Assert.Equal(4, fromBox.ExtrusionVectorXYZ.Z);
            IFMEOCompositeSurface sides = (IFMEOCompositeSurface)fromBox.AsBRepSolidCopy.OuterSurface;
            Assert.Equal(new double[] { -1, 1, -1 }, new[] { ((IFMEOFace)sides.GetPartAt(0)).Normal.Z, ((IFMEOFace)sides.GetPartAt(1)).Normal.Z, ((IFMEOFace)sides.GetPartAt(2)).Normal.Y });
            Assert.Equal(6u, ((IFMEOCompositeSurface)tools.CreateBox().AsBrepSolidCopy.OuterSurface).NumParts());
            Assert.IsAssignableFrom<IFMEOExtrusion>(tools.CreateExtrusionCopy(extrusion));
            extrusion.Dispose();
            fromBox.Dispose();
            session.Dispose();
        }

        [Fact]
        public void ExtrusionOfAFaceWithAHoleHasTheHoleWalls()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // The area is compared with Tolerance because it may carry rounding error. The face at
            // index 6 of the BRep is expected to point along +x.
            IFMEOExtrusion extrusion = tools.CreateExtrusionByFace(SurfaceTests.HoledSquare(tools), new double[] { 0, 0, 2 });
            Assert.Equal(new double[] { 70, 70 }, new[] { extrusion.GetArea(), extrusion.AsBRepSolidCopy.GetArea() }, new Tolerance());
            Assert.Equal(1, ((IFMEOFace)((IFMEOCompositeSurface)extrusion.AsBRepSolidCopy.OuterSurface).GetPartAt(6)).Normal.X);
            session.Dispose();
        }

        [Fact]
        public void ExtrusionByAZeroVectorIsRefused()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // A zero vector is refused both at creation and when set later. After the failed set,
            // the earlier vector z of 1 is still in place.
            Assert.Throws<FMEOException>(() => tools.CreateExtrusionByFace(Square(tools), new double[] { 0, 0, 0 }));
            IFMEOExtrusion extrusion = tools.CreateExtrusionByFace(Square(tools), new double[] { 0, 0, 1 });
            Assert.Throws<FMEOException>(() => extrusion.ExtrusionVectorXYZ = new FMEOCoord3D(0, 0, 0));
            Assert.Equal(1, extrusion.ExtrusionVectorXYZ.Z);
            extrusion.Dispose();
            session.Dispose();
        }

        [Fact]
        public void BRepSolidHoldsAnOuterAndInnerSurfaces()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // A single face is accepted as the outer surface. The iterator walks the outer surface
            // and each inner one, 2 surfaces here. The copy keeps its inner surface after the
            // original's inner surface is removed.
            IFMEOBRepSolid solid = tools.CreateBRepSolidBySurface(Square(tools));
            Assert.IsAssignableFrom<IFMEOFace>(solid.OuterSurface);
            solid.AddInnerSurface(Square(tools));
            Assert.Equal(1, solid.NumInnerSurfaces());
            Assert.IsAssignableFrom<IFMEOFace>(solid.GetInnerSurfaceAt(0));
            Assert.Throws<FMEOException>(() => solid.GetInnerSurfaceAt(1));
            IFMEOSurfaceIterator iterator = solid.GetIterator();
            int walked = 0;
            while (iterator.Next()) walked++;
            Assert.Equal(2, walked);
            iterator.Dispose();
            IFMEOBRepSolid copy = tools.CreateBRepSolidCopy(solid);
            solid.RemoveLastInnerSurface().Dispose();
            Assert.Equal(0, solid.NumInnerSurfaces());
            Assert.Equal(1, copy.NumInnerSurfaces());
            solid.Dispose();
            copy.Dispose();
            session.Dispose();
        }

        [Fact]
        public void CompositeSolidKeepsItsPartsInOrder()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOCompositeSolid composite = tools.CreateCompositeSolid();
            // Parts keep their append order, so index 1 is the 5-unit box. RemoveEndPart takes the
            // last part, so index 1 then throws while the copy still holds 2 parts.
            composite.AppendPart(tools.CreateBox());
            composite.AppendPart(tools.CreateBoxXYZ(0, 0, 0, 5, 5, 5));
            Assert.Equal(2u, composite.NumParts());
            Assert.Equal(5, ((IFMEOBox)composite.GetPartAt(1)).LocalHeight);
            IFMEOSimpleSolidIterator iterator = composite.GetIterator();
            int walked = 0;
            while (iterator.Next()) { Assert.IsAssignableFrom<IFMEOBox>(iterator.GetPart()); walked++; }
            Assert.Equal(2, walked);
            iterator.Dispose();
            IFMEOCompositeSolid copy = tools.CreateCompositeSolidCopy(composite);
            composite.RemoveEndPart().Dispose();
            Assert.Equal(1u, composite.NumParts());
            Assert.Equal(2u, copy.NumParts());
            Assert.Throws<FMEOException>(() => composite.GetPartAt(1));
            composite.Dispose();
            copy.Dispose();
            session.Dispose();
        }

        [Fact]
        public void CSGSolidWalksItsTermsInPreorderAndEvaluates()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // The tree is (box Union 0..2 box) Intersection 1..3 box. Preorder visits the root
            // operator, then the left subtree's operator and its two leaves, then the right leaf:
            // Intersection, Union, left, right, right. Evaluated, the union covers 0..2, and the
            // intersection with 1..3 leaves a cube from 1 to 2, size 1 each way.
            IFMEOCSGSolid csg = tools.CreateCSGSolidBySolidsAndOperator(tools.CreateBox(), FMEOCSGBooleanOperator.Union, tools.CreateBoxXYZ(0, 0, 0, 2, 2, 2));
            csg.AddOperatorAndSolid(FMEOCSGBooleanOperator.Intersection, tools.CreateBoxXYZ(1, 1, 1, 3, 3, 3));
            IFMEOCSGSolidIterator iterator = csg.GetPreorderIterator();
            var walk = new List<string>();
            while (iterator.Next())
            {
                walk.Add(iterator.IsBranch() ? iterator.GetOperator().ToString() : iterator.IsLeftLeaf() ? "left" : iterator.IsRightLeaf() ? "right" : "?");
            }
            Assert.Equal(new[] { "Intersection", "Union", "left", "right", "right" }, walk);
            iterator.Dispose();
            IFMEOMultiSolid primitives = csg.GetPrimitives();
            Assert.Equal(3u, primitives.NumParts());
            IFMEOBox overlap = Assert.IsAssignableFrom<IFMEOBox>(csg.EvaluateCSG());
            Assert.Equal(new double[] { 1, 1, 1 }, overlap.LocalSize);
            // A CSG made of one solid evaluates to that box.
            IFMEOCSGSolid single = tools.CreateCSGSolid(tools.CreateBox());
            Assert.IsAssignableFrom<IFMEOBox>(single.EvaluateCSG());
            // Intersecting the disjoint boxes evaluates to nothing. A union of that with a box
            // still gives a multi solid whose first part is the box.
            IFMEOCSGSolid empty = tools.CreateCSGSolidBySolidsAndOperator(tools.CreateBox(), FMEOCSGBooleanOperator.Intersection, tools.CreateBoxXYZ(5, 5, 5, 6, 6, 6));
            IFMEOMultiSolid kept = (IFMEOMultiSolid)tools.CreateCSGSolidBySolidsAndOperator(empty, FMEOCSGBooleanOperator.Union, tools.CreateBox()).EvaluateCSG();
            Assert.IsAssignableFrom<IFMEOBox>(kept.GetPartAt(0));
            // Adding a solid to itself throws.
            Assert.Throws<FMEOException>(() => single.AddOperatorAndSolid(FMEOCSGBooleanOperator.Union, single));
            // The area 6 is compared to nine decimal places.
            Assert.Equal(6, single.GetArea(), 9);
            Assert.IsAssignableFrom<IFMEOCSGSolid>(tools.CreateSolidCopy(csg));
            // An attribute set on a CSG solid survives CreateCSGSolidCopy.
            csg.SetAttributeString("name", "walls");
            Assert.Equal("walls", tools.CreateCSGSolidCopy(csg).GetAttributeString("name"));
            foreach (System.IDisposable d in new System.IDisposable[] { primitives, overlap, single, csg }) d.Dispose();
            session.Dispose();
        }

        [Fact]
        public void CSGSolidBoundsAreThoseOfItsEvaluation()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // Bounds come from the evaluated result. The intersection of 0..2 and 1..3 spans 1..2,
            // while the difference still spans 0..2.
            IFMEOCSGSolid intersection = tools.CreateCSGSolidBySolidsAndOperator(tools.CreateBoxXYZ(0, 0, 0, 2, 2, 2), FMEOCSGBooleanOperator.Intersection, tools.CreateBoxXYZ(1, 1, 1, 3, 3, 3));
            IFMEOCSGSolid difference = tools.CreateCSGSolidBySolidsAndOperator(tools.CreateBoxXYZ(0, 0, 0, 2, 2, 2), FMEOCSGBooleanOperator.Difference, tools.CreateBoxXYZ(1, 1, 1, 3, 3, 3));
            Assert.Equal(new double[] { 1, 1, 1, 2, 2, 2 }, Bounds(tools, intersection));
            Assert.Equal(new double[] { 0, 0, 0, 2, 2, 2 }, Bounds(tools, difference));
            session.Dispose();
        }

        [Fact]
        public void MultiSolidHoldsSolidsAndGivesTheirWireframe()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOMultiSolid multi = tools.CreateMultiSolid();
            multi.AppendPart(tools.CreateBox());
            multi.AppendPart(tools.CreateCompositeSolid());
            // The copy holds the box and the composite, so appending its parts gives 4. Reset
            // restarts iteration from the first part.
            IFMEOMultiSolid more = tools.CreateMultiSolidCopy(multi);
            multi.AppendParts(more);
            Assert.Equal(4u, multi.NumParts());
            IFMEOSolidIterator iterator = multi.GetIterator();
            Assert.True(iterator.Next());
            Assert.IsAssignableFrom<IFMEOBox>(iterator.GetPart());
            iterator.Reset();
            int walked = 0;
            while (iterator.Next()) walked++;
            Assert.Equal(4, walked);
            iterator.Dispose();
            Assert.Equal(12, multi.AsWireframe.NoOfParts);
            IFMEOMultiSolid cut = tools.CreateMultiSolid();
            cut.AppendPart(tools.CreateCSGSolidBySolidsAndOperator(tools.CreateBoxXYZ(0, 0, 0, 2, 2, 2), FMEOCSGBooleanOperator.Difference, tools.CreateBoxXYZ(1, 1, 1, 3, 3, 3)));
            Assert.Equal(6, cut.AsWireframe.NoOfParts);
            // The box from 0 to 1, offset by 10 in x, spans 10..11. Scaling by 2 then gives x
            // 20..22 and y, z 0..2.
            multi.Offset(tools.CreatePointXYZ(10, 0, 0));
            multi.Scale(2, 2, 2);
            Assert.Equal(new double[] { 20, 0, 0, 22, 2, 2 }, Bounds(tools, multi));
            // Rotating 90 degrees about the origin maps (x, y) to (-y, x). So x 20..22 and y 0..2
            // become x -2..0 and y 20..22, with Tolerance absorbing rounding.
            multi.Rotate2D(tools.CreatePointXY(0, 0), 90);
            Assert.Equal(new double[] { -2, 20, 0, 0, 22, 2 }, Bounds(tools, multi), new Tolerance());
            // RemoveLastPart returns the last part, the copied composite. With 3 parts left, index
            // 3 throws.
            Assert.IsAssignableFrom<IFMEOCompositeSolid>(multi.RemoveLastPart());
            Assert.Throws<FMEOException>(() => multi.GetPartAt(3));
            multi.Dispose();
            more.Dispose();
            session.Dispose();
        }

        [Fact]
        public void SolidsReprojectWhereTheyStand()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            const string wgs84 = "GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]";
            // Both coordinate systems are registered by name from OGC WKT text, so features can be
            // tagged and reprojected using those names.
            session.CoordSysManager().SetCoordinateSystemFromOGCDefinition("LL84", wgs84);
            session.CoordSysManager().SetCoordinateSystemFromOGCDefinition("MERCATOR", "PROJCS[\"World Mercator\"," + wgs84 + ",PROJECTION[\"Mercator_1SP\"],PARAMETER[\"central_meridian\",0],PARAMETER[\"scale_factor\",1],PARAMETER[\"false_easting\",0],PARAMETER[\"false_northing\",0],UNIT[\"metre\",1]]");
            IFMEOFeature feature = session.CreateFeature();
            // A small box near 10 E, 60 N is reprojected. The asserts check its projected y bounds
            // within the given tolerances.
            feature.SetGeometry(tools.CreateBoxXYZ(10, 60, 0, 10.01, 60.01, 5));
            feature.CoordinateSystem = "LL84";
            feature.Reproject("MERCATOR");
            Assert.Equal(8362698.5, Bounds(tools, feature.GetGeometry())[1], 50.0);
            Assert.Equal(8364921.5, Bounds(tools, feature.GetGeometry())[4], 1.0);
            IFMEOFace face = tools.CreateFaceXYZ(4, new double[] { 10, 10.01, 10.01, 10 }, new double[] { 60, 60, 60.01, 60.01 }, new double[] { 0, 0, 0, 0 }, FMEOCloseCurve3D.Extend_Mode);
            feature.SetGeometry(tools.CreateExtrusionByFace(face, new double[] { 0, 0.01, 5 }));
            // The tag is reset to LL84 before the second reprojection, because the feature now
            // carries MERCATOR. The extrusion's maximum y includes the 0.01 y component of its
            // vector.
            feature.CoordinateSystem = "LL84";
            feature.Reproject("MERCATOR");
            Assert.Equal(8367145.0, Bounds(tools, feature.GetGeometry())[4], 50.0);
            feature.Dispose();
            session.Dispose();
        }

        [Fact]
        public void SolidsAcceptTheirVisitors()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOBox box = tools.CreateBox();
            // DispatchProxy.Create returns an object that implements the visitor interface and
            // sends all its calls to RecordingVisitor.Invoke.
            IFMEOSimpleSolidVisitor simple = DispatchProxy.Create<IFMEOSimpleSolidVisitor, RecordingVisitor>();
            box.AcceptSimpleSolidVisitor(simple);
            IFMEOGeometryVisitor visitor = DispatchProxy.Create<IFMEOGeometryVisitor, RecordingVisitor>();
            // Each solid makes only the visit call for its own type. The recorded order is
            // VisitBox, VisitMultiSolid, VisitCSGSolid, VisitCompositeSolid, the order in which
            // the solids accepted the visitor.
            box.AcceptGeometryVisitor(visitor);
            tools.CreateMultiSolid().AcceptGeometryVisitor(visitor);
            tools.CreateCSGSolid(tools.CreateBox()).AcceptGeometryVisitor(visitor);
            tools.CreateCompositeSolid().AcceptGeometryVisitor(visitor);
            Assert.Equal(new[] { "VisitBox" }, ((RecordingVisitor)(object)simple).Calls);
            Assert.Equal(new[] { "VisitBox", "VisitMultiSolid", "VisitCSGSolid", "VisitCompositeSolid" }, ((RecordingVisitor)(object)visitor).Calls);
            box.Dispose();
            session.Dispose();
        }
    }
}
