/*
 * Wraps native geometry, iterator, transformer and transporter objects behind managed interfaces,
 * and keeps one shared session. Each wrapper holds the session and a raw native pointer, and its
 * public methods forward to that pointer. Calls that return a status go through the session's
 * CheckStatus. Dispose() runs ReleaseNative, which hands the native object back and sets the
 * pointer to null, so a wrapper must not be used after disposal. The mesh reads and writes three
 * numbered pools (vertices, normals, texture coordinates) and a list of parts that index into
 * them. FMEObjects hands out the single session and counts its users under one static lock.
 */
using System;
using System.Collections;
using System.Text;


namespace Safe.FMEObjects 
{ 
	internal sealed partial class FMEOMesh: IFMEOMesh
	{	
		/// <summary>
		/// Double dispatch: after both checks the visitor receives this object through VisitMesh,
		/// so it sees it typed as a mesh rather than as a generic geometry.
		/// </summary>
		public void AcceptGeometryVisitor( IFMEOGeometryVisitor visitor)
		{
			if(visitor == null)
			{
				throw new FMEOException("AcceptGeometryVisitor(): The " +
									      "supplied IFMEOGeometryVisitor " +
									      "was NULL."); 
			}
			// Only interface version 1 is accepted; a visitor reporting 2 gets "Incorrect visitor
			// version for IFMEOGeometryVisitor. Version 1 expected. Version 2 received".
			if(visitor.Version != 1)
			{
				StringBuilder message = new StringBuilder("Incorrect visitor " +
													"version for "+
													"IFMEOGeometryVisitor." +
													" Version " + 
													1 +
													" expected. " +
													"Version " + 
													visitor.Version +
													" received");

				throw new FMEOException(message.ToString());
			}
			visitor.VisitMesh(this);
		} 


