// Stand-in for the native feature engine, which is not to be had here: features and feature vectors.
using System.Collections.Generic;

public sealed partial class FeatureModel
{
    public string FeatureType = "";
    public string CoordinateSystem = "";
    /// <summary>Attribute values by name, in the order they were set: string, int, short, double,
    /// float, bool, or an EncodedValue.</summary>
    public readonly Dictionary<string, object> Attributes = new Dictionary<string, object>();
    /// <summary>The feature's geometry; null when it has none.</summary>
    public GeometryModel Geometry;
}

public sealed partial class FeatureVectorModel
{
}

public sealed partial class FeatureVectorOnDiskModel
{
    public FeatureVectorOnDiskModel(int maxFeaturesInMemory) { }
}
