// Stand-in for the native feature engine, which is not to be had here: the native methods that
// every geometry shares, and those of points, text, aggregates, multi-geometries, their
// iterators and the geometry tools that make them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

internal static unsafe class GeometryNative
{
    public static IFMEGeometry* Of(GeometryModel g) => NativeHandle.Of<IFMEGeometry>(g);
    public static EncodedValue Encoded(byte* bytes, int length, sbyte* encoding) => new EncodedValue { Bytes = new Span<byte>(bytes, length).ToArray(), Encoding = NativeString.In(encoding) };

    /// <summary>Hands bytes out in native memory that the caller frees.</summary>
    public static void Out(byte[] value, byte** bytes, int* length)
    {
        *bytes = (byte*)Marshal.AllocHGlobal(*length = value.Length);
        value.CopyTo(new Span<byte>(*bytes, value.Length));
    }
    public static IFMEStringArray* Strings(IEnumerable<string> names) => NativeHandle.Of<IFMEStringArray>(names.ToList());
}

public unsafe partial struct IFMEGeometry
{
    private GeometryModel Model => As<GeometryModel>();
    private static string S(sbyte* text) => NativeString.In(text);

    public int classicType() => Model.ClassicType;
    public int bounds(IFMEPoint* min, IFMEPoint* max) { PointModel a = min->As<PointModel>(), b = max->As<PointModel>(); return SessionModel.Run(Model, m => m.Bounds(a, b)); }
    public bool is3D() => Model.Is3D;
    public void force2D() => Model.Force(false, 0);
    public void force3D(double z) => Model.Force(true, z);
    public double area() => Model.Area();
    public bool isCollection() => Model is CollectionModel;
    public int partCount(bool recursive, bool splitDonuts, bool splitPaths) => Model.PartCount(recursive, splitDonuts, splitPaths);

    public IFMEStringArray* measureNames() => GeometryNative.Strings(Model.MeasureNames().Where(n => n != ""));
    public bool measureExists(sbyte* name) => Model.MeasureNames().Contains(S(name) ?? "");
    public bool hasMeasures() => Model.MeasureNames().Any();
    public void removeMeasure(sbyte* name) => Model.DropMeasure(S(name));
    public void clearMeasures() => Model.ClearMeasures();

    public IFMEStringArray* attributeNames() => GeometryNative.Strings(Model.Attributes.Keys);
    public bool attributeExists(sbyte* name) => Model.Attributes.ContainsKey(S(name));
    public int attributeType(sbyte* name) => Model.AttributeType(S(name));
    public int getAttribute<T>(sbyte* name, T* value) where T : unmanaged => SessionModel.Run(Model, m => *value = m.Attribute<T>(S(name)));
    public int getStringAttribute(sbyte* name, sbyte** value) => SessionModel.Run(Model, m => *value = NativeString.Out(m.Attribute<string>(S(name))));
    public int getEncodedAttribute(sbyte* name, sbyte* encoding, byte** bytes, int* length) => SessionModel.Run(Model, m => GeometryNative.Out(EncodedValue.In(m.Attribute(S(name)), NativeString.In(encoding)), bytes, length));
    public void setAttribute<T>(sbyte* name, T value) where T : unmanaged => Model.SetAttribute(S(name), value);
    public void setStringAttribute(sbyte* name, sbyte* value) => Model.SetAttribute(S(name), S(value));
    public void setEncodedAttribute(sbyte* name, byte* bytes, int length, sbyte* encoding) => Model.SetAttribute(S(name), GeometryNative.Encoded(bytes, length, encoding));
    public int removeAttributes(sbyte* regExp) => SessionModel.Run(Model, m => m.RemoveAttributes(S(regExp)));
    public int copyAttributesFromGeometry(IFMEGeometry* source, bool overwrite, sbyte* regExp, sbyte* prefix)
        => SessionModel.Run(Model, m => m.CopyAttributesFrom(source->Model.Attributes, GeometryModel.Matching(S(regExp)), overwrite, S(prefix)));
    public int copyAttributesFromFeature(IFMEFeature* source, bool overwrite, sbyte* regExp, sbyte* prefix)
        => SessionModel.Run(Model, m => m.CopyAttributesFrom(source->As<FeatureModel>().Attributes, GeometryModel.Matching(S(regExp)), overwrite, S(prefix)));
    public void copyAttributeListFromFeature(IFMEFeature* source, bool overwrite, IFMEStringArray* names, sbyte* prefix)
        => Model.CopyAttributesFrom(source->As<FeatureModel>().Attributes, names->As<List<string>>().Contains, overwrite, S(prefix));
    public int copyAttributesToFeature(IFMEFeature* target, bool overwrite, sbyte* regExp, sbyte* prefix)
        => SessionModel.Run(Model, m => GeometryModel.CopyAttributes(m.Attributes, target->As<FeatureModel>().Attributes, GeometryModel.Matching(S(regExp)), overwrite, S(prefix) ?? ""));

