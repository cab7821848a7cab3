// Stand-in for the native feature engine, which is not to be had here: geometry and the geometry
// tools. Every kind of geometry is a GeometryModel; its kind is its FMEOGeometryClass number.
using System;
using System.Collections.Generic;

/// <summary>A coordinate; Z is 0 for 2D geometry.</summary>
public struct Coord
{
    public double X, Y, Z;
    public Coord(double x, double y, double z = 0) { X = x; Y = y; Z = z; }
}

public abstract partial class GeometryModel
{
    /// <summary>The FMEOGeometryClass number of this kind.</summary>
    public abstract int GeometryClass { get; }

    public bool Is3D;

    /// <summary>A deep copy.</summary>
    public abstract GeometryModel Copy();

    /// <summary>Replaces every coordinate (vertices, centres, parts) by f of it.</summary>
    public abstract void Map(Func<Coord, Coord> f);

    /// <summary>Every coordinate that bounds the geometry.</summary>
    public abstract IEnumerable<Coord> Vertices();

    public virtual double Area() => 0;
    public virtual double Length() => 0;
}

public sealed partial class PointModel : GeometryModel
{
    public Coord P;
    public PointModel(Coord p, bool is3D) { P = p; Is3D = is3D; }
    public override int GeometryClass => 11;
    public override GeometryModel Copy() => (GeometryModel)MemberwiseClone();
    public override void Map(Func<Coord, Coord> f) => P = f(P);
    public override IEnumerable<Coord> Vertices() { yield return P; }
}

public sealed partial class NullModel : GeometryModel
{
    public override int GeometryClass => 0;
    public override GeometryModel Copy() => (GeometryModel)MemberwiseClone();
    public override void Map(Func<Coord, Coord> f) { }
    public override IEnumerable<Coord> Vertices() { yield break; }
}

/// <summary>Aggregates and multi-geometries: an ordered list of parts.</summary>
public abstract partial class CollectionModel : GeometryModel
{
    public List<GeometryModel> Parts = new List<GeometryModel>();
    public override GeometryModel Copy()
    {
        CollectionModel copy = (CollectionModel)MemberwiseClone();
        copy.Parts = Parts.ConvertAll(part => part.Copy());
        return copy;
    }
    public override void Map(Func<Coord, Coord> f) => Parts.ForEach(part => part.Map(f));
    public override IEnumerable<Coord> Vertices() { foreach (GeometryModel part in Parts) foreach (Coord c in part.Vertices()) yield return c; }
    public override double Area() { double sum = 0; Parts.ForEach(part => sum += part.Area()); return sum; }
    public override double Length() { double sum = 0; Parts.ForEach(part => sum += part.Length()); return sum; }
}

public sealed partial class AggregateModel : CollectionModel { public override int GeometryClass => 14; }
public sealed partial class MultiAreaModel : CollectionModel { public override int GeometryClass => 15; }
public sealed partial class MultiCurveModel : CollectionModel { public override int GeometryClass => 16; }
public sealed partial class MultiPointModel : CollectionModel { public override int GeometryClass => 17; }
public sealed partial class MultiTextModel : CollectionModel { public override int GeometryClass => 18; }

public sealed partial class GeometryToolsModel
{
}

public unsafe partial struct IFMEGeometry
{
    public int getGeometryClass() => As<GeometryModel>().GeometryClass;
}
