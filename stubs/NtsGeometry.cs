// Stand-in for the native feature engine, which is not to be had here: the one converter between
// the stand-in's geometry models and NetTopologySuite geometry, both ways. Arcs are stroked.
using System.Linq;
using NetTopologySuite.Geometries;

public static class NtsGeometry
{
    public static readonly GeometryFactory Factory = new GeometryFactory();

    /// <summary>Points, curves, areas and their collections, 2D or 3D; no geometry is an empty
    /// collection. Another kind is an EngineException.</summary>
    public static Geometry ToNts(GeometryModel g) => g switch
    {
        null or NullModel => Factory.CreateGeometryCollection(),
        PointModel p => Factory.CreatePoint(Nts(p.P, p.Is3D)),
        CurveModel c => Factory.CreateLineString(c.Stroke().Select(x => Nts(x, c.Is3D)).ToArray()),
        DonutModel d => Factory.CreatePolygon(Ring(d.Outer, d.Is3D), d.Inners.Select(a => Ring(a, d.Is3D)).ToArray()),
        AreaModel a => Factory.CreatePolygon(Ring(a, a.Is3D)),
        MultiPointModel m => Factory.CreateMultiPoint(Parts<Point>(m)),
        MultiCurveModel m => Factory.CreateMultiLineString(Parts<LineString>(m)),
        MultiAreaModel m => Factory.CreateMultiPolygon(Parts<Polygon>(m)),
        AggregateModel m => Factory.CreateGeometryCollection(Parts<Geometry>(m)),
        _ => throw new EngineException("geometry class " + g.GeometryClass + " has no OGC form"),
    };

    public static GeometryModel FromNts(Geometry g)
    {
        GeometryModel model = g switch
        {
            Point p => new PointModel(new Coord(p.X, p.Y, Z(p.Coordinate)), false),
            LineString l => new LineModel { Points = l.Coordinates.Select(c => new Coord(c.X, c.Y, Z(c))).ToList() },
            Polygon p when p.NumInteriorRings == 0 => new PolygonModel { Boundary = (CurveModel)FromNts(p.Shell) },
            Polygon p => new DonutModel { Outer = Area(p.Shell), Inners = p.Holes.Select(Area).ToList() },
            MultiPoint m => Collect(new MultiPointModel(), m),
            MultiLineString m => Collect(new MultiCurveModel(), m),
            MultiPolygon m => Collect(new MultiAreaModel(), m),
            GeometryCollection c => Collect(new AggregateModel(), c),
            _ => throw new EngineException(g.GeometryType + " is not supported"),
        };
        model.Is3D = model is CollectionModel collection ? collection.Parts.Any(p => p.Is3D) : !double.IsNaN(g.Coordinate?.Z ?? double.NaN);
        return model;
    }

    private static Coordinate Nts(Coord c, bool is3D) => is3D ? new CoordinateZ(c.X, c.Y, c.Z) : new Coordinate(c.X, c.Y);
    private static double Z(Coordinate c) => double.IsNaN(c.Z) ? 0 : c.Z;
    private static LinearRing Ring(AreaModel a, bool is3D) => Factory.CreateLinearRing(a.OuterRing().Select(x => Nts(x, is3D)).ToArray());
    private static T[] Parts<T>(CollectionModel m) where T : Geometry => m.Parts.Select(p => (T)ToNts(m.Is3D && !p.Is3D ? Lifted(p) : p)).ToArray();
    /// <summary>A 2D part of a 3D collection as a 3D copy at Z 0, so no coordinate is written without its Z.</summary>
    private static GeometryModel Lifted(GeometryModel p) { GeometryModel copy = p.Copy(); copy.Force(true, 0); return copy; }
    private static AreaModel Area(LinearRing ring) => (AreaModel)FromNts(Factory.CreatePolygon(ring));

    private static CollectionModel Collect(CollectionModel model, GeometryCollection c)
    {
        model.Parts = c.Geometries.Select(FromNts).ToList();
        return model;
    }
}
