// Stand-in for the native feature engine, which is not to be had here: features and feature vectors.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Geometries.Utilities;
using NetTopologySuite.IO;

public sealed partial class FeatureModel
{
    public string FeatureType = "";
    public string CoordinateSystem = "";
    /// <summary>Attribute values by name, in the order they were set: string, int, short, double,
    /// float, bool, or an EncodedValue.</summary>
    public readonly OrderedDictionary<string, object> Attributes = new OrderedDictionary<string, object>();
    /// <summary>The feature's geometry; null when it has none.</summary>
    public GeometryModel Geometry;
    /// <summary>The names set through SetSequencedAttribute, in order.</summary>
    public List<string> Sequence = new List<string>();
    // Holds the coordinates of a feature whose classic geometry type is undefined.
    private LineModel undefined_;

    public object Value(string name) => Attributes.TryGetValue(name, out object value) ? value : throw new EngineException("attribute '" + name + "' does not exist");
    public T Get<T>(string name) => GeometryModel.ValueAs<T>(Value(name));
    public int AttributeType(string name) => GeometryModel.AttributeType(Attributes, name);

    public void SetSequenced(string name, string value)
    {
        Attributes[name] = value;
        Sequence.Remove(name);
        Sequence.Add(name);
    }

    // List attributes are stored as name{0}, name{1}, ...; the name may be given with or without "{}".
    private static string Stem(string name) => name.EndsWith("{}") ? name[..^2] : name;
    public List<string> GetList(string name)
    {
        List<string> values = new List<string>();
        while (Attributes.TryGetValue(Stem(name) + "{" + values.Count + "}", out object value)) values.Add(Convert.ToString(value, CultureInfo.InvariantCulture));
        return values;
    }
    public void SetList(string name, List<string> values)
    {
        RemoveList(name);
        for (int i = 0; i < values.Count; i++) Attributes[Stem(name) + "{" + i + "}"] = values[i];
    }
    public void RemoveList(string name) => Attributes.Keys.Where(key => key.StartsWith(Stem(name) + "{")).ToList().ForEach(key => { Attributes.Remove(key); Sequence.Remove(key); });

    /// <summary>The FMEOGeometry number of the geometry as classic coordinates see it.</summary>
    public int GeometryType => Geometry == null || IsUndefined ? 0 : Geometry.ClassicType;
    public bool IsUndefined => Geometry != null && Geometry == undefined_;
    public void MarkUndefined() => undefined_ = (LineModel)Geometry;
    public void SetGeometryType(int type)
    {
        if (type != GeometryType) Geometry = Build(type, Coords(), Geometry?.Is3D ?? false);
    }
    public List<Coord> Coords() => Geometry?.Vertices().ToList() ?? new List<Coord>();
    public void AddCoords(IEnumerable<Coord> coords, bool is3D) => Geometry = Build(GeometryType, Coords().Concat(coords).ToList(), is3D || (Geometry?.Is3D ?? false));
    public void ResetCoords() => Geometry = Build(GeometryType, new List<Coord>(), false);

    // Classic coordinates as the geometry that the classic type gives them.
    private GeometryModel Build(int type, List<Coord> coords, bool is3D)
    {
        GeometryModel g = type switch
        {
            1 or 0x100 when coords.Count == 1 => new PointModel(coords[0], is3D),
            1 or 0x100 => new MultiPointModel { Parts = Points(coords, is3D) },
            0x200 => new AggregateModel { Parts = Points(coords, is3D) },
            2 => new LineModel { Points = coords },
            4 or 8 => new PolygonModel { Boundary = new LineModel { Points = coords, Is3D = is3D } },
            _ => undefined_ = new LineModel { Points = coords },
        };
        g.Is3D = is3D;
        return g;
    }
    private static List<GeometryModel> Points(List<Coord> coords, bool is3D) => coords.ConvertAll(c => (GeometryModel)new PointModel(c, is3D));

    public void SetDimension(int dimension) => Geometry?.Force(dimension == 3, 0);

    /// <summary>min x, y, z, then max x, y, z of the coordinates.</summary>
    public double[] BoundingCube()
    {
        List<Coord> c = Coords();
        return new[] { c.Min(p => p.X), c.Min(p => p.Y), c.Min(p => p.Z), c.Max(p => p.X), c.Max(p => p.Y), c.Max(p => p.Z) };
    }

    public bool HasGeometry => Geometry != null && !(Geometry is NullModel);
    public bool HasRichGeometry => HasGeometry && !(Geometry is PointModel || Geometry is LineModel || Geometry is PolygonModel { Boundary: LineModel });

