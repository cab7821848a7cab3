// Stand-in for the native feature engine, which is not to be had here: the native methods of
// curves, areas, their iterators and the geometry tools that make them.
using System;

internal static unsafe class CurveNative
{
    public static PointModel Point(IFMEPoint* p) => p->As<PointModel>();
    public static void Put(IFMEPoint* p, Coord c, bool is3D) { PointModel m = p->As<PointModel>(); m.P = c; m.Is3D = is3D; }
    public static void Set(double* target, double value) { if (target != null) *target = value; }
}

public unsafe partial struct IFMECurve
{
    private CurveModel Curve => As<CurveModel>();
    public int getStartPoint(IFMEPoint* p) => SessionModel.Run(Curve, c => CurveNative.Put(p, c.StartPoint(), c.Is3D));
    public int getEndPoint(IFMEPoint* p) => SessionModel.Run(Curve, c => CurveNative.Put(p, c.EndPoint(), c.Is3D));
    public bool isClosed2D() => Curve.IsClosed2D();
    public int getAsLine(IFMEGeometry** result) { CurveModel c = Curve; return SessionModel.Make(result, () => c.AsLine()); }
    public int snip(int type, bool measure3D, double start, double end) => SessionModel.Run(Curve, c => c.Snip(type, measure3D, start, end));
    public int snipByPoints(IFMEPoint* s, IFMEPoint* e) => SessionModel.Run(Curve, c => c.SnipByPoints(CurveNative.Point(s).P, CurveNative.Point(e).P));
}

public unsafe partial struct IFMEArea
{
    private AreaModel Area => As<AreaModel>();
    public bool isOriented(int rule) => Area.IsOriented(rule);
    public void orient(int rule) => Area.Orient(rule);
    public bool isPlanar(double tolerance) => Area.IsPlanar(tolerance);
    public bool isInPlane(double tolerance, double a, double b, double c, double d) => Area.IsInPlane(tolerance, new Coord(a, b, c), d);
    public double calculateD(double tolerance, double a, double b, double c) => Area.PlaneD(new Coord(a, b, c));
    public bool isConvex() => Area.IsConvex();
}

public unsafe partial struct IFMELine
{
    private LineModel Line => As<LineModel>();
    public uint numPoints() => (uint)Line.Points.Count;
    public void appendLine(IFMELine* other) => Line.Append(other->Line.Points, other->Line.Is3D);
    public void appendPoint(IFMEPoint* p) => Line.Append(new[] { CurveNative.Point(p).P }, CurveNative.Point(p).Is3D);
    /// <summary>A null z appends 2D points.</summary>
    public void appendPoints(uint count, double* x, double* y, double* z)
    {
        for (int i = 0; i < count; i++) Line.Append(new[] { new Coord(x[i], y[i], z == null ? 0 : z[i]) }, z != null);
    }
    public int getPointAt(uint index, double* x, double* y, double* z)
    {
        LineModel line = Line;
        return SessionModel.Run(() => { Coord c = line.At(index); *x = c.X; *y = c.Y; CurveNative.Set(z, c.Z); });
    }
    public int getPoint(uint index, IFMEPoint* p) => SessionModel.Run(Line, l => CurveNative.Put(p, l.At(index), l.Is3D));
    public int setPointAt(uint index, double x, double y, double z, bool is3D) => SessionModel.Run(Line, l => l.SetAt(index, new Coord(x, y, z), is3D));
    public int setPoint(uint index, IFMEPoint* p) => SessionModel.Run(Line, l => l.SetAt(index, CurveNative.Point(p).P, CurveNative.Point(p).Is3D));
    public int removePointAt(uint index, IFMEGeometry** result) { LineModel line = Line; return SessionModel.Make(result, () => new PointModel(line.RemoveAt(index), line.Is3D)); }
    public void getPoints(double* x, double* y, double* z)
    {
        for (uint i = 0; i < Line.Points.Count; i++) getPointAt(i, x + i, y + i, z == null ? null : z + i);
    }
    public void reset() { Line.Points.Clear(); Line.ClearMeasures(); }
    public void resetPoints(uint count, double* x, double* y, double* z) { reset(); Line.Is3D = z != null; appendPoints(count, x, y, z); }
    public void setMeasure(sbyte* name, uint count, double* values) => Line.SetMeasure(NativeString.In(name), new ReadOnlySpan<double>(values, (int)count).ToArray());
    public int getMeasure(sbyte* name, double* values)
    {
        string measure = NativeString.In(name);
        return SessionModel.Run(Line, l => { double[] v = l.GetMeasure(measure).ToArray(); v.CopyTo(new Span<double>(values, v.Length)); });
    }
}

