// Stand-in for the native feature engine, which is not to be had here: curves (lines, arcs,
// paths) and areas (polygons, ellipses, donuts). Angles are in degrees, counter-clockwise.
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Distance;

public abstract partial class CurveModel : GeometryModel
{
    /// <summary>The curve's points in order, arcs stroked into lines.</summary>
    public abstract List<Coord> Stroke();
    public override IEnumerable<Coord> Vertices() => Stroke();
    public override double Length()
    {
        List<Coord> points = Stroke();
        double length = 0;
        for (int i = 1; i < points.Count; i++)
        {
            length += Distance(points[i - 1], points[i], true);
        }
        return length;
    }

    /// <summary>Measures by name ("" is the default): a line's per vertex, an arc's at start, mid and end.</summary>
    public Dictionary<string, List<double>> VertexMeasures = new Dictionary<string, List<double>>();

    protected T WithOwnMeasures<T>(T copy) where T : CurveModel
    {
        copy.VertexMeasures = VertexMeasures.ToDictionary(m => m.Key, m => new List<double>(m.Value));
        return copy;
    }
    public override IEnumerable<string> MeasureNames() => VertexMeasures.Keys;
    public override void DropMeasure(string name) => VertexMeasures.Remove(name ?? "");
    public override void ClearMeasures() => VertexMeasures.Clear();
    public void SetMeasure(string name, IEnumerable<double> values) => VertexMeasures[name ?? ""] = values.ToList();
    public List<double> GetMeasure(string name) => VertexMeasures.TryGetValue(name ?? "", out List<double> values) ? values : throw new EngineException("No measure '" + name + "' on the curve");
    public override void Reverse() => VertexMeasures.Values.ToList().ForEach(m => m.Reverse());
    public override void RemoveDuplicates(bool checkZ)
    {
        List<Coord> points = Stroke();
        List<Coord> kept = points.Where((c, i) => i == 0 || c.X != points[i - 1].X || c.Y != points[i - 1].Y || checkZ && c.Z != points[i - 1].Z).ToList();
        if (kept.Count < points.Count) ReplacePoints(kept);
    }

    public Coord StartPoint() => EndOf(true);
    public Coord EndPoint() => EndOf(false);
    private Coord EndOf(bool start) { List<Coord> p = Stroke(); return p.Count == 0 ? throw new EngineException("The curve has no points") : start ? p[0] : p[^1]; }
    public bool IsClosed2D() { List<Coord> p = Stroke(); return p.Count > 2 && p[0].X == p[^1].X && p[0].Y == p[^1].Y; }
    public LineModel AsLine() => this is LineModel ? (LineModel)Copy() : new LineModel { Points = Stroke(), Is3D = Is3D };

