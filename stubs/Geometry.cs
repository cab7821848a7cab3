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

public sealed partial class GeometryToolsModel
{
}

public unsafe partial struct IFMEGeometry
{
    public int getGeometryClass() => As<GeometryModel>().GeometryClass;
}
