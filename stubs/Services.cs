// Stand-in for the native feature engine, which is not to be had here: transformers, pipelines, workspaces, the spatial index, rectangles, transporters and the
// persistent cache.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>The one operation vocabulary of pipelines, transformers, ProcessFeatures and workspaces.</summary>
public static class Operation
{
    /// <summary>`SetAttribute name value` or `CalculateArea name`, as the action it does to a feature.</summary>
    public static Action<FeatureModel> Parse(IList<string> words)
    {
        // Only these two operations are understood. Any other word, which the native engine would
        // run as one of its own transformers or factories, fails here with an EngineException.
        switch (words.Count > 0 ? words[0] : "")
        {
            case "SetAttribute" when words.Count > 2: return f => f.Attributes[words[1]] = string.Join(" ", words.Skip(2));
            case "CalculateArea" when words.Count > 1: return f => f.Attributes[words[1]] = f.Geometry?.Area() ?? 0;
            default: throw new EngineException("Unknown operation: " + string.Join(" ", words));
        }
    }

    public static Action<FeatureModel> Parse(string line) => Parse(Words(line));

    public static string[] Words(string line) => line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

    public static FeatureModel Copy(FeatureModel feature)
    {
        FeatureModel copy = new FeatureModel();
        feature.CopyTo(copy);
        return copy;
    }

    public static FeatureModel Applied(Action<FeatureModel> operation, FeatureModel feature)
    {
        operation(feature);
        return feature;
    }

    /// <summary>Hands the next queued feature out into a given one; false when none is left.</summary>
    public static bool Next(Queue<FeatureModel> queue, FeatureModel into)
    {
        if (queue.Count == 0) return false;
        queue.Dequeue().CopyTo(into);
        return true;
    }
}

public sealed partial class TransformerManagerModel
{
    public TransformerModel Create(string name, List<string> parameters) => new TransformerModel(new List<string> { name }.Concat(parameters).ToList());
}

/// <summary>Its name is the operation word, its parameters the rest.</summary>
public sealed partial class TransformerModel
{
    private readonly List<string> words_;
    public readonly Queue<FeatureModel> Output = new Queue<FeatureModel>();
    public TransformerModel(List<string> words) { words_ = words; }
    public void Process(FeatureModel feature) => Output.Enqueue(Operation.Applied(Operation.Parse(words_), Operation.Copy(feature)));
}

public sealed partial class TransporterManagerModel
{
    public TransporterModel Create(int mode, string connection) => new TransporterModel(mode, connection);
}

/// <summary>Mode 2 (File) appends to the file the connection names and reads it back in order; modes
/// 0 (TCPIP) and 1 (TCPIPAttribute, attributes only) send to the transporter listening on the
/// loopback port the connection names. The first transporter made on a port listens there.</summary>
public sealed partial class TransporterModel
{
    private readonly int mode_;
    private readonly string connection_;
    private readonly TcpListener listener_;
    private Stream in_, out_;

    public TransporterModel(int mode, string connection)
    {
        (mode_, connection_) = (mode, connection);
        if (mode == 2) return;
        try { (listener_ = new TcpListener(IPAddress.Loopback, int.Parse(connection))).Start(); }
        catch (SocketException) { listener_ = null; }
    }

    public void Send(FeatureModel feature)
    {
        out_ ??= mode_ == 2 ? new FileStream(connection_, FileMode.Append, FileAccess.Write, FileShare.ReadWrite) : new TcpClient("127.0.0.1", int.Parse(connection_)).GetStream();
        FeatureModel sent = Operation.Copy(feature);
        if (mode_ == 1) sent.Geometry = null;
        FeatureRecords.Write(out_, sent);
    }

    public bool Receive(FeatureModel into)
    {
        in_ ??= mode_ == 2 ? new FileStream(connection_, FileMode.Open, FileAccess.Read, FileShare.ReadWrite) : listener_.AcceptTcpClient().GetStream();
        return FeatureRecords.Read(in_, into);
    }

    public void Close()
    {
        in_?.Dispose();
        out_?.Dispose();
        listener_?.Stop();
    }
}