    public static double Distance(Coord a, Coord b, bool in3D) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y) + (in3D ? (a.Z - b.Z) * (a.Z - b.Z) : 0));
    public static LineModel Line(bool is3D, params Coord[] points) => new LineModel { Points = points.ToList(), Is3D = is3D };

    /// <summary>The part of the curve between two locations (0 distance, 1 percentage, 2 and 3 vertex, a fraction lying that far along the next edge), reversed when the end comes first.</summary>
    public virtual void Snip(int type, bool in3D, double start, double end)
    {
        List<Coord> points = Stroke();
        double[] run = Run(points, in3D);
        Func<double, double> along = x => type == 0 ? x : type == 1 ? x / 100 * run[^1] : run[(int)x] + x % 1 * (run[Math.Min((int)x + 1, run.Length - 1)] - run[(int)x]);
        double from = along(start), to = along(end);
        List<Coord> cut = Cut(points, run, Math.Min(from, to), Math.Max(from, to));
        if (from > to) cut.Reverse();
        ReplacePoints(cut);
    }
    /// <summary>The length along the points up to each of them.</summary>
    protected static double[] Run(List<Coord> points, bool in3D)
    {
        double[] run = new double[points.Count];
        for (int i = 1; i < points.Count; i++) run[i] = run[i - 1] + Distance(points[i - 1], points[i], in3D);
        return run;
    }
    /// <summary>The part between the places on the curve nearest the two points (one within rounding of a vertex is the vertex).</summary>
    public void SnipByPoints(Coord start, Coord end)
    {
        NetTopologySuite.LinearReferencing.LocationIndexedLine line = new NetTopologySuite.LinearReferencing.LocationIndexedLine(new GeometryFactory().CreateLineString(Stroke().Select(p => new Coordinate(p.X, p.Y)).ToArray()));
        Func<Coord, double> vertex = p => { NetTopologySuite.LinearReferencing.LinearLocation at = line.Project(new Coordinate(p.X, p.Y)); double v = at.SegmentIndex + at.SegmentFraction; return Math.Abs(v - Math.Round(v)) < 1e-9 ? Math.Round(v) : v; };
        Snip(2, false, vertex(start), vertex(end));
    }
    protected virtual void ReplacePoints(List<Coord> points) => throw new EngineException("The curve cannot be snipped");
    private static List<Coord> Cut(List<Coord> points, double[] run, double from, double to)
    {
        List<Coord> result = new List<Coord>();
        for (int i = 1; i < points.Count && run[i - 1] < to; i++)
        {
            if (run[i] <= from) continue;
            if (result.Count == 0) result.Add(Lerp(points[i - 1], points[i], (from - run[i - 1]) / (run[i] - run[i - 1])));
            result.Add(run[i] <= to ? points[i] : Lerp(points[i - 1], points[i], (to - run[i - 1]) / (run[i] - run[i - 1])));
        }
        return result;
    }
    private static Coord Lerp(Coord a, Coord b, double f) => f > 0 ? new Coord(a.X + (b.X - a.X) * f, a.Y + (b.Y - a.Y) * f, a.Z + (b.Z - a.Z) * f) : a;

    /// <summary>A new curve: a then b (one line when both are lines, else a path of their segments).</summary>
    public static CurveModel Join(CurveModel a, CurveModel b)
    {
        if (a is LineModel first && b is LineModel second)
        {
            LineModel line = (LineModel)first.Copy();
            line.Points.AddRange(second.Points.Skip(line.Points.Count > 0 && second.Points.Count > 0 && line.Points[^1].Equals(second.Points[0]) ? 1 : 0));
            line.Is3D |= second.Is3D;
            return line;
        }
        PathModel path = new PathModel { Is3D = a.Is3D || b.Is3D };
        foreach (CurveModel c in new[] { a, b }) path.Segments.AddRange(c is PathModel p ? p.Segments.Select(s => s.Copy()) : new[] { c.Copy() });
        return path;
    }
    public static CurveModel Extend(CurveModel c, Coord p) => Join(c, Line(c.Is3D, c.EndPoint(), p));
    public static CurveModel Close(CurveModel c) => c.IsClosed2D() ? (CurveModel)c.Copy() : Extend(c, c.StartPoint());

    /// <summary>Closes in 3D: mode 1 extends to the start, 0 averages start and end, 2 averages Z when closed in 2D, else extends.</summary>
    public static CurveModel Close3D(CurveModel c, int mode)
    {
        Coord s = c.StartPoint(), e = c.EndPoint();
        if (mode == 1 || mode == 2 && !c.IsClosed2D()) return s.Equals(e) ? (CurveModel)c.Copy() : Extend(c, s);
        LineModel line = c.AsLine();
        line.Points[0] = line.Points[^1] = new Coord((s.X + e.X) / 2, (s.Y + e.Y) / 2, (s.Z + e.Z) / 2);
        return line;
    }

    /// <summary>Extends the curve to the point of the other curve nearest its end.</summary>
    public static CurveModel ExtendTo(CurveModel c, CurveModel other)
    {
        GeometryFactory factory = new GeometryFactory();
        Coord end = c.EndPoint();
        Coordinate[] nearest = DistanceOp.NearestPoints(factory.CreatePoint(new Coordinate(end.X, end.Y)), factory.CreateLineString(other.Stroke().Select(p => new Coordinate(p.X, p.Y)).ToArray()));
        return Extend(c, new Coord(nearest[1].X, nearest[1].Y, end.Z));
    }

}

