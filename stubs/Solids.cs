// Stand-in for the native feature engine, which is not to be had here: solids (boxes, extrusions,
// B-rep, composite and CSG solids, multi-solids), their iterators and the geometry tools for them.
// Matrices are 4x4 row major, as the surfaces' are.
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>What the solids share: faces as closed rings, affine matrices, parts.</summary>
public static class SolidMath
{
    public static double[] Identity() => new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };

    /// <summary>The affine matrix of f, read off the images of p and of p plus steps h along the axes
    /// (so a map that is not affine, as a reprojection, is taken as it is over the steps about p).</summary>
    public static double[] Affine(Func<Coord, Coord> f, Coord p, Coord h)
    {
        Coord o = f(p);
        Coord Column(Coord step, double size) { Coord d = SurfaceModel.Minus(f(Plus(p, step)), o); return new Coord(d.X / size, d.Y / size, d.Z / size); }
        Coord[] columns = { Column(new Coord(h.X, 0, 0), h.X), Column(new Coord(0, h.Y, 0), h.Y), Column(new Coord(0, 0, h.Z), h.Z), o };
        double[] m = Identity();
        for (int j = 0; j < 4; j++) { m[j] = columns[j].X; m[4 + j] = columns[j].Y; m[8 + j] = columns[j].Z; }
        for (int i = 0; i < 3; i++) m[4 * i + 3] -= m[4 * i] * p.X + m[4 * i + 1] * p.Y + m[4 * i + 2] * p.Z;
        return m;
    }

    public static double[] Multiply(double[] a, double[] b)
    {
        double[] m = new double[16];
        for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) for (int k = 0; k < 4; k++) m[4 * i + j] += a[4 * i + k] * b[4 * k + j];
        return m;
    }

    public static Coord Plus(Coord a, Coord b) => new Coord(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

    /// <summary>Every face of a solid (or polygon of a surface) as a shape of closed rings, its outer
    /// ring first, in world coordinates.</summary>
    public static IEnumerable<List<List<Coord>>> Rings(GeometryModel g) => g switch
    {
        BoxModel box => box.Rings().Select(r => new List<List<Coord>> { r }),
        ExtrusionModel extrusion => extrusion.Rings(),
        BRepSolidModel bRep => bRep.Surfaces().SelectMany(Rings),
        CSGSolidModel csg => Rings(csg.Evaluate()),
        NullModel => Enumerable.Empty<List<List<Coord>>>(),
        CollectionModel collection => collection.Parts.SelectMany(Rings),
        _ => SurfaceModel.ShapesOf(g).Select(s => s.ConvertAll(p => SurfaceModel.Close(new List<Coord>(p), 1))),
    };

    /// <summary>A B-rep solid whose outer surface is a composite surface of one face for each shape.</summary>
    public static BRepSolidModel BRep(GeometryModel solid)
        => new BRepSolidModel(new CompositeSurfaceModel { Parts = Rings(solid).Select(s => (GeometryModel)new FaceModel(SurfaceModel.AreaOf(s), null)).ToList(), Is3D = true });

    /// <summary>The box that bounds the vertices, or null geometry when there are none.</summary>
    public static GeometryModel Bounds(IEnumerable<Coord> vertices)
    {
        List<Coord> all = vertices.ToList();
        if (all.Count == 0) return new NullModel();
        return new BoxModel(new Coord(all.Min(c => c.X), all.Min(c => c.Y), all.Min(c => c.Z)), new Coord(all.Max(c => c.X), all.Max(c => c.Y), all.Max(c => c.Z)));
    }

    /// <summary>A solid's area is the area of its faces.</summary>
    public static double Area(GeometryModel solid) => Rings(solid).Sum(SurfaceModel.ShapeArea);

    /// <summary>One closed line for each face of a solid or polygon of a surface.</summary>
    public static MultiCurveModel Wireframe(GeometryModel g) => new MultiCurveModel { Parts = Rings(g).SelectMany(s => s).Select(ring => (GeometryModel)new LineModel { Points = ring, Is3D = true }).ToList(), Is3D = true };

    public static GeometryModel At(List<GeometryModel> parts, uint index)
        => index < parts.Count ? parts[(int)index] : throw new EngineException($"Part index {index} is out of range (0 to {parts.Count - 1})");
}

