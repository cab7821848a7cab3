// Stand-in for the native feature engine, which is not to be had here: curves (lines, arcs,
// paths) and areas (polygons, ellipses, donuts).
using System;
using System.Collections.Generic;
using System.Linq;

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
            double dx = points[i].X - points[i - 1].X, dy = points[i].Y - points[i - 1].Y, dz = points[i].Z - points[i - 1].Z;
            length += Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
        return length;
    }
}

public sealed partial class LineModel : CurveModel
{
    public List<Coord> Points = new List<Coord>();
    public override int GeometryClass => 10;
    public override GeometryModel Copy() { LineModel copy = (LineModel)MemberwiseClone(); copy.Points = new List<Coord>(Points); return copy; }
    public override void Map(Func<Coord, Coord> f) => Points = Points.ConvertAll(c => f(c));
    public override List<Coord> Stroke() => new List<Coord>(Points);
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
}

public abstract partial class AreaModel : GeometryModel
{
    /// <summary>The outer boundary's points, closed, arcs stroked.</summary>
    public abstract List<Coord> OuterRing();

    /// <summary>The plan area of a closed ring (shoelace formula).</summary>
    public static double RingArea(List<Coord> ring)
    {
        double sum = 0;
        for (int i = 0; i + 1 < ring.Count; i++) sum += ring[i].X * ring[i + 1].Y - ring[i + 1].X * ring[i].Y;
        return Math.Abs(sum) / 2;
    }
    public override double Area() => RingArea(OuterRing());
    public override double Length() => new LineModel { Points = OuterRing() }.Length();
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
}