public sealed partial class LineModel : CurveModel
{
    public List<Coord> Points = new List<Coord>();
    public override int GeometryClass => 10;
    public override GeometryModel Copy() { LineModel copy = WithOwnMeasures((LineModel)MemberwiseClone()); copy.Points = new List<Coord>(Points); return copy; }
    public override void Map(Func<Coord, Coord> f) => Points = Points.ConvertAll(c => f(c));
    public override List<Coord> Stroke() => new List<Coord>(Points);

    public void Append(IEnumerable<Coord> points, bool is3D) { Points.AddRange(points); Is3D |= is3D; }
    public Coord At(uint index) => index < Points.Count ? Points[(int)index] : throw new EngineException("Point index " + index + " is out of range");
    public void SetAt(uint index, Coord c, bool is3D) { At(index); Points[(int)index] = c; Is3D |= is3D; }
    public Coord RemoveAt(uint index)
    {
        Coord removed = At(index);
        Points.RemoveAt((int)index);
        VertexMeasures.Values.Where(m => index < m.Count).ToList().ForEach(m => m.RemoveAt((int)index));
        return removed;
    }
    public override void Reverse() { base.Reverse(); Points.Reverse(); }
    protected override void ReplacePoints(List<Coord> points) { Points = points; VertexMeasures.Clear(); }
}

public sealed partial class ArcModel : CurveModel
{
    public Coord Center;
    public double Rotation, PrimaryRadius, SecondaryRadius, StartAngle, SweepAngle;
    /// <summary>Start and end points given explicitly, or null.</summary>
    public Coord[] Ends;
    /// <summary>The FMEOArcType the arc is best read as.</summary>
    public int Type;
    public override int GeometryClass => 9;
    public override GeometryModel Copy() { ArcModel copy = WithOwnMeasures((ArcModel)MemberwiseClone()); copy.Ends = (Coord[])Ends?.Clone(); return copy; }

    /// <summary>Moves the centre and the ends of both axes, then reads the radii and rotation back;
    /// a mirror turns the angles the other way. Axes that a shear or an uneven scale leaves askew
    /// are conjugate radii: the ellipse's own axes are then read off them (2 x 2 SVD), and the angles
    /// turn with them.</summary>
    public override void Map(Func<Coord, Coord> f)
    {
        Coord c = f(Center), a = f(Axis(Rotation, PrimaryRadius)), b = f(Axis(Rotation + 90, SecondaryRadius));
        if ((a.X - c.X) * (b.Y - c.Y) < (a.Y - c.Y) * (b.X - c.X)) (StartAngle, SweepAngle) = (-StartAngle, -SweepAngle);
        Center = c;
        Rotation = Math.Atan2(a.Y - c.Y, a.X - c.X) * 180 / Math.PI;
        PrimaryRadius = Distance(c, a, false);
        SecondaryRadius = Distance(c, b, false);
        double ux = a.X - c.X, uy = a.Y - c.Y, vx = b.X - c.X, vy = b.Y - c.Y;
        if (Math.Abs(ux * vx + uy * vy) > 1e-9 * PrimaryRadius * SecondaryRadius)
        {
            double e = (ux + vy) / 2, k = (ux - vy) / 2, g = (uy + vx) / 2, h = (uy - vx) / 2, q = Math.Sqrt(e * e + h * h), r = Math.Sqrt(k * k + g * g);
            double a1 = Math.Atan2(g, k) * 180 / Math.PI, a2 = Math.Atan2(h, e) * 180 / Math.PI;
            StartAngle += q < r ? (a1 - a2) / 2 : (a2 - a1) / 2;
            (Rotation, PrimaryRadius, SecondaryRadius) = ((a2 + a1) / 2, q + r, Math.Abs(q - r));
        }
        Ends = Ends == null ? null : Array.ConvertAll(Ends, e => f(e));
    }
    private Coord Axis(double angle, double radius) => new Coord(Center.X + radius * Math.Cos(angle * Math.PI / 180), Center.Y + radius * Math.Sin(angle * Math.PI / 180), Center.Z);