public unsafe partial struct IFMEArc
{
    private ArcModel Arc => As<ArcModel>();
    public double getBulge() => Arc.Bulge;
    public double getRotation() => Arc.Rotation;
    public double getPrimaryRadius() => Arc.PrimaryRadius;
    public double getSecondaryRadius() => Arc.SecondaryRadius;
    public double getStartAngle() => Arc.StartAngle;
    public double getSweepAngle() => Arc.SweepAngle;
    public int getOptimalArcType() => Arc.Type;
    public bool hasExplicitEndpoints() => Arc.Ends != null;
    public bool isCW() => Arc.SweepAngle < 0;
    public bool isCircular() => Arc.IsCircular;
    public void setRotation(double value) => (Arc.Rotation, Arc.Ends) = (value, null);
    public void setPrimaryRadius(double value) => (Arc.PrimaryRadius, Arc.Ends) = (value, null);
    public void setSecondaryRadius(double value) => (Arc.SecondaryRadius, Arc.Ends) = (value, null);
    public void setStartAngle(double value) => (Arc.StartAngle, Arc.Ends) = (value, null);
    public void setSweepAngle(double value) => (Arc.SweepAngle, Arc.Ends) = (value, null);
    public int centerPoint(IFMEGeometry** result) { ArcModel a = Arc; return SessionModel.Make(result, () => new PointModel(a.Center, a.Is3D)); }
    public int midPoint(IFMEGeometry** result) { ArcModel a = Arc; return SessionModel.Make(result, () => new PointModel(a.Mid, a.Is3D)); }
    public void setCenterPoint(IFMEPoint* p) => (Arc.Center, Arc.Ends) = (CurveNative.Point(p).P, null);
    public int setMidPoint(IFMEPoint* p) => SessionModel.Run(Arc, a => a.Become(ArcModel.By3Points(a.Start, CurveNative.Point(p).P, a.End, a.Is3D)));
    public void getPropertiesAsCentered(IFMEPoint* center, double* rotation, double* primary, double* secondary, double* start, double* sweep)
    {
        ArcModel a = Arc;
        CurveNative.Put(center, a.Center, a.Is3D);
        (*rotation, *primary, *secondary, *start, *sweep) = (a.Rotation, a.PrimaryRadius, a.SecondaryRadius, a.StartAngle, a.SweepAngle);
    }
    public void getPropertiesAs3Points(IFMEPoint* s, IFMEPoint* m, IFMEPoint* e)
    {
        CurveNative.Put(s, Arc.Start, Arc.Is3D);
        CurveNative.Put(m, Arc.Mid, Arc.Is3D);
        CurveNative.Put(e, Arc.End, Arc.Is3D);
    }
    public int convertTo(int type) => SessionModel.Run(Arc, a => a.ConvertTo(type));
    public int bisect(IFMEGeometry** result) { ArcModel a = Arc; return SessionModel.Make(result, () => a.Bisect()); }
    public void setMeasure(sbyte* name, double s, double m, double e) => Arc.SetMeasure(NativeString.In(name), new[] { s, m, e });
    /// <summary>Writes the measure at start, mid and end into the pointers given (null skips one).</summary>
    public int getMeasure(sbyte* name, double* s, double* m, double* e)
    {
        string measure = NativeString.In(name);
        return SessionModel.Run(Arc, a => { var v = a.GetMeasure(measure); CurveNative.Set(s, v[0]); CurveNative.Set(m, v[1]); CurveNative.Set(e, v[2]); });
    }
}

public unsafe partial struct IFMEPath
{
    private PathModel Path => As<PathModel>();
    public void appendSegment(IFMESegment* segment) { CurveModel s = segment->As<CurveModel>(); Path.Segments.Add(s); Path.Is3D |= s.Is3D; }
    public uint numSegments() => (uint)Path.Segments.Count;
    public int getSegmentAt(uint index, IFMEGeometry** result) { PathModel path = Path; return SessionModel.Make(result, () => path.SegmentAt(index)); }
    public IFMESegmentIterator* getIterator() { PathModel path = Path; return NativeHandle.Of<IFMESegmentIterator>(new CollectionIteratorModel(() => path.Segments)); }
}