/// <summary>An axis-aligned local box, placed in the world by an optional affine matrix.</summary>
public sealed partial class BoxModel : GeometryModel
{
    private static readonly int[][] faces_ = { new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 } };
    public Coord Min, Max;
    public double[] Matrix;
    public BoxModel(Coord min, Coord max) { SetCorners(min, max); Is3D = true; }
    public override int GeometryClass => 25;
    public override GeometryModel Copy() { BoxModel copy = (BoxModel)MemberwiseClone(); copy.Matrix = (double[])Matrix?.Clone(); return copy; }
    public override void Map(Func<Coord, Coord> f) => Matrix = SolidMath.Multiply(SolidMath.Affine(f, Center, HalfSize), Matrix ?? SolidMath.Identity());
    /// <summary>Half the world extent along each axis (1 where the box has none), the steps its map is read over.</summary>
    private Coord HalfSize { get { List<Coord> v = Vertices().ToList(); double Half(Func<Coord, double> a) { double d = v.Max(a) - v.Min(a); return d == 0 ? 1 : d / 2; } return new Coord(Half(c => c.X), Half(c => c.Y), Half(c => c.Z)); } }
    public override IEnumerable<Coord> Vertices() => Enumerable.Range(0, 8).Select(Corner);
    public override double Area() => SolidMath.Area(this);
    public Coord Size => SurfaceModel.Minus(Max, Min);
    public Coord Center => SurfaceModel.Apply(Matrix, new Coord((Min.X + Max.X) / 2, (Min.Y + Max.Y) / 2, (Min.Z + Max.Z) / 2));

    public void SetCorners(Coord min, Coord max)
    {
        if (min.X > max.X || min.Y > max.Y || min.Z > max.Z) throw new EngineException("The box's min point lies above its max point");
        Min = min;
        Max = max;
    }

    private Coord Corner(int i) => SurfaceModel.Apply(Matrix, new Coord((i & 1) == 0 ? Min.X : Max.X, (i & 2) == 0 ? Min.Y : Max.Y, (i & 4) == 0 ? Min.Z : Max.Z));
    public IEnumerable<List<Coord>> Rings() => faces_.Select(face => SurfaceModel.Close((Mirrored ? Enumerable.Reverse(face) : face).Select(Corner).ToList(), 1));
    private bool Mirrored => Matrix != null && Matrix[0] * (Matrix[5] * Matrix[10] - Matrix[6] * Matrix[9]) - Matrix[1] * (Matrix[4] * Matrix[10] - Matrix[6] * Matrix[8]) + Matrix[2] * (Matrix[4] * Matrix[9] - Matrix[5] * Matrix[8]) < 0;

    /// <summary>The bottom face extruded up to the top; a flat box cannot be one.</summary>
    public ExtrusionModel AsExtrusion() => new ExtrusionModel(new FaceModel(SurfaceModel.PolygonOf(Rings().First()), null), SurfaceModel.Minus(Corner(4), Corner(0)));

    /// <summary>Takes a 3x3, 3x4 or 4x4 row-major matrix; what it leaves out is the identity's.</summary>
    public unsafe void SetMatrix(double* values, int rows, int columns)
    {
        Matrix = SolidMath.Identity();
        for (int i = 0; i < Math.Min(rows, 3); i++) for (int j = 0; j < Math.Min(columns, 4); j++) Matrix[4 * i + j] = values[i * columns + j];
    }
}