    public Coord At(double angle)
    {
        double t = angle / 180, r = Rotation / 180, x = PrimaryRadius * double.CosPi(t), y = SecondaryRadius * double.SinPi(t);
        return new Coord(Center.X + x * double.CosPi(r) - y * double.SinPi(r), Center.Y + x * double.SinPi(r) + y * double.CosPi(r), Center.Z);
    }
    public Coord Start => Ends?[0] ?? At(StartAngle);
    /// <summary>Halfway round, at the height halfway between the ends (as the stroke has it).</summary>
    public Coord Mid => At(StartAngle + SweepAngle / 2) with { Z = (Start.Z + End.Z) / 2 };
    /// <summary>An arc swept whole turns ends where it starts.</summary>
    public Coord End => Ends?[1] ?? (SweepAngle != 0 && SweepAngle % 360 == 0 ? Start : At(StartAngle + SweepAngle));
    public double Bulge => Math.Tan(SweepAngle * Math.PI / 720);
    /// <summary>Equal radii, to the rounding that mapping the axes leaves.</summary>
    public bool IsCircular => Math.Abs(PrimaryRadius - SecondaryRadius) <= 1e-9 * Math.Max(PrimaryRadius, SecondaryRadius);

    /// <summary>One point a degree of sweep; Z goes evenly from the start's to the end's.</summary>
    public override List<Coord> Stroke()
    {
        int n = Math.Max(1, (int)Math.Ceiling(Math.Abs(SweepAngle)));
        double z0 = Start.Z, z1 = End.Z;
        List<Coord> points = Enumerable.Range(0, n + 1).Select(i => { Coord p = At(StartAngle + SweepAngle * i / n); p.Z = z0 + (z1 - z0) * i / n; return p; }).ToList();
        points[0] = Start;
        points[^1] = End;
        return points;
    }
    public override void Reverse()
    {
        base.Reverse();
        StartAngle += SweepAngle;
        SweepAngle = -SweepAngle;
        if (Ends != null) Array.Reverse(Ends);
    }
    protected override void ReplacePoints(List<Coord> points) { }
    /// <summary>FMEORefineGeometry's Arc_Stroke (16) strokes the arc into a line.</summary>
    public override GeometryModel Refined(uint options) => (options & 16) != 0 ? AsLine() : this;
    public override void Snip(int type, bool in3D, double start, double end)
    {
        List<Coord> p = Stroke();
        double[] run = Run(p, in3D);
        double length = type >= 2 ? p.Count - 1 : run[^1], f0 = Math.Clamp(type == 1 ? start / 100 : start / length, 0, 1), f1 = Math.Clamp(type == 1 ? end / 100 : end / length, 0, 1);
        if (type < 2 && !IsCircular) (f0, f1) = (SweepFraction(f0, run), SweepFraction(f1, run));
        StartAngle += SweepAngle * f0;
        SweepAngle *= f1 - f0;
        Ends = null;
        foreach (string name in VertexMeasures.Keys.ToList()) VertexMeasures[name] = MeasuresBetween(VertexMeasures[name], f0, f1);
    }

    /// <summary>The fraction of the sweep at which a fraction of the stroked length (run) is reached (the two differ on an ellipse).</summary>
    private static double SweepFraction(double f, double[] run)
    {
        int k = Math.Clamp(Array.FindLastIndex(run, r => r <= f * run[^1]), 0, run.Length - 2);
        return (k + (f * run[^1] - run[k]) / (run[k + 1] - run[k])) / (run.Length - 1);
    }

    /// <summary>The start, mid and end measures of the part of the arc between sweep fractions f0 and f1,
    /// read linearly along the start, mid and end measures m.</summary>
    private static List<double> MeasuresBetween(List<double> m, double f0, double f1)
    {
        Func<double, double> at = f => f <= 0.5 ? m[0] + (m[1] - m[0]) * 2 * f : m[1] + (m[2] - m[1]) * (2 * f - 1);
        return new List<double> { at(f0), at((f0 + f1) / 2), at(f1) };
    }