		/// <summary>
		/// Same two checks as AcceptGeometryVisitor, but for the surface visitor interface, so a
		/// mesh can be visited wherever a surface is expected.
		/// </summary>
		public void AcceptSurfaceVisitor(IFMEOSurfaceVisitor visitor)
		{
			if(visitor == null)
			{
				throw new FMEOException("AcceptSurfaceVisitor(): The supplied IFMEOSurfaceVisitor was NULL.");
			}
			if(visitor.Version != 1)
			{
				StringBuilder message = new StringBuilder("Incorrect visitor version for IFMEOSurfaceVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}
			visitor.VisitMesh(this);
		}

		/// <summary>
		/// The new wrapper registers itself through the session's geometry tools with
		/// AddMeshReference, and ReleaseNative later removes that entry. ownsNative is kept and
		/// later passed to DestroyNative.
		/// </summary>
		internal unsafe FMEOMesh(FMEOSession session, IFMEMesh *fmeMesh, Boolean ownsNative)
		{
			dotNetSession_ = session;
			fmeMesh_ = fmeMesh;
			ownsNative_ = ownsNative;
			meshPartIterators_ = new Hashtable(5);
			faceIterators_ = new Hashtable(5);
			((FMEOGeometryTools)session.GeometryTools()).AddMeshReference(this);
		}

		

		internal unsafe IFMEMesh * NativeFMEMesh
		{
			get
			{
				return fmeMesh_;
			}
		}

		/// <summary>
		/// Read by ReleaseNative when the mesh is released, so changing it before Dispose changes
		/// what DestroyNative is told.
		/// </summary>
		internal Boolean OwnsNative
		{
			get
			{
				return ownsNative_;
			}
			set
			{
				ownsNative_ = value;
			}
		}


		/// <summary>
		/// With disposing false nothing happens, so the native mesh is released only through
		/// Dispose().
		/// </summary>
		protected void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				ReleaseNative();
			}
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		private FMEOSession dotNetSession_;
		private unsafe IFMEMesh *fmeMesh_;
		private Hashtable meshPartIterators_;
		private Hashtable faceIterators_;
		private Boolean ownsNative_;

		// The mesh's pools, as the native mesh numbers them.
		private const int vertexPool_ = 0, normalPool_ = 1, texturePool_ = 2;

		public unsafe int MaxEdgeNumber() { return fmeMesh_->maxEdgeNumber(); }
		/// <summary>
		/// Counts the entries in the vertex pool, which can include vertices no part uses until
		/// optimizeVertexPool is called.
		/// </summary>
		public unsafe int NumVertices() { return fmeMesh_->poolSize(vertexPool_); }
		public unsafe int NumVertexNormals() { return fmeMesh_->poolSize(normalPool_); }
		public unsafe int NumTextureCoordinates() { return fmeMesh_->poolSize(texturePool_); }
		public unsafe int NumParts() { return fmeMesh_->numParts(); }

		/// <summary>
		/// Keeps only the vertices that the parts use, each once.
		/// </summary>
		public unsafe void optimizeVertexPool() { fmeMesh_->optimizeVertexPool(); }

		/// <summary>
		/// Reads a four-slot pool entry and keeps only its first three values.
		/// </summary>
		public FMEOCoord3D GetVertexAt(int index) { return GetCoord(vertexPool_, index); }
		public FMEOCoord3D GetVertexNormalAt(int index) { return GetCoord(normalPool_, index); }

		/// <summary>
		/// u, v, w and q; a component the mesh has none of is 0.
		/// </summary>
		public double[] GetTextureCoordinateAt(int index) { return GetEntry(texturePool_, index); }

		/// <summary>
		/// Example: an entry read as {1, 2, 3, 0} becomes the coordinate (1, 2, 3); the fourth slot
		/// is dropped.
		/// </summary>
		private FMEOCoord3D GetCoord(int pool, int index)
		{
			double[] entry = GetEntry(pool, index);
			return new FMEOCoord3D(entry[0], entry[1], entry[2]);
		}

		/// <summary>
		/// Always allocates four doubles because a texture entry can carry u, v, w and q. The array
		/// is pinned with fixed so the native getEntry can write through the pointer, and its
		/// status goes to the session's CheckStatus.
		/// </summary>
		private unsafe double[] GetEntry(int pool, int index)
		{
			double[] entry = new double[4];
			fixed (double* values = entry)
			{
				dotNetSession_.CheckStatus(fmeMesh_->getEntry(pool, index, values));
			}
			return entry;
		}

		/// <summary>
		/// The caller allocates the arrays. Their lengths are not passed on, so size them from
		/// NumVertices, NumVertexNormals or NumTextureCoordinates.
		/// </summary>
		public void GetVertices(double[] x, double[] y, double[] z) { GetEntries(vertexPool_, x, y, z, null); }
		public void GetVertexNormals(double[] x, double[] y, double[] z) { GetEntries(normalPool_, x, y, z, null); }
		public void GetTextureCoordinates(double[] u, double[] v, double[] w, double[] q) { GetEntries(texturePool_, u, v, w, q); }

		/// <summary>
		/// By the language rules, fixed turns a null or empty array into a null pointer. So the
		/// vertex and normal readers pass a null fourth pointer, and a null texture array reaches
		/// the native call as null.
		/// </summary>
		private unsafe void GetEntries(int pool, double[] a, double[] b, double[] c, double[] d)
		{
			fixed (double* pa = a, pb = b, pc = c, pd = d)
			{
				fmeMesh_->getEntries(pool, pa, pb, pc, pd);
			}
		}

		/// <summary>
		/// A single vertex or normal becomes one-element arrays with a count of 1, so every append
		/// goes through the same native appendEntries path.
		/// </summary>
		public void AppendVertex(double x, double y, double z) { AppendVertices(1, new[] { x }, new[] { y }, new[] { z }); }
		public void AppendVertexNormal(double x, double y, double z) { AppendVertexNormals(1, new[] { x }, new[] { y }, new[] { z }); }
		public void AppendVertices(int numPoints, double[] x, double[] y, double[] z) { AppendEntries(vertexPool_, numPoints, x, y, z, null); }
		public void AppendVertexNormals(int numPoints, double[] x, double[] y, double[] z) { AppendEntries(normalPool_, numPoints, x, y, z, null); }

		/// <summary>
		/// A null array leaves that component out: HasTextureCoordinates* tell which the mesh has.
		/// </summary>
		public void AppendTextureCoordinates(int numPoints, double[] u, double[] v, double[] w, double[] q) { AppendEntries(texturePool_, numPoints, u, v, w, q); }

		/// <summary>
		/// count is passed on unchanged and the array lengths are not, so each non-null array
		/// should hold at least count values. As in GetEntries, a null array arrives as a null
		/// pointer.
		/// </summary>
		private unsafe void AppendEntries(int pool, int count, double[] a, double[] b, double[] c, double[] d)
		{
			fixed (double* pa = a, pb = b, pc = c, pd = d)
			{
				fmeMesh_->appendEntries(pool, count, pa, pb, pc, pd);
			}
		}

		/// <summary>
		/// The argument picks the component: 0 u, 1 v, 2 w, 3 q, the same order as the four arrays
		/// of AppendTextureCoordinates.
		/// </summary>
		public unsafe Boolean HasTextureCoordinatesU() { return fmeMesh_->hasTextureCoordinates(0); }
		public unsafe Boolean HasTextureCoordinatesV() { return fmeMesh_->hasTextureCoordinates(1); }
		public unsafe Boolean HasTextureCoordinatesW() { return fmeMesh_->hasTextureCoordinates(2); }
		public unsafe Boolean HasTextureCoordinatesQ() { return fmeMesh_->hasTextureCoordinates(3); }

		/// <summary>
		/// Null normal or texture coordinate indices leave the part without them. An index that
		/// names no pool entry is an error.
		/// </summary>
		public unsafe void AddMeshPart(int numVertices, int[] vertexIndices, int[] vertexNormalIndices, int[] textureCoordinateIndices, int appearanceReference)
		{
			// vertexIndices must be non-null and goes through FMEOGeometryTools.Need with the
			// member name. The normal and texture index arrays may be null, and fixed then passes
			// null pointers. The native status goes to CheckStatus.
			fixed (int* vertices = FMEOGeometryTools.Need(vertexIndices, "AddMeshPart"), normals = vertexNormalIndices, texCoords = textureCoordinateIndices)
			{
				dotNetSession_.CheckStatus(fmeMesh_->addMeshPart(numVertices, vertices, normals, texCoords, appearanceReference));
			}
		}

		/// <summary>
		/// This mesh owns otherMesh from then on.
		/// </summary>
		public unsafe void AppendMesh(IFMEOMesh otherMesh) { fmeMesh_->appendMesh((IFMEMesh*)FMEOGeometryTools.GivenArg(otherMesh, "AppendMesh")); }
		/// <summary>
		/// Differs from AppendMesh only in fetching the native pointer with NativeArg instead of
		/// GivenArg.
		/// </summary>
		public unsafe void AppendMeshCopy(IFMEOMesh otherMesh) { fmeMesh_->appendMesh((IFMEMesh*)FMEOGeometryTools.NativeArg(otherMesh, "AppendMeshCopy")); }

		/// <summary>
		/// The iterator gets this mesh as its parent geometry and a fresh native iterator;
		/// disposing it destroys that native iterator.
		/// </summary>
		public unsafe IFMEOMeshPartIterator GetPartIterator() { return new FMEOMeshPartIterator(dotNetSession_, this, fmeMesh_->getPartIterator()); }

		/// <summary>
		/// A new geometry with a face for each mesh part; a part with fewer than 3 distinct vertices
		/// is an error.
		/// </summary>
		public unsafe IFMEOCompositeSurface GetAsCompositeSurface() { return Made<IFMEOCompositeSurface>(r => fmeMesh_->getAsCompositeSurface(r)); }
		/// <summary>
		/// Built the same way as GetAsCompositeSurface: Made receives the native conversion as a
		/// lambda over its argument r.
		/// </summary>
		public unsafe IFMEOMultiSurface GetAsMultiSurface() { return Made<IFMEOMultiSurface>(r => fmeMesh_->getAsMultiSurface(r)); }

		/// <summary>
		/// Returns the native call's Boolean unchanged.
		/// </summary>
		public unsafe Boolean RemoveDegenerateTriangleMeshParts() { return fmeMesh_->removeDegenerateTriangleMeshParts(); }

		/// <summary>
		/// A part without normals or texture coordinates takes the mesh's per-vertex ones, when
		/// the mesh has one for each vertex.
		/// </summary>
		public unsafe void ResolvePartDefaults() { fmeMesh_->resolvePartDefaults(); }

		/// <summary>
		/// These four forward to HasMatrix, GetMatrix and SetMatrix from FMEOSurfaceBase; removing
		/// the matrix is setting a null one.
		/// </summary>
		public Boolean HasTransformationMatrix() { return HasMatrix(); }
		public double[,] GetTransformationMatrix() { return GetMatrix(); }
		public void SetTransformationMatrix(double[,] transformationMatrix) { SetMatrix(transformationMatrix); }
		public void RemoveTransformationMatrix() { SetMatrix(null); }

		/// <summary>
		/// The order is: leave the geometry tools' mesh references, let DestroyNative act on the
		/// ownership flag, then clear the pointer.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMeshReference(this);
			DestroyNative(ownsNative_);
			fmeMesh_ = null;
		}
	}