public sealed partial class ExtrusionModel : GeometryModel
{
    public GeometryModel Base;
    public Coord Vector;
    public ExtrusionModel(GeometryModel face, Coord vector) { Base = face; SetVector(vector); Is3D = true; }
    public override int GeometryClass => 26;
    public override GeometryModel Copy() { ExtrusionModel copy = (ExtrusionModel)MemberwiseClone(); copy.Base = Base.Copy(); return copy; }
    public override IEnumerable<Coord> Vertices() => Base.Vertices().Concat(Base.Vertices().Select(c => SolidMath.Plus(c, Vector)));
    public override double Area() => SolidMath.Area(this);

    public override void Map(Func<Coord, Coord> f)
    {
        Coord at = Base.Vertices().First();
        Vector = SurfaceModel.Minus(f(SolidMath.Plus(at, Vector)), f(at));
        Base.Map(f);
    }

    public void SetVector(Coord vector)
    {
        if (vector.X == 0 && vector.Y == 0 && vector.Z == 0) throw new EngineException("The extrusion vector is zero");
        Vector = vector;
    }

    public GeometryModel EndCap() { GeometryModel cap = Base.Copy(); cap.Map(c => SolidMath.Plus(c, Vector)); return cap; }

    /// <summary>The base, the end cap and one quadrilateral for each edge of each ring of the base,
    /// each facing out of the solid.</summary>
    public IEnumerable<List<List<Coord>>> Rings()
    {
        List<List<Coord>> shape = SolidMath.Rings(Base).First().Select((ring, k) => (k == 0) == Along(ring) ? ring : Enumerable.Reverse(ring).ToList()).ToList();
        Coord Up(Coord c) => SolidMath.Plus(c, Vector);
        yield return shape.ConvertAll(ring => Enumerable.Reverse(ring).ToList());
        yield return shape.ConvertAll(ring => ring.ConvertAll(Up));
        foreach (List<Coord> ring in shape)
            for (int i = 0; i + 1 < ring.Count; i++) yield return new List<List<Coord>> { new List<Coord> { ring[i], ring[i + 1], Up(ring[i + 1]), Up(ring[i]), ring[i] } };
    }

    /// <summary>Whether a ring turns about the vector (its normal points along it).</summary>
    private bool Along(List<Coord> ring) { Coord n = SurfaceModel.Newell(ring); return n.X * Vector.X + n.Y * Vector.Y + n.Z * Vector.Z > 0; }
}

public sealed partial class BRepSolidModel : GeometryModel
{
    public GeometryModel Outer;
    public List<GeometryModel> Inners = new List<GeometryModel>();
    public BRepSolidModel(GeometryModel outer) { Outer = outer; Is3D = true; }
    public override int GeometryClass => 27;
    public override GeometryModel Copy() { BRepSolidModel copy = (BRepSolidModel)MemberwiseClone(); copy.Outer = Outer.Copy(); copy.Inners = Inners.ConvertAll(s => s.Copy()); return copy; }
    public override void Map(Func<Coord, Coord> f) { foreach (GeometryModel s in Surfaces()) s.Map(f); }
    public override IEnumerable<Coord> Vertices() => Outer.Vertices();
    public override double Area() => Surfaces().Sum(s => s.Area());
    public IEnumerable<GeometryModel> Surfaces() => Inners.Prepend(Outer);
}

public sealed partial class CompositeSolidModel : CollectionModel
{
    public CompositeSolidModel() { Is3D = true; }
    public override int GeometryClass => 33;
}

public sealed partial class MultiSolidModel : CollectionModel
{
    public MultiSolidModel() { Is3D = true; }
    public override int GeometryClass => 31;
}

