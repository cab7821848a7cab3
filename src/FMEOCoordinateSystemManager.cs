using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using Safe.FMEObjects;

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

		public void GetCoordinateSystem(string coordinateSystemName, StringCollection coordinateSystemParameters) { throw new NotImplementedException(); }
		public string GetCoordinateSystemAsOGCDefinition(string coordinateSystemName, string ogcDefinition) { throw new NotImplementedException(); }
		public void GetDatum(string datumName, StringCollection datumParameters) { throw new NotImplementedException(); }
		public void GetEllipsoid(string ellipsoidName, StringCollection ellipsoidParameters) { throw new NotImplementedException(); }
		public void GetUnit(string unitName, StringCollection unitParameters) { throw new NotImplementedException(); }
		public void ReadDefinitionsFromFile(string fileName) { throw new NotImplementedException(); }
		public string ReprojectDirectory { get { throw new NotImplementedException(); } }
		public string SetCoordinateSystem(string coordinateSystemName, StringCollection coordinateSystemParameters) { throw new NotImplementedException(); }
		public string SetCoordinateSystemFromOGCDefinition(string coordinateSystemName, string ogcDefinition) { throw new NotImplementedException(); }
		public void SetDatum(string datumName, StringCollection datumParameters) { throw new NotImplementedException(); }
		public void SetEllipsoid(string ellipsoidName, StringCollection ellipsoidParameters) { throw new NotImplementedException(); }
		public void SetUnit(string unitName, StringCollection unitParameters) { throw new NotImplementedException(); }
	}
}
