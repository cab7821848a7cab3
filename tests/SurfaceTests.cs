/*
 * Exercises the FMEObjects surface API through a session's geometry tools: faces, composite and
 * multi surfaces, meshes, appearances, library entries, triangulation, double-sided splitting and
 * visitor dispatch. Each test opens its own session, builds geometry with that session's tools,
 * asserts the results and disposes the session as its last step. UnitSquare, HoledSquare and the
 * Shift matrix are shared fixtures, and the expected areas and normals in several tests follow
 * from their coordinates.
 */
using System.Collections.Generic;
using Safe.FMEObjects;
using Xunit;

namespace FMEObjectsDotNet.Tests
{
    public class SurfaceTests
    {
        /// <summary>
        /// A row-major homogeneous matrix whose only non-identity entry is [0,3] = 10, so it moves
        /// x by 10. Tests read back [0,3] to check the matrix was kept, and the mesh bounds check
        /// expects a largest x of 1 + 10 = 11.
        /// </summary>
        private static readonly double[,] Shift = { { 1, 0, 0, 10 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };

        /// <summary>
        /// The corners (0,0), (1,0), (1,1), (0,1) run counter-clockwise in XY, so the tests expect
        /// a normal of (0,0,1) whatever z is, and an area of 1.
        /// </summary>
        private static IFMEOFace UnitSquare(IFMEOGeometryTools tools, double z)
        {
            return tools.CreateFaceXYZ(4, new double[] { 0, 1, 1, 0 }, new double[] { 0, 0, 1, 1 }, new[] { z, z, z, z }, FMEOCloseCurve3D.Average_Mode);
        }

        /// <summary>A 4 x 4 face with a 1 x 1 hole.</summary>
        internal static IFMEOFace HoledSquare(IFMEOGeometryTools tools)
        {
            // The outer ring is 4 x 4 at z = 0 (the z array is left zeroed), giving an area of 16.
            IFMEOFace face = tools.CreateFaceXYZ(4, new double[] { 0, 4, 4, 0 }, new double[] { 0, 0, 4, 4 }, new double[4], FMEOCloseCurve3D.Extend_Mode);
            // The hole is a 1 x 1 ring given as a closed five-point XY line with the first point
            // repeated. It leaves a net area of 16 - 1 = 15, which both the split and the
            // triangulation tests expect.
            face.AddInnerBoundarySimpleArea(tools.CreatePolygonByCurve(tools.CreateLineXY(5, new double[] { 1, 2, 2, 1, 1 }, new double[] { 1, 1, 2, 2, 1 })), FMEOCloseCurve3D.Extend_Mode);
            return face;
        }

        /// <summary>
        /// Implements both visitor interfaces, so one instance can be passed to
        /// AcceptSurfaceVisitor and to AcceptSimpleSurfaceVisitor. Each Visit method appends a tag
        /// to Seen in call order and returns true. Version starts at 1; the dispatch test sets it
        /// to 2 and expects both accept calls to throw.
        /// </summary>
        private sealed class Visitor : IFMEOSurfaceVisitor, IFMEOSimpleSurfaceVisitor
        {
            public int Version { get; set; } = 1;
            public List<string> Seen = new List<string>();
            public bool VisitCompositeSurface(IFMEOCompositeSurface compositeSurface) { Seen.Add("composite"); return true; }
            public bool VisitFace(IFMEOFace face) { Seen.Add("face"); return true; }
            public bool VisitMesh(IFMEOMesh mesh) { Seen.Add("mesh"); return true; }
            public bool VisitRectangleFace(IFMEORectangleFace rectangleFace) { Seen.Add("rectangle"); return true; }
            public bool VisitTriangleFan(IFMEOTriangleFan triangleFan) { Seen.Add("fan"); return true; }
            public bool VisitTriangleStrip(IFMEOTriangleStrip triangleStrip) { Seen.Add("strip"); return true; }
        }

        [Fact]
        public void FaceHasNormalConvexityAndMatrix()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOFace face = UnitSquare(tools, 5);
            FMEOCoord3D normal = face.Normal;
            Assert.Equal(new[] { 0.0, 0.0, 1.0 }, new[] { normal.X, normal.Y, normal.Z });
            Assert.True(face.IsConvex());
            Assert.IsAssignableFrom<IFMEOPolygon>(face.AsArea);
            Assert.False(face.HasTransformationMatrix());
            // An open three-point triangle lying inside the square at the same height of 5; it
            // becomes a hole in the face.
            IFMEOLine hole = tools.CreateLineXYZ(3, new[] { 0.2, 0.8, 0.8 }, new[] { 0.2, 0.2, 0.8 }, new double[] { 5, 5, 5 });
            face.AddInnerBoundaryCurve(hole, FMEOCloseCurve3D.Average_Mode);
            // The same three corners in the order (0,0), (0,1), (1,0) run clockwise, so this
            // separate face's normal points down, with Z = -1.
            Assert.Equal(-1, tools.CreateFaceByLine(tools.CreateLineXYZ(3, new[] { 0.0, 0, 1 }, new[] { 0.0, 1, 0 }, new double[] { 0, 0, 0 }), FMEOCloseCurve3D.Extend_Mode).Normal.Z);
            // Adding the hole makes the face non-convex and turns its area view from a polygon
            // into a donut.
            Assert.False(face.IsConvex());
            Assert.IsAssignableFrom<IFMEODonut>(face.AsArea);
            // Null z values are passed here, and Shift is stored as the face's matrix rather than
            // being read back as changed coordinates.
            IFMEOFace moved = tools.CreateFaceXYZWithTransformationMatrix(3, new double[] { 0, 1, 1 }, new double[] { 0, 0, 1 }, null, FMEOCloseCurve3D.Extend_Mode, Shift);
            Assert.True(moved.HasTransformationMatrix());
            Assert.Equal(10, moved.TransformationMatrix[0, 3]);
            IFMEOArea footprint = tools.CreatePolygonByCurve(tools.CreateLineXY(5, new double[] { 0, 2, 2, 0, 0 }, new double[] { 0, 0, 1, 1, 0 }));
            // The matrix rows give x' = x, y' = -z and z' = y, so a footprint point (x, y, 0) maps
            // to (x, 0, y). The flat 2 x 1 footprint stands upright in the XZ plane, and the
            // resulting area reports itself as 3D.
            IFMEOFace wall = tools.CreateFaceByAreaWithTransformationMatrix(footprint, FMEOCloseCurve3D.Extend_Mode, new double[,] { { 1, 0, 0, 0 }, { 0, 0, -1, 0 }, { 0, 1, 0, 0 }, { 0, 0, 0, 1 } });
            Assert.True(wall.AsArea.Is3D());
            // The vertex (1,1) cuts inward between (2,2) and (0,2), making a reflex corner, so the
            // face must not be convex.
            IFMEOFace notch = tools.CreateFaceXYZ(5, new double[] { 0, 2, 2, 1, 0 }, new double[] { 0, 0, 2, 1, 2 }, null, FMEOCloseCurve3D.Extend_Mode);
            Assert.False(notch.IsConvex());
            // Two points cannot enclose a face, so creation is expected to throw.
            Assert.Throws<FMEOException>(() => tools.CreateFaceXYZ(2, new double[] { 0, 1 }, new double[] { 0, 1 }, null, FMEOCloseCurve3D.Extend_Mode));
            // A 1 x 1 square placed far from the origin must still report an area of 1 to six
            // decimal places.
            Assert.Equal(1, tools.CreateFaceXYZ(4, new[] { 500000.1, 500001.1, 500001.1, 500000.1 }, new[] { 5000000.1, 5000000.1, 5000001.1, 5000001.1 }, null, FMEOCloseCurve3D.Extend_Mode).GetArea(), 6);
            session.Dispose();
        }