    public static ArcModel ByCenter(Coord c, double rotation, double primary, double secondary, double start, double sweep, bool is3D)
        => new ArcModel { Center = c, Rotation = rotation, PrimaryRadius = primary, SecondaryRadius = secondary, StartAngle = start, SweepAngle = sweep, Is3D = is3D };

    /// <summary>The circular arc through three points; its centre's Z is the mean of the ends', and
    /// ends at other heights are kept explicitly.</summary>
    public static ArcModel By3Points(Coord s, Coord m, Coord e, bool is3D)
    {
        double d = 2 * (s.X * (m.Y - e.Y) + m.X * (e.Y - s.Y) + e.X * (s.Y - m.Y));
        if (Math.Abs(d) < 1e-12) throw new EngineException("The three points of the arc are collinear");
        double s2 = s.X * s.X + s.Y * s.Y, m2 = m.X * m.X + m.Y * m.Y, e2 = e.X * e.X + e.Y * e.Y;
        Coord c = new Coord((s2 * (m.Y - e.Y) + m2 * (e.Y - s.Y) + e2 * (s.Y - m.Y)) / d, (s2 * (e.X - m.X) + m2 * (s.X - e.X) + e2 * (m.X - s.X)) / d, (s.Z + e.Z) / 2);
        Func<Coord, double> angle = p => Math.Atan2(p.Y - c.Y, p.X - c.X) * 180 / Math.PI;
        Func<Coord, double> ccw = p => ((angle(p) - angle(s)) % 360 + 360) % 360;
        double radius = Distance(c, s, false);
        return new ArcModel { Center = c, PrimaryRadius = radius, SecondaryRadius = radius, StartAngle = angle(s), SweepAngle = ccw(m) < ccw(e) ? ccw(e) : ccw(e) - 360, Ends = s.Z != e.Z ? new[] { s, e } : null, Type = 3, Is3D = is3D };
    }

    /// <summary>Bulge is tan(sweep / 4), positive counter-clockwise; the arc's top lies bulge * half the chord off it.</summary>
    public static ArcModel ByBulge(Coord s, Coord e, double bulge, bool is3D)
    {
        Coord mid = new Coord((s.X + e.X) / 2 + (e.Y - s.Y) * bulge / 2, (s.Y + e.Y) / 2 - (e.X - s.X) * bulge / 2, (s.Z + e.Z) / 2);
        ArcModel arc = By3Points(s, mid, e, is3D);
        arc.Type = 2;
        return arc;
    }
    public static ArcModel ByRadius(Coord s, Coord e, double radius, bool counterClockwise, bool is3D)
    {
        double half = Distance(s, e, false) / 2;
        if (radius < half) throw new EngineException("The radius is shorter than half the chord");
        return ByBulge(s, e, (radius - Math.Sqrt(radius * radius - half * half)) / half * (counterClockwise ? 1 : -1), is3D);
    }

    public void Become(ArcModel other) { (Center, Rotation, PrimaryRadius, SecondaryRadius, StartAngle, SweepAngle, Ends, Type) = (other.Center, other.Rotation, other.PrimaryRadius, other.SecondaryRadius, other.StartAngle, other.SweepAngle, other.Ends, other.Type); }
    public void ConvertTo(int type)
    {
        if (type >= 2 && !IsCircular) throw new EngineException("Only a circular arc can be held by bulge or three points");
        Type = type;
        Ends = type == 0 ? null : Ends;
    }
    /// <summary>A copy swept round the whole ellipse, in the same direction.</summary>
    public ArcModel Closed()
    {
        ArcModel copy = (ArcModel)Copy();
        copy.SweepAngle = SweepAngle < 0 ? -360 : 360;
        copy.Ends = null;
        return copy;
    }
    public PathModel Bisect()
    {
        ArcModel first = (ArcModel)Copy(), second = (ArcModel)Copy();
        (first.Ends, second.Ends) = Ends == null ? (null, null) : (new[] { Ends[0], Mid }, new[] { Mid, Ends[1] });
        first.SweepAngle = second.SweepAngle = SweepAngle / 2;
        second.StartAngle += SweepAngle / 2;
        foreach (KeyValuePair<string, List<double>> m in VertexMeasures)
            (first.VertexMeasures[m.Key], second.VertexMeasures[m.Key]) = (MeasuresBetween(m.Value, 0, 0.5), MeasuresBetween(m.Value, 0.5, 1));
        return new PathModel { Segments = { first, second }, Is3D = Is3D };
    }
}