/// <summary>A CSG term: Left alone (operator None, no Right) or Left operator Right.</summary>
public sealed partial class CSGSolidModel : GeometryModel
{
    public const int None = 3;
    public GeometryModel Left, Right;
    public int Operator = None;
    public CSGSolidModel(GeometryModel left, int op, GeometryModel right) { Left = left; Operator = op; Right = right; Is3D = true; }
    public override int GeometryClass => 34;
    public override GeometryModel Copy() { CSGSolidModel copy = (CSGSolidModel)MemberwiseClone(); copy.Left = Left.Copy(); copy.Right = Right?.Copy(); return copy; }
    public override void Map(Func<Coord, Coord> f) { foreach (GeometryModel operand in Operands()) operand.Map(f); }
    public override IEnumerable<Coord> Vertices() => Evaluate().Vertices();
    public override double Area() => Evaluate().Area();
    public IEnumerable<GeometryModel> Operands() => Right == null ? new[] { Left } : new[] { Left, Right };

    public void Add(int op, GeometryModel solid)
    {
        RefuseHolder(solid);
        if (Right != null) Left = new CSGSolidModel(Left, Operator, Right);
        Operator = op;
        Right = solid;
    }

    public IEnumerable<GeometryModel> Primitives() => Operands().SelectMany(o => o is CSGSolidModel csg ? csg.Primitives() : new[] { o });

    /// <summary>The terms in preorder: each term, then its operands; a kind says whole (0), left (1) or right (2).</summary>
    public IEnumerable<(GeometryModel Part, int Kind)> Preorder(int kind = 0)
    {
        yield return (this, kind);
        int side = 1;
        foreach (GeometryModel operand in Operands())
        {
            IEnumerable<(GeometryModel, int)> items = operand is CSGSolidModel csg ? csg.Preorder(side) : new[] { (operand, side) };
            foreach ((GeometryModel, int) item in items) yield return item;
            side++;
        }
    }

    /// <summary>A plain evaluation: a union keeps both operands, less any empty one, as a multi-solid,
    /// a difference keeps the left one, an intersection is the box where the operands' bounds overlap.</summary>
    public GeometryModel Evaluate()
    {
        GeometryModel[] operands = Operands().Select(o => o is CSGSolidModel csg ? csg.Evaluate() : o.Copy()).ToArray();
        // A true CSG difference removes the right operand's volume from the left one, but here the
        // left operand comes back whole, and the right one is ignored.
        if (Right == null || Operator == 1) return operands[0];
        // A true CSG intersection keeps only the volume the two solids share, but here the result
        // is the overlap of their axis-aligned bounding boxes. Two solids whose boxes overlap but
        // whose volumes do not still give a box, and a rotated box gives its world-aligned bounds.
        if (Operator == 2) return Overlap(operands[0], operands[1]);
        // A true CSG union merges the operands into one solid, but here they stay separate parts
        // of a multi-solid, so where they overlap, that volume is held twice.
        MultiSolidModel union = new MultiSolidModel();
        foreach (GeometryModel o in operands.Where(o => o is not NullModel)) union.Parts.AddRange(o is MultiSolidModel multi ? multi.Parts : new List<GeometryModel> { o });
        return union;
    }

    private static GeometryModel Overlap(GeometryModel a, GeometryModel b)
    {
        if (SolidMath.Bounds(a.Vertices()) is not BoxModel p || SolidMath.Bounds(b.Vertices()) is not BoxModel q) return new NullModel();
        Coord min = new Coord(Math.Max(p.Min.X, q.Min.X), Math.Max(p.Min.Y, q.Min.Y), Math.Max(p.Min.Z, q.Min.Z));
        Coord max = new Coord(Math.Min(p.Max.X, q.Max.X), Math.Min(p.Max.Y, q.Max.Y), Math.Min(p.Max.Z, q.Max.Z));
        return min.X > max.X || min.Y > max.Y || min.Z > max.Z ? new NullModel() : new BoxModel(min, max);
    }
}

