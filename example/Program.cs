// Makes a feature with attributes and a polygon, writes it to a GeoJSON file and reads it back.
using System;
using System.Collections.Specialized;
using System.IO;
using Safe.FMEObjects;

// Everything hangs off one session. It is initialised before use and disposed last. The geometry
// tools build the polygon from a line. The writer and the reader are both made by the format name
// GEOJSON and use the same temporary path. Reading reuses one feature object that Read refills
// until it returns false.
IFMEOSession session = FMEObjects.CreateSession();
session.Init(null);
IFMEOGeometryTools tools = session.GeometryTools();

IFMEOFeature feature = session.CreateFeature();
feature.FeatureType = "parks";
feature.SetStringAttribute("name", "Riverside");
feature.SetIntAttribute("trees", 120);
// The x and y arrays pair up by index into (0,0), (40,0), (40,25) and (0,25), so the polygon is a
// 40 by 25 rectangle with area 1000.
feature.SetGeometry(tools.CreatePolygonByCurve(tools.CreateLineXY(4, new double[] { 0, 40, 40, 0 }, new double[] { 0, 0, 25, 25 })));
Console.WriteLine($"Area of {feature.GetStringAttribute("name")}: {feature.GetGeometry().GetArea()}");

string path = Path.Combine(Path.GetTempPath(), "parks.geojson");
IFMEOWriter writer = session.CreateWriter("GEOJSON", null);
writer.Open(path, null);
writer.Write(feature);
writer.Close();
Console.WriteLine($"Wrote {path}");

IFMEOReader reader = session.CreateReader("GEOJSON", null);
reader.Open(path, null);
IFMEOFeature read = session.CreateFeature();
while (reader.Read(read))
{
    // A new collection is made for each feature that is read.
    StringCollection names = new StringCollection();
    read.GetAllAttributeNames(names);
    Console.WriteLine($"Read a {read.FeatureType} feature, {read.GetGeometry().GeometryClass}, area {read.GetGeometry().GetArea()}");
    foreach (string name in names) Console.WriteLine($"  {name} = {read.GetStringAttribute(name)}");
}
// The reader is closed before the session that made it is disposed.
reader.Close();
session.Dispose();