public sealed partial class PathModel : CurveModel
{
    public List<GeometryModel> Segments = new List<GeometryModel>();
    public override int GeometryClass => 7;
    public override GeometryModel Copy() { PathModel copy = (PathModel)MemberwiseClone(); copy.Segments = Segments.ConvertAll(s => s.Copy()); return copy; }
    public override void Map(Func<Coord, Coord> f) => Segments.ForEach(s => s.Map(f));
    public override List<Coord> Stroke()
    {
        List<Coord> points = new List<Coord>();
        foreach (CurveModel segment in Segments)
        {
            List<Coord> next = segment.Stroke();
            points.AddRange(points.Count > 0 && next.Count > 0 && points[^1].Equals(next[0]) ? next.Skip(1) : next);
        }
        return points;
    }

    public CurveModel SegmentAt(uint index) => index < Segments.Count ? (CurveModel)Segments[(int)index] : throw new EngineException("Segment index " + index + " is out of range");
    public override IEnumerable<string> MeasureNames() => Segments.SelectMany(s => s.MeasureNames()).Distinct();
    public override void DropMeasure(string name) => Segments.ForEach(s => s.DropMeasure(name));
    public override void ClearMeasures() => Segments.ForEach(s => s.ClearMeasures());
    public override void Reverse() { Segments.Reverse(); Segments.ForEach(s => s.Reverse()); }
    public override void RemoveDuplicates(bool checkZ) => Segments.ForEach(s => s.RemoveDuplicates(checkZ));
    protected override void ReplacePoints(List<Coord> points) => Segments = new List<GeometryModel> { Line(Is3D, points.ToArray()) };

    /// <summary>FMEORefineGeometry's Path_ConcatLines (1) joins lines in a row; Path_ExtractSingleLines (2)
    /// and Path_ExtractSingleArcs (4) give a lone segment.</summary>
    public override GeometryModel Refined(uint options)
    {
        List<GeometryModel> segments = new List<GeometryModel>();
        foreach (GeometryModel s in Segments.Select(s => s.Refined(options)))
        {
            if ((options & 1) != 0 && s is LineModel line && segments.Count > 0 && segments[^1] is LineModel last) segments[^1] = Join(last, line);
            else segments.Add(s);
        }
        Segments = segments;
        return segments.Count == 1 && (options & (segments[0] is LineModel ? 2 : 4)) != 0 ? segments[0] : this;
    }
}

public abstract partial class AreaModel : GeometryModel
{
    /// <summary>The outer boundary's points, closed, arcs stroked.</summary>
    public abstract List<Coord> OuterRing();

    /// <summary>The plan area of a closed ring (shoelace formula, taken about its first point).</summary>
    public static double RingArea(List<Coord> ring) => Math.Abs(SignedRingArea(ring));
    public static double SignedRingArea(List<Coord> ring)
    {
        double sum = 0;
        for (int i = 0; i + 1 < ring.Count; i++) sum += (ring[i].X - ring[0].X) * (ring[i + 1].Y - ring[0].Y) - (ring[i + 1].X - ring[0].X) * (ring[i].Y - ring[0].Y);
        return sum / 2;
    }
    public override double Area() => RingArea(OuterRing());
    public override double Length() => new LineModel { Points = OuterRing() }.Length();