public unsafe partial struct IFMEBox
{
    private BoxModel Model => As<BoxModel>();
    public Coord getLocalMin() => Model.Min;
    public Coord getLocalMax() => Model.Max;
    public Coord getLocalSize() => Model.Size;
    public Coord getCenterPoint() => Model.Center;
    public int getLocalMinPoint(IFMEGeometry** result) { BoxModel box = Model; return SessionModel.Make(result, () => new PointModel(box.Min, true)); }
    public int getLocalMaxPoint(IFMEGeometry** result) { BoxModel box = Model; return SessionModel.Make(result, () => new PointModel(box.Max, true)); }
    public int setLocalMin(double x, double y, double z) { Coord c = new Coord(x, y, z); return SessionModel.Run(Model, m => m.SetCorners(c, m.Max)); }
    public int setLocalMax(double x, double y, double z) { Coord c = new Coord(x, y, z); return SessionModel.Run(Model, m => m.SetCorners(m.Min, c)); }
    public bool hasTransformationMatrix() => Model.Matrix != null;
    public void getTransformationMatrix(double* m) => (Model.Matrix ?? SolidMath.Identity()).CopyTo(new Span<double>(m, 16));
    public void setTransformationMatrix(double* values, int rows, int columns) => Model.SetMatrix(values, rows, columns);
    public int getAsBRepSolidCopy(IFMEGeometry** result) { BoxModel box = Model; return SessionModel.Make(result, () => SolidMath.BRep(box)); }
    public int getAsExtrusion(IFMEGeometry** result) { BoxModel box = Model; return SessionModel.Make(result, () => box.AsExtrusion()); }
}

public unsafe partial struct IFMEExtrusion
{
    private ExtrusionModel Model => As<ExtrusionModel>();
    public int getBase(IFMEGeometry** result) { ExtrusionModel e = Model; return SessionModel.Make(result, () => e.Base); }
    public void setBase(IFMEGeometry* face) => Model.Base = face->As<GeometryModel>();
    public int getBaseCopy(IFMEGeometry** result) { ExtrusionModel e = Model; return SessionModel.Make(result, () => e.Base.Copy()); }
    public int getEndCapCopy(IFMEGeometry** result) { ExtrusionModel e = Model; return SessionModel.Make(result, () => e.EndCap()); }
    public int getAsBRepSolidCopy(IFMEGeometry** result) { ExtrusionModel e = Model; return SessionModel.Make(result, () => SolidMath.BRep(e)); }
    public Coord getExtrusionVector() => Model.Vector;
    public int setExtrusionVector(double x, double y, double z) { Coord v = new Coord(x, y, z); return SessionModel.Run(Model, m => m.SetVector(v)); }
}

public unsafe partial struct IFMEBRepSolid
{
    private BRepSolidModel Model => As<BRepSolidModel>();
    public int getOuterSurface(IFMEGeometry** result) { BRepSolidModel b = Model; return SessionModel.Make(result, () => b.Outer); }
    public void setOuterSurface(IFMEGeometry* surface) => Model.Outer = surface->As<GeometryModel>();
    public int numInnerSurfaces() => Model.Inners.Count;
    public void addInnerSurface(IFMEGeometry* surface) => Model.Inners.Add(surface->As<GeometryModel>());
    public int getInnerSurfaceAt(uint index, IFMEGeometry** result) { List<GeometryModel> inners = Model.Inners; return SessionModel.Make(result, () => SolidMath.At(inners, index)); }
    public int removeLastInnerSurface(IFMEGeometry** result) { List<GeometryModel> inners = Model.Inners; return SessionModel.Make(result, () => SurfaceModel.RemoveLast(inners)); }
    public IFMESurfaceIterator* getIterator() => NativeHandle.Of<IFMESurfaceIterator>(new CollectionIteratorModel(new CompositeSurfaceModel { Parts = Model.Surfaces().ToList() }));
}

// Multi-solids and multi-surfaces.
public unsafe partial struct IFMEGeometry
{
    public void appendParts(IFMEGeometry* other) => As<CollectionModel>().Parts.AddRange(other->As<CollectionModel>().Parts.ConvertAll(part => part.Copy()));
    public int getAsWireframe(IFMEGeometry** result) { GeometryModel g = As<GeometryModel>(); return SessionModel.Make(result, () => SolidMath.Wireframe(g)); }
}

