// Stand-in for the native feature engine, which is not to be had here: readers, writers and dialogs.
// They know one format, GEOJSON, through NetTopologySuite.IO.GeoJSON4STJ.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using NetTopologySuite.Features;
using NetTopologySuite.IO.Converters;

/// <summary>The one format: a feature collection; attributes as properties, the feature type in the
/// property fme_feature_type.</summary>
public static class GeoJson
{
    public const string Format = "GEOJSON", TypeProperty = "fme_feature_type";
    private static readonly JsonSerializerOptions options_ = new JsonSerializerOptions { Converters = { new GeoJsonConverterFactory() } };

    public static void Check(string format)
    {
        if (format != Format) throw new EngineException("unknown format '" + format + "'");
    }

    public static IFeature ToFeature(FeatureModel f)
    {
        AttributesTable properties = new AttributesTable(f.Attributes.ToDictionary(a => a.Key, a => a.Value is EncodedValue ? a.Value.ToString() : a.Value)) { { TypeProperty, f.FeatureType } };
        return new Feature(f.Geometry is null or NullModel ? null : NtsGeometry.ToNts(f.Geometry), properties);
    }

    public static FeatureModel ToModel(IFeature f)
    {
        FeatureModel model = new FeatureModel { Geometry = f.Geometry == null ? null : NtsGeometry.FromNts(f.Geometry) };
        foreach (string name in f.Attributes?.GetNames() ?? new string[0]) model.Attributes[name] = Value(f.Attributes.TryGetJsonObjectPropertyValue(name, options_, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e : f.Attributes[name]);
        model.Attributes.Remove(TypeProperty, out object type);
        model.FeatureType = (string)type ?? "";
        return model;
    }

    // GeoJSON numbers are read from their JSON text: whole ones as int, others as double.
    private static object Value(object v) => v is not JsonElement e ? v : e.GetDouble() is double d && d % 1 == 0 && d >= int.MinValue && d <= int.MaxValue ? (object)(int)d : e.GetDouble();

    public static void Save(string path, IEnumerable<IFeature> features)
    {
        FeatureCollection collection = new FeatureCollection();
        foreach (IFeature f in features) collection.Add(f);
        File.WriteAllText(path, JsonSerializer.Serialize(collection, options_));
    }

    public static List<FeatureModel> Load(string path) => JsonSerializer.Deserialize<FeatureCollection>(File.ReadAllText(path), options_).Select(ToModel).ToList();

    /// <summary>One schema feature for each feature type: its first feature's attributes, each
    /// holding the name of its value's type.</summary>
    public static IEnumerable<FeatureModel> Schema(IEnumerable<FeatureModel> features) => features.GroupBy(f => f.FeatureType).Select(g =>
    {
        FeatureModel schema = new FeatureModel { FeatureType = g.Key };
        foreach (KeyValuePair<string, object> a in g.First().Attributes) schema.Attributes[a.Key] = a.Value switch { int or short => "int", double or float => "double", bool => "bool", _ => "string" };
        return schema;
    });
}

public sealed partial class ReaderModel
{
    private List<FeatureModel> features_, schema_;
    private int next_, nextSchema_;

    public ReaderModel(string readerName, List<string> directives) => GeoJson.Check(readerName);

    public void Open(string dataset)
    {
        features_ = GeoJson.Load(dataset);
        schema_ = GeoJson.Schema(features_).ToList();
        next_ = nextSchema_ = 0;
    }
    public bool Read(FeatureModel into) => Next(features_, ref next_, into);
    public bool ReadSchema(FeatureModel into) => Next(schema_, ref nextSchema_, into);
    public void Close() => features_ = schema_ = null;

    private static bool Next(List<FeatureModel> list, ref int index, FeatureModel into)
    {
        if (list == null) throw new EngineException("the reader is not open");
        if (index >= list.Count) return false;
        list[index++].CopyTo(into);
        return true;
    }
}

/// <summary>Holds what is written until Close saves it, so nothing half written reaches the file.</summary>
public sealed partial class WriterModel
{
    private string dataset_;
    private readonly List<IFeature> written_ = new List<IFeature>();
    private readonly List<FeatureModel> schema_ = new List<FeatureModel>();
    private int transactionStart_ = -1;

    public WriterModel(string writerName, List<string> directives) => GeoJson.Check(writerName);

    private string Dataset => dataset_ ?? throw new EngineException("the writer is not open");

    public void Open(string dataset) => dataset_ = dataset;
    public void Write(FeatureModel feature)
    {
        _ = Dataset;
        written_.Add(GeoJson.ToFeature(feature));
    }
    public void AddSchema(FeatureModel feature)
    {
        FeatureModel copy = new FeatureModel();
        feature.CopyTo(copy);
        schema_.Add(copy);
    }
    public void Close()
    {
        GeoJson.Save(Dataset, written_);
        Abort();
    }
    public void Abort()
    {
        dataset_ = null;
        written_.Clear();
    }