public unsafe partial struct IFMESegmentIterator
{
    public bool next() => As<CollectionIteratorModel>().Next();
    public void reset() => As<CollectionIteratorModel>().Reset();
    public IFMESegment* getPart() => NativeHandle.Of<IFMESegment>(As<CollectionIteratorModel>().Part());
}

public unsafe partial struct IFMESimpleAreaIterator
{
    public bool next() => As<CollectionIteratorModel>().Next();
    public void reset() => As<CollectionIteratorModel>().Reset();
    public IFMESimpleArea* getPart() => NativeHandle.Of<IFMESimpleArea>(As<CollectionIteratorModel>().Part());
}

public unsafe partial struct IFMEPolygon
{
    public int getBoundary(IFMEGeometry** result) { PolygonModel p = As<PolygonModel>(); return SessionModel.Make(result, () => p.Boundary); }
    public void setBoundary(IFMECurve* boundary) { PolygonModel p = As<PolygonModel>(); p.Boundary = boundary->As<CurveModel>(); p.Is3D = p.Boundary.Is3D; }
}

public unsafe partial struct IFMEEllipse
{
    private ArcModel Arc => As<EllipseModel>().Boundary;
    public double getRotation() => Arc.Rotation;
    public double getPrimaryRadius() => Arc.PrimaryRadius;
    public double getSecondaryRadius() => Arc.SecondaryRadius;
    public void setRotation(double value) => Arc.Rotation = value;
    public void setPrimaryRadius(double value) => Arc.PrimaryRadius = value;
    public void setSecondaryRadius(double value) => Arc.SecondaryRadius = value;
    public int getAsLine(IFMEGeometry** result) { ArcModel a = Arc; return SessionModel.Make(result, () => a.AsLine()); }
    public int getBoundaryAsArc(IFMEGeometry** result) { ArcModel a = Arc; return SessionModel.Make(result, () => a.Copy()); }
    public void setBoundary(IFMEArc* boundary) { EllipseModel e = As<EllipseModel>(); e.Boundary = boundary->As<ArcModel>().Closed(); e.Is3D = e.Boundary.Is3D; }
}

/// <summary>Boundaries go in as curves (held as polygons) or as simple areas, and come out either way.</summary>
public unsafe partial struct IFMEDonut
{
    private DonutModel Donut => As<DonutModel>();
    private static GeometryModel Boundary(AreaModel area, bool asCurve) => asCurve ? area?.BoundaryCurve() : area;
    public int getOuterBoundary(bool asCurve, IFMEGeometry** result) { DonutModel d = Donut; return SessionModel.Make(result, () => Boundary(d.Outer, asCurve)); }
    public void setOuterBoundary(IFMEGeometry* boundary) { DonutModel d = Donut; d.Outer = AreaModel.Of(boundary->As<GeometryModel>()); d.Is3D |= d.Outer.Is3D; }
    public int numInnerBoundaries() => Donut.Inners.Count;
    public void addInnerBoundary(IFMEGeometry* boundary) { DonutModel d = Donut; d.Inners.Add(AreaModel.Of(boundary->As<GeometryModel>())); d.Is3D |= d.Inners[^1].Is3D; }
    public int getInnerBoundaryAt(uint index, bool asCurve, IFMEGeometry** result) { DonutModel d = Donut; return SessionModel.Make(result, () => Boundary(d.InnerAt(index), asCurve)); }
    public int removeLastInnerBoundary(bool asCurve, IFMEGeometry** result) { DonutModel d = Donut; return SessionModel.Make(result, () => Boundary(d.RemoveLastInner(), asCurve)); }
    public IFMESimpleAreaIterator* getIterator() { DonutModel donut = Donut; return NativeHandle.Of<IFMESimpleAreaIterator>(new CollectionIteratorModel(() => donut.Inners)); }
}