/// <summary>Holds the features it is given until AllDone runs its factories over them in order.</summary>
public sealed partial class PipelineModel
{
    private readonly List<Action<FeatureModel>> factories_ = new List<Action<FeatureModel>>();
    private readonly List<FeatureModel> input_ = new List<FeatureModel>();
    public readonly Queue<FeatureModel> Output = new Queue<FeatureModel>();
    public PipelineModel(string pipelineName, List<string> directives) { }
    public void AddFactory(string definition) => factories_.Add(Operation.Parse(definition));
    public void Process(FeatureModel feature) => input_.Add(Operation.Copy(feature));
    public void AllDone()
    {
        input_.ForEach(feature => { factories_.ForEach(op => op(feature)); Output.Enqueue(feature); });
        input_.Clear();
    }
}

/// <summary>WRITE stores its features into the file on Close; READ loads them on Open.</summary>
public sealed partial class SpatialIndexModel
{
    private readonly string file_;
    private readonly bool write_;
    private readonly List<FeatureModel> stored_ = new List<FeatureModel>();
    private readonly Queue<FeatureModel> found_ = new Queue<FeatureModel>();
    public SpatialIndexModel(string fileName, string accessMode, List<string> directives) { (file_, write_) = (fileName, accessMode == "WRITE"); }

    public void Open()
    {
        if (write_) return;
        stored_.Clear();
        using Stream stream = File.OpenRead(file_);
        for (FeatureModel f = new FeatureModel(); FeatureRecords.Read(stream, f); f = new FeatureModel()) stored_.Add(f);
    }

    public void Close()
    {
        if (!write_) return;
        using Stream stream = File.Create(file_);
        stored_.ForEach(f => FeatureRecords.Write(stream, f));
    }

    public void Store(FeatureModel feature) => stored_.Add(Operation.Copy(feature));

    /// <summary>Selects the features whose bounding box meets the rectangle.</summary>
    public void Query(RectangleModel r)
    {
        found_.Clear();
        stored_.Where(f => f.Coords().Count > 0 && r.Meets(f.BoundingCube())).ToList().ForEach(found_.Enqueue);
    }

    public bool FetchNext(FeatureModel into) => Operation.Next(found_, into);
}

/// <summary>Features one after another in a stream, each serialized and length-prefixed.</summary>
public static class FeatureRecords
{
    public static void Write(Stream stream, FeatureModel feature)
    {
        new BinaryWriter(stream, Encoding.UTF8, true).Write(FeatureXml.Write(feature));
        stream.Flush();
    }

    /// <summary>Fills into with the next feature; false at the end of the stream.</summary>
    public static bool Read(Stream stream, FeatureModel into)
    {
        try { FeatureXml.Read(new BinaryReader(stream, Encoding.UTF8, true).ReadString()).CopyTo(into); }
        catch (EndOfStreamException) { return false; }
        return true;
    }
}

public sealed partial class RectangleModel
{
    public double MinX, MinY, MaxX, MaxY;
    public RectangleModel(double minX, double minY, double maxX, double maxY) { (MinX, MinY, MaxX, MaxY) = (minX, minY, maxX, maxY); }
    /// <summary>Whether a bounding cube (min x, y, z, max x, y, z) meets the rectangle.</summary>
    public bool Meets(double[] b) => b[0] <= MaxX && b[3] >= MinX && b[1] <= MaxY && b[4] >= MinY;
}

public sealed partial class RectangleVectorModel
{
    public readonly List<RectangleModel> Rectangles = new List<RectangleModel>();
}

/// <summary>A workspace file: PARAMETER, VALUES, READ, WRITE and operation lines.</summary>
public sealed partial class WorkspaceRunnerModel
{
    /// <summary>
    /// Workspaces are read here as plain lines of this small PARAMETER, VALUES, READ, WRITE and
    /// operation vocabulary rather than the native engine's own workspace format, so only files
    /// written this way can run.
    /// </summary>
    private static List<string[]> Lines(string workspace) => File.ReadAllLines(workspace).Select(Operation.Words).Where(w => w.Length > 1).ToList();

    /// <summary>The line `keyword name ...` of the workspace.</summary>
    public static string[] Line(string workspace, string keyword, string name)
        => Lines(workspace).FirstOrDefault(w => w[0] == keyword && w[1] == name) ?? throw new EngineException($"No {keyword} {name} in {workspace}");

