// Stand-in for the native feature engine, which is not to be had here: the log file. Each message
// goes to the callback, then is held or appended to the file as `LEVEL|text`, and, unless silent,
// printed on the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

public sealed unsafe partial class LogFileModel
{
    public string FileName = "";
    public bool Holding, Quiet;
    public readonly List<string> Held = new List<string>();
    public delegate* unmanaged<FME_MsgLevel, sbyte*, void> CallBack;

    public void SetFileName(string fileName, bool append)
    {
        if (append) File.AppendAllText(fileName, ""); else File.WriteAllText(fileName, "");
        FileName = fileName;
    }

    public void Log(FME_MsgLevel level, string text)
    {
        if (CallBack != null)
        {
            sbyte* native = NativeString.Out(text);
            CallBack(level, native);
            Marshal.FreeHGlobal((IntPtr)native);
        }
        string line = level.ToString().Substring(4) + "|" + text;
        if (Holding) { Held.Add(line); return; }
        if (FileName != "") File.AppendAllText(FileName, line + Environment.NewLine);
        if (!Quiet) Console.WriteLine(line);
    }

    /// <summary>There is no message table: a numbered message reads `Message n: p1, p2, ...`.</summary>
    public void LogNumbered(int number, List<string> parameters, FME_MsgLevel level)
        => Log(level, $"Message {number}" + (parameters.Count > 0 ? ": " + string.Join(", ", parameters) : ""));

    public void LogFeature(FeatureModel feature, FME_MsgLevel level, int maxCoordinates)
    {
        Log(level, $"Feature Type: `{feature.FeatureType}'");
        foreach (var attribute in feature.Attributes) Log(level, FormattableString.Invariant($"Attribute: `{attribute.Key}' has value `{attribute.Value}'"));
        Log(level, $"Coordinate System: `{feature.CoordinateSystem}'");
        foreach (Coord c in feature.Geometry?.Vertices().Take(maxCoordinates) ?? Enumerable.Empty<Coord>()) Log(level, FormattableString.Invariant($"({c.X},{c.Y},{c.Z})"));
    }
}

public unsafe partial struct IFMELogFile
{
    private LogFileModel Model => As<LogFileModel>();

    public void logMessageString(sbyte* message, FME_MsgLevel severity) => Model.Log(severity, NativeString.In(message));
    public void logMessage(int messageNumber, IFMEStringArray* parameters, FME_MsgLevel severity) => Model.LogNumbered(messageNumber, parameters->As<List<string>>(), severity);
    public void logFeature(IFMEFeature* feature, FME_MsgLevel severity, int maxCoordinates) => Model.LogFeature(feature->As<FeatureModel>(), severity, maxCoordinates);
    public void activityMessage(sbyte* message) => Model.Log(FME_MsgLevel.FME_STATUSREPORT, NativeString.In(message));
    public int setFileName(sbyte* fileName, bool append)
    {
        string name = NativeString.In(fileName);
        return SessionModel.Run(Model, m => m.SetFileName(name, append));
    }
    public sbyte* getFileName() => NativeString.Out(Model.FileName);
    public void holdMessages(bool hold) => Model.Holding = hold;
    /// <summary>Hands the held messages out and forgets them.</summary>
    public void getHeldMessages(IFMEStringArray* messages)
    {
        messages->As<List<string>>().AddRange(Model.Held);
        Model.Held.Clear();
    }
    public void silent(bool quiet) => Model.Quiet = quiet;
    public void setCallBack(delegate* unmanaged<FME_MsgLevel, sbyte*, void> callBack) => Model.CallBack = callBack;
}