        [Fact]
        public void CompositeAndMultiSurfacesHoldAndWalkTheirParts()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOCompositeSurface inner = tools.CreateCompositeSurface();
            // The nested composite's only part is a four-point triangle fan.
            inner.AppendPart(tools.CreateTriangleFanXYZ(4, new double[] { 0, 1, 1, 0 }, new double[] { 0, 0, 1, 1 }, null));
            IFMEOCompositeSurface composite = tools.CreateCompositeSurface();
            composite.AppendPart(tools.CreateRectangleFaceXYZ(0, 0, 0, 2, 1, 0));
            composite.AppendPart(inner);
            // The strip zigzags through (0,0), (1,0), (0,1), (1,1), so the two triangles share the
            // diagonal edge.
            composite.AppendPart(tools.CreateTriangleStripXYZ(4, new double[] { 0, 1, 0, 1 }, new double[] { 0, 0, 1, 1 }, null));
            // Parts are counted at the top level only, so the nested composite counts as one part
            // and GetPartAt(1) returns it unchanged.
            Assert.Equal(3u, composite.NumParts());
            Assert.IsAssignableFrom<IFMEOCompositeSurface>(composite.GetPartAt(1));
            // The simple-surface iterator flattens nested composites. That is why the second
            // simple part is the fan from inside the nested composite rather than the composite
            // itself.
            IFMEOSimpleSurfaceIterator simple = composite.SimpleSurfaceIterator;
            List<IFMEOSimpleSurface> parts = new List<IFMEOSimpleSurface>();
            while (simple.Next()) parts.Add(simple.GetPart());
            Assert.IsAssignableFrom<IFMEORectangleFace>(parts[0]);
            Assert.IsAssignableFrom<IFMEOTriangleFan>(parts[1]);
            // RemoveEndPart takes off the last appended part, the strip, and leaves two parts.
            Assert.IsAssignableFrom<IFMEOTriangleStrip>(composite.RemoveEndPart());
            IFMEOMultiSurface multi = tools.CreateMultiSurface();
            // The copy of the composite, now holding two parts, is added as a single part. The
            // iterator therefore counts two top-level parts.
            multi.AppendPart(tools.CreateCompositeSurfaceCopy(composite));
            multi.AppendPart(UnitSquare(tools, 0));
            IFMEOSurfaceIterator iterator = multi.GetIterator();
            int count = 0;
            while (iterator.Next()) count++;
            Assert.Equal(2, count);
            Assert.IsAssignableFrom<IFMEOFace>(multi.RemoveLastPart());
            Assert.Equal(1u, multi.NumParts());
            // After one part is removed only index 0 exists, so index 1 must throw.
            Assert.Throws<FMEOException>(() => multi.GetPartAt(1));
            session.Dispose();
        }

