// Stand-in for the native feature engine, which is not to be had here: features and feature vectors.
using System.Collections.Generic;

public sealed partial class FeatureModel
{
}

public sealed partial class FeatureVectorModel
{
}

public sealed partial class FeatureVectorOnDiskModel
{
    public FeatureVectorOnDiskModel(int maxFeaturesInMemory) { }
}
