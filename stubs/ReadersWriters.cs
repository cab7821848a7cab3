// Stand-in for the native feature engine, which is not to be had here: readers, writers and dialogs.
using System.Collections.Generic;

public sealed partial class ReaderModel
{
    public ReaderModel(string readerName, List<string> directives) { }
}

public sealed partial class WriterModel
{
    public WriterModel(string writerName, List<string> directives) { }
}

public sealed partial class DialogModel
{
}
