// Stand-in for the native feature engine, which is not to be had here: geometry and the geometry
// tools. Every kind of geometry is a GeometryModel; its kind is its FMEOGeometryClass number.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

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

    /// <summary>Geometry attributes by name: string, int, short, double, float, bool or an
    /// EncodedValue. Replaced, never changed, on each write, so shallow copies stay apart.</summary>
    public Dictionary<string, object> Attributes = new Dictionary<string, object>();
    /// <summary>The geometry's name in its encoding; null when it has none.</summary>
    public EncodedValue Name;

    public void SetAttribute(string name, object value) => Attributes = new Dictionary<string, object>(Attributes) { [name] = value };
    public object Attribute(string name) => Attributes.TryGetValue(name, out object value) ? value : throw new EngineException("Geometry attribute '" + name + "' does not exist");
    public T Attribute<T>(string name) => ValueAs<T>(Attribute(name));
    public int AttributeType(string name) => AttributeType(Attributes, name);

    /// <summary>An attribute value, features' or geometries', as T; an encoded value as its text.</summary>
    public static T ValueAs<T>(object value) => (T)Convert.ChangeType(value is EncodedValue e ? e.ToString() : value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
    /// <summary>The FMEOAttributeType number of an attribute; 0 when it does not exist.</summary>
    public static int AttributeType(IDictionary<string, object> attributes, string name) => !attributes.TryGetValue(name, out object value) ? 0
        : value switch { bool => 1, short => 4, int => 6, float => 8, double => 9, string => 11, _ => 12 };
    public void RemoveAttributes(string regExp) => Attributes = Attributes.Where(a => !Matches(a.Key, regExp)).ToDictionary(a => a.Key, a => a.Value);
    private static bool Matches(string name, string regExp) => string.IsNullOrEmpty(regExp) || Regex.IsMatch(name, regExp);

    /// <summary>Copies the attributes that select picks into target, prefixed.</summary>
    public static void CopyAttributes(IDictionary<string, object> source, IDictionary<string, object> target, Func<string, bool> select, bool overwrite, string prefix)
    {
        foreach (KeyValuePair<string, object> a in source.Where(a => select(a.Key)).ToList())
            if (overwrite || !target.ContainsKey(prefix + a.Key)) target[prefix + a.Key] = a.Value;
    }
    public static Func<string, bool> Matching(string regExp) => name => Matches(name, regExp);
    public void CopyAttributesFrom(IDictionary<string, object> source, Func<string, bool> select, bool overwrite, string prefix)
    {
        Dictionary<string, object> copy = new Dictionary<string, object>(Attributes);
        CopyAttributes(source, copy, select, overwrite, prefix ?? "");
        Attributes = copy;
    }

    /// <summary>The names of the measures on this geometry and its parts ("" is the default);
    /// the kinds that keep measures override these.</summary>
    public virtual IEnumerable<string> MeasureNames() => Enumerable.Empty<string>();
    public virtual void DropMeasure(string name) { }
    public virtual void ClearMeasures() { }

    /// <summary>The FMEOGeometry number as classic coordinates see this geometry.</summary>
    public int ClassicType => this switch
    {
        PointModel or MultiPointModel => 1,
        CurveModel or MultiCurveModel => 2,
        DonutModel => 8,
        AreaModel or MultiAreaModel => 4,
        CollectionModel => 0x200,
        _ => 0,
    };

    /// <summary>This geometry and every geometry nested in its public fields.</summary>
    public IEnumerable<GeometryModel> Nested() => new[] { this }.Concat(GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
        .Select(f => f.GetValue(this)).SelectMany(v => v as IEnumerable<GeometryModel> ?? (v is GeometryModel g ? new[] { g } : new GeometryModel[0])).SelectMany(g => g.Nested()));

    /// <summary>Refuses a part that holds this geometry, which would make it a part of itself.</summary>
    protected void RefuseHolder(GeometryModel part) { if (part.Nested().Contains(this)) throw new EngineException("A geometry cannot be a part of itself"); }

    /// <summary>Each part of a collection whose flag differs gets newZ.</summary>
    public void Force(bool is3D, double newZ)
    {
        if (this is CollectionModel collection) collection.Parts.ForEach(part => part.Force(is3D, newZ));
        else if (is3D != Is3D) Map(c => new Coord(c.X, c.Y, is3D ? newZ : 0));
        foreach (GeometryModel g in Nested()) g.Is3D = is3D;
    }

    public void Bounds(PointModel min, PointModel max)
    {
        List<Coord> all = Vertices().ToList();
        if (all.Count == 0) throw new EngineException("The geometry has no coordinates");
        min.P = new Coord(all.Min(c => c.X), all.Min(c => c.Y), all.Min(c => c.Z));
        max.P = new Coord(all.Max(c => c.X), all.Max(c => c.Y), all.Max(c => c.Z));
        min.Is3D = max.Is3D = Is3D;
    }

    /// <summary>Text turns with its location.</summary>
    public void Rotate2D(Coord center, double degrees)
    {
        foreach (TextModel text in Nested().OfType<TextModel>()) text.Rotation += degrees;
        double cos = Math.Cos(degrees * Math.PI / 180), sin = Math.Sin(degrees * Math.PI / 180);
        Map(c => new Coord(center.X + (c.X - center.X) * cos - (c.Y - center.Y) * sin, center.Y + (c.X - center.X) * sin + (c.Y - center.Y) * cos, c.Z));
    }

    /// <summary>Applies the rows of a 3 x 4 affine matrix.</summary>
    public void Transform(double[] m) => Map(c => new Coord(m[0] * c.X + m[1] * c.Y + m[2] * c.Z + m[3], m[4] * c.X + m[5] * c.Y + m[6] * c.Z + m[7], m[8] * c.X + m[9] * c.Y + m[10] * c.Z + m[11]));

    /// <summary>Kinds with an order or repeated vertices override these.</summary>
    public virtual void Reverse() => throw new EngineException("Reverse is not defined for geometry class " + GeometryClass);
    public virtual void RemoveDuplicates(bool checkZ) => throw new EngineException("RemoveDuplicates is not defined for geometry class " + GeometryClass);

    /// <summary>A simpler equal geometry: with AggOrMulti_ExtractSingletons (64), collections of one part give that part.</summary>
    public virtual GeometryModel Refined(uint options) => this;

    public int PartCount(bool recursive, bool splitDonuts, bool splitPaths) => this switch
    {
        CollectionModel c => recursive ? c.Parts.Sum(p => p.PartCount(true, splitDonuts, splitPaths)) : c.Parts.Count,
        DonutModel d when splitDonuts => 1 + d.Inners.Count,
        PathModel p when splitPaths => p.Segments.Count,
        NullModel => 0,
        _ => 1,
    };

    /// <summary>Both in an aggregate; else points and curves joined into one line.</summary>
    public static GeometryModel Join(GeometryModel a, GeometryModel b, bool aggregatable)
    {
        if (aggregatable) return new AggregateModel { Parts = { a.Copy(), b.Copy() }, Is3D = a.Is3D || b.Is3D };
        if (!(a is PointModel || a is CurveModel) || !(b is PointModel || b is CurveModel)) throw new EngineException("Only points and curves join without an aggregate");
        return new LineModel { Points = a.Vertices().Concat(b.Vertices()).ToList(), Is3D = a.Is3D || b.Is3D };
    }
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

    public override IEnumerable<string> MeasureNames() => Parts.SelectMany(p => p.MeasureNames()).Distinct();
    public override void DropMeasure(string name) => Parts.ForEach(p => p.DropMeasure(name));
    public override void ClearMeasures() => Parts.ForEach(p => p.ClearMeasures());
    public override GeometryModel Refined(uint options)
    {
        Parts = Parts.ConvertAll(p => p.Refined(options));
        return Parts.Count == 1 && (options & 64) != 0 ? Parts[0] : this;
    }

    /// <summary>Whether the part is of the kind that this collection holds.</summary>
    public virtual bool Accepts(GeometryModel part) => true;
    public void Append(GeometryModel part)
    {
        if (!Accepts(part)) throw new EngineException("A geometry of class " + part.GeometryClass + " cannot be a part of geometry class " + GeometryClass);
        RefuseHolder(part);
        Parts.Add(part);
        Is3D |= part.Is3D;
    }
    public GeometryModel PartAt(uint index) => index < Parts.Count ? Parts[(int)index] : throw new EngineException("Part index " + index + " is out of range; the geometry has " + Parts.Count + " parts");
    public GeometryModel RemoveLast()
    {
        GeometryModel last = Parts.LastOrDefault();
        if (last != null) Parts.RemoveAt(Parts.Count - 1);
        return last;
    }

    /// <summary>A new collection of geometry class kind holding copies of the parts.</summary>
    public static CollectionModel Of(int kind, IEnumerable<GeometryModel> parts = null)
    {
        CollectionModel made = kind switch { 14 => new AggregateModel(), 15 => new MultiAreaModel(), 16 => new MultiCurveModel(), 17 => new MultiPointModel(), _ => new MultiTextModel() };
        foreach (GeometryModel part in parts ?? new GeometryModel[0]) made.Append(part.Copy());
        return made;
    }
}

