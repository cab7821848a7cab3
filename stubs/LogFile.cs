// Stand-in for the native feature engine, which is not to be had here: the log file.

public sealed partial class LogFileModel
{
}
