// Stand-in for the native feature engine, which is not to be had here: transformers, pipelines, workspaces, the spatial index, rectangles, transporters and the
// persistent cache.
using System.Collections.Generic;

public sealed partial class TransformerManagerModel
{
}

public sealed partial class TransporterManagerModel
{
}

public sealed partial class PipelineModel
{
    public PipelineModel(string pipelineName, List<string> directives) { }
}

public sealed partial class SpatialIndexModel
{
    public SpatialIndexModel(string fileName, string accessMode, List<string> directives) { }
}

public sealed partial class RectangleModel
{
    public RectangleModel(double minX, double minY, double maxX, double maxY) { }
}

public sealed partial class RectangleVectorModel
{
}

public sealed partial class WorkspaceRunnerModel
{
}

public sealed partial class PersistentCacheModel
{
    public PersistentCacheModel(List<string> directives) { }
}