public sealed partial class AggregateModel : CollectionModel
{
    public override int GeometryClass => 14;
    public int DefinitionReference = -1;
    public bool MultipleGeometry;
    public Coord LocalOrigin;
    /// <summary>The instance matrix by rows, MatrixColumns a row.</summary>
    public double[] Matrix = SolidMath.Identity();
    public int MatrixColumns = 4;
    public bool HasInstance(bool recursive) => DefinitionReference >= 0 || recursive && Parts.OfType<AggregateModel>().Any(a => a.HasInstance(true));
    public bool IsSimple => !Parts.Any(p => p is CollectionModel);
    /// <summary>With Agg_ConvertHomogenousToMulti (256), parts all of one multi's kind give that multi.</summary>
    public override GeometryModel Refined(uint options)
    {
        GeometryModel refined = base.Refined(options);
        int kind = refined != this || (options & 256) == 0 || Parts.Count == 0 ? 0 : new[] { 15, 16, 17, 18 }.FirstOrDefault(k => Parts.All(Of(k).Accepts));
        if (kind == 0) return refined;
        CollectionModel multi = Of(kind, Parts);
        (multi.Attributes, multi.Name) = (Attributes, Name);
        return multi;
    }
}

public sealed partial class MultiAreaModel : CollectionModel
{
    public override int GeometryClass => 15;
    public override bool Accepts(GeometryModel part) => part is AreaModel;

