// Stand-in for the native feature engine, which is not to be had here: geometry and the geometry tools.

public sealed partial class GeometryToolsModel
{
}
