// Stand-in for the native feature engine, which is not to be had here: surfaces (faces, rectangle
// faces, triangle strips and fans, composite and multi-surfaces), meshes and their iterators.
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate.Polygon;

/// <summary>
/// A surface made of planar polygons in local coordinates, placed in the world by an optional
/// 4x4 row-major transformation matrix.
/// </summary>
public abstract partial class SurfaceModel : GeometryModel
{
    public double[] Matrix;
    protected SurfaceModel() { Is3D = true; }

    /// <summary>The planar polygons (rings, open or closed) in local coordinates.</summary>
    public abstract IEnumerable<List<Coord>> LocalPolygons();
    protected abstract void MapLocal(Func<Coord, Coord> f);

    public static Coord Apply(double[] m, Coord c) => m == null ? c : new Coord(Row(m, 0, c), Row(m, 1, c), Row(m, 2, c));
    private static double Row(double[] m, int r, Coord c) => m[4 * r] * c.X + m[4 * r + 1] * c.Y + m[4 * r + 2] * c.Z + m[4 * r + 3];
    public IEnumerable<List<Coord>> Polygons() => LocalPolygons().Select(p => p.ConvertAll(c => Apply(Matrix, c)));
    /// <summary>Each planar polygon as a shape: its outer ring followed by its holes.</summary>
    protected virtual IEnumerable<List<List<Coord>>> LocalShapes() => LocalPolygons().Select(p => new List<List<Coord>> { p });
    public IEnumerable<List<List<Coord>>> Shapes() => LocalShapes().Select(s => s.ConvertAll(p => p.ConvertAll(c => Apply(Matrix, c))));
    public override IEnumerable<Coord> Vertices() => Polygons().SelectMany(p => p);
    public override double Area() => Shapes().Sum(ShapeArea);
    public static double ShapeArea(List<List<Coord>> shape) => Size(Newell(shape[0])) / 2 - shape.Skip(1).Sum(h => Size(Newell(h)) / 2);
    public static List<List<Coord>> ShapeOf(AreaModel a) => (a as DonutModel)?.Inners.Select(i => i.OuterRing()).Prepend(a.OuterRing()).ToList() ?? new List<List<Coord>> { a.OuterRing() };
    public static AreaModel AreaOf(List<List<Coord>> shape) => shape.Count == 1 ? PolygonOf(shape[0]) : new DonutModel { Outer = PolygonOf(shape[0]), Inners = shape.Skip(1).Select(r => (AreaModel)PolygonOf(r)).ToList(), Is3D = true };
    /// <summary>Maps the world coordinates: the matrix is applied to the coordinates and dropped.</summary>
    public override void Map(Func<Coord, Coord> f) { double[] m = Matrix; Matrix = null; MapLocal(c => f(Apply(m, c))); }