    public void Reset()
    {
        FeatureType = CoordinateSystem = "";
        Attributes.Clear();
        Sequence.Clear();
        Geometry = null;
    }

    public void CopyTo(FeatureModel copy)
    {
        copy.FeatureType = FeatureType;
        copy.CoordinateSystem = CoordinateSystem;
        copy.Geometry = Geometry?.Copy();
        copy.undefined_ = Geometry == undefined_ ? (LineModel)copy.Geometry : null;
        CopyAttributesTo(copy, true);
    }
    public void CopyAttributesTo(FeatureModel other, bool replace)
    {
        if (replace) other.Attributes.Clear();
        foreach (KeyValuePair<string, object> a in Attributes) other.Attributes[a.Key] = a.Value;
        other.Sequence = replace ? new List<string>(Sequence) : other.Sequence.Union(Sequence).ToList();
    }
    private FeatureModel WithGeometry(GeometryModel g)
    {
        FeatureModel part = new FeatureModel();
        CopyTo(part);
        part.Geometry = g.Copy();
        return part;
    }

    public string Perform(string function) => function switch
    {
        "@Area()" => (Geometry?.Area() ?? 0).ToString("R", CultureInfo.InvariantCulture),
        "@Length()" => (Geometry?.Length() ?? 0).ToString("R", CultureInfo.InvariantCulture),
        _ => throw new EngineException("unknown function " + function),
    };

    public void ArcToPoints(double cx, double cy, double a, double b, int n, double start, double end, double rotation)
    {
        ArcModel arc = ArcModel.ByCenter(new Coord(cx, cy), rotation, a, b, start, end - start, false);
        Geometry = new LineModel { Points = Enumerable.Range(0, n).Select(i => arc.At(start + (end - start) * i / (n - 1))).ToList() };
    }

    /// <summary>Replaces the points by the centre of the arc through the first, middle and last
    /// one, and stores the arc's radius, start angle and sweep angle (degrees) in attributes.</summary>
    public void PointsToArc(string radiusName, string startName, string sweepName)
    {
        List<Coord> c = Coords();
        ArcModel arc = ArcModel.By3Points(c[0], c[c.Count / 2], c[^1], false);
        Attributes[radiusName] = arc.PrimaryRadius;
        Attributes[startName] = arc.StartAngle;
        Attributes[sweepName] = arc.SweepAngle;
        Geometry = new PointModel(arc.Center, Geometry.Is3D);
    }

    /// <summary>A Catmull-Rom spline through the coordinates; phantom end points are extrapolated.</summary>
    public void InterpolateSpline(int perSegment, bool phantom)
    {
        List<Coord> c = Coords(), spline = new List<Coord>();
        Coord At(int i) => i >= 0 && i < c.Count ? c[i] : !phantom ? c[Math.Clamp(i, 0, c.Count - 1)]
            : i < 0 ? Along(c[0], c[1], -1) : Along(c[^1], c[^2], -1);
        for (int i = 0; i + 1 < c.Count; i++)
            for (int k = 0; k < perSegment; k++) spline.Add(CatmullRom(At(i - 1), c[i], c[i + 1], At(i + 2), (double)k / perSegment));
        spline.Add(c[^1]);
        Geometry = Build(GeometryType, spline, Geometry.Is3D);
    }
    private static Coord Along(Coord a, Coord b, double t) => new Coord(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t, a.Z + (b.Z - a.Z) * t);
    private static Coord CatmullRom(Coord p0, Coord p1, Coord p2, Coord p3, double t)
    {
        double F(double a, double b, double c, double d) => 0.5 * (2 * b + (c - a) * t + (2 * a - 5 * b + 4 * c - d) * t * t + (3 * b - a - 3 * c + d) * t * t * t);
        return new Coord(F(p0.X, p1.X, p2.X, p3.X), F(p0.Y, p1.Y, p2.Y, p3.Y), F(p0.Z, p1.Z, p2.Z, p3.Z));
    }

    // Jobs handed on to NetTopologySuite.
    private Geometry Nts() => NtsGeometry.ToNts(Geometry);
    private void SetNts(Geometry g) => Geometry = NtsGeometry.FromNts(g);
    private static GeometryFactory Factory => NtsGeometry.Factory;

