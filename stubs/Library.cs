// Stand-in for the native feature engine, which is not to be had here: the geometry library, which
// keeps copies of appearances, textures and geometry definitions by reference; appearances and
// textures.
using System;
using System.Collections.Generic;

public sealed partial class LibraryModel
{
    private readonly SortedDictionary<uint, object> entries_ = new SortedDictionary<uint, object>();
    private uint next_ = 1;

    /// <summary>The FMEOLibraryObjectType number of an entry.</summary>
    public static int TypeOf(object entry) => entry is AppearanceModel ? 0 : entry is TextureModel ? 1 : 3;
    public static object CopyOf(object entry) => entry is AppearanceModel a ? a.Copy() : entry is TextureModel t ? t.Copy() : ((GeometryModel)entry).Copy();

    public uint Add(object entry) { entries_[next_] = CopyOf(entry); return next_++; }
    public bool Has(uint reference, int type) => entries_.TryGetValue(reference, out object entry) && (type < 0 || TypeOf(entry) == type);
    public object Get(uint reference, int type) => Has(reference, type) ? entries_[reference] : throw new EngineException("The library has no entry " + reference + " of type " + type);
    public void Replace(uint reference, int type, object entry) { Get(reference, type); entries_[reference] = CopyOf(entry); }
    public void Delete(uint reference, int type) { Get(reference, type); entries_.Remove(reference); }
    public int TypeOf(uint reference) => Has(reference, -1) ? TypeOf(entries_[reference]) : -1;
    public IEnumerable<uint> References() => entries_.Keys;
}

/// <summary>The library's iterator: its references, read when it was made.</summary>
public sealed partial class LibraryCursor : ListCursor<uint>
{
    public LibraryModel Library;
    public LibraryCursor(LibraryModel library) : base(library.References()) { Library = library; }
}

/// <summary>An appearance's values by field number (alpha, shininess, texture reference, colours,
/// mapper references), each a short array, and its name.</summary>
public sealed partial class AppearanceModel
{
    public Dictionary<int, double[]> Values = new Dictionary<int, double[]>();
    public string Name;
    public AppearanceModel Copy() => new AppearanceModel { Values = new Dictionary<int, double[]>(Values), Name = Name };
}

public sealed partial class TextureModel
{
    public int Wrap;
    public TextureModel Copy() => (TextureModel)MemberwiseClone();
}

public unsafe partial struct IFMELibrary
{
    private LibraryModel Model => As<LibraryModel>();
    public uint addEntry(void* entry) => Model.Add(NativeHandle.Target(entry));
    public bool hasEntry(uint reference, int type) => Model.Has(reference, type);
    public int getEntryCopy(uint reference, int type, void** result) { LibraryModel model = Model; return SessionModel.Make((IFMEGeometry**)result, () => LibraryModel.CopyOf(model.Get(reference, type))); }
    public int replaceEntry(uint reference, int type, void* entry) { object model = NativeHandle.Target(entry); return SessionModel.Run(Model, m => m.Replace(reference, type, model)); }
    public int deleteEntry(uint reference, int type) => SessionModel.Run(Model, m => m.Delete(reference, type));
    public IFMELibraryIterator* getIterator() => NativeHandle.Of<IFMELibraryIterator>(new LibraryCursor(Model));
}

public unsafe partial struct IFMELibraryIterator
{
    private LibraryCursor Model => As<LibraryCursor>();
    public bool next() => Model.Next();
    public uint getReference() => Model.Current;
    public int type() => Model.Library.TypeOf(Model.Current);
}

public unsafe partial struct IFMEAppearance
{
    private AppearanceModel Model => As<AppearanceModel>();
    public bool hasValue(int field) => Model.Values.ContainsKey(field);
    /// <summary>Gives count values of the field, zeros when it is not set.</summary>
    public void getValue(int field, double* values, int count) => Model.Values.GetValueOrDefault(field, new double[count]).AsSpan(0, count).CopyTo(new Span<double>(values, count));
    public void setValue(int field, double* values, int count) => Model.Values[field] = new Span<double>(values, count).ToArray();
    public void removeValue(int field) => Model.Values.Remove(field);
    public bool hasName() => Model.Name != null;
    public sbyte* getName() => NativeString.Out(Model.Name ?? "");
    public void setName(sbyte* name) => Model.Name = NativeString.In(name);
}

public unsafe partial struct IFMETexture
{
    public int getTextureWrap() => As<TextureModel>().Wrap;
    public void setTextureWrap(int wrap) => As<TextureModel>().Wrap = wrap;
}