    /// <summary>A PARAMETER line's field: 2 type, 3 optional, 4 default, 5 on the label.</summary>
    public static string Field(string workspace, string name, int field) => string.Join(" ", Line(workspace, "PARAMETER", name).Skip(field).Take(field < 5 ? 1 : int.MaxValue));

    public static IEnumerable<string> Names(string workspace) => Lines(workspace).Where(w => w[0] == "PARAMETER").Select(w => w[1]);

    /// <summary>Runs with the given name, value pairs over the defaults: reads the source, applies the operations, writes the destination.</summary>
    public static void Run(string workspace, List<string> pairs)
    {
        Dictionary<string, string> values = Lines(workspace).Where(w => w[0] == "PARAMETER" && w.Length > 4).ToDictionary(w => w[1], w => w[4]);
        for (int i = 0; i + 1 < pairs.Count; i += 2) values[pairs[i]] = pairs[i + 1];
        string text = Regex.Replace(File.ReadAllText(workspace), @"\$\((\w+)\)", m => values.TryGetValue(m.Groups[1].Value, out string v) ? v : throw new EngineException("No value for parameter " + m.Groups[1].Value));
        List<FeatureModel> features = new List<FeatureModel>();
        string destination = null;
        foreach (string[] w in text.Split('\n').Select(l => Operation.Words(l.Trim())).Where(w => w.Length > 0))
        {
            if (w[0] == "READ" || w[0] == "WRITE") GeoJson.Check(w[1]);
            if (w[0] == "READ") features = GeoJson.Load(string.Join(" ", w.Skip(2)));
            else if (w[0] == "WRITE") destination = string.Join(" ", w.Skip(2));
            else if (w[0] != "PARAMETER" && w[0] != "VALUES") features.ForEach(Operation.Parse(w));
        }
        if (destination != null) GeoJson.Save(destination, features.Select(GeoJson.ToFeature));
    }
}

public sealed partial class PersistentCacheModel
{
    private readonly List<string> directives_;
    public PersistentCacheModel(List<string> directives) { directives_ = directives; }

    /// <summary>The value that follows the name in the directives' name, value pairs; null for none.</summary>
    public string Property(string name)
    {
        int at = Enumerable.Range(0, directives_.Count / 2).FirstOrDefault(i => directives_[2 * i] == name, -1);
        return at < 0 ? null : directives_[2 * at + 1];
    }
}

public unsafe partial struct IFMETransformerManager
{
    public int createTransformer(sbyte* name, IFMEStringArray* parameters, int version, IFMETransformer** result)
    {
        *result = NativeHandle.Of<IFMETransformer>(As<TransformerManagerModel>().Create(NativeString.In(name), parameters->As<List<string>>()));
        return 0;
    }
}

public unsafe partial struct IFMETransformer
{
    public int processFeature(IFMEFeature* feature) => SessionModel.Run(As<TransformerModel>(), m => m.Process(feature->As<FeatureModel>()));
    public bool getOutputFeature(IFMEFeature* feature) => Operation.Next(As<TransformerModel>().Output, feature->As<FeatureModel>());
}

public unsafe partial struct IFMEFactoryPipeline
{
    public int addFactory(sbyte* definition) { string line = NativeString.In(definition); return SessionModel.Run(As<PipelineModel>(), m => m.AddFactory(line)); }
    public void processFeature(IFMEFeature* feature) => As<PipelineModel>().Process(feature->As<FeatureModel>());
    public void allDone() => As<PipelineModel>().AllDone();
    public bool getOutputFeature(IFMEFeature* feature) => Operation.Next(As<PipelineModel>().Output, feature->As<FeatureModel>());
}

public unsafe partial struct IFMERectangle
{
    private RectangleModel Model => As<RectangleModel>();
    public double getMinX() => Model.MinX;
    public double getMinY() => Model.MinY;
    public double getMaxX() => Model.MaxX;
    public double getMaxY() => Model.MaxY;
    public void setMinX(double value) => Model.MinX = value;
    public void setMinY(double value) => Model.MinY = value;
    public void setMaxX(double value) => Model.MaxX = value;
    public void setMaxY(double value) => Model.MaxY = value;
}