public unsafe partial struct IFMECSGSolid
{
    private CSGSolidModel Model => As<CSGSolidModel>();
    public int addOperatorAndSolid(int op, IFMEGeometry* solid) { GeometryModel added = solid->As<GeometryModel>(); return SessionModel.Run(Model, m => m.Add(op, added)); }
    public int evaluateCSG(IFMEGeometry** result) { CSGSolidModel csg = Model; return SessionModel.Make(result, () => csg.Evaluate()); }
    public int getPrimitives(IFMEGeometry** result) { CSGSolidModel csg = Model; return SessionModel.Make(result, () => new MultiSolidModel { Parts = csg.Primitives().ToList() }); }
    public IFMECSGSolidIterator* getPreorderIterator() => NativeHandle.Of<IFMECSGSolidIterator>(new ListCursor<(GeometryModel Part, int Kind)>(Model.Preorder()));
}

// The iterators of multi-solids and composite solids walk a CollectionIteratorModel, as those of
// the other collections do.
public unsafe partial struct IFMESolidIterator
{
    public bool next() => As<CollectionIteratorModel>().Next();
    public void reset() => As<CollectionIteratorModel>().Reset();
    public IFMEGeometry* getPart() => NativeHandle.Of<IFMEGeometry>(As<CollectionIteratorModel>().Part());
}

public unsafe partial struct IFMESimpleSolidIterator
{
    public bool next() => As<CollectionIteratorModel>().Next();
    public void reset() => As<CollectionIteratorModel>().Reset();
    public IFMEGeometry* getPart() => NativeHandle.Of<IFMEGeometry>(As<CollectionIteratorModel>().Part());
}

public unsafe partial struct IFMECSGSolidIterator
{
    private ListCursor<(GeometryModel Part, int Kind)> Model => As<ListCursor<(GeometryModel Part, int Kind)>>();
    public bool next() => Model.Next();
    public void reset() => Model.Reset();
    public IFMEGeometry* getPart() => NativeHandle.Of<IFMEGeometry>(Model.Current.Part);
    public int getOperator() => Model.Current.Part is CSGSolidModel csg ? csg.Operator : CSGSolidModel.None;
    public bool isBranch() => Model.Current.Part is CSGSolidModel;
    public bool isLeftLeaf() => !isBranch() && Model.Current.Kind == 1;
    public bool isRightLeaf() => !isBranch() && Model.Current.Kind == 2;
}

public unsafe partial struct IFMEGeometryTools
{
    public int createBox(double minX, double minY, double minZ, double maxX, double maxY, double maxZ, IFMEGeometry** result)
        => SessionModel.Make(result, () => new BoxModel(new Coord(minX, minY, minZ), new Coord(maxX, maxY, maxZ)));
    public int createExtrusionByFace(IFMEGeometry* face, double x, double y, double z, IFMEGeometry** result)
    {
        GeometryModel model = face->As<GeometryModel>();
        return SessionModel.Make(result, () => new ExtrusionModel(model, new Coord(x, y, z)));
    }
    public int createBRepSolidBySurface(IFMEGeometry* surface, IFMEGeometry** result) { GeometryModel outer = surface->As<GeometryModel>(); return SessionModel.Make(result, () => new BRepSolidModel(outer)); }
    public int createCompositeSolid(IFMEGeometry** result) => SessionModel.Make(result, () => new CompositeSolidModel());
    public int createMultiSolid(IFMEGeometry** result) => SessionModel.Make(result, () => new MultiSolidModel());
    public int createCSGSolid(IFMEGeometry* left, int op, IFMEGeometry* right, IFMEGeometry** result)
    {
        GeometryModel l = left->As<GeometryModel>(), r = right == null ? null : right->As<GeometryModel>();
        return SessionModel.Make(result, () => new CSGSolidModel(l, op, r));
    }
}