    /// <summary>The schema features added, then one for each other feature type written.</summary>
    public List<FeatureModel> SchemaFeatures() => schema_.Concat(GeoJson.Schema(written_.Select(GeoJson.ToModel)).Where(s => schema_.All(a => a.FeatureType != s.FeatureType))).ToList();

    public void StartTransaction() => transactionStart_ = written_.Count;
    public void CommitTransaction() => transactionStart_ = -1;
    public void RollbackTransaction()
    {
        if (transactionStart_ >= 0) written_.RemoveRange(transactionStart_, written_.Count - transactionStart_);
        transactionStart_ = -1;
    }
}

/// <summary>There is no window: each prompt answers as a user who accepts the defaults it was given.</summary>
public sealed partial class DialogModel
{
    /// <summary>
    /// Only GEOJSON is listed, so getAvailableFormats always yields this one entry, while the
    /// native engine reports every format it has installed.
    /// </summary>
    public static readonly List<string> Formats = new List<string> { GeoJson.Format };

    /// <summary>
    /// Any other extension gives an empty string here, where the native engine can also recognise
    /// files of its many other formats.
    /// </summary>
    public string GuessFormat(string fileName) => Path.GetExtension(fileName).ToLowerInvariant() is ".geojson" or ".json" ? GeoJson.Format : "";

    /// <summary>The format's name, description and file extensions; false for an unknown format.</summary>
    public bool FormatInfo(string format, List<string> info)
    {
        if (format != GeoJson.Format) return false;
        info.AddRange(new[] { GeoJson.Format, "GeoJSON", "*.geojson;*.json" });
        return true;
    }
}

public unsafe partial struct IFMEUniversalReader
{
    private ReaderModel Model => As<ReaderModel>();
    public int open(sbyte* datasetName, IFMEStringArray* parameters) { string dataset = NativeString.In(datasetName); return SessionModel.Run(Model, m => m.Open(dataset)); }
    public int read(IFMEFeature* feature, bool* more) => Fetch(feature, more, false);
    public int readSchema(IFMEFeature* feature, bool* more) => Fetch(feature, more, true);
    public int close() => SessionModel.Run(Model, m => m.Close());
    public int abort() => close();

    private int Fetch(IFMEFeature* feature, bool* more, bool schema)
    {
        FeatureModel into = feature->As<FeatureModel>();
        bool got = false;
        int status = SessionModel.Run(Model, m => got = schema ? m.ReadSchema(into) : m.Read(into));
        *more = got;
        return status;
    }
}

public unsafe partial struct IFMEUniversalWriter
{
    private WriterModel Model => As<WriterModel>();
    public int open(sbyte* datasetName, IFMEStringArray* parameters) { string dataset = NativeString.In(datasetName); return SessionModel.Run(Model, m => m.Open(dataset)); }
    public int write(IFMEFeature* feature) { FeatureModel f = feature->As<FeatureModel>(); return SessionModel.Run(Model, m => m.Write(f)); }
    public int addSchema(IFMEFeature* feature) { FeatureModel f = feature->As<FeatureModel>(); return SessionModel.Run(Model, m => m.AddSchema(f)); }
    public int close() => SessionModel.Run(Model, m => m.Close());
    public void abort() => Model.Abort();
    public int schemaFeatureCount() => Model.SchemaFeatures().Count;
    public void getSchemaFeature(int index, IFMEFeature* feature) => Model.SchemaFeatures()[index].CopyTo(feature->As<FeatureModel>());
    public void startTransaction() => Model.StartTransaction();
    public void commitTransaction() => Model.CommitTransaction();
    public void rollbackTransaction() => Model.RollbackTransaction();
}

public unsafe partial struct IFMEDialog
{
    private DialogModel Model => As<DialogModel>();
    public sbyte* guessFormat(sbyte* fileName) => NativeString.Out(Model.GuessFormat(NativeString.In(fileName)));
    public bool getAvailableFormats(IFMEStringArray* formats) { formats->As<List<string>>().AddRange(DialogModel.Formats); return true; }
    public bool getFormatInfo(sbyte* format, IFMEStringArray* info) => Model.FormatInfo(NativeString.In(format), info->As<List<string>>());
    // The prompts hand back the defaults they were given.
    public bool prompt(sbyte* format, sbyte* dataset, sbyte** chosen)
    {
        chosen[0] = NativeString.Out(NativeString.In(format));
        chosen[1] = NativeString.Out(NativeString.In(dataset));
        return true;
    }
    public sbyte* coordinateSystemPrompt(sbyte* name) => NativeString.Out(NativeString.In(name));
    public bool accept() => true;
    public void about(sbyte* applicationName, IFMELogFile* log) => log->As<LogFileModel>().Log(FME_MsgLevel.FME_INFORM, NativeString.In(applicationName));
}