    public static Coord Minus(Coord a, Coord b) => new Coord(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public static Coord Cross(Coord a, Coord b) => new Coord(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
    public static double Size(Coord a) => Math.Sqrt(a.X * a.X + a.Y * a.Y + a.Z * a.Z);
    /// <summary>Twice the vector area of a ring (Newell's method, taken about its first point); its direction is the normal.</summary>
    public static Coord Newell(List<Coord> ring)
    {
        Coord n = new Coord();
        for (int i = 0; i < ring.Count; i++)
        {
            Coord c = Cross(Minus(ring[i], ring[0]), Minus(ring[(i + 1) % ring.Count], ring[0]));
            n = new Coord(n.X + c.X, n.Y + c.Y, n.Z + c.Z);
        }
        return n;
    }
    public static List<Coord> Open(List<Coord> ring) => ring.Count > 1 && ring[0].Equals(ring[^1]) ? ring.GetRange(0, ring.Count - 1) : ring;
    public static PolygonModel PolygonOf(List<Coord> ring) => new PolygonModel { Boundary = new LineModel { Points = Close(ring, 1), Is3D = true }, Is3D = true };

    /// <summary>Closes a ring as FMEOCloseCurve3D says: ends that differ only in z are averaged
    /// (modes 0 and 2) or joined by a segment (mode 1); other open ends are joined.</summary>
    public static List<Coord> Close(List<Coord> points, int mode)
    {
        if (points.Count < 2 || points[0].Equals(points[^1])) return points;
        Coord a = points[0], b = points[^1];
        if (a.X == b.X && a.Y == b.Y && mode != 1) points[0] = points[^1] = new Coord(a.X, a.Y, (a.Z + b.Z) / 2);
        else points.Add(a);
        return points;
    }

    /// <summary>The planar shapes of any geometry that has some: surfaces, areas and their collections.</summary>
    public static IEnumerable<List<List<Coord>>> ShapesOf(GeometryModel g) => g switch
    {
        SurfaceModel s => s.Shapes(),
        AreaModel a => new[] { ShapeOf(a) },
        CollectionModel c => c.Parts.SelectMany(ShapesOf),
        _ => throw new EngineException("A geometry of class " + g.GeometryClass + " has no surface"),
    };

    /// <summary>A mesh of the triangles of each shape, triangulated with its holes in its plane
    /// (seen along the axis its normal points along most), each turned as its shape is.</summary>
    public static MeshModel Triangulate(GeometryModel g)
    {
        MeshModel mesh = new MeshModel();
        foreach (List<List<Coord>> shape in ShapesOf(g).ToList())
        {
            Coord n = Newell(shape[0]);
            double ax = Math.Abs(n.X), ay = Math.Abs(n.Y), az = Math.Abs(n.Z);
            Dictionary<Coordinate, int> index = new Dictionary<Coordinate, int>();
            LinearRing Flat(List<Coord> ring) => NtsGeometry.Factory.CreateLinearRing(Close(new List<Coord>(ring), 1).Select(c =>
            {
                Coordinate flat = ax >= ay && ax >= az ? new Coordinate(c.Y, c.Z) : ay >= az ? new Coordinate(c.Z, c.X) : new Coordinate(c.X, c.Y);
                if (!index.ContainsKey(flat)) { index[flat] = mesh.Pools[0].Count; mesh.Pools[0].Add(new[] { c.X, c.Y, c.Z }); }
                return flat;
            }).ToArray());
            Polygon polygon = NtsGeometry.Factory.CreatePolygon(Flat(shape[0]), shape.Skip(1).Select(Flat).ToArray());
            Geometry triangles = PolygonTriangulator.Triangulate(polygon);
            bool ccw = Orientation.IsCCW(polygon.Shell.Coordinates);
            for (int t = 0; t < triangles.NumGeometries; t++)
            {
                Coordinate[] corners = triangles.GetGeometryN(t).Coordinates;
                int[] vertices = corners.Take(3).Select(c => index[c]).ToArray();
                if (Orientation.IsCCW(corners) != ccw) Array.Reverse(vertices);
                mesh.Parts.Add(new MeshPart(vertices, null, null, 0));
            }
        }
        return mesh;
    }

    /// <summary>A copy whose matrix is applied to its coordinates; with onlyIfShear, only a matrix
    /// whose axes are not at right angles (beyond rounding) is applied.</summary>
    public static GeometryModel ApplyTransformation(GeometryModel surface, bool onlyIfShear)
    {
        GeometryModel copy = surface.Copy();
        double[] m = (copy as SurfaceModel)?.Matrix;
        double Dot(int a, int b) => m[a] * m[b] + m[4 + a] * m[4 + b] + m[8 + a] * m[8 + b];
        bool Skew(int a, int b) => Math.Abs(Dot(a, b)) > 1e-9 * Math.Sqrt(Dot(a, a) * Dot(b, b));
        bool shear = m != null && (Skew(0, 1) || Skew(0, 2) || Skew(1, 2));
        if (m != null && (shear || !onlyIfShear)) copy.Map(c => c);
        return copy;
    }

    /// <summary>Appends the surface to front and its shapes, each turned over with its holes, as faces to back.</summary>
    public static void SplitDoubleSided(GeometryModel surface, GeometryModel front, GeometryModel back)
    {
        if (!(front is CollectionModel frontParts) || !(back is CollectionModel backParts)) throw new EngineException("The front and back sides must be composite or multi-surfaces");
        backParts.Parts.AddRange(ShapesOf(surface).Select(s => new FaceModel(AreaOf(s.ConvertAll(r => Enumerable.Reverse(r).ToList())), null)));
        frontParts.Parts.Add(surface.Copy());
    }

    public static GeometryModel RemoveLast(List<GeometryModel> parts) { GeometryModel last = parts.LastOrDefault(); parts.Remove(last); return last; }
}

public sealed partial class FaceModel : SurfaceModel
{
    public AreaModel Boundary;
    public FaceModel(AreaModel boundary, double[] matrix) { SetBoundary(boundary); Matrix = matrix; }
    public override int GeometryClass => 19;
    public void SetBoundary(AreaModel boundary)
    {
        if (boundary.OuterRing().Distinct().Count() < 3) throw new EngineException("A face needs at least 3 points");
        foreach (GeometryModel g in boundary.Nested()) g.Is3D = true;
        Boundary = boundary;
    }
    public override GeometryModel Copy() { FaceModel copy = (FaceModel)MemberwiseClone(); copy.Boundary = (AreaModel)Boundary.Copy(); return copy; }
    protected override void MapLocal(Func<Coord, Coord> f) => Boundary.Map(f);
    public override IEnumerable<List<Coord>> LocalPolygons() { yield return Boundary.OuterRing(); }
    protected override IEnumerable<List<List<Coord>>> LocalShapes() { yield return ShapeOf(Boundary); }
    public Coord Normal() { Coord n = Newell(Polygons().First()); double size = Size(n); return new Coord(n.X / size, n.Y / size, n.Z / size); }
    public AreaModel AreaCopy(bool local) { AreaModel area = (AreaModel)Boundary.Copy(); if (!local) area.Map(c => Apply(Matrix, c)); return area; }

    public void AddInner(GeometryModel inner, int mode)
    {
        DonutModel donut = Boundary as DonutModel ?? new DonutModel { Outer = Boundary, Is3D = true };
        donut.Inners.Add(inner is CurveModel curve ? PolygonOf(Close(curve.Stroke(), mode)) : (AreaModel)inner.Copy());
        SetBoundary(donut);
    }

    /// <summary>True when every turn along the outer ring goes the way of the normal and there are no holes.</summary>
    public bool IsConvex()
    {
        List<Coord> ring = Open(Polygons().First());
        Coord n = Newell(ring);
        for (int i = 0; i < ring.Count; i++)
        {
            Coord turn = Cross(Minus(ring[(i + 1) % ring.Count], ring[i]), Minus(ring[(i + 2) % ring.Count], ring[(i + 1) % ring.Count]));
            if (turn.X * n.X + turn.Y * n.Y + turn.Z * n.Z < 0) return false;
        }
        return !(Boundary is DonutModel { Inners.Count: > 0 });
    }
}

/// <summary>Rectangle faces, strips and fans: a list of points.</summary>
public abstract partial class PointSurfaceModel : SurfaceModel
{
    public List<Coord> Points = new List<Coord>();
    public override GeometryModel Copy() { PointSurfaceModel copy = (PointSurfaceModel)MemberwiseClone(); copy.Points = new List<Coord>(Points); return copy; }
    protected override void MapLocal(Func<Coord, Coord> f) => Points = Points.ConvertAll(c => f(c));
    protected List<Coord> Triangle(int a, int b, int c) => new List<Coord> { Points[a], Points[b], Points[c] };
}

/// <summary>Corners (x1, y1, z1), (x2, y1, z1), (x2, y2, z2), (x1, y2, z2).</summary>
public sealed partial class RectangleFaceModel : PointSurfaceModel
{
    public override int GeometryClass => 29;
    public override IEnumerable<List<Coord>> LocalPolygons() { yield return Points; }
}

public sealed partial class TriangleStripModel : PointSurfaceModel
{
    public override int GeometryClass => 21;
    public override IEnumerable<List<Coord>> LocalPolygons() => Enumerable.Range(0, Math.Max(0, Points.Count - 2)).Select(i => i % 2 == 0 ? Triangle(i, i + 1, i + 2) : Triangle(i + 1, i, i + 2));
}

public sealed partial class TriangleFanModel : PointSurfaceModel
{
    public override int GeometryClass => 22;
    public override IEnumerable<List<Coord>> LocalPolygons() => Enumerable.Range(1, Math.Max(0, Points.Count - 2)).Select(i => Triangle(0, i, i + 1));
}

public sealed partial class CompositeSurfaceModel : CollectionModel
{
    public override int GeometryClass => 23;
    public IEnumerable<GeometryModel> SimpleParts() => Parts.SelectMany(p => p is CompositeSurfaceModel c ? c.SimpleParts() : p is PointSurfaceModel || p is FaceModel ? new[] { p } : Enumerable.Empty<GeometryModel>());
    public void ResolvePartDefaults() { foreach (GeometryModel part in Parts) { (part as MeshModel)?.ResolvePartDefaults(); (part as CompositeSurfaceModel)?.ResolvePartDefaults(); } }
}

public sealed partial class MultiSurfaceModel : CollectionModel
{
    public override int GeometryClass => 30;
}

/// <summary>One mesh part: indices into the vertex, normal and texture coordinate pools (null when absent).
/// Public fields, as the serializer writes those.</summary>
public sealed record MeshPart
{
    public int[] Vertices, Normals, TexCoords;
    public int Appearance;
    public MeshPart(int[] vertices, int[] normals, int[] texCoords, int appearance) { Vertices = vertices; Normals = normals; TexCoords = texCoords; Appearance = appearance; }
    public int[] Indices(int pool) => pool == 0 ? Vertices : pool == 1 ? Normals : TexCoords;
}

/// <summary>Pools of vertices (x, y, z), vertex normals (x, y, z) and texture coordinates
/// (u, v, w, q), and parts that index them.</summary>
public sealed partial class MeshModel : SurfaceModel
{
    public List<double[]>[] Pools = { new List<double[]>(), new List<double[]>(), new List<double[]>() };
    public bool[] TexHas = new bool[4];
    public List<MeshPart> Parts = new List<MeshPart>();
    public override int GeometryClass => 35;
    public override GeometryModel Copy()
    {
        MeshModel copy = (MeshModel)MemberwiseClone();
        copy.Pools = Array.ConvertAll(Pools, pool => new List<double[]>(pool));
        copy.TexHas = (bool[])TexHas.Clone();
        copy.Parts = new List<MeshPart>(Parts);
        return copy;
    }
    private static Coord At(double[] v) => new Coord(v[0], v[1], v[2]);
    protected override void MapLocal(Func<Coord, Coord> f) => Pools[0] = Pools[0].ConvertAll(v => { Coord c = f(At(v)); return new[] { c.X, c.Y, c.Z }; });
    public override IEnumerable<List<Coord>> LocalPolygons() => Parts.Select(p => p.Vertices.Select(i => At(Pools[0][i])).ToList());

    public unsafe void Append(int pool, int count, double*[] columns)
    {
        for (int i = 0; i < count; i++) Pools[pool].Add(Array.ConvertAll(Enumerable.Range(0, columns.Length).ToArray(), k => columns[k] == null ? 0 : columns[k][i]));
        for (int k = 0; pool == 2 && k < columns.Length; k++) TexHas[k] |= columns[k] != null;
    }
    public unsafe void Get(int pool, double*[] columns)
    {
        for (int i = 0; i < Pools[pool].Count; i++)
            for (int k = 0; k < Pools[pool][i].Length; k++) if (columns[k] != null) columns[k][i] = Pools[pool][i][k];
    }

    public void AddPart(MeshPart part)
    {
        for (int pool = 0; pool < 3; pool++)
            foreach (int i in part.Indices(pool) ?? Array.Empty<int>())
                if (i < 0 || i >= Pools[pool].Count) throw new EngineException("A mesh part names entry " + i + " of pool " + pool + ", which does not exist");
        Parts.Add(part);
    }

    /// <summary>The parts keep their place: unless both meshes have the same matrix, both are first brought to world coordinates.</summary>
    public void AppendMesh(MeshModel other)
    {
        if (!(Matrix ?? new double[0]).SequenceEqual(other.Matrix ?? new double[0])) { Map(c => c); other = (MeshModel)other.Copy(); other.Map(c => c); }
        int[] offsets = Array.ConvertAll(Pools, pool => pool.Count);
        for (int pool = 0; pool < 3; pool++) Pools[pool].AddRange(other.Pools[pool]);
        for (int k = 0; k < 4; k++) TexHas[k] |= other.TexHas[k];
        Parts.AddRange(other.Parts.Select(p => new MeshPart(Shift(p.Vertices, offsets[0]), Shift(p.Normals, offsets[1]), Shift(p.TexCoords, offsets[2]), p.Appearance)).ToList());
    }
    private static int[] Shift(int[] indices, int by) => indices?.Select(i => i + by).ToArray();

    /// <summary>Keeps only the vertices that parts use, each once.</summary>
    public void OptimizeVertexPool()
    {
        List<double[]> kept = new List<double[]>();
        Parts = Parts.ConvertAll(p => p with { Vertices = p.Vertices.Select(i => Keep(kept, Pools[0][i])).ToArray() });
        Pools[0] = kept;
    }
    private static int Keep(List<double[]> kept, double[] v)
    {
        int at = kept.FindIndex(k => k.SequenceEqual(v));
        if (at < 0) kept.Add(v);
        return at < 0 ? kept.Count - 1 : at;
    }

    public bool RemoveDegenerateTriangles() => Parts.RemoveAll(p => p.Vertices.Length == 3 && Size(Newell(p.Vertices.Select(i => At(Pools[0][i])).ToList())) == 0) > 0;

    /// <summary>A part without normals or texture coordinates takes the mesh's per-vertex ones.</summary>
    public void ResolvePartDefaults() => Parts = Parts.ConvertAll(p => p with
    {
        Normals = p.Normals ?? (Pools[1].Count == Pools[0].Count ? p.Vertices : null),
        TexCoords = p.TexCoords ?? (Pools[2].Count == Pools[0].Count ? p.Vertices : null),
    });

    public List<GeometryModel> Faces() => Polygons().Select(p => (GeometryModel)new FaceModel(PolygonOf(p), null)).ToList();
}

/// <summary>An iterator's position over a list of items.</summary>
public partial class ListCursor<T>
{
    public List<T> Items;
    public int At = -1;
    public ListCursor(IEnumerable<T> items) { Items = items.ToList(); }
    public bool Seek(int index) { At = Math.Min(index, Items.Count); return At >= 0 && At < Items.Count; }
    public bool Next() => Seek(At + 1);
    public void Reset() => At = -1;
    public T Current => At >= 0 && At < Items.Count ? Items[At] : default;
}

public unsafe partial struct IFMESurface
{
    public bool hasTransformationMatrix() => As<SurfaceModel>().Matrix != null;
    /// <summary>Gives the identity when the surface has no matrix.</summary>
    public void getTransformationMatrix(double* m) => (As<SurfaceModel>().Matrix ?? SolidMath.Identity()).CopyTo(new Span<double>(m, 16));
    public void setTransformationMatrix(double* m) => As<SurfaceModel>().Matrix = m == null ? null : new Span<double>(m, 16).ToArray();
}

public unsafe partial struct IFMEFace
{
    private FaceModel Model => As<FaceModel>();
    public IFMEArea* getArea(bool local) => NativeHandle.Of<IFMEArea>(Model.AreaCopy(local));
    public void getNormal(double* xyz) { Coord n = Model.Normal(); xyz[0] = n.X; xyz[1] = n.Y; xyz[2] = n.Z; }
    public bool isConvex() => Model.IsConvex();
    public int setArea(IFMEArea* area, int mode) { AreaModel copy = (AreaModel)area->As<AreaModel>().Copy(); return SessionModel.Run(Model, m => m.SetBoundary(copy)); }
    public int addInnerBoundary(IFMEGeometry* inner, int mode) { GeometryModel model = inner->As<GeometryModel>(); return SessionModel.Run(Model, m => m.AddInner(model, mode)); }
}

public unsafe partial struct IFMECompositeSurface
{
    private CompositeSurfaceModel Model => As<CompositeSurfaceModel>();
    public void resolvePartDefaults() => Model.ResolvePartDefaults();
    public IFMESimpleSurfaceIterator* getSimpleSurfaceIterator() => NativeHandle.Of<IFMESimpleSurfaceIterator>(new ListCursor<GeometryModel>(Model.SimpleParts()));
}

public unsafe partial struct IFMESurfaceIterator
{
    public bool next() => As<CollectionIteratorModel>().Next();
    public void reset() => As<CollectionIteratorModel>().Reset();
    public IFMESurface* getPart() => NativeHandle.Of<IFMESurface>(As<CollectionIteratorModel>().Part());
}

public unsafe partial struct IFMESimpleSurfaceIterator
{
    public bool next() => As<ListCursor<GeometryModel>>().Next();
    public void reset() => As<ListCursor<GeometryModel>>().Reset();
    public IFMESimpleSurface* getPart() => NativeHandle.Of<IFMESimpleSurface>(As<ListCursor<GeometryModel>>().Current);
}

public unsafe partial struct IFMEFaceIterator
{
    public bool next() => As<ListCursor<GeometryModel>>().Next();
    public void reset() => As<ListCursor<GeometryModel>>().Reset();
    public IFMEFace* getPart() => NativeHandle.Of<IFMEFace>(As<ListCursor<GeometryModel>>().Current);
}

public unsafe partial struct IFMEMesh
{
    private MeshModel Model => As<MeshModel>();
    public int poolSize(int pool) => Model.Pools[pool].Count;
    public int numParts() => Model.Parts.Count;
    public int maxEdgeNumber() => Model.Parts.Select(p => p.Vertices.Length).DefaultIfEmpty().Max();
    public bool hasTextureCoordinates(int component) => Model.TexHas[component];
    public int getEntry(int pool, int index, double* values)
    {
        double[] entry = null;
        int status = SessionModel.Run(Model, m => entry = m.Pools[pool][index]);
        for (int k = 0; entry != null && k < entry.Length; k++) values[k] = entry[k];
        return status;
    }
    public void getEntries(int pool, double* a, double* b, double* c, double* d) => Model.Get(pool, new[] { a, b, c, d });
    public void appendEntries(int pool, int count, double* a, double* b, double* c, double* d) => Model.Append(pool, count, pool == 2 ? new[] { a, b, c, d } : new[] { a, b, c });
    public int addMeshPart(int count, int* vertices, int* normals, int* texCoords, int appearance)
    {
        MeshPart part = new MeshPart(Indices(count, vertices), Indices(count, normals), Indices(count, texCoords), appearance);
        return SessionModel.Run(Model, m => m.AddPart(part));
    }
    private static int[] Indices(int count, int* indices) => indices == null ? null : new Span<int>(indices, count).ToArray();
    public void appendMesh(IFMEMesh* other) => Model.AppendMesh(other->Model);
    public void optimizeVertexPool() => Model.OptimizeVertexPool();
    public bool removeDegenerateTriangleMeshParts() => Model.RemoveDegenerateTriangles();
    public void resolvePartDefaults() => Model.ResolvePartDefaults();
    public IFMEMeshPartIterator* getPartIterator() => NativeHandle.Of<IFMEMeshPartIterator>(new ListCursor<MeshPart>(Model.Parts));
    public int getAsCompositeSurface(IFMEGeometry** result) { MeshModel model = Model; return SessionModel.Make(result, () => new CompositeSurfaceModel { Parts = model.Faces(), Is3D = true }); }
    public int getAsMultiSurface(IFMEGeometry** result) { MeshModel model = Model; return SessionModel.Make(result, () => new MultiSurfaceModel { Parts = model.Faces(), Is3D = true }); }
}

public unsafe partial struct IFMEMeshPartIterator
{
    private ListCursor<MeshPart> Model => As<ListCursor<MeshPart>>();
    public bool next() => Model.Next();
    public void reset() => Model.Reset();
    public bool seek(int index) => Model.Seek(index);
    public int numVertices() => Model.Current.Vertices.Length;
    public int getAppearanceReference() => Model.Current.Appearance;
    public bool hasIndices(int pool) => Model.Current.Indices(pool) != null;
    public void getIndices(int pool, int* indices) => (Model.Current.Indices(pool) ?? Array.Empty<int>()).CopyTo(new Span<int>(indices, numVertices()));
}

public unsafe partial struct IFMEGeometryTools
{
    /// <summary>A face on a copy of an area, or of a line closed as mode says.</summary>
    public int createFace(IFMEGeometry* area, int mode, double* matrix, IFMEFace** result)
    {
        GeometryModel boundary = area->As<GeometryModel>().Copy();
        double[] m = Matrix(matrix);
        return SessionModel.Make(result, () => new FaceModel(boundary is LineModel line ? SurfaceModel.PolygonOf(SurfaceModel.Close(line.Points, mode)) : (AreaModel)boundary, m));
    }
    public int createFaceXYZ(uint count, double* x, double* y, double* z, int mode, double* matrix, IFMEFace** result)
    {
        List<Coord> points = Points((int)count, x, y, z);
        double[] m = Matrix(matrix);
        return SessionModel.Make(result, () => new FaceModel(SurfaceModel.PolygonOf(SurfaceModel.Close(points, mode)), m));
    }
    public IFMERectangleFace* createRectangleFaceXYZ(double x1, double y1, double z1, double x2, double y2, double z2, double* matrix)
        => NativeHandle.Of<IFMERectangleFace>(new RectangleFaceModel { Points = { new Coord(x1, y1, z1), new Coord(x2, y1, z1), new Coord(x2, y2, z2), new Coord(x1, y2, z2) }, Matrix = Matrix(matrix) });
    public IFMEGeometry* createTrianglesXYZ(bool fan, int count, double* x, double* y, double* z)
    {
        PointSurfaceModel made = fan ? new TriangleFanModel() : new TriangleStripModel();
        made.Points = Points(count, x, y, z);
        return NativeHandle.Of<IFMEGeometry>(made);
    }
    public IFMECompositeSurface* createCompositeSurface() => NativeHandle.Of<IFMECompositeSurface>(new CompositeSurfaceModel { Is3D = true });
    public IFMEMultiSurface* createMultiSurface() => NativeHandle.Of<IFMEMultiSurface>(new MultiSurfaceModel { Is3D = true });
    public IFMEMesh* createMesh() => NativeHandle.Of<IFMEMesh>(new MeshModel());
    public IFMEAppearance* createAppearance() => NativeHandle.Of<IFMEAppearance>(new AppearanceModel());
    public IFMETexture* createTexture() => NativeHandle.Of<IFMETexture>(new TextureModel());
    public int createTriangulatedMesh(IFMEGeometry* geometry, bool asSurface, IFMEGeometry** result)
    {
        GeometryModel model = geometry->As<GeometryModel>();
        return SessionModel.Make(result, () => asSurface ? new CompositeSurfaceModel { Parts = SurfaceModel.Triangulate(model).Faces(), Is3D = true } : SurfaceModel.Triangulate(model));
    }
    public IFMESurface* applyTransformationToTextureCoordinates(IFMESurface* surface, bool onlyIfShear) => NativeHandle.Of<IFMESurface>(SurfaceModel.ApplyTransformation(surface->As<GeometryModel>(), onlyIfShear));
    public int splitDoubleSidedSurface(IFMESurface* surface, IFMESurface* front, IFMESurface* back)
    {
        GeometryModel model = surface->As<GeometryModel>(), frontModel = front->As<GeometryModel>(), backModel = back->As<GeometryModel>();
        return SessionModel.Run(() => SurfaceModel.SplitDoubleSided(model, frontModel, backModel));
    }

    private static double[] Matrix(double* m) => m == null ? null : new Span<double>(m, 16).ToArray();
    private static List<Coord> Points(int count, double* x, double* y, double* z)
    {
        List<Coord> points = new List<Coord>();
        for (int i = 0; i < count; i++) points.Add(new Coord(x[i], y[i], z == null ? 0 : z[i]));
        return points;
    }
}