    public void Buffer(double width, double sampleAngle) => SetNts(Nts().Buffer(width, Math.Max(1, (int)Math.Round(90 / sampleAngle))));
    public void OuterShell() => SetNts(Factory.BuildGeometry(PolygonExtracter.GetPolygons(Nts()).Cast<Polygon>().Select(p => Factory.CreatePolygon(p.Shell))).Union());
    public double[] PointInPolygon(bool centralize)
    {
        Geometry g = Nts();
        Point p = centralize && g.Contains(g.Centroid) ? g.Centroid : g.InteriorPoint;
        return new[] { p.X, p.Y };
    }

    /// <summary>Cuts the geometry in halves of its envelope until each piece has at most max vertices.</summary>
    public bool ChopUp(int max)
    {
        Geometry g = Nts();
        if (g.NumPoints <= max) return false;
        SetNts(Factory.BuildGeometry(Chop(g, max, 10).ToList()));
        return true;
    }
    private static IEnumerable<Geometry> Chop(Geometry g, int max, int depth)
    {
        if (g.NumPoints <= max || depth == 0) return g.IsEmpty ? Enumerable.Empty<Geometry>() : new[] { g };
        Envelope e = g.EnvelopeInternal;
        bool wide = e.Width >= e.Height;
        // The low half reaches past the envelope on its other three sides, so that only the cut
        // meets the geometry (a line would else be split at the vertices on its envelope's edges).
        double m = e.Width + e.Height + 1;
        Envelope low = wide ? new Envelope(e.MinX - m, e.Centre.X, e.MinY - m, e.MaxY + m) : new Envelope(e.MinX - m, e.MaxX + m, e.MinY - m, e.Centre.Y);
        Geometry cut = Factory.ToGeometry(low);
        // The rest of the geometry, part by part for a collection of mixed parts, as Intersection does.
        Geometry Rest(Geometry part) => part.OgcGeometryType == OgcGeometryType.GeometryCollection ? GeometryCollectionMapper.Map((GeometryCollection)part, Rest) : part.Difference(cut);
        return new[] { g.Intersection(cut), Rest(g) }.SelectMany(half => Chop(half, max, depth - 1));
    }

    /// <summary>Cuts the areas of the parts out of this feature's area; keepHoles keeps them as parts too.</summary>
    public void MakeDonuts(List<FeatureModel> parts, bool keepHoles)
    {
        Geometry holes = Factory.BuildGeometry(parts.Select(p => NtsGeometry.ToNts(p.Geometry))).Union();
        Geometry donut = Nts().Difference(holes);
        SetNts(keepHoles ? Factory.BuildGeometry(new[] { donut, holes }) : donut);
    }

    public void BuildAggregate(List<FeatureModel> parts) => Geometry = new AggregateModel { Parts = parts.Where(p => p.Geometry != null).Select(p => p.Geometry.Copy()).ToList(), Is3D = parts.Any(p => p.Geometry?.Is3D == true) };
    public List<FeatureModel> SplitAggregate(bool recurse) => Parts(Geometry, recurse, false).Select(WithGeometry).ToList();
    public List<FeatureModel> DonutParts() => Geometry is DonutModel ? Parts(Geometry, false, true).Select(WithGeometry).ToList() : throw new EngineException("the feature is not a donut");

    /// <summary>The parts of a geometry: a collection's parts (all leaves when flattened), a
    /// donut's boundaries when split, none for null geometry, else the geometry itself.</summary>
    public static IEnumerable<GeometryModel> Parts(GeometryModel g, bool flatten, bool splitDonuts, bool top = true) => g switch
    {
        null => Enumerable.Empty<GeometryModel>(),
        NullModel when top => Enumerable.Empty<GeometryModel>(),
        CollectionModel c when top || flatten => c.Parts.SelectMany(p => Parts(p, flatten, splitDonuts, false)),
        DonutModel d when splitDonuts => new GeometryModel[] { d.Outer }.Concat(d.Inners),
        _ => new[] { g },
    };

    /// <summary>RightHandRule (0) when the first area's outer boundary runs counterclockwise.</summary>
    public int Orientation => Areas().Select(a => AreaModel.SignedRingArea(a.OuterRing()) >= 0 ? 0 : 1).FirstOrDefault();
    public void SetOrientation(int rule) => Areas().ForEach(a => a.Orient(rule));
    private List<AreaModel> Areas() => Parts(Geometry, true, false).OfType<AreaModel>().ToList();

