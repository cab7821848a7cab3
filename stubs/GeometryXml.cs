// Stand-in for the native feature engine, which is not to be had here: its one serializer. It
// writes any geometry model (and any value in it) as XML by the model's public fields, so every
// kind of geometry serializes without code of its own; the feature serializer reuses it.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using System.Xml.Linq;

public static class GeometryXml
{
    public static string Write(GeometryModel geometry) => Text(ToXml("geometry", geometry, null));
    public static GeometryModel Read(string xml) => (GeometryModel)FromXml(XElement.Parse(xml, LoadOptions.PreserveWhitespace), null);

    /// <summary>A value as an element: its type when not the declared one, then its text, items or fields.</summary>
    public static XElement ToXml(string name, object value, Type declared)
    {
        XElement e = new XElement(name);
        if (value == null) { e.Add(new XAttribute("null", true)); return e; }
        Type type = value.GetType();
        if (type != declared) e.Add(new XAttribute("type", type.FullName));
        if (value is byte[] bytes) e.Add(Convert.ToBase64String(bytes));
        else if (value is IConvertible) e.Add(Convert.ToString(value, CultureInfo.InvariantCulture));
        else if (value is IDictionary d) foreach (DictionaryEntry entry in d) e.Add(Keyed(ToXml("item", entry.Value, ItemType(type)), entry.Key));
        else if (value is IList l) foreach (object item in l) e.Add(ToXml("item", item, ItemType(type)));
        else foreach (FieldInfo f in Fields(type)) e.Add(ToXml(f.Name, f.GetValue(value), f.FieldType));
        return e;
    }

    /// <summary>Reads back what ToXml wrote for a value of the declared type.</summary>
    public static object FromXml(XElement e, Type declared)
    {
        if (e.Attribute("null") != null) return null;
        Type type = e.Attribute("type") is XAttribute t ? typeof(GeometryXml).Assembly.GetType(t.Value) ?? Type.GetType(t.Value, true) : declared;
        if (type == typeof(byte[])) return Convert.FromBase64String(e.Value);
        if (typeof(IConvertible).IsAssignableFrom(type)) return Convert.ChangeType(e.Value, type, CultureInfo.InvariantCulture);
        object[] items = e.Elements("item").Select(i => FromXml(i, ItemType(type))).ToArray();
        if (type.IsArray) { Array array = Array.CreateInstance(type.GetElementType(), items.Length); items.CopyTo(array, 0); return array; }
        object value = type.GetConstructor(Type.EmptyTypes) != null || type.IsValueType ? Activator.CreateInstance(type) : RuntimeHelpers.GetUninitializedObject(type);
        if (value is IDictionary d) e.Elements("item").Zip(items).ToList().ForEach(i => d[(string)i.First.Attribute("key")] = i.Second);
        else if (value is IList l) items.ToList().ForEach(i => l.Add(i));
        else foreach (FieldInfo f in Fields(type).Where(f => e.Element(f.Name) != null)) f.SetValue(value, FromXml(e.Element(f.Name), f.FieldType));
        return value;
    }

    /// <summary>An element as text that parses back the same: carriage returns go as character
    /// references, since a parse turns a written one into a line feed.</summary>
    public static string Text(XElement e)
    {
        StringBuilder text = new StringBuilder();
        using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true, NewLineHandling = NewLineHandling.Entitize })) e.WriteTo(writer);
        return text.ToString();
    }

    private static XElement Keyed(XElement item, object key) { item.SetAttributeValue("key", key); return item; }
    private static Type ItemType(Type type) => type.IsArray ? type.GetElementType() : type.GetGenericArguments().LastOrDefault() ?? typeof(object);
    private static FieldInfo[] Fields(Type type) => type.GetFields(BindingFlags.Public | BindingFlags.Instance);
}