        [Fact]
        public void MeshKeepsPoolsAndParts()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOMesh mesh = session.GeometryTools().CreateMesh();
            // The vertex pool holds the four square corners, and the next line adds (2,0,0),
            // giving indices 0 to 4.
            mesh.AppendVertices(4, new double[] { 0, 1, 1, 0 }, new double[] { 0, 0, 1, 1 }, new double[] { 0, 0, 0, 0 });
            mesh.AppendVertex(2, 0, 0);
            mesh.AppendVertexNormal(0, 0, 1);
            // Only u and v are supplied for the two texture coordinates. Later checks expect V to
            // be present and W absent.
            mesh.AppendTextureCoordinates(2, new double[] { 0, 1 }, new double[] { 0, 1 }, null, null);
            // The first part is triangle 0,1,2 with vertex-normal indices into the single normal
            // and an appearance reference of 7. The second uses texture-coordinate indices, and
            // the third uses neither.
            mesh.AddMeshPart(3, new[] { 0, 1, 2 }, new[] { 0, 0, 0 }, null, 7);
            mesh.AddMeshPart(3, new[] { 0, 2, 3 }, null, new[] { 0, 1, 1 }, 0);
            // Vertices 0, 1 and 4 are (0,0,0), (1,0,0) and (2,0,0). They all lie on the x axis, so
            // this triangle is degenerate and is removed two lines below, leaving 2 parts.
            mesh.AddMeshPart(3, new[] { 0, 1, 4 }, null, null, 0);
            // Index 9 is past the five-vertex pool, so the part is rejected.
            Assert.Throws<FMEOException>(() => mesh.AddMeshPart(3, new[] { 0, 1, 9 }, null, null, 0));
            Assert.True(mesh.RemoveDegenerateTriangleMeshParts());
            Assert.Equal(2, mesh.NumParts());
            Assert.True(mesh.HasTextureCoordinatesV());
            Assert.False(mesh.HasTextureCoordinatesW());
            // Vertex 2 is the corner (1,1,0).
            Assert.Equal(1, mesh.GetVertexAt(2).Y);
            IFMEOMeshPartIterator parts = mesh.GetPartIterator();
            Assert.True(parts.Next());
            Assert.Equal(7, parts.GetAppearanceReference());
            Assert.True(parts.HasVertexNormals());
            Assert.True(parts.Next());
            int[] vertices = new int[parts.NumVertices()];
            parts.GetVertexIndices(vertices);
            Assert.Equal(new[] { 0, 2, 3 }, vertices);
            Assert.False(parts.Next());
            // After the degenerate part is removed, vertex 4 is no longer referenced. Optimizing
            // the pool drops it, and the count goes from 5 to 4.
            mesh.optimizeVertexPool();
            Assert.Equal(4, mesh.NumVertices());
            // Appending a copy doubles the counts to 4 parts and 8 vertices. The copied vertices
            // are kept as new pool entries rather than merged.
            mesh.AppendMeshCopy(session.GeometryTools().CreateMeshCopy(mesh));
            Assert.Equal(4, mesh.NumParts());
            Assert.Equal(8, mesh.NumVertices());
            mesh.SetTransformationMatrix(Shift);
            Assert.Equal(10, mesh.GetTransformationMatrix()[0, 3]);
            mesh.RemoveTransformationMatrix();
            Assert.False(mesh.HasTransformationMatrix());
            // Converting to a composite surface yields one part per mesh part.
            Assert.Equal(4u, mesh.GetAsCompositeSurface().NumParts());
            Assert.Equal(mesh.GetArea(), session.GeometryTools().CreateGeometryFromXML(session.GeometryTools().CreateXMLFromGeometry(mesh)).GetArea());
            // Appending the mesh to itself doubles its parts from 4 to 8.
            mesh.AppendMeshCopy(mesh);
            Assert.Equal(8, mesh.NumParts());
            IFMEOMesh shifted = session.GeometryTools().CreateMeshCopy(mesh);
            shifted.SetTransformationMatrix(Shift);
            mesh.AppendMeshCopy(shifted);
            IFMEOPoint min = session.GeometryTools().CreatePoint(), max = session.GeometryTools().CreatePoint();
            // The test expects the shifted copy's matrix to be applied when it is appended, so its
            // largest x of 1 becomes 11 in the combined bounds.
            mesh.Bounds(min, max);
            Assert.Equal(11, max.X);
            // This part repeats vertex 0, and with it in the mesh, conversion to a composite
            // surface is expected to throw.
            mesh.AddMeshPart(3, new[] { 0, 0, 1 }, null, null, 0);
            Assert.Throws<FMEOException>(() => mesh.GetAsCompositeSurface());
            session.Dispose();
        }

        [Fact]
        public void AppearancesAndTexturesKeepTheirValues()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOAppearance appearance = session.GeometryTools().CreateAppearance();
            // Before anything is set, the getters return defaults even though HasColorDiffuse is
            // false. Diffuse, ambient and specular are white, emissive is black and alpha is 0.
            Assert.False(appearance.HasColorDiffuse());
            Assert.Equal(new double[] { 1, 1, 1 }, appearance.GetColorDiffuse());
            Assert.Equal(new double[] { 1, 1, 1 }, appearance.GetColorAmbient());
            Assert.Equal(new double[] { 1, 1, 1 }, appearance.GetColorSpecular());
            Assert.Equal(new double[] { 0, 0, 0 }, appearance.GetColorEmissive());
            Assert.Equal(0, appearance.GetAlpha());
            appearance.SetColorDiffuse(0.5, 0.25, 1);
            appearance.SetAlpha(0.75);
            appearance.SetMapperReference(FMEOMapperType.FMEOMapperBumpMap, 4);
            appearance.SetName("brick", "UTF-8");
            Assert.Equal(new[] { 0.5, 0.25, 1 }, appearance.GetColorDiffuse());
            Assert.Equal(0.75, appearance.GetAlpha());
            // Only the bump-map slot was set, so the bump-mask slot reports no reference.
            Assert.Equal(4u, appearance.GetMapperReference(FMEOMapperType.FMEOMapperBumpMap));
            Assert.False(appearance.HasMapperReference(FMEOMapperType.FMEOMapperBumpMask));
            // The name is read back with the same encoding it was stored with.
            Assert.Equal("brick", appearance.GetName("UTF-8"));
            IFMEOTexture texture = session.GeometryTools().CreateTexture();
            texture.TextureWrap = FMEOTextureWrap.FMEOTextureClampBoth;
            Assert.Equal(FMEOTextureWrap.FMEOTextureClampBoth, texture.TextureWrap);
            session.Dispose();
        }

        [Fact]
        public void LibraryKeepsCopiesByReference()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOLibrary library = session.Library();
            IFMEOAppearance appearance = session.GeometryTools().CreateAppearance();
            appearance.SetColorDiffuse(1, 0, 0);
            // The library stores a copy. Turning the caller's appearance green afterwards leaves
            // the stored entry red until ReplaceAppearance is called.
            uint reference = library.AddAppearance(appearance);
            uint texture = library.AddTexture(session.GeometryTools().CreateTexture());
            uint definition = library.AddGeometryDefinition(UnitSquare(session.GeometryTools(), 0));
            appearance.SetColorDiffuse(0, 1, 0);
            Assert.Equal(new double[] { 1, 0, 0 }, library.GetAppearanceCopy(reference).GetColorDiffuse());
            library.ReplaceAppearance(reference, appearance);
            Assert.Equal(new double[] { 0, 1, 0 }, library.GetAppearanceCopy(reference).GetColorDiffuse());
            Assert.IsAssignableFrom<IFMEOFace>(library.GetGeometryDefinitionCopy(definition));
            // HasType checks the entry type under a reference, so a texture reference does not
            // match the appearance type.
            Assert.True(library.HasType(texture, FMEOLibraryObjectType.FMEOLibTexture));
            Assert.False(library.HasType(texture, FMEOLibraryObjectType.FMEOLibAppearance));
            IFMEOLibraryIterator iterator = library.GetIterator();
            List<FMEOLibraryObjectType> types = new List<FMEOLibraryObjectType>();
            while (iterator.Next()) types.Add(iterator.Type());
            // Only the last three types are compared, in the order the entries were added. Entries
            // already present in the session's library therefore do not affect the check.
            Assert.Equal(new[] { FMEOLibraryObjectType.FMEOLibAppearance, FMEOLibraryObjectType.FMEOLibTexture, FMEOLibraryObjectType.FMEOLibGeometryDefinition }, types.GetRange(types.Count - 3, 3));
            library.DestroyIterator(iterator);
            library.DeleteTexture(texture);
            Assert.False(library.HasEntry(texture));
            Assert.Throws<FMEOException>(() => library.GetTextureCopy(texture));
            // The appearance reference is still valid but holds a different type, so fetching it
            // as a texture throws as well.
            Assert.Throws<FMEOException>(() => library.GetTextureCopy(reference));
            session.Dispose();
        }

        [Fact]
        public void ToolsTriangulateSplitAndApplyMatrices()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            IFMEOFace face = UnitSquare(tools, 5);
            // The unit square splits into two triangles, both as a mesh and as a composite
            // surface.
            Assert.Equal(2, tools.CreateTriangulatedMeshFromGeometry(face).NumParts());
            Assert.Equal(2u, ((IFMEOCompositeSurface)tools.TriangulateToSurface(face)).NumParts());
            // Each triangle face's boundary has four points: three corners plus the closing repeat
            // of the first.
            Assert.Equal(4, ((IFMEOLine)((IFMEOPolygon)((IFMEOFace)((IFMEOCompositeSurface)tools.TriangulateToSurface(face)).GetPartAt(0)).AsArea).BoundaryAsCurve).NoOfPoints);
            IFMEOCompositeSurface front = tools.CreateCompositeSurface(), back = tools.CreateCompositeSurface();
            // The front keeps the original +Z normal, and the back is the reversed copy with Z =
            // -1.
            tools.SplitDoubleSidedSurface(face, front, back);
            Assert.Equal(-1, ((IFMEOFace)back.GetPartAt(0)).Normal.Z);
            Assert.Equal(1, ((IFMEOFace)front.GetPartAt(0)).Normal.Z);
            IFMEOCompositeSurface holedFront = tools.CreateCompositeSurface(), holedBack = tools.CreateCompositeSurface();
            tools.SplitDoubleSidedSurface(HoledSquare(tools), holedFront, holedBack);
            // The back half of the holed square keeps the hole, so its area is 16 - 1 = 15.
            Assert.Equal(15, holedBack.GetArea(), 9);
            Assert.Equal(-1, ((IFMEOFace)holedBack.GetPartAt(0)).Normal.Z);
            IFMEOCompositeSurface rectangleFront = tools.CreateCompositeSurface(), rectangleBack = tools.CreateCompositeSurface();
            tools.SplitDoubleSidedSurface(tools.CreateRectangleFaceXYZ(0, 0, 0, 2, 1, 0), rectangleFront, rectangleBack);
            Assert.True(((IFMEOLine)((IFMEOPolygon)((IFMEOFace)rectangleBack.GetPartAt(0)).AsArea).BoundaryAsCurve).IsClosed2D());
            IFMEOFace moved = tools.CreateFaceByAreaWithTransformationMatrix(face.AsAreaInLocalCoordinates, FMEOCloseCurve3D.Average_Mode, Shift);
            Assert.True(moved.HasTransformationMatrix());
            // Passing false drops the face's matrix, while passing true keeps it.
            Assert.False(((IFMEOFace)tools.ApplyTransformationToTextureCoordinates(moved, false)).HasTransformationMatrix());
            Assert.True(((IFMEOFace)tools.ApplyTransformationToTextureCoordinates(moved, true)).HasTransformationMatrix());
            double c = System.Math.Cos(1), s = System.Math.Sin(1);
            // With c and s taken at one radian, this matrix is the rotation about z by one radian
            // multiplied by the rotation about x by one radian. A face with this rotation also
            // keeps its matrix when true is passed.
            IFMEOFace turned = tools.CreateFaceByAreaWithTransformationMatrix(face.AsAreaInLocalCoordinates, FMEOCloseCurve3D.Average_Mode, new[,] { { c, -s * c, s * s, 0 }, { s, c * c, -c * s, 0 }, { 0, s, c, 0 }, { 0, 0, 0, 1 } });
            Assert.True(((IFMEOFace)tools.ApplyTransformationToTextureCoordinates(turned, true)).HasTransformationMatrix());
            // A null geometry is expected to throw rather than return an empty mesh.
            Assert.Throws<FMEOException>(() => tools.CreateTriangulatedMeshFromGeometry(null));
            session.Dispose();
        }

        [Fact]
        public void TriangulationCoversConcaveFacesAndLeavesHoles()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            // The L runs (2,0), (2,1), (1,1), (1,2), (0,2), (0,0). It is a 2 x 2 square missing
            // its 1 x 1 top-right quarter, so its area is 3.
            IFMEOFace shapeL = tools.CreateFaceXYZ(6, new double[] { 2, 2, 1, 1, 0, 0 }, new double[] { 0, 1, 1, 2, 2, 0 }, new double[6], FMEOCloseCurve3D.Extend_Mode);
            Assert.Equal(3, tools.CreateTriangulatedMeshFromGeometry(shapeL).GetArea(), 9);
            // The triangles must cover the ring but leave the hole empty, giving 15 rather than
            // 16.
            Assert.Equal(15, tools.CreateTriangulatedMeshFromGeometry(HoledSquare(tools)).GetArea(), 9);
            session.Dispose();
        }

        [Fact]
        public void SurfaceVisitorsDispatchAndRejectOtherVersions()
        {
            IFMEOSession session = FMEObjects.CreateSession();
            IFMEOGeometryTools tools = session.GeometryTools();
            Visitor visitor = new Visitor();
            // The empty geometries from the no-argument creators are enough to test dispatch. Each
            // accept call reaches exactly the Visit method for its own type, which is why the tags
            // appear in this order.
            tools.CreateRectangleFace().AcceptSimpleSurfaceVisitor(visitor);
            tools.CreateTriangleStrip().AcceptSurfaceVisitor(visitor);
            tools.CreateMesh().AcceptSurfaceVisitor(visitor);
            tools.CreateCompositeSurface().AcceptSurfaceVisitor(visitor);
            Assert.Equal(new[] { "rectangle", "strip", "mesh", "composite" }, visitor.Seen);
            // With Version set to 2, both the surface and the simple-surface accept paths are
            // expected to throw.
            visitor.Version = 2;
            Assert.Throws<FMEOException>(() => UnitSquare(tools, 0).AcceptSurfaceVisitor(visitor));
            Assert.Throws<FMEOException>(() => tools.CreateTriangleFan().AcceptSimpleSurfaceVisitor(visitor));
            session.Dispose();
        }
    }
}