/// <summary>Each tool makes a new geometry, handed out through result.</summary>
public unsafe partial struct IFMEGeometryTools
{
    private static Coord P(IFMEPoint* p) => CurveNative.Point(p).P;
    private static bool Is3D(IFMEPoint* a, IFMEPoint* b) => CurveNative.Point(a).Is3D || CurveNative.Point(b).Is3D;
    private static CurveModel C(IFMECurve* c) => c->As<CurveModel>();
    public int createLine(bool is3D, IFMEGeometry** result) => SessionModel.Make(result, () => new LineModel { Is3D = is3D });
    public int createPath(IFMEGeometry** result) => SessionModel.Make(result, () => new PathModel());
    public int createCurveOrAreaCopy(IFMEGeometry* g, IFMEGeometry** result) => SessionModel.Make(result, () => g->As<GeometryModel>().Copy());
    public int createArcBy3Points(IFMEPoint* s, IFMEPoint* m, IFMEPoint* e, IFMEGeometry** result)
        => SessionModel.Make(result, () => ArcModel.By3Points(P(s), P(m), P(e), Is3D(s, e)));
    public int createArcByBulge(IFMEPoint* s, IFMEPoint* e, double bulge, IFMEGeometry** result)
        => SessionModel.Make(result, () => ArcModel.ByBulge(P(s), P(e), bulge, Is3D(s, e)));
    public int createArcByRadius(IFMEPoint* s, IFMEPoint* e, double radius, bool counterClockwise, IFMEGeometry** result)
        => SessionModel.Make(result, () => ArcModel.ByRadius(P(s), P(e), radius, counterClockwise, Is3D(s, e)));
    /// <summary>Null s and e give an arc without explicit endpoints.</summary>
    public int createArcByCenterPoint(IFMEPoint* c, double rotation, double primary, double secondary, double start, double sweep, IFMEPoint* s, IFMEPoint* e, IFMEGeometry** result)
        => SessionModel.Make(result, () =>
        {
            ArcModel arc = ArcModel.ByCenter(P(c), rotation, primary, secondary, start, sweep, CurveNative.Point(c).Is3D);
            (arc.Ends, arc.Type) = s == null ? (null, 0) : (new[] { P(s), P(e) }, 1);
            return arc;
        });
    public int closeArcAsEllipse(IFMEArc* arc, IFMEGeometry** result) => SessionModel.Make(result, () => arc->As<ArcModel>().Closed());
    public int createEllipseByArc(IFMEArc* arc, IFMEGeometry** result) => SessionModel.Make(result, () => new EllipseModel(arc->As<ArcModel>()));
    public int createEllipseByCenterPoint(IFMEPoint* c, double primary, double secondary, double rotation, int orientation, IFMEGeometry** result)
        => SessionModel.Make(result, () => new EllipseModel(ArcModel.ByCenter(P(c), rotation, primary, secondary, 0, orientation == 0 ? 360 : -360, CurveNative.Point(c).Is3D)));
    public int createPolygonByCurve(IFMECurve* boundary, IFMEGeometry** result) => SessionModel.Make(result, () => AreaModel.Of(C(boundary)));
    public int createDonut(IFMEGeometry* outer, IFMEGeometry** result) => SessionModel.Make(result, () => new DonutModel { Outer = AreaModel.Of(outer->As<GeometryModel>()), Is3D = outer->As<GeometryModel>().Is3D });
    public int appendCurve(IFMECurve* a, IFMECurve* b, IFMEGeometry** result) => SessionModel.Make(result, () => CurveModel.Join(C(a), C(b)));
    public int closeCurve(IFMECurve* c, IFMEGeometry** result) => SessionModel.Make(result, () => CurveModel.Close(C(c)));
    public int closeCurve3D(IFMECurve* c, int mode, IFMEGeometry** result) => SessionModel.Make(result, () => CurveModel.Close3D(C(c), mode));
    public int convertToLine(IFMECurve* c, IFMEGeometry** result) => SessionModel.Make(result, () => C(c).AsLine());
    public int extendToCurve(IFMECurve* c, IFMECurve* other, IFMEGeometry** result) => SessionModel.Make(result, () => CurveModel.ExtendTo(C(c), C(other)));
    public int extendToPoint(IFMECurve* c, double x, double y, double z, IFMEGeometry** result) => SessionModel.Make(result, () => CurveModel.Extend(C(c), new Coord(x, y, z)));
}
