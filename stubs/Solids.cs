// Stand-in for the native feature engine, which is not to be had here: solids (boxes, extrusions,
// B-rep, composite and CSG solids, multi-solids), their iterators and the geometry tools for them.
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>Shared solid arithmetic: faces as closed rings, 4x4 affine matrices, bounds.</summary>
public static class SolidMath
{
    public static double[,] Identity() => new double[,] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };

    public static Coord Apply(double[,] m, Coord c)
    {
        double[] r = new double[3];
        for (int i = 0; i < 3; i++) r[i] = m[i, 0] * c.X + m[i, 1] * c.Y + m[i, 2] * c.Z + m[i, 3];
        return new Coord(r[0], r[1], r[2]);
    }

    /// <summary>The affine matrix of f, read off the images of the origin and the unit vectors.</summary>
    public static double[,] Affine(Func<Coord, Coord> f)
    {
        Coord o = f(new Coord(0, 0, 0));
        Coord[] columns = { Minus(f(new Coord(1, 0, 0)), o), Minus(f(new Coord(0, 1, 0)), o), Minus(f(new Coord(0, 0, 1)), o), o };
        double[,] m = Identity();
        for (int j = 0; j < 4; j++) { m[0, j] = columns[j].X; m[1, j] = columns[j].Y; m[2, j] = columns[j].Z; }
        return m;
    }

    public static double[,] Multiply(double[,] a, double[,] b)
    {
        double[,] m = new double[4, 4];
        for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) for (int k = 0; k < 4; k++) m[i, j] += a[i, k] * b[k, j];
        return m;
    }

    public static Coord Plus(Coord a, Coord b) => new Coord(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    public static Coord Minus(Coord a, Coord b) => new Coord(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

    /// <summary>Every face of a solid (or the outline of a surface) as a closed ring.</summary>
    public static IEnumerable<List<Coord>> Rings(GeometryModel g) => g switch
    {
        BoxModel box => box.Rings(),
        ExtrusionModel extrusion => extrusion.Rings(),
        BRepSolidModel bRep => bRep.Surfaces().SelectMany(Rings),
        CSGSolidModel csg => csg.Operands().SelectMany(Rings),
        CollectionModel collection => collection.Parts.SelectMany(Rings),
        _ => new[] { Closed(g.Vertices().ToList()) },
    };

    public static List<Coord> Closed(List<Coord> ring)
    {
        if (ring.Count > 0 && !ring[0].Equals(ring[^1])) ring.Add(ring[0]);
        return ring;
    }

    /// <summary>The box that bounds the vertices, or null geometry when there are none.</summary>
    public static GeometryModel Bounds(IEnumerable<Coord> vertices)
    {
        List<Coord> all = vertices.ToList();
        if (all.Count == 0) return new NullModel();
        return new BoxModel(new Coord(all.Min(c => c.X), all.Min(c => c.Y), all.Min(c => c.Z)), new Coord(all.Max(c => c.X), all.Max(c => c.Y), all.Max(c => c.Z)), null);
    }
}

/// <summary>An axis-aligned local box, placed in the world by an optional affine matrix.</summary>
public sealed partial class BoxModel : GeometryModel
{
    private static readonly int[][] faces_ = { new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 } };
    public Coord Min, Max;
    public double[,] Matrix;
    public BoxModel(Coord min, Coord max, double[,] matrix) { SetCorners(min, max); Matrix = matrix; Is3D = true; }
    public override int GeometryClass => 25;
    public override GeometryModel Copy() { BoxModel copy = (BoxModel)MemberwiseClone(); copy.Matrix = (double[,])Matrix?.Clone(); return copy; }
    public override void Map(Func<Coord, Coord> f) => Matrix = SolidMath.Multiply(SolidMath.Affine(f), Matrix ?? SolidMath.Identity());
    public override IEnumerable<Coord> Vertices() => Enumerable.Range(0, 8).Select(Corner);
    public Coord Size => new Coord(Max.X - Min.X, Max.Y - Min.Y, Max.Z - Min.Z);

    public Coord Center => World(new Coord((Min.X + Max.X) / 2, (Min.Y + Max.Y) / 2, (Min.Z + Max.Z) / 2));

    public void SetCorners(Coord min, Coord max)
    {
        if (min.X > max.X || min.Y > max.Y || min.Z > max.Z) throw new EngineException("The box's min point lies above its max point");
        Min = min;
        Max = max;
    }

    private Coord World(Coord local) => Matrix == null ? local : SolidMath.Apply(Matrix, local);
    private Coord Corner(int i) => World(new Coord((i & 1) == 0 ? Min.X : Max.X, (i & 2) == 0 ? Min.Y : Max.Y, (i & 4) == 0 ? Min.Z : Max.Z));

    public IEnumerable<List<Coord>> Rings() => faces_.Select(face => SolidMath.Closed(face.Select(Corner).ToList()));

    public unsafe void SetMatrix(double* values, int rows, int columns)
    {
        Matrix = SolidMath.Identity();
        for (int i = 0; i < Math.Min(rows, 3); i++) for (int j = 0; j < Math.Min(columns, 4); j++) Matrix[i, j] = values[i * columns + j];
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

    public override void Map(Func<Coord, Coord> f)
    {
        Vector = SolidMath.Minus(f(Vector), f(new Coord(0, 0, 0)));
        Base.Map(f);
    }

    public void SetVector(Coord vector)
    {
        if (vector.X == 0 && vector.Y == 0 && vector.Z == 0) throw new EngineException("The extrusion vector is zero");
        Vector = vector;
    }

    public GeometryModel EndCap() { GeometryModel cap = Base.Copy(); cap.Map(c => SolidMath.Plus(c, Vector)); return cap; }

    /// <summary>The base, the end cap and one quadrilateral for each edge of the base.</summary>
    public IEnumerable<List<Coord>> Rings()
    {
        List<Coord> ring = SolidMath.Rings(Base).First();
        Coord Up(Coord c) => SolidMath.Plus(c, Vector);
        yield return ring;
        yield return ring.Select(Up).ToList();
        for (int i = 0; i + 1 < ring.Count; i++) yield return new List<Coord> { ring[i], ring[i + 1], Up(ring[i + 1]), Up(ring[i]), ring[i] };
    }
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
    public MultiCurveModel Wireframe()
    {
        MultiCurveModel wireframe = new MultiCurveModel { Is3D = true };
        wireframe.Parts.AddRange(SolidMath.Rings(this).Select(ring => new LineModel { Points = ring, Is3D = true }));
        return wireframe;
    }
}

/// <summary>A CSG term: Left alone (operator None, no Right) or Left operator Right.</summary>
public sealed partial class CSGSolidModel : GeometryModel
{
    public const int None = 3;
    public GeometryModel Left, Right;
    public int Operator = None;
    public CSGSolidModel(GeometryModel left, int op, GeometryModel right) { Left = left; Operator = op; Right = right; Is3D = true; }
    public override int GeometryClass => 34;
    public override GeometryModel Copy() => new CSGSolidModel(Left.Copy(), Operator, Right?.Copy());
    public override void Map(Func<Coord, Coord> f) { foreach (GeometryModel operand in Operands()) operand.Map(f); }
    public override IEnumerable<Coord> Vertices() => Operands().SelectMany(operand => operand.Vertices());
    public IEnumerable<GeometryModel> Operands() => Right == null ? new[] { Left } : new[] { Left, Right };

    public void Add(int op, GeometryModel solid)
    {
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

    /// <summary>A plain evaluation: a union keeps both operands as a multi-solid, a difference
    /// keeps the left one, an intersection is the box where the operands' bounds overlap.</summary>
    public GeometryModel Evaluate()
    {
        GeometryModel[] operands = Operands().Select(o => o is CSGSolidModel csg ? csg.Evaluate() : o.Copy()).ToArray();
        if (Right == null || Operator == 1) return operands[0];
        if (Operator == 2) return Overlap(operands[0], operands[1]);
        MultiSolidModel union = new MultiSolidModel();
        foreach (GeometryModel o in operands) union.Parts.AddRange(o is MultiSolidModel multi ? multi.Parts : new List<GeometryModel> { o });
        return union;
    }

    private static GeometryModel Overlap(GeometryModel a, GeometryModel b)
    {
        if (SolidMath.Bounds(a.Vertices()) is not BoxModel p || SolidMath.Bounds(b.Vertices()) is not BoxModel q) return new NullModel();
        Coord min = new Coord(Math.Max(p.Min.X, q.Min.X), Math.Max(p.Min.Y, q.Min.Y), Math.Max(p.Min.Z, q.Min.Z));
        Coord max = new Coord(Math.Min(p.Max.X, q.Max.X), Math.Min(p.Max.Y, q.Max.Y), Math.Min(p.Max.Z, q.Max.Z));
        return min.X > max.X || min.Y > max.Y || min.Z > max.Z ? new NullModel() : new BoxModel(min, max, null);
    }
}

/// <summary>Walks a list of parts; for CSG terms, Kinds says whole (0), left (1) or right (2) operand.</summary>
public sealed class SolidIteratorModel
{
    public List<GeometryModel> Parts;
    public List<int> Kinds;
    public int Position = -1;
    public SolidIteratorModel(IEnumerable<GeometryModel> parts, IEnumerable<int> kinds = null) { Parts = parts.ToList(); Kinds = kinds?.ToList(); }
    public bool Next() { if (Position < Parts.Count) Position++; return Position < Parts.Count; }
    public GeometryModel Part => Position >= 0 && Position < Parts.Count ? Parts[Position] : null;
    public int Kind => Kinds == null || Part == null ? -1 : Kinds[Position];

    public static unsafe T* Of<T>(IEnumerable<GeometryModel> parts) where T : unmanaged => NativeHandle.Of<T>(new SolidIteratorModel(parts));
}

public static unsafe class SolidCalls
{
    /// <summary>Runs get; its geometry goes out through result, a failure leaves the error on the session.</summary>
    public static int Out<T>(T** result, Func<GeometryModel> get) where T : unmanaged
    {
        GeometryModel made = null;
        int status = SessionModel.Run(() => made = get());
        *result = NativeHandle.Of<T>(made);
        return status;
    }

    public static T* Of<T>(GeometryModel g) where T : unmanaged => NativeHandle.Of<T>(g);
    public static GeometryModel At(List<GeometryModel> parts, uint index)
        => index < parts.Count ? parts[(int)index] : throw new EngineException($"Part index {index} is out of range (0 to {parts.Count - 1})");
    public static GeometryModel RemoveLast(List<GeometryModel> parts)
    {
        if (parts.Count == 0) return null;
        GeometryModel last = parts[^1];
        parts.RemoveAt(parts.Count - 1);
        return last;
    }
}

public unsafe partial struct IFMEBox
{
    private BoxModel Model => As<BoxModel>();
    public Coord getLocalMin() => Model.Min;
    public Coord getLocalMax() => Model.Max;
    public Coord getLocalSize() => Model.Size;
    public Coord getCenterPoint() => Model.Center;
    public IFMEPoint* getLocalMinPoint() => NativeHandle.Of<IFMEPoint>(new PointModel(Model.Min, true));
    public IFMEPoint* getLocalMaxPoint() => NativeHandle.Of<IFMEPoint>(new PointModel(Model.Max, true));
    public int setLocalMin(double x, double y, double z) { Coord c = new Coord(x, y, z); return SessionModel.Run(Model, m => m.SetCorners(c, m.Max)); }
    public int setLocalMax(double x, double y, double z) { Coord c = new Coord(x, y, z); return SessionModel.Run(Model, m => m.SetCorners(m.Min, c)); }
    public bool hasTransformationMatrix() => Model.Matrix != null;
    public void getTransformationMatrix(double* values) { double[,] m = Model.Matrix ?? SolidMath.Identity(); for (int i = 0; i < 16; i++) values[i] = m[i / 4, i % 4]; }
    public void setTransformationMatrix(double* values, int rows, int columns) => Model.SetMatrix(values, rows, columns);
}

public unsafe partial struct IFMEExtrusion
{
    private ExtrusionModel Model => As<ExtrusionModel>();
    public IFMEFace* getBase() => NativeHandle.Of<IFMEFace>(Model.Base);
    public void setBase(IFMEFace* face) => Model.Base = face->As<GeometryModel>();
    public IFMEFace* getBaseCopy() => NativeHandle.Of<IFMEFace>(Model.Base.Copy());
    public IFMEFace* getEndCapCopy() => NativeHandle.Of<IFMEFace>(Model.EndCap());
    public Coord getExtrusionVector() => Model.Vector;
    public int setExtrusionVector(double x, double y, double z) { Coord v = new Coord(x, y, z); return SessionModel.Run(Model, m => m.SetVector(v)); }
}

public unsafe partial struct IFMEBRepSolid
{
    private BRepSolidModel Model => As<BRepSolidModel>();
    public IFMESurface* getOuterSurface() => NativeHandle.Of<IFMESurface>(Model.Outer);
    public void setOuterSurface(IFMESurface* surface) => Model.Outer = surface->As<GeometryModel>();
    public int numInnerSurfaces() => Model.Inners.Count;
    public void addInnerSurface(IFMESurface* surface) => Model.Inners.Add(surface->As<GeometryModel>());
    public int getInnerSurfaceAt(uint index, IFMESurface** result) { List<GeometryModel> inners = Model.Inners; return SolidCalls.Out(result, () => SolidCalls.At(inners, index)); }
    public IFMESurface* removeLastInnerSurface() => SolidCalls.Of<IFMESurface>(SolidCalls.RemoveLast(Model.Inners));
}

public unsafe partial struct IFMECompositeSolid
{
    private CompositeSolidModel Model => As<CompositeSolidModel>();
    public void appendPart(IFMESimpleSolid* solid) => Model.Parts.Add(solid->As<GeometryModel>());
    public uint numParts() => (uint)Model.Parts.Count;
    public int getPartAt(uint index, IFMESimpleSolid** result) { List<GeometryModel> parts = Model.Parts; return SolidCalls.Out(result, () => SolidCalls.At(parts, index)); }
    public IFMESimpleSolid* removeEndPart() => SolidCalls.Of<IFMESimpleSolid>(SolidCalls.RemoveLast(Model.Parts));
    public IFMESimpleSolidIterator* getIterator() => SolidIteratorModel.Of<IFMESimpleSolidIterator>(Model.Parts);
}

public unsafe partial struct IFMEMultiSolid
{
    private MultiSolidModel Model => As<MultiSolidModel>();
    public void appendPart(IFMESolid* solid) => Model.Parts.Add(solid->As<GeometryModel>());
    public void appendParts(IFMEMultiSolid* other) => Model.Parts.AddRange(other->As<MultiSolidModel>().Parts.ConvertAll(part => part.Copy()));
    public uint numParts() => (uint)Model.Parts.Count;
    public int getPartAt(uint index, IFMESolid** result) { List<GeometryModel> parts = Model.Parts; return SolidCalls.Out(result, () => SolidCalls.At(parts, index)); }
    public IFMESolid* removeLastPart() => SolidCalls.Of<IFMESolid>(SolidCalls.RemoveLast(Model.Parts));
    public IFMESolidIterator* getIterator() => SolidIteratorModel.Of<IFMESolidIterator>(Model.Parts);
    public IFMEMultiCurve* getAsWireframe() => NativeHandle.Of<IFMEMultiCurve>(Model.Wireframe());
}

public unsafe partial struct IFMECSGSolid
{
    private CSGSolidModel Model => As<CSGSolidModel>();
    public void addOperatorAndSolid(int op, IFMESolid* solid) => Model.Add(op, solid->As<GeometryModel>());
    public IFMEGeometry* evaluateCSG() => NativeHandle.Of<IFMEGeometry>(Model.Evaluate());
    public IFMEMultiSolid* getPrimitives() { MultiSolidModel multi = new MultiSolidModel(); multi.Parts.AddRange(Model.Primitives()); return NativeHandle.Of<IFMEMultiSolid>(multi); }
    public IFMECSGSolidIterator* getPreorderIterator()
    {
        List<(GeometryModel Part, int Kind)> items = Model.Preorder().ToList();
        return NativeHandle.Of<IFMECSGSolidIterator>(new SolidIteratorModel(items.Select(i => i.Part), items.Select(i => i.Kind)));
    }
}

public unsafe partial struct IFMESolidIterator
{
    public bool next() => As<SolidIteratorModel>().Next();
    public void reset() => As<SolidIteratorModel>().Position = -1;
    public IFMESolid* getPart() => SolidCalls.Of<IFMESolid>(As<SolidIteratorModel>().Part);
}

public unsafe partial struct IFMESimpleSolidIterator
{
    public bool next() => As<SolidIteratorModel>().Next();
    public void reset() => As<SolidIteratorModel>().Position = -1;
    public IFMESimpleSolid* getPart() => SolidCalls.Of<IFMESimpleSolid>(As<SolidIteratorModel>().Part);
}

public unsafe partial struct IFMECSGSolidIterator
{
    private SolidIteratorModel Model => As<SolidIteratorModel>();
    public bool next() => Model.Next();
    public void reset() => Model.Position = -1;
    public IFMESolid* getPart() => SolidCalls.Of<IFMESolid>(Model.Part);
    public int getOperator() => Model.Part is CSGSolidModel csg ? csg.Operator : CSGSolidModel.None;
    public bool isBranch() => Model.Part is CSGSolidModel;
    public bool isLeftLeaf() => !isBranch() && Model.Kind == 1;
    public bool isRightLeaf() => !isBranch() && Model.Kind == 2;
}

public unsafe partial struct IFMEGeometryTools
{
    public int createBox(double minX, double minY, double minZ, double maxX, double maxY, double maxZ, IFMEBox** result)
        => SolidCalls.Out(result, () => new BoxModel(new Coord(minX, minY, minZ), new Coord(maxX, maxY, maxZ), null));
    public int createExtrusionByFace(IFMEFace* face, double x, double y, double z, IFMEExtrusion** result)
    {
        GeometryModel model = face->As<GeometryModel>();
        return SolidCalls.Out(result, () => new ExtrusionModel(model, new Coord(x, y, z)));
    }
    public IFMEBRepSolid* createBRepSolidBySurface(IFMESurface* surface) => NativeHandle.Of<IFMEBRepSolid>(new BRepSolidModel(surface->As<GeometryModel>()));
    public IFMECompositeSolid* createCompositeSolid() => NativeHandle.Of<IFMECompositeSolid>(new CompositeSolidModel());
    public IFMEMultiSolid* createMultiSolid() => NativeHandle.Of<IFMEMultiSolid>(new MultiSolidModel());
    public IFMECSGSolid* createCSGSolid(IFMESolid* left, int op, IFMESolid* right)
        => NativeHandle.Of<IFMECSGSolid>(new CSGSolidModel(left->As<GeometryModel>(), op, right == null ? null : right->As<GeometryModel>()));
    public IFMEGeometry* createSolidCopy(IFMEGeometry* solid) => NativeHandle.Of<IFMEGeometry>(solid->As<GeometryModel>().Copy());
}