    /// <summary>The outer boundary as a curve (the area's own, not a copy); measures, order and
    /// repeated vertices are the boundary's.</summary>
    public abstract CurveModel BoundaryCurve();
    public override IEnumerable<string> MeasureNames() => BoundaryCurve().MeasureNames();
    public override void DropMeasure(string name) => BoundaryCurve().DropMeasure(name);
    public override void ClearMeasures() => BoundaryCurve().ClearMeasures();
    public override void Reverse() => BoundaryCurve().Reverse();
    public override void RemoveDuplicates(bool checkZ) => BoundaryCurve().RemoveDuplicates(checkZ);
    /// <summary>The area itself, or a polygon that a curve bounds.</summary>
    public static AreaModel Of(GeometryModel g) => g as AreaModel ?? new PolygonModel { Boundary = (CurveModel)g, Is3D = g.Is3D };

    /// <summary>Rule 0 (right hand) is a counter-clockwise outer boundary, rule 1 clockwise.</summary>
    public virtual bool IsOriented(int rule) => SignedRingArea(OuterRing()) >= 0 == (rule == 0);
    public virtual void Orient(int rule) { if (!IsOriented(rule)) BoundaryCurve().Reverse(); }
    public virtual bool IsConvex()
    {
        List<Coord> r = OuterRing();
        IEnumerable<double> turns = Enumerable.Range(1, Math.Max(0, r.Count - 1)).Select(i => (r[i].X - r[i - 1].X) * (r[i % (r.Count - 1) + 1].Y - r[i].Y) - (r[i].Y - r[i - 1].Y) * (r[i % (r.Count - 1) + 1].X - r[i].X));
        return turns.All(t => t >= 0) || turns.All(t => t <= 0);
    }

    /// <summary>Newell's normal of the rings, of unit length.</summary>
    public static Coord Newell(IEnumerable<List<Coord>> rings)
    {
        double x = 0, y = 0, z = 0;
        foreach (List<Coord> r in rings)
            for (int i = 0; i + 1 < r.Count; i++)
            {
                x += (r[i].Y - r[i + 1].Y) * (r[i].Z + r[i + 1].Z);
                y += (r[i].Z - r[i + 1].Z) * (r[i].X + r[i + 1].X);
                z += (r[i].X - r[i + 1].X) * (r[i].Y + r[i + 1].Y);
            }
        double n = Math.Sqrt(x * x + y * y + z * z);
        return n == 0 ? new Coord(0, 0, 1) : new Coord(x / n, y / n, z / n);
    }
    /// <summary>d of the plane ax + by + cz = d through the vertices' mean.</summary>
    public static double PlaneD(IEnumerable<Coord> vertices, Coord n) => vertices.DefaultIfEmpty().Average(p => n.X * p.X + n.Y * p.Y + n.Z * p.Z);
    public static bool InPlane(IEnumerable<Coord> vertices, double tolerance, Coord n, double d) => vertices.All(p => Math.Abs(n.X * p.X + n.Y * p.Y + n.Z * p.Z - d) <= tolerance);
    public double PlaneD(Coord n) => PlaneD(Vertices(), n);
    public bool IsInPlane(double tolerance, Coord n, double d) => InPlane(Vertices(), tolerance, n, d);
    public bool IsPlanar(double tolerance) { Coord n = Newell(new[] { OuterRing() }); return IsInPlane(tolerance, n, PlaneD(n)); }
}

public sealed partial class PolygonModel : AreaModel
{
    public CurveModel Boundary;
    public override int GeometryClass => 5;
    public override GeometryModel Copy() { PolygonModel copy = (PolygonModel)MemberwiseClone(); copy.Boundary = (CurveModel)Boundary.Copy(); return copy; }
    public override void Map(Func<Coord, Coord> f) => Boundary.Map(f);
    public override IEnumerable<Coord> Vertices() => Boundary.Vertices();
    public override List<Coord> OuterRing()
    {
        List<Coord> ring = Boundary.Stroke();
        if (ring.Count > 0 && !ring[0].Equals(ring[^1])) ring.Add(ring[0]);
        return ring;
    }
    public override CurveModel BoundaryCurve() => Boundary;
    public override GeometryModel Refined(uint options) { Boundary = (CurveModel)Boundary.Refined(options); return this; }
}

