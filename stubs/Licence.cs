// Stand-in for the native feature engine, which is not to be had here: the licence manager, which always refuses.
// Nothing is licensed, no property has a value and no licence file is valid; no setting, file or key
// changes that.

public sealed partial class LicenseManagerModel
{
}

public unsafe partial struct IFMELicenseManager
{
    /// <summary>Every licence check (reader, writer, function, factory, application, capability).</summary>
    public bool isLicensed(sbyte* kind, sbyte* name) => false;
    /// <summary>Every licence property, of anything or of the licence itself.</summary>
    public sbyte* getLicenseProperty(sbyte* kind, sbyte* name, sbyte* property) => NativeString.Out("");
    public sbyte* get3rdLicenseProperty(sbyte* licenseFileName, int vendorID, int vendorRegKey, sbyte* property) => NativeString.Out("");
    /// <summary>Lists every licensed format, function or factory: none, and reports failure.</summary>
    public bool getAll(sbyte* kind, IFMEStringArray* names) => false;
    public int validateLicenseFile(sbyte* licenseFilePath) => 1;
    public sbyte* getLicenseType() => NativeString.Out("");
}
