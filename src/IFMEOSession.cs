/*
 * The session makes everything else: features, readers and writers named by format, feature
 * vectors, pipelines, spatial indexes, rectangles, and the managers. Directives go in as string
 * collections, which the example passes as null. The session is disposable; the example disposes
 * of it last, after closing its writer and reader.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOSession : IDisposable
	{
		/// <summary>
		/// The example calls Init right after creating the session and before any other member.
		/// </summary>
		void Init(StringCollection directives);
		IFMEOGeometryTools GeometryTools();
		IFMEOLogFile LogFile();
		IFMEOCoordinateSystemManager CoordSysManager();
		IFMEOLicenseManager LicenseManager();
		IFMEOTransformerManager TransformerManager();
		IFMEOTransporterManager TransporterManager();
		IFMEOLibrary Library();
		IFMEOFeature CreateFeature();
		IFMEOFeatureVector CreateFeatureVector();
		IFMEOFeatureVectorOnDisk CreateFeatureVectorOnDisk(int maxFeaturesInMemory);
		IFMEOReader CreateReader(string readerName, StringCollection directives);
		IFMEOWriter CreateWriter(string writerName, StringCollection directives);
		IFMEODialog CreateDialog();
		IFMEOPipeline CreateFactoryPipeline(string pipelineName, StringCollection directives);
		IFMEOSpatialIndex CreateSpatialIndex(string fileName, string accessMode, StringCollection directives);
		IFMEORectangle CreateRectangle(double minX, double minY, double maxX, double maxY);
		IFMEORectangleVector CreateRectangleVector();
		IFMEOWorkspaceRunner CreateWorkspaceRunner();
		IFMEOPersistentCache CreatePersistentCache(StringCollection directives);
	}
}