    /// <summary>The plane of the parts' outer rings is ax + by + cz + d = 0: d is the areas' negated.</summary>
    public double PlaneD(Coord n) => -AreaModel.PlaneD(Vertices(), n);
    public bool IsInPlane(double tolerance, Coord n, double d) => AreaModel.InPlane(Vertices(), tolerance, n, -d);
    /// <summary>The plane is the first part's, so parts turning opposite ways do not cancel its normal.</summary>
    public bool IsPlanar(double tolerance) { Coord n = AreaModel.Newell(Parts.Take(1).Select(p => ((AreaModel)p).OuterRing())); return IsInPlane(tolerance, n, PlaneD(n)); }
}

public sealed partial class MultiCurveModel : CollectionModel { public override int GeometryClass => 16; public override bool Accepts(GeometryModel part) => part is CurveModel; }
public sealed partial class MultiPointModel : CollectionModel { public override int GeometryClass => 17; public override bool Accepts(GeometryModel part) => part is PointModel; }
public sealed partial class MultiTextModel : CollectionModel { public override int GeometryClass => 18; public override bool Accepts(GeometryModel part) => part is TextModel; }

/// <summary>Text at a location (any geometry), in its encoding.</summary>
public sealed partial class TextModel : GeometryModel
{
    public GeometryModel Location;
    public EncodedValue Text;
    public double Size, Rotation;
    public override int GeometryClass => 13;
    public override GeometryModel Copy() { TextModel copy = (TextModel)MemberwiseClone(); copy.Location = Location.Copy(); return copy; }
    public override void Map(Func<Coord, Coord> f) => Location.Map(f);
    public override IEnumerable<Coord> Vertices() => Location.Vertices();
}

/// <summary>Walks the parts of a collection (or a path's segments, a donut's inner boundaries);
/// before the first Next it is on no part.</summary>
public sealed class CollectionIteratorModel
{
    private readonly Func<IReadOnlyList<GeometryModel>> parts_;
    private int index_ = -1;
    public CollectionIteratorModel(CollectionModel collection) : this(() => collection.Parts) { }
    public CollectionIteratorModel(Func<IReadOnlyList<GeometryModel>> parts) { parts_ = parts; }
    public bool Next()
    {
        index_ = Math.Min(index_ + 1, parts_().Count);
        return index_ < parts_().Count;
    }
    public void Reset() => index_ = -1;
    public GeometryModel Part() => index_ >= 0 && index_ < parts_().Count ? parts_()[index_] : null;
}

public sealed partial class GeometryToolsModel
{
}

public unsafe partial struct IFMEGeometry
{
    public int getGeometryClass() => As<GeometryModel>().GeometryClass;
}