    public void getName(sbyte* encoding, byte** bytes, int* length) => GeometryNative.Out(Model.Name?.In(NativeString.In(encoding)) ?? new byte[0], bytes, length);
    public sbyte* getNameEncoding() => NativeString.Out(Model.Name?.Encoding);
    public void setName(byte* bytes, int length, sbyte* encoding) => Model.Name = GeometryNative.Encoded(bytes, length, encoding);
    public void deleteName() => Model.Name = null;
    public void copyNameFrom(IFMEGeometry* source) => Model.Name = source->Model.Name;

    public void offset(IFMEPoint* by) { Coord d = by->As<PointModel>().P; Model.Map(c => new Coord(c.X + d.X, c.Y + d.Y, c.Z + d.Z)); }
    public void rotate2D(IFMEPoint* center, double angle) => Model.Rotate2D(center->As<PointModel>().P, angle);
    public void scale(double x, double y, double z) => Model.Map(c => new Coord(c.X * x, c.Y * y, c.Z * z));
    public void transform(double* matrix) => Model.Transform(new Span<double>(matrix, 12).ToArray());
    public int reverse() => SessionModel.Run(Model, m => m.Reverse());
    public int removeDuplicates(bool checkZ) => SessionModel.Run(Model, m => m.RemoveDuplicates(checkZ));

    // Aggregates and multi-geometries.
    private CollectionModel Collection => As<CollectionModel>();
    public int numParts() => Collection.Parts.Count;
    public int appendPart(IFMEGeometry* part) { GeometryModel p = part->Model; return SessionModel.Run(Collection, c => c.Append(p)); }
    public int getPartAt(uint index, IFMEGeometry** result) { CollectionModel c = Collection; return SessionModel.Make(result, () => c.PartAt(index)); }
    public IFMEGeometry* removeLastPart() => GeometryNative.Of(Collection.RemoveLast());
    public IFMEGeometryIterator* getIterator() => NativeHandle.Of<IFMEGeometryIterator>(new CollectionIteratorModel(Collection));
}

public unsafe partial struct IFMEPoint
{
    private PointModel Model => As<PointModel>();
    public double getX() => Model.P.X;
    public double getY() => Model.P.Y;
    public double getZ() => Model.P.Z;
    public void setX(double x) => Model.P.X = x;
    public void setY(double y) => Model.P.Y = y;
    public void setZ(double z) { Model.P.Z = z; Model.Is3D = true; }
}

public unsafe partial struct IFMEText
{
    private TextModel Model => As<TextModel>();
    public void getText(byte** bytes, int* length) => GeometryNative.Out(Model.Text.Bytes, bytes, length);
    public sbyte* getTextEncoding() => NativeString.Out(Model.Text.Encoding);
    public void setText(byte* bytes, int length) => Model.Text = new EncodedValue { Bytes = new Span<byte>(bytes, length).ToArray(), Encoding = Model.Text.Encoding };
    public double getSize() => Model.Size;
    public void setSize(double size) => Model.Size = size;
    public double getRotation() => Model.Rotation;
    public void setRotation(double rotation) => Model.Rotation = rotation;
    public IFMEGeometry* getLocation() => GeometryNative.Of(Model.Location.Copy());
}

public unsafe partial struct IFMEAggregate
{
    private AggregateModel Model => As<AggregateModel>();
    public bool isAMulti() => As<GeometryModel>() is not AggregateModel;
    public bool isSimpleAggregate() => Model.IsSimple;
    public bool getMultipleGeometryFlag() => Model.MultipleGeometry;
    public void setMultipleGeometryFlag(bool flag) => Model.MultipleGeometry = flag;
    public bool hasGeometryInstance(bool recursive) => Model.HasInstance(recursive);
    public int getGeometryDefinitionReference() => Model.DefinitionReference;
    public void setGeometryDefinitionReference(int reference) => Model.DefinitionReference = reference;
    public void getLocalOrigin(double* x, double* y, double* z) { Coord c = Model.LocalOrigin; (*x, *y, *z) = (c.X, c.Y, c.Z); }
    public void setLocalOrigin(double x, double y, double z) => Model.LocalOrigin = new Coord(x, y, z);
    public int getMatrixSize(int* columns) { *columns = Model.MatrixColumns; return Model.Matrix.Length; }
    public void getMatrix(double* values) => Model.Matrix.CopyTo(new Span<double>(values, Model.Matrix.Length));
    public void setMatrix(double* values, int rows, int columns) { Model.Matrix = new Span<double>(values, rows * columns).ToArray(); Model.MatrixColumns = columns; }
}