	internal sealed partial class FMEOMesh : FMEOSurfaceBase
	{
		/// <summary>
		/// Gives FMEOSurfaceBase its view of the mesh: the mesh pointer cast to the general
		/// geometry pointer, together with the session.
		/// </summary>
		internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeMesh_; } }
		internal override FMEOSession Session { get { return dotNetSession_; } }
	}


	internal sealed partial class FMEOLibraryIterator: IFMEOLibraryIterator
	{
		/// <summary>
		/// The parent library is kept because the copy methods below ask it for appearances and
		/// textures by reference.
		/// </summary>
		internal unsafe FMEOLibraryIterator(FMEOSession session, FMEOLibrary parentLibrary, IFMELibraryIterator *fmeLibraryIterator)
		{
			dotNetSession_ = session;
			parentLibrary_ = parentLibrary;
			fmeLibraryIterator_ = fmeLibraryIterator;
		}


		internal FMEOLibrary ParentLibrary
		{
			get
			{
				return parentLibrary_;
			}
		}


		internal unsafe IFMELibraryIterator * NativeFMELibraryIterator
		{
			get
			{
				return fmeLibraryIterator_;
			}
		}


		protected void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				ReleaseNative();
			}
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		private FMEOSession				dotNetSession_;
		private FMEOLibrary					parentLibrary_;
		private unsafe IFMELibraryIterator *		fmeLibraryIterator_;
		private Boolean ownsNative_;

		/// <summary>
		/// Both copies ask the parent library for the object whose reference the iterator currently
		/// reports.
		/// </summary>
		public IFMEOAppearance GetAsAppearanceCopy() { return parentLibrary_.GetAppearanceCopy(GetReference()); }
		public IFMEOTexture GetAsTextureCopy() { return parentLibrary_.GetTextureCopy(GetReference()); }
		public unsafe uint GetReference() { return fmeLibraryIterator_->getReference(); }
		public unsafe Boolean Next() { return fmeLibraryIterator_->next(); }
		/// <summary>
		/// The native type code is cast straight to FMEOLibraryObjectType.
		/// </summary>
		public unsafe FMEOLibraryObjectType Type() { return (FMEOLibraryObjectType)fmeLibraryIterator_->type(); }

		/// <summary>
		/// The null check makes a second Dispose harmless: after the first call the pointer is null
		/// and destroy is skipped.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			if (fmeLibraryIterator_ != null)
			{
				fmeLibraryIterator_->destroy();
			}
			fmeLibraryIterator_ = null;
		}
	}

	internal sealed partial class FMEOMeshPartIterator: IFMEOMeshPartIterator
	{
		/// <summary>
		/// The parent is taken as IFMEOGeometry; FMEOMesh.GetPartIterator passes the mesh itself.
		/// </summary>
		internal unsafe FMEOMeshPartIterator(FMEOSession session,
											 IFMEOGeometry parentGeometry,
											 IFMEMeshPartIterator* fmeMeshPartIterator)
		{
			dotNetSession_ = session;
			parentGeometry_ = parentGeometry;
			fmeMeshPartIterator_ = fmeMeshPartIterator;
		}


		internal IFMEOGeometry ParentGeometry
		{
			get
			{
				return parentGeometry_;
			}
		}


		internal unsafe IFMEMeshPartIterator * NativeFMEMeshPartIterator
		{
			get
			{
				return fmeMeshPartIterator_;
			}
		}


		protected void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				ReleaseNative();
			}
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		private FMEOSession				dotNetSession_;
		private IFMEOGeometry							parentGeometry_;
		private unsafe IFMEMeshPartIterator *	fmeMeshPartIterator_;

		// The part's index arrays, as the native iterator numbers them.
		private const int vertices_ = 0, normals_ = 1, texCoords_ = 2;

		public unsafe Boolean Next() { return fmeMeshPartIterator_->next(); }
		public unsafe void Reset() { fmeMeshPartIterator_->reset(); }
		/// <summary>
		/// Returns the native result unchanged.
		/// </summary>
		public unsafe Boolean Seek(int index) { return fmeMeshPartIterator_->seek(index); }
		public unsafe int NumVertices() { return fmeMeshPartIterator_->numVertices(); }
		public unsafe int GetAppearanceReference() { return fmeMeshPartIterator_->getAppearanceReference(); }
		/// <summary>
		/// Both checks ask the native iterator whether the current part has that index array.
		/// </summary>
		public unsafe Boolean HasVertexNormals() { return fmeMeshPartIterator_->hasIndices(normals_); }
		public unsafe Boolean HasTextureCoords() { return fmeMeshPartIterator_->hasIndices(texCoords_); }
		public void GetVertexIndices(int[] vertexIndices) { GetIndices(vertices_, vertexIndices, "GetVertexIndices"); }
		public void GetVertexNormalIndices(int[] vertexNormalIndices) { GetIndices(normals_, vertexNormalIndices, "GetVertexNormalIndices"); }
		public void GetTextureCoordinateIndices(int[] texCoordIndices) { GetIndices(texCoords_, texCoordIndices, "GetTextureCoordinateIndices"); }

		/// <summary>
		/// The array must be non-null (Need) and only its pointer reaches getIndices. The caller
		/// sizes it, for example from NumVertices().
		/// </summary>
		private unsafe void GetIndices(int which, int[] indices, string memberName)
		{
			fixed (int* into = FMEOGeometryTools.Need(indices, memberName))
			{
				fmeMeshPartIterator_->getIndices(which, into);
			}
		}

		private unsafe void ReleaseNative()
		{
			if (fmeMeshPartIterator_ != null)
			{
				fmeMeshPartIterator_->destroy();
			}
			fmeMeshPartIterator_ = null;
		}
	}

	internal sealed partial class FMEOPointIterator: IFMEOPointIterator
	{
		internal unsafe FMEOPointIterator(FMEOSession session, FMEOMultiPoint parentMultiPoint, IFMEPointIterator *fmePointIterator)
		{
			dotNetSession_ = session;
			parentMultiPoint_ = parentMultiPoint;
			fmePointIterator_ = fmePointIterator;
		}


		internal FMEOMultiPoint ParentMultiPoint
		{
			get
			{
				return parentMultiPoint_;
			}
		}


		internal unsafe IFMEPointIterator * NativeFMEPointIterator
		{
			get
			{
				return fmePointIterator_;
			}
		}


		protected void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				ReleaseNative();
			}
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		private FMEOSession				dotNetSession_;
		private FMEOMultiPoint					parentMultiPoint_;
		private unsafe IFMEPointIterator *		fmePointIterator_;

		private unsafe void ReleaseNative()
		{
			if (fmePointIterator_ != null)
			{
				fmePointIterator_->destroy();
			}
			fmePointIterator_ = null;
		}


		/// <summary>
		/// Each call wraps the iterator's current native part through FMEOGeometryTools.Part.
		/// </summary>
		public unsafe IFMEOPoint GetPart() { return FMEOGeometryTools.Part<IFMEOPoint>(dotNetSession_, fmePointIterator_->getPart()); }
		public unsafe bool Next() { return fmePointIterator_->next(); }
		public unsafe void Reset() { fmePointIterator_->reset(); }
	}


	internal sealed partial class FMEOSolidIterator: IFMEOSolidIterator
	{
		/// <summary>
		/// The parent is stored as FMEOMultiSolid but exposed through ParentGeometry as
		/// IFMEOGeometry.
		/// </summary>
		internal unsafe FMEOSolidIterator(FMEOSession session, 
										  FMEOMultiSolid parentMultiSolid, 
										  IFMESolidIterator *fmeSolidIterator)
		{
			dotNetSession_ = session;
			parentMultiSolid_ = parentMultiSolid;
			fmeSolidIterator_ = fmeSolidIterator;
		}


		internal IFMEOGeometry ParentGeometry
		{
			get
			{
				return parentMultiSolid_;
			}
		}


		internal unsafe IFMESolidIterator * NativeFMESolidIterator
		{
			get
			{
				return fmeSolidIterator_;
			}
		}


		public unsafe bool Next() { return fmeSolidIterator_->next(); }
		public unsafe void Reset() { fmeSolidIterator_->reset(); }
		/// <summary>
		/// Like the point and text iterators, GetPart wraps the native part with
		/// FMEOGeometryTools.Part.
		/// </summary>
		public unsafe IFMEOSolid GetPart() { return FMEOGeometryTools.Part<IFMEOSolid>(dotNetSession_, fmeSolidIterator_->getPart()); }


		protected void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				ReleaseNative();
			}
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		private FMEOSession				dotNetSession_;
		private FMEOMultiSolid			parentMultiSolid_;
		private unsafe IFMESolidIterator *		fmeSolidIterator_;

		private unsafe void ReleaseNative()
		{
			if (fmeSolidIterator_ != null)
			{
				fmeSolidIterator_->destroy();
			}
			fmeSolidIterator_ = null;
		}
	}

	internal sealed partial class FMEOTextIterator: IFMEOTextIterator
	{
		internal unsafe FMEOTextIterator(FMEOSession session,
										 FMEOMultiText parentMultiText,
										 IFMETextIterator *fmeTextIterator)
		{
			dotNetSession_ = session;
			parentMultiText_ = parentMultiText;
			fmeTextIterator_ = fmeTextIterator;
		}


		internal FMEOMultiText ParentMultiText
		{
			get
			{
				return parentMultiText_;
			}
		}


		internal unsafe IFMETextIterator * NativeFMETextIterator
		{
			get
			{
				return fmeTextIterator_;
			}
		}


		protected void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				ReleaseNative();
			}
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private FMEOSession dotNetSession_;
		private FMEOMultiText parentMultiText_;
		private unsafe IFMETextIterator *fmeTextIterator_;

		private unsafe void ReleaseNative()
		{
			if (fmeTextIterator_ != null)
			{
				fmeTextIterator_->destroy();
			}
			fmeTextIterator_ = null;
		}


		public unsafe IFMEOText GetPart() { return FMEOGeometryTools.Part<IFMEOText>(dotNetSession_, fmeTextIterator_->getPart()); }
		public unsafe bool Next() { return fmeTextIterator_->next(); }
		public unsafe void Reset() { fmeTextIterator_->reset(); }
	}

	/// <summary>
	/// Holds no state and its Dispose does nothing; FMEObjects uses an instance only as the monitor
	/// object for lock.
	/// </summary>
	internal sealed class FMELock : IDisposable
	{
		public FMELock()
		{
		}

		protected void Dispose(Boolean disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public sealed class FMEObjects
	{
		private FMEObjects()
		{

		}

		/// <summary>
		/// One static lock object guards both refCount_ and dotNetSession_ in CreateSession and
		/// ReleaseSession.
		/// </summary>
		private static FMELock lock_ = new FMELock();
		private static Int32 refCount_ = 0;
		private static FMEOSession dotNetSession_ = null;

		/// <summary>
		/// Returns the one shared session, making it on the first call, and counts the caller.
		/// </summary>
		public static unsafe IFMEOSession CreateSession()
		{
			// The test, the creation and the increment happen under one lock, so two first callers
			// cannot each create a native session.
			lock (lock_)
			{
				if (dotNetSession_ == null)
				{
					dotNetSession_ = new FMEOSession(IFMESession.create());
				}
				// Example: three CreateSession calls return the same object and leave the count at
				// 3.
				refCount_++;
				return dotNetSession_;
			}
		}

		/// <summary>
		/// Gives one count back; true when it was the last, so the native session is to be released.
		/// </summary>
		internal static bool ReleaseSession()
		{
			lock (lock_)
			{
				// The count is decremented first: from 3 to 2 the method returns false, and from 1
				// to 0 it returns true. A call at 0 goes to -1, is reset to 0 and also returns
				// true.
				if (--refCount_ > 0)
				{
					return false;
				}
				refCount_ = 0;
				// Clearing the static makes the next CreateSession build a new native session;
				// releasing the old one is left to the caller.
				dotNetSession_ = null;
				return true;
			}
		}
	}

	internal sealed partial class FMEOSegmentIterator: IFMEOSegmentIterator
	{
		internal unsafe FMEOSegmentIterator(FMEOSession session,
											FMEOPath parentPath,
											IFMESegmentIterator *fmeSegmentIterator)
		{
			dotNetSession_ = session;
			parentPath_ = parentPath;
			fmeSegmentIterator_ = fmeSegmentIterator;
		}


		internal FMEOPath ParentPath
		{
			get
			{
				return parentPath_;
			}
		}


		internal unsafe IFMESegmentIterator * NativeFMESegmentIterator
		{
			get
			{
				return fmeSegmentIterator_;
			}
		}


		protected void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				ReleaseNative();
			}
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		private FMEOSession				dotNetSession_;
		private FMEOPath parentPath_;
		private unsafe IFMESegmentIterator *		fmeSegmentIterator_;

		private unsafe void ReleaseNative()
		{
			if (fmeSegmentIterator_ != null)
			{
				fmeSegmentIterator_->destroy();
			}
			fmeSegmentIterator_ = null;
		}

		/// <summary>
		/// The segment stays the path's.
		/// </summary>
		public unsafe IFMEOSegment GetPart() { return FMEOGeometryTools.Part<IFMEOSegment>(dotNetSession_, (IFMEGeometry*)fmeSegmentIterator_->getPart()); }

		public unsafe bool Next() { return fmeSegmentIterator_->next(); }
		public unsafe void Reset() { fmeSegmentIterator_->reset(); }
	}

	internal sealed partial class FMEOTransformer: IFMEOTransformer
	{
		/// <summary>
		/// Starts empty and is set only when ProcessFeature fails; a later success leaves the
		/// previous message in place.
		/// </summary>
		public string LastErrorMsg
		{
			get
			{
				return lastErrMsg_;
			}
		}


		internal unsafe FMEOTransformer(FMEOSession session, IFMETransformer *fmeTransformer)
		{
			dotNetSession_ = session;
			fmeTransformer_ = fmeTransformer;
			lastErrMsg_ = "";
		}


		internal unsafe IFMETransformer * NativeFMETransformer
		{
			get
			{
				return fmeTransformer_;
			}
		}


		/// <summary>
		/// A failure is kept in LastErrorMsg and answered with false.
		/// </summary>
		public unsafe bool ProcessFeature(IFMEOFeature feature)
		{
			// The feature's native pointer comes from FMEOFeature.Native, and any nonzero status
			// counts as failure. The message comes from the session's native getErrorMessage
			// through TakeString.
			int status = fmeTransformer_->processFeature(FMEOFeature.Native(feature, "ProcessFeature"));
			if (status != 0)
			{
				lastErrMsg_ = dotNetSession_.TakeString(dotNetSession_.NativeFMESession->getErrorMessage());
			}
			return status == 0;
		}


		public unsafe bool GetOutputFeature(IFMEOFeature feature)
		{
			// The given feature is passed to the native call, and its Boolean is returned without
			// going through CheckStatus.
			return fmeTransformer_->getOutputFeature(FMEOFeature.Native(feature, "GetOutputFeature"));
		}


		protected void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				ReleaseNative();
			}
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		private FMEOSession				dotNetSession_;
		private unsafe IFMETransformer *		fmeTransformer_;
		private String lastErrMsg_;

		/// <summary>
		/// The transformer first leaves the transformer manager's references, then destroys its
		/// native object if there is one.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			((FMEOTransformerManager)dotNetSession_.TransformerManager()).RemoveTransformerRef(this);
			if (fmeTransformer_ != null)
			{
				fmeTransformer_->destroy();
			}
			fmeTransformer_ = null;
		}
	}

	internal sealed partial class FMEOTransporter: IFMEOTransporter
	{
		internal unsafe FMEOTransporter(FMEOSession session, IFMETransporter *fmeTransporter, Boolean ownsNative)
		{
			dotNetSession_ = session;
			fmeTransporter_ = fmeTransporter;
			ownsNative_ = ownsNative;
		}


		internal unsafe IFMETransporter * NativeFMETransporter
		{
			get
			{
				return fmeTransporter_;
			}
		}


		public unsafe void Send(IFMEOFeature feature)
		{
			// A failing native status goes to the session's CheckStatus.
			dotNetSession_.CheckStatus(fmeTransporter_->send(FMEOFeature.Native(feature, "Send")));
		}


		public unsafe bool Receive(IFMEOFeature feature)
		{
			bool received = false;
			// The native receive writes through the address of the local flag, and its status goes
			// to CheckStatus before the flag is returned.
			dotNetSession_.CheckStatus(fmeTransporter_->receive(FMEOFeature.Native(feature, "Receive"), &received));
			return received;
		}


		public unsafe void Close()
		{
			// Can be called before Dispose; an owned transporter is closed again in ReleaseNative.
			fmeTransporter_->close();
		}

		internal Boolean OwnsNative
		{
			get
			{
				return ownsNative_;
			}
			set
			{
				ownsNative_ = value;
			}
		}


		protected void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				ReleaseNative();
			}
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		private FMEOSession				dotNetSession_;
		private unsafe IFMETransporter *		fmeTransporter_;
		private Boolean ownsNative_;

		/// <summary>
		/// Only an owned transporter is closed and destroyed; a transporter that is not owned just
		/// loses its pointer.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			if (fmeTransporter_ != null && ownsNative_)
			{
				fmeTransporter_->close();
				fmeTransporter_->destroy();
			}
			fmeTransporter_ = null;
		}
	}


}