public unsafe partial struct IFMERectangleVector
{
    public void append(IFMERectangle* rectangle) => As<RectangleVectorModel>().Rectangles.Add(rectangle->As<RectangleModel>());
    public int entries() => As<RectangleVectorModel>().Rectangles.Count;
    public void clear() => As<RectangleVectorModel>().Rectangles.Clear();
}

public unsafe partial struct IFMEWorkspaceRunner
{
    public int run(sbyte* workspace, IFMEStringArray* parameters)
    {
        string file = NativeString.In(workspace);
        List<string> pairs = parameters->As<List<string>>();
        return SessionModel.Run(() => WorkspaceRunnerModel.Run(file, pairs));
    }
    public int getPublishedParamNames(sbyte* workspace, IFMEStringArray* names)
    {
        string file = NativeString.In(workspace);
        List<string> found = names->As<List<string>>();
        return SessionModel.Run(() => found.AddRange(WorkspaceRunnerModel.Names(file)));
    }
    /// <summary>A PARAMETER field (2 type, 3 optional, 4 default, 5 label) or, for field 0, the VALUES list.</summary>
    public int getParamField(sbyte* workspace, sbyte* paramName, int field, sbyte** result)
    {
        (string file, string name) = (NativeString.In(workspace), NativeString.In(paramName));
        string value = null;
        int status = SessionModel.Run(() => value = field == 0 ? string.Join(" ", WorkspaceRunnerModel.Line(file, "VALUES", name).Skip(2)) : WorkspaceRunnerModel.Field(file, name, field));
        *result = NativeString.Out(value);
        return status;
    }
}

public unsafe partial struct IFMESpatialIndex
{
    public int open() => SessionModel.Run(As<SpatialIndexModel>(), m => m.Open());
    public int close() => SessionModel.Run(As<SpatialIndexModel>(), m => m.Close());
    public void store(IFMEFeature* feature) => As<SpatialIndexModel>().Store(feature->As<FeatureModel>());
    public void queryEnvelope(IFMERectangle* rectangle) => As<SpatialIndexModel>().Query(rectangle->As<RectangleModel>());
    public bool fetchNext(IFMEFeature* feature) => As<SpatialIndexModel>().FetchNext(feature->As<FeatureModel>());
}

public unsafe partial struct IFMETransporterManager
{
    public int createTransporter(int mode, sbyte* connection, IFMETransporter** result)
    {
        (TransporterManagerModel manager, string text) = (As<TransporterManagerModel>(), NativeString.In(connection));
        return SessionModel.Make(result, () => manager.Create(mode, text));
    }
}

public unsafe partial struct IFMETransporter
{
    public int send(IFMEFeature* feature) { FeatureModel f = feature->As<FeatureModel>(); return SessionModel.Run(As<TransporterModel>(), m => m.Send(f)); }
    public int receive(IFMEFeature* feature, bool* received)
    {
        (FeatureModel f, bool got) = (feature->As<FeatureModel>(), false);
        int status = SessionModel.Run(As<TransporterModel>(), m => got = m.Receive(f));
        *received = got;
        return status;
    }
    public void close() => As<TransporterModel>().Close();
}

public unsafe partial struct IFMEFeature
{
    /// <summary>Applies the operation that the parameters give to every feature of the vector.</summary>
    public int processFeatures(IFMEFeatureVector* features, IFMEStringArray* parameters)
    {
        (List<FeatureModel> vector, List<string> words) = (features->As<FeatureVectorModel>().Features, parameters->As<List<string>>());
        return SessionModel.Run(() => vector.ForEach(Operation.Parse(words)));
    }
    public int processFeaturesOnDisk(IFMEFeatureVectorOnDisk* features, IFMEStringArray* parameters)
    {
        (FeatureVectorOnDiskModel vector, List<string> words) = (features->As<FeatureVectorOnDiskModel>(), parameters->As<List<string>>());
        return SessionModel.Run(() =>
        {
            Action<FeatureModel> operation = Operation.Parse(words);
            vector.Edit(list => { for (int i = 0; i < list.Count; i++) list[i] = FeatureXml.Element(Operation.Applied(operation, FeatureXml.From(list[i]))); });
        });
    }
}

public unsafe partial struct IFMEPersistentCache
{
    public sbyte* getProperty(sbyte* name) => NativeString.Out(As<PersistentCacheModel>().Property(NativeString.In(name)));
}
