// Stand-in for the native feature engine, which is not to be had here: the coordinate system manager.

public sealed partial class CoordSysManagerModel
{
}
