// Stand-in for the native feature engine, which is not to be had here: the native session, which
// keeps the engine's parts, makes its objects and holds the last error; strings and string arrays.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>An engine failure with its error number.</summary>
public sealed class EngineException : Exception
{
    public EngineException(string message, int number = 1) : base(message) { Number = number; }
    public int Number { get; }
}

public static unsafe class NativeString
{
    public static string In(sbyte* text) => text == null ? null : Marshal.PtrToStringAnsi((IntPtr)text);
    public static sbyte* Out(string text) => text == null ? null : (sbyte*)Marshal.StringToHGlobalAnsi(text);
}

public sealed class SessionModel : IDisposable
{
    internal static int ErrorNumber;
    internal static string ErrorMessage = "";
    internal static string ErrorStack = "";

    /// <summary>Runs an engine action; a failure leaves its number and message on the session.</summary>
    public static int Run(Action action)
    {
        try { action(); return 0; }
        catch (Exception e)
        {
            ErrorNumber = e is EngineException engine ? engine.Number : 1;
            ErrorMessage = e.Message;
            ErrorStack = e.StackTrace ?? "";
            return 1;
        }
    }

    /// <summary>Runs an action on a model; struct methods use it, as their lambdas cannot reach this.</summary>
    public static int Run<T>(T model, Action<T> action) => Run(() => action(model));

    /// <summary>Hands a made object out through result; a failure leaves the error on the session.</summary>
    public static unsafe int Make<T>(T** result, Func<object> make) where T : unmanaged
    {
        T* made = null;
        int status = Run(() => made = NativeHandle.Of<T>(make()));
        *result = made;
        return status;
    }

    internal List<string> Directives = new List<string>();
    internal readonly GeometryToolsModel GeometryTools = new GeometryToolsModel();
    internal readonly LogFileModel LogFile = new LogFileModel();
    internal readonly CoordSysManagerModel CoordSysManager = new CoordSysManagerModel();
    internal readonly LicenseManagerModel LicenseManager = new LicenseManagerModel();
    internal readonly TransformerManagerModel TransformerManager = new TransformerManagerModel();
    internal readonly TransporterManagerModel TransporterManager = new TransporterManagerModel();
    internal readonly LibraryModel Library = new LibraryModel();

    /// <summary>Destroying the session deletes the handles of its parts, which it owns.</summary>
    public unsafe void Dispose()
    {
        foreach (object part in new object[] { GeometryTools, LogFile, CoordSysManager, LicenseManager, TransformerManager, TransporterManager, Library })
            NativeHandle.Delete(NativeHandle.Of<IFMESession>(part));
    }
}

public unsafe partial struct IFMESession
{
    public static IFMESession* create() => NativeHandle.Of<IFMESession>(new SessionModel());
    private SessionModel Model => As<SessionModel>();

    public int init(IFMEStringArray* directives)
    {
        List<string> given = Strings(directives);
        return SessionModel.Run(Model, model => model.Directives = given);
    }
    public int getErrorNumber() => SessionModel.ErrorNumber;
    public sbyte* getErrorMessage() => NativeString.Out(SessionModel.ErrorMessage);
    public sbyte* getErrorStackTrace() => NativeString.Out(SessionModel.ErrorStack);

    public IFMEGeometryTools* getGeometryTools() => NativeHandle.Of<IFMEGeometryTools>(Model.GeometryTools);
    public IFMELogFile* logFile() => NativeHandle.Of<IFMELogFile>(Model.LogFile);
    public IFMECoordSysManager* coordSysManager() => NativeHandle.Of<IFMECoordSysManager>(Model.CoordSysManager);
    public IFMELicenseManager* licenseManager() => NativeHandle.Of<IFMELicenseManager>(Model.LicenseManager);
    public IFMETransformerManager* transformerManager() => NativeHandle.Of<IFMETransformerManager>(Model.TransformerManager);
    public IFMETransporterManager* transporterManager() => NativeHandle.Of<IFMETransporterManager>(Model.TransporterManager);
    public IFMELibrary* library() => NativeHandle.Of<IFMELibrary>(Model.Library);

    public IFMEStringArray* createStringArray() => NativeHandle.Of<IFMEStringArray>(new List<string>());
    public IFMEFeature* createFeature() => NativeHandle.Of<IFMEFeature>(new FeatureModel());
    public IFMEFeatureVector* createFeatureVector() => NativeHandle.Of<IFMEFeatureVector>(new FeatureVectorModel());
    public IFMEFeatureVectorOnDisk* createFeatureVectorOnDisk(int maxFeaturesInMemory) => NativeHandle.Of<IFMEFeatureVectorOnDisk>(new FeatureVectorOnDiskModel(maxFeaturesInMemory));
    public IFMEDialog* createDialog() => NativeHandle.Of<IFMEDialog>(new DialogModel());
    public IFMERectangle* createRectangle(double minX, double minY, double maxX, double maxY) => NativeHandle.Of<IFMERectangle>(new RectangleModel(minX, minY, maxX, maxY));
    public IFMERectangleVector* createRectangleVector() => NativeHandle.Of<IFMERectangleVector>(new RectangleVectorModel());
    public IFMEWorkspaceRunner* createWorkspaceRunner() => NativeHandle.Of<IFMEWorkspaceRunner>(new WorkspaceRunnerModel());

    // The factories that can fail return a status and hand the new object out through result.
    public int createReader(sbyte* readerName, IFMEStringArray* directives, IFMEUniversalReader** result)
        => SessionModel.Make(result, () => new ReaderModel(NativeString.In(readerName), Strings(directives)));
    public int createWriter(sbyte* writerName, IFMEStringArray* directives, IFMEUniversalWriter** result)
        => SessionModel.Make(result, () => new WriterModel(NativeString.In(writerName), Strings(directives)));
    public int createFactoryPipeline(sbyte* pipelineName, IFMEStringArray* directives, IFMEFactoryPipeline** result)
        => SessionModel.Make(result, () => new PipelineModel(NativeString.In(pipelineName), Strings(directives)));
    public int createSpatialIndex(sbyte* fileName, sbyte* accessMode, IFMEStringArray* directives, IFMESpatialIndex** result)
        => SessionModel.Make(result, () => new SpatialIndexModel(NativeString.In(fileName), NativeString.In(accessMode), Strings(directives)));
    public int createPersistentCache(IFMEStringArray* directives, IFMEPersistentCache** result)
        => SessionModel.Make(result, () => new PersistentCacheModel(Strings(directives)));

    private static List<string> Strings(IFMEStringArray* array) => array == null ? new List<string>() : new List<string>(array->As<List<string>>());

}

public unsafe partial struct IFMEStringArray
{
    public void append(sbyte* text) => As<List<string>>().Add(NativeString.In(text));
    public int entries() => As<List<string>>().Count;
    public sbyte* getAt(int index) => NativeString.Out(As<List<string>>()[index]);
}
