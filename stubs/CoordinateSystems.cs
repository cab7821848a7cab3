// Stand-in for the native feature engine, which is not to be had here: the coordinate system manager.
// Definitions are kept by name as keyword, value lists; OGC WKT definitions and reprojection go
// through ProjNET.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

public sealed partial class CoordSysManagerModel
{
    /// <summary>The manager of the latest session; features reproject through it.</summary>
    internal static CoordSysManagerModel Current;
    public CoordSysManagerModel() { Current = this; }

    private readonly Dictionary<string, Dictionary<string, List<string>>> definitions_ = new[] { "COORDSYS", "UNIT", "DATUM", "ELLIPSOID" }
        .ToDictionary(kind => kind, kind => new Dictionary<string, List<string>>());
    private readonly Dictionary<string, CoordinateSystem> ogc_ = new Dictionary<string, CoordinateSystem>();
    private readonly Dictionary<string, string> wkt_ = new Dictionary<string, string>();

    /// <summary>The directory of the definitions file read last.</summary>
    public string ReprojectDirectory = "";

    private Dictionary<string, List<string>> Kind(string kind)
        => definitions_.TryGetValue(kind, out var named) ? named : throw new EngineException($"Unknown definition kind `{kind}'");

    /// <summary>A coordinate system defined anew loses the OGC definition it had.</summary>
    public void Set(string kind, string name, List<string> parameters) { Kind(kind)[name] = parameters; if (kind == "COORDSYS") ogc_.Remove(name); }

    public List<string> Get(string kind, string name)
        => Kind(kind).TryGetValue(name, out var parameters) ? parameters : throw new EngineException($"Unknown {kind} `{name}'");

    public void SetOgc(string name, string wkt)
    {
        CoordinateSystem system = new CoordinateSystemFactory().CreateFromWkt(wkt);
        Set("COORDSYS", name, new List<string>());
        ogc_[name] = system;
        wkt_[name] = wkt;
    }

    public CoordinateSystem Ogc(string name)
        => ogc_.TryGetValue(name, out var system) ? system : throw new EngineException($"Coordinate system `{name}' has no OGC definition");

    /// <summary>The OGC definition as it was given, so it reads back in.</summary>
    public string OgcWkt(string name) { Ogc(name); return wkt_[name]; }

    /// <summary>Reads lines `COORDSYS|UNIT|DATUM|ELLIPSOID name keyword value ...`.</summary>
    public void ReadDefinitions(string fileName)
    {
        foreach (string[] words in File.ReadAllLines(fileName).Select(line => line.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries)).Where(words => words.Length > 0))
            Set(words[0], words[1], words.Skip(2).ToList());
        ReprojectDirectory = Path.GetDirectoryName(Path.GetFullPath(fileName));
    }

    public void Reproject(FeatureModel feature, string target)
    {
        if (feature.CoordinateSystem == "") throw new EngineException("The feature has no coordinate system");
        // Both the feature's coordinate system and the target need OGC definitions given through
        // setCoordSysFromOGC, because only those reach ProjNET; a system held only as keyword and
        // value lists fails here, whereas the real manager also reprojects between systems known
        // from keyword definitions or its own library.
        MathTransform transform = new CoordinateTransformationFactory().CreateFromCoordinateSystems(Ogc(feature.CoordinateSystem), Ogc(target)).MathTransform;
        feature.Geometry?.Map(c => { var (x, y) = transform.Transform(c.X, c.Y); return new Coord(x, y, c.Z); });
        feature.CoordinateSystem = target;
    }
}

public unsafe partial struct IFMECoordSysManager
{
    private CoordSysManagerModel Model => As<CoordSysManagerModel>();

    public int setDefinition(sbyte* kind, sbyte* name, IFMEStringArray* parameters)
    {
        string k = NativeString.In(kind), n = NativeString.In(name);
        List<string> given = new List<string>(parameters->As<List<string>>());
        return SessionModel.Run(Model, m => m.Set(k, n, given));
    }
    public int getDefinition(sbyte* kind, sbyte* name, IFMEStringArray* parameters)
    {
        string k = NativeString.In(kind), n = NativeString.In(name);
        List<string> filled = parameters->As<List<string>>();
        return SessionModel.Run(Model, m => filled.AddRange(m.Get(k, n)));
    }
    public int setCoordSysFromOGC(sbyte* name, sbyte* wkt)
    {
        string n = NativeString.In(name), w = NativeString.In(wkt);
        return SessionModel.Run(Model, m => m.SetOgc(n, w));
    }
    public int getCoordSysAsOGC(sbyte* name, sbyte** result)
    {
        string n = NativeString.In(name), wkt = null;
        int status = SessionModel.Run(Model, m => wkt = m.OgcWkt(n));
        *result = NativeString.Out(wkt);
        return status;
    }
    public int readDefinitionsFromFile(sbyte* fileName)
    {
        string f = NativeString.In(fileName);
        return SessionModel.Run(Model, m => m.ReadDefinitions(f));
    }
    public sbyte* getReprojectDirectory() => NativeString.Out(Model.ReprojectDirectory);
}

public unsafe partial struct IFMEFeature
{
    public int reproject(sbyte* coordSys)
    {
        string target = NativeString.In(coordSys);
        FeatureModel feature = As<FeatureModel>();
        return SessionModel.Run(CoordSysManagerModel.Current, m => m.Reproject(feature, target));
    }
}
