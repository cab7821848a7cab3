// Stand-in for the native feature engine, which is not to be had here: the licence manager, which always refuses.

public sealed partial class LicenseManagerModel
{
}