    public string ExportWkt() => new WKTWriter(Geometry?.Is3D == true ? 3 : 2).Write(Nts());
    public void ImportWkt(string wkt) => SetNts(new WKTReader().Read(wkt));
    public string ExportWkb() => WKBWriter.ToHex(new WKBWriter(ByteOrder.LittleEndian, false, Geometry?.Is3D == true).Write(Nts()));
    public void ImportWkb(string wkb) => SetNts(new WKBReader().Read(WKBReader.HexToBytes(wkb)));
}

/// <summary>An attribute value in a named character encoding.</summary>
public sealed class EncodedValue
{
    public byte[] Bytes;
    public string Encoding;
    public override string ToString() => System.Text.Encoding.GetEncoding(Encoding ?? "UTF-8").GetString(Bytes);
    /// <summary>The value's bytes in another encoding (UTF-8 when none is named).</summary>
    public byte[] In(string encoding) => In(this, encoding);
    /// <summary>Any attribute value's text in an encoding, encoded or not.</summary>
    public static byte[] In(object value, string encoding) => System.Text.Encoding.GetEncoding(encoding ?? "UTF-8").GetBytes(GeometryModel.ValueAs<string>(value));
}

/// <summary>The stand-in's feature serializer (XML, through GeometryXml): Serialize/Deserialize,
/// the spatial index, transporters and on-disk feature vectors.</summary>
public static class FeatureXml
{
    public static string Write(FeatureModel f) => GeometryXml.Text(Element(f));
    public static FeatureModel Read(string xml) => From(XElement.Parse(xml, LoadOptions.PreserveWhitespace));
    public static XElement Element(FeatureModel f)
    {
        XElement e = GeometryXml.ToXml("feature", f, typeof(FeatureModel));
        if (f.IsUndefined) e.SetAttributeValue("undefined", true);
        return e;
    }
    public static FeatureModel From(XElement e)
    {
        FeatureModel f = (FeatureModel)GeometryXml.FromXml(e, typeof(FeatureModel));
        if (e.Attribute("undefined") != null) f.MarkUndefined();
        return f;
    }
}

public sealed partial class FeatureVectorModel
{
    public readonly List<FeatureModel> Features = new List<FeatureModel>();
}

/// <summary>Keeps its features serialized in a temporary file.</summary>
public sealed partial class FeatureVectorOnDiskModel : IDisposable
{
    private readonly string path_ = Path.GetTempFileName();

    /// <summary>
    /// maxFeaturesInMemory is ignored in this stub: every feature is written to the temporary file
    /// and read back on each call, rather than up to that many being held in memory as the argument
    /// asks.
    /// </summary>
    public FeatureVectorOnDiskModel(int maxFeaturesInMemory) { }
    public void Dispose() => File.Delete(path_);

    private List<XElement> Load() => new FileInfo(path_).Length == 0 ? new List<XElement>() : XElement.Load(path_, LoadOptions.PreserveWhitespace).Elements().ToList();
    public void Edit(Action<List<XElement>> change)
    {
        List<XElement> features = Load();
        change(features);
        File.WriteAllText(path_, GeometryXml.Text(new XElement("features", features)));
    }
    public int Count => Load().Count;
    public FeatureModel At(int index) => FeatureXml.From(Load()[index]);
    public void Insert(int index, FeatureModel f) => Edit(list => list.Insert(index, FeatureXml.Element(f)));
    public FeatureModel Remove(int index)
    {
        FeatureModel f = At(index);
        Edit(list => list.RemoveAt(index));
        return f;
    }
}

public sealed class PartIteratorModel
{
    public List<GeometryModel> Parts;
    public int Index = -1;
}

public unsafe partial struct IFMEFeature
{
    private FeatureModel Model => As<FeatureModel>();
    private static string S(sbyte* text) => NativeString.In(text);

