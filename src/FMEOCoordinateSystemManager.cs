using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	/// <summary>
	/// An interface for obtaining a coordinate system object given its name and
	/// perform coordinate transformations.
	/// This implementation of the IFMEOCoordinateSystemManager interface is currently
	/// the only one available. The interface is kept to separate the client code
	/// from implementation details.
	/// </summary>
	internal sealed class FMEOCoordinateSystemManager : IFMEOCoordinateSystemManager
	{
		internal unsafe FMEOCoordinateSystemManager(FMEOSession session, IFMECoordSysManager *fmeCoordSysManager)
		{
			dotNetSession_ = session;
			fmeCoordSysManager_ = fmeCoordSysManager;
		}

		/// <summary>
		/// Session that produced this manager.
		/// </summary>
		FMEOSession dotNetSession_;
		/// <summary>
		/// Native pointer returned as is by NativeFMECoordSysManager; no code in this class frees
		/// it.
		/// </summary>
		unsafe IFMECoordSysManager* fmeCoordSysManager_;

		/// <summary>
		/// Returns the underlying native FME interface.
		/// </summary>
		/// <returns>The native FME coordinate system manager interface</returns>
		internal unsafe IFMECoordSysManager* NativeFMECoordSysManager
		{
			get
			{
				return( fmeCoordSysManager_ );
			}
		}

		/// <summary>
		/// Called by Dispose to reclaim the resources associated
		/// with the FMEOCoordinateSystemManager.
		/// </summary>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		#region IDisposable Members

		/// <summary>
		/// Releases the resources held by this object and suppresses its
		/// finalization.
		/// </summary>
		public void Dispose() 
		{
			// Dispose(bool) has an empty body, so the call and the finalizer suppression are the
			// only effects.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		public string ReprojectDirectory
		{
			get { unsafe { return dotNetSession_.TakeString(fmeCoordSysManager_->getReprojectDirectory()); } }
		}

		public string SetCoordinateSystem(string coordinateSystemName, StringCollection coordinateSystemParameters)
		{
			SetDefinition("COORDSYS", coordinateSystemName, coordinateSystemParameters);
			return coordinateSystemName;
		}

		public void GetCoordinateSystem(string coordinateSystemName, StringCollection coordinateSystemParameters)
		{
			GetDefinition("COORDSYS", coordinateSystemName, coordinateSystemParameters, "GetCoordinateSystem");
		}

		public unsafe string SetCoordinateSystemFromOGCDefinition(string coordinateSystemName, string ogcDefinition)
		{
			dotNetSession_.CheckStatus(dotNetSession_.UseString(coordinateSystemName, name =>
				dotNetSession_.UseString(ogcDefinition, wkt => fmeCoordSysManager_->setCoordSysFromOGC(name, wkt))));
			return coordinateSystemName;
		}

		/// <summary>
		/// Returns the named system's OGC WKT; ogcDefinition is not read.
		/// </summary>
		public unsafe string GetCoordinateSystemAsOGCDefinition(string coordinateSystemName, string ogcDefinition)
		{
			return dotNetSession_.TakeText(result => dotNetSession_.UseString(coordinateSystemName, name => fmeCoordSysManager_->getCoordSysAsOGC(name, result)));
		}

		public void SetUnit(string unitName, StringCollection unitParameters) { SetDefinition("UNIT", unitName, unitParameters); }
		public void GetUnit(string unitName, StringCollection unitParameters) { GetDefinition("UNIT", unitName, unitParameters, "GetUnit"); }
		public void SetDatum(string datumName, StringCollection datumParameters) { SetDefinition("DATUM", datumName, datumParameters); }
		public void GetDatum(string datumName, StringCollection datumParameters) { GetDefinition("DATUM", datumName, datumParameters, "GetDatum"); }
		public void SetEllipsoid(string ellipsoidName, StringCollection ellipsoidParameters) { SetDefinition("ELLIPSOID", ellipsoidName, ellipsoidParameters); }
		public void GetEllipsoid(string ellipsoidName, StringCollection ellipsoidParameters) { GetDefinition("ELLIPSOID", ellipsoidName, ellipsoidParameters, "GetEllipsoid"); }

		public unsafe void ReadDefinitionsFromFile(string fileName)
		{
			dotNetSession_.CheckStatus(dotNetSession_.UseString(fileName, name => fmeCoordSysManager_->readDefinitionsFromFile(name)));
		}

		/// <summary>
		/// Keeps a keyword, value list under its kind (COORDSYS, UNIT, DATUM or ELLIPSOID) and name.
		/// </summary>
		private unsafe void SetDefinition(string kind, string name, StringCollection parameters)
		{
			dotNetSession_.UseStringArray(parameters, array => dotNetSession_.UseString(kind, k =>
				dotNetSession_.UseString(name, n => fmeCoordSysManager_->setDefinition(k, n, array))));
		}

		private unsafe void GetDefinition(string kind, string name, StringCollection parameters, string memberName)
		{
			dotNetSession_.CheckStatus(dotNetSession_.FillStrings(parameters, memberName, array =>
				dotNetSession_.UseString(kind, k => dotNetSession_.UseString(name, n => fmeCoordSysManager_->getDefinition(k, n, array)))));
		}
	}
}