/// <summary>An ellipse: its boundary is an arc of full sweep.</summary>
public sealed partial class EllipseModel : AreaModel
{
    public ArcModel Boundary;
    public EllipseModel(ArcModel boundary) { Boundary = boundary.Closed(); Is3D = boundary.Is3D; }
    public override int GeometryClass => 4;
    public override GeometryModel Copy() { EllipseModel copy = (EllipseModel)MemberwiseClone(); copy.Boundary = (ArcModel)Boundary.Copy(); return copy; }
    public override void Map(Func<Coord, Coord> f) => Boundary.Map(f);
    public override IEnumerable<Coord> Vertices() => Boundary.Vertices();
    public override List<Coord> OuterRing() => Boundary.Stroke();
    public override double Area() => Math.PI * Boundary.PrimaryRadius * Boundary.SecondaryRadius;
    public override CurveModel BoundaryCurve() => Boundary;
}

public sealed partial class DonutModel : AreaModel
{
    public AreaModel Outer;
    public List<AreaModel> Inners = new List<AreaModel>();
    public override int GeometryClass => 3;
    public override GeometryModel Copy() { DonutModel copy = (DonutModel)MemberwiseClone(); copy.Outer = (AreaModel)Outer.Copy(); copy.Inners = Inners.ConvertAll(a => (AreaModel)a.Copy()); return copy; }
    public override void Map(Func<Coord, Coord> f) { Outer.Map(f); Inners.ForEach(a => a.Map(f)); }
    public override IEnumerable<Coord> Vertices() => Outer.Vertices();
    public override List<Coord> OuterRing() => Outer.OuterRing();
    public override double Area() => Outer.Area() - Inners.Sum(a => a.Area());
    public override double Length() => Outer.Length() + Inners.Sum(a => a.Length());

    public override CurveModel BoundaryCurve() => Outer.BoundaryCurve();
    public override void Reverse() { base.Reverse(); Inners.ForEach(a => a.Reverse()); }
    public override void RemoveDuplicates(bool checkZ) { base.RemoveDuplicates(checkZ); Inners.ForEach(a => a.RemoveDuplicates(checkZ)); }
    public override IEnumerable<string> MeasureNames() => base.MeasureNames().Concat(Inners.SelectMany(a => a.MeasureNames())).Distinct();
    public override void DropMeasure(string name) { base.DropMeasure(name); Inners.ForEach(a => a.DropMeasure(name)); }
    public override void ClearMeasures() { base.ClearMeasures(); Inners.ForEach(a => a.ClearMeasures()); }
    public AreaModel InnerAt(uint index) => index < Inners.Count ? Inners[(int)index] : throw new EngineException("Inner boundary index " + index + " is out of range");
    public AreaModel RemoveLastInner()
    {
        if (Inners.Count == 0) return null;
        AreaModel last = InnerAt((uint)Inners.Count - 1);
        Inners.RemoveAt(Inners.Count - 1);
        return last;
    }
    /// <summary>FMEORefineGeometry's Area_Standardize (32) gives a donut without holes as its outer boundary.</summary>
    public override GeometryModel Refined(uint options)
    {
        Outer = (AreaModel)Outer.Refined(options);
        Inners = Inners.ConvertAll(a => (AreaModel)a.Refined(options));
        return (options & 32) != 0 && Inners.Count == 0 ? Outer : this;
    }
    /// <summary>Inner boundaries turn the other way from the outer one.</summary>
    public override bool IsOriented(int rule) => Outer.IsOriented(rule) && Inners.All(a => a.IsOriented(1 - rule));
    public override void Orient(int rule) { Outer.Orient(rule); Inners.ForEach(a => a.Orient(1 - rule)); }
    public override bool IsConvex() => Inners.Count == 0 && Outer.IsConvex();
}