public unsafe partial struct IFMEMultiArea
{
    private MultiAreaModel Model => As<MultiAreaModel>();
    public double calculateD(double a, double b, double c) => Model.PlaneD(new Coord(a, b, c));
    public bool isInPlane(double tolerance, double a, double b, double c, double d) => Model.IsInPlane(tolerance, new Coord(a, b, c), d);
    public bool isPlanar(double tolerance) => Model.IsPlanar(tolerance);
}

// The iterators of aggregates and multi-geometries all walk a CollectionIteratorModel.
public unsafe partial struct IFMEGeometryIterator
{
    public bool next() => As<CollectionIteratorModel>().Next();
    public void reset() => As<CollectionIteratorModel>().Reset();
    public IFMEGeometry* getPart() => GeometryNative.Of(As<CollectionIteratorModel>().Part());
}

public unsafe partial struct IFMEPointIterator
{
    public bool next() => As<CollectionIteratorModel>().Next();
    public void reset() => As<CollectionIteratorModel>().Reset();
    public IFMEGeometry* getPart() => GeometryNative.Of(As<CollectionIteratorModel>().Part());
}

public unsafe partial struct IFMETextIterator
{
    public bool next() => As<CollectionIteratorModel>().Next();
    public void reset() => As<CollectionIteratorModel>().Reset();
    public IFMEGeometry* getPart() => GeometryNative.Of(As<CollectionIteratorModel>().Part());
}

public unsafe partial struct IFMECurveIterator
{
    public bool next() => As<CollectionIteratorModel>().Next();
    public void reset() => As<CollectionIteratorModel>().Reset();
    public IFMEGeometry* getPart() => GeometryNative.Of(As<CollectionIteratorModel>().Part());
}

public unsafe partial struct IFMEAreaIterator
{
    public bool next() => As<CollectionIteratorModel>().Next();
    public void reset() => As<CollectionIteratorModel>().Reset();
    public IFMEGeometry* getPart() => GeometryNative.Of(As<CollectionIteratorModel>().Part());
}

public unsafe partial struct IFMEGeometryTools
{
    public IFMEGeometry* createPoint(double x, double y, double z, bool is3D) => GeometryNative.Of(new PointModel(new Coord(x, y, z), is3D));
    public IFMEGeometry* createNull() => GeometryNative.Of(new NullModel());
    public IFMEGeometry* createCollection(int geometryClass) => GeometryNative.Of(CollectionModel.Of(geometryClass));
    public int createCollectionFromAggregate(int geometryClass, IFMEGeometry* aggregate, IFMEGeometry** result)
        => SessionModel.Make(result, () => CollectionModel.Of(geometryClass, aggregate->As<AggregateModel>().Parts));
    /// <summary>Empty text in the encoding, at a copy of the location.</summary>
    public int createText(IFMEGeometry* location, sbyte* encoding, double size, double rotation, IFMEGeometry** result)
    {
        GeometryModel at = location->As<GeometryModel>().Copy();
        return SessionModel.Make(result, () => new TextModel { Location = at, Text = GeometryNative.Encoded(null, 0, encoding), Size = size, Rotation = rotation, Is3D = at.Is3D });
    }
    public IFMEGeometry* refineGeometry(IFMEGeometry* g, uint options) => GeometryNative.Of(g->As<GeometryModel>().Copy().Refined(options));
    public int join(IFMEGeometry* a, IFMEGeometry* b, bool aggregatable, IFMEGeometry** result)
        => SessionModel.Make(result, () => GeometryModel.Join(a->As<GeometryModel>(), b->As<GeometryModel>(), aggregatable));
    public sbyte* createXmlFromGeometry(IFMEGeometry* g) => NativeString.Out(GeometryXml.Write(g->As<GeometryModel>()));
    public int createGeometryFromXml(sbyte* xml, IFMEGeometry** result) { string text = NativeString.In(xml); return SessionModel.Make(result, () => GeometryXml.Read(text)); }
}