    public int getAttribute<T>(sbyte* name, T* value) where T : unmanaged => SessionModel.Run(Model, m => *value = m.Get<T>(S(name)));
    public int getStringAttribute(sbyte* name, sbyte** value) => SessionModel.Run(Model, m => *value = NativeString.Out(m.Get<string>(S(name))));
    public void setAttribute<T>(sbyte* name, T value) where T : unmanaged => Model.Attributes[S(name)] = value;
    public void setStringAttribute(sbyte* name, sbyte* value) => Model.Attributes[S(name)] = S(value);
    public void setSequencedAttribute(sbyte* name, sbyte* value) => Model.SetSequenced(S(name), S(value));
    public void setEncodedAttribute(sbyte* name, byte* bytes, int length, sbyte* encoding) => Model.Attributes[S(name)] = GeometryNative.Encoded(bytes, length, encoding);
    public int getEncodedAttribute(sbyte* name, sbyte* encoding, byte** bytes, int* length) => SessionModel.Run(Model, m => GeometryNative.Out(EncodedValue.In(m.Value(S(name)), NativeString.In(encoding)), bytes, length));
    public int getAttributeEncoding(sbyte* name, sbyte** encoding) => SessionModel.Run(Model, m => *encoding = NativeString.Out((m.Value(S(name)) as EncodedValue)?.Encoding ?? ""));
    public bool attributeExists(sbyte* name) => Model.Attributes.ContainsKey(S(name));
    public void removeAttribute(sbyte* name) { Model.Attributes.Remove(S(name)); Model.Sequence.Remove(S(name)); }
    public int attributeType(sbyte* name) => Model.AttributeType(S(name));
    public IFMEStringArray* allAttributeNames() => GeometryNative.Strings(Model.Attributes.Keys);
    public IFMEStringArray* sequencedAttributeNames() => GeometryNative.Strings(Model.Sequence);
    public IFMEStringArray* getListAttribute(sbyte* name) => GeometryNative.Strings(Model.GetList(S(name)));
    public void setListAttribute(sbyte* name, IFMEStringArray* values) => Model.SetList(S(name), values->As<List<string>>());
    public void removeListAttribute(sbyte* name) => Model.RemoveList(S(name));

    public sbyte* getFeatureType() => NativeString.Out(Model.FeatureType);
    public void setFeatureType(sbyte* type) => Model.FeatureType = S(type);
    public sbyte* getCoordSys() => NativeString.Out(Model.CoordinateSystem);
    public void setCoordSys(sbyte* name) => Model.CoordinateSystem = S(name);
    public int getGeometryType() => Model.GeometryType;
    public void setGeometryType(int type) => Model.SetGeometryType(type);
    public int getDimension() => Model.Geometry?.Is3D == true ? 3 : 2;
    public void setDimension(int dimension) => Model.SetDimension(dimension);
    public int getOrientation() => Model.Orientation;
    public void setOrientation(int rule) => Model.SetOrientation(rule);

    public void addCoordinates(int count, double* x, double* y, double* z) => Model.AddCoords(Enumerable.Range(0, count).Select(i => new Coord(x[i], y[i], z == null ? 0 : z[i])).ToList(), z != null);
    public int getCoordinate(int index, double* xyz) => SessionModel.Run(Model, m => { Coord c = m.Coords()[index]; xyz[0] = c.X; xyz[1] = c.Y; xyz[2] = c.Z; });
    public int numCoordinates() => Model.Coords().Count;
    public int numVertices(int* count) => SessionModel.Run(Model, m => *count = m.Geometry == null ? 0 : NtsGeometry.ToNts(m.Geometry).NumPoints);
    public void resetCoordinates() => Model.ResetCoords();
    public void resetFeature() => Model.Reset();
    public int boundingCube(double* box) => SessionModel.Run(Model, m => m.BoundingCube().CopyTo(new Span<double>(box, 6)));

    public void transform(double* matrix) => Model.Geometry?.Transform(new Span<double>(matrix, 12).ToArray());
    public void rotate2D(double x, double y, double angle) => Model.Geometry?.Rotate2D(new Coord(x, y, 0), angle);
    public void convertArcToPoints(double cx, double cy, double a, double b, int n, double start, double end, double rotation) => Model.ArcToPoints(cx, cy, a, b, n, start, end, rotation);
    public int convertPointsToArc(sbyte* radius, sbyte* start, sbyte* sweep) => SessionModel.Run(Model, m => m.PointsToArc(S(radius), S(start), S(sweep)));
    public int interpolateSpline(int perSegment, bool phantom) => SessionModel.Run(Model, m => m.InterpolateSpline(perSegment, phantom));
    public int chopUp(int max, bool* chopped) => SessionModel.Run(Model, m => *chopped = m.ChopUp(max));
    public int generatePointInPolygon(bool centralize, double* xy) => SessionModel.Run(Model, m => m.PointInPolygon(centralize).CopyTo(new Span<double>(xy, 2)));
    public int buffer(double width, double sampleAngle) => SessionModel.Run(Model, m => m.Buffer(width, sampleAngle));
    public int outerShell() => SessionModel.Run(Model, m => m.OuterShell());
    public int buildAggregate(IFMEFeatureVector* parts) => SessionModel.Run(Model, m => m.BuildAggregate(parts->As<FeatureVectorModel>().Features));
    public int splitAggregate(IFMEFeatureVector* parts, bool recurse) => SessionModel.Run(Model, m => parts->As<FeatureVectorModel>().Features.AddRange(m.SplitAggregate(recurse)));
    public int getDonutParts(IFMEFeatureVector* parts) => SessionModel.Run(Model, m => parts->As<FeatureVectorModel>().Features.AddRange(m.DonutParts()));
    public int makeDonuts(IFMEFeatureVector* parts, bool keepHoles) => SessionModel.Run(Model, m => m.MakeDonuts(parts->As<FeatureVectorModel>().Features, keepHoles));

