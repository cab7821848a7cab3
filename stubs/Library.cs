// Stand-in for the native feature engine, which is not to be had here: the geometry library.

public sealed partial class LibraryModel
{
}