    public int exportWkt(sbyte** text) => SessionModel.Run(Model, m => *text = NativeString.Out(m.ExportWkt()));
    public int importWkt(sbyte* text) => SessionModel.Run(Model, m => m.ImportWkt(S(text)));
    public int exportWkb(sbyte** text) => SessionModel.Run(Model, m => *text = NativeString.Out(m.ExportWkb()));
    public int importWkb(sbyte* text) => SessionModel.Run(Model, m => m.ImportWkb(S(text)));
    public int serializeSize() => Encoding.UTF8.GetByteCount(FeatureXml.Write(Model));
    public bool serialize(byte* buffer, int size) => Encoding.UTF8.GetBytes(FeatureXml.Write(Model)).AsSpan().TryCopyTo(new Span<byte>(buffer, size));
    public int deserialize(byte* buffer, int size) => SessionModel.Run(Model, m => FeatureXml.Read(Encoding.UTF8.GetString(buffer, size)).CopyTo(m));
    public void copyTo(IFMEFeature* copy) => Model.CopyTo(copy->Model);
    public void copyAttributesTo(IFMEFeature* other, bool replace) => Model.CopyAttributesTo(other->Model, replace);
    public int performFunction(sbyte* function, sbyte** result) => SessionModel.Run(Model, m => *result = NativeString.Out(m.Perform(S(function))));

    public IFMEGeometry* getGeometry() => NativeHandle.Of<IFMEGeometry>(Model.Geometry ??= new NullModel());
    public IFMEGeometry* removeGeometry()
    {
        IFMEGeometry* g = getGeometry();
        Model.Geometry = null;
        return g;
    }
    public void setGeometry(IFMEGeometry* g) => Model.Geometry = g->As<GeometryModel>();
    public bool hasGeometry() => Model.HasGeometry;
    public bool hasRichGeometry() => Model.HasRichGeometry;
    public IFMEPartIterator* getPartIterator(bool flatten, bool splitDonuts) => NativeHandle.Of<IFMEPartIterator>(new PartIteratorModel { Parts = FeatureModel.Parts(Model.Geometry, flatten, splitDonuts).ToList() });
}

public unsafe partial struct IFMEPartIterator
{
    private PartIteratorModel Model => As<PartIteratorModel>();
    public bool next() => (Model.Index = Math.Min(Model.Index + 1, Model.Parts.Count)) < Model.Parts.Count;
    public void reset() => Model.Index = -1;
    public IFMEGeometry* getPart() => NativeHandle.Of<IFMEGeometry>(Model.Parts[Model.Index]);
}

public unsafe partial struct IFMEFeatureVector
{
    private List<FeatureModel> Features => As<FeatureVectorModel>().Features;
    public int entries() => Features.Count;
    public IFMEFeature* getAt(int index) => NativeHandle.Of<IFMEFeature>(Features[index]);
    public int insertAt(int index, IFMEFeature* feature) => SessionModel.Run(Features, list => list.Insert(index, feature->As<FeatureModel>()));
    public int removeLast() => SessionModel.Run(Features, list => list.RemoveAt(list.Count - 1));
    public void clear() => Features.Clear();
}

public unsafe partial struct IFMEFeatureVectorOnDisk
{
    private FeatureVectorOnDiskModel Model => As<FeatureVectorOnDiskModel>();
    public int entries() => Model.Count;
    public int insertAt(int index, IFMEFeature* feature) => SessionModel.Run(Model, m => m.Insert(index, feature->As<FeatureModel>()));
    public int getAt(int index, IFMEFeature* copy) => SessionModel.Run(Model, m => m.At(index).CopyTo(copy->As<FeatureModel>()));
    public int remove(int index, IFMEFeature* copy) => SessionModel.Run(Model, m => m.Remove(index).CopyTo(copy->As<FeatureModel>()));
    public void clear() => Model.Edit(list => list.Clear());
}
