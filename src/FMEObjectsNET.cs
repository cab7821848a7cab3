/*
 * Wraps native session, manager and geometry objects, which are held as raw unmanaged pointers, in
 * .NET classes that expose them through interfaces. FMEOSession is the hub: it creates the reader,
 * writer, feature and other top-level wrappers, records each in a table for its kind, and creates
 * its manager and tool wrappers on first request. It also supplies the marshalling helpers that
 * turn .NET strings, string collections and byte buffers into native char pointers and string
 * arrays and back, freeing each after use. Native calls that return a status go through
 * CheckStatus, which turns a nonzero status into an FMEOException built from the session's last
 * error. Wrappers with an ownership flag register with the session's FMEOGeometryTools when
 * constructed, unregister on Dispose, and destroy their native object only when they own it.
 */
namespace Safe.FMEObjects
{
	#region FMEOTransporterManager.cs
	/// <summary>
	/// Thin wrapper over a native transporter manager, built by FMEOSession.TransporterManager().
	/// It keeps the owning session so that CreateTransporter can reuse the session's string
	/// marshalling and status check.
	/// </summary>
	internal sealed class FMEOTransporterManager : IFMEOTransporterManager
	{
		/// <summary>
		/// The native manager pointer is stored as given; nothing in this class destroys it.
		/// </summary>
		internal unsafe FMEOTransporterManager(FMEOSession session, IFMETransporterManager *fmeTransporterManager)
		{
			dotNetSession_ = session;
			fmeTransporterManager_ = fmeTransporterManager;
		}

		private FMEOSession dotNetSession_ = null;
		private unsafe IFMETransporterManager *fmeTransporterManager_;

		private void DisposeNative()
		{
		}

		internal unsafe IFMETransporterManager *NativeFMETransporterManager
		{
			get
			{
				return fmeTransporterManager_;
			}
		}

		protected void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Creates a native transporter for the given transfer mode and connection string, then
		/// wraps it.
		/// </summary>
		public unsafe IFMEOTransporter CreateTransporter(FMETransporterTransferMode mode, string connection)
		{
			IFMETransporter *transporter = null;
			// The out-pointer is taken before the lambda because a local captured by a lambda
			// becomes a closure field, and its address cannot be taken. The lambda captures only
			// the pointer result, and transporter stays a plain stack local.
			IFMETransporter **result = &transporter;
			// UseString turns connection into a temporary ANSI char*, frees it after the native
			// call, and returns that call's status. CheckStatus then throws on a nonzero status,
			// so the wrapper below is built only after creation succeeded. mode crosses as its
			// underlying int value.
			dotNetSession_.CheckStatus(dotNetSession_.UseString(connection, text => fmeTransporterManager_->createTransporter((int)mode, text, result)));
			// The third argument true matches what CreateFeature and CreateWorkspaceRunner pass
			// for objects they create.
			return new FMEOTransporter(dotNetSession_, transporter, true);
		}
	}
	#endregion // FMEOTransporterManager.cs

	#region FMEOSession.cs
	internal sealed partial class FMEOSession : IFMEOSession
	{
		/// <summary>
		/// Raw pointer to the native session; DisposeNative sets it to null after destroying it.
		/// </summary>
		private unsafe IFMESession *fmeSession_;
		private FMEOLogFile fmeLogFile_;
		private FMEOCoordinateSystemManager fmeCoordSysManager_;
		/// <summary>
		/// There is one table for each kind of created wrapper. AddRef stores each object as its
		/// own key and value, and the matching Remove...Ref call drops it, so the session keeps
		/// every wrapper it created reachable until that call.
		/// </summary>
		private System.Collections.Hashtable readerHash_;
		private System.Collections.Hashtable writerHash_;
		private System.Collections.Hashtable dialogHash_;
		private System.Collections.Hashtable featureVectorHash_;
		private System.Collections.Hashtable featureHash_;
		private System.Collections.Hashtable pipelineHash_;
		private System.Collections.Hashtable spatialIndexHash_;
		private System.Collections.Hashtable rectangleHash_;
		private System.Collections.Hashtable rectangleVectorHash_;
		private System.Collections.Hashtable featureVectorOnDiskHash_;
		private System.Collections.Hashtable workspaceRunnerHash_;
		/// <summary>
		/// The manager and tool wrappers below start null and are built by their accessors on first
		/// request. fmePersistentCache_ holds the wrapper from the latest CreatePersistentCache
		/// call.
		/// </summary>
		private FMEOLicenseManager fmeLicenseManager_;
		private FMEOTransformerManager fmeTransformerManager_;
		private FMEOPersistentCache fmePersistentCache_;
		private FMEOGeometryTools fmeGeometryTools_;
		private FMEOLibrary fmeLibrary_;
		private FMEOTransporterManager fmeTransporterManager_;

		// Create a char * from a .Net string object
		internal unsafe sbyte *CreateCharPtrFromString(string stringObj)
		{
			// StringToHGlobalAnsi copies the string into newly allocated unmanaged memory in the
			// system ANSI code page, with a terminating zero. The caller owns that block and must
			// release it with FreeCharPtr. A null string yields a null pointer.
			System.IntPtr charPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(stringObj);
			return (sbyte *)charPtr.ToPointer();
		}
	
		internal unsafe IFMESession *NativeFMESession
		{
			get
			{
				return fmeSession_;
			}
		}

		/// <summary>
		/// Each Remove...Ref method forwards to RemoveRef with the table for its kind. Removing a
		/// wrapper that is not in the table does nothing, since Hashtable.Remove ignores missing
		/// keys.
		/// </summary>
		internal unsafe void RemoveReaderRef(FMEOReader reader)
		{
			RemoveRef(readerHash_, reader);
		}

		internal unsafe void RemoveWriterRef(FMEOWriter writer)
		{
			RemoveRef(writerHash_, writer);
		}
		
		internal unsafe void RemoveDialogRef(FMEODialog dialog)
		{
			RemoveRef(dialogHash_, dialog);
		}
		
		internal unsafe void RemoveFeatureRef(FMEOFeature feature)
		{
			RemoveRef(featureHash_, feature);
		}

		internal unsafe void RemoveFeatureVectorRef(FMEOFeatureVector featureVector)
		{
			RemoveRef(featureVectorHash_, featureVector);
		}

		internal unsafe void RemoveFeatureVectorOnDiskRef(
									FMEOFeatureVectorOnDisk featureVectorOnDisk)
		{
			RemoveRef(featureVectorOnDiskHash_, featureVectorOnDisk);
		}

		internal unsafe void RemovePipelineRef(FMEOPipeline pipeline)
		{
			RemoveRef(pipelineHash_, pipeline);
		}
		
		internal unsafe void RemoveRectangleRef(FMEORectangle rectangle)
		{
			RemoveRef(rectangleHash_, rectangle);
		}

		internal unsafe void RemoveRectangleVectorRef(FMEORectangleVector rectangleVector)
		{
			RemoveRef(rectangleVectorHash_, rectangleVector);
		}

		internal unsafe void RemoveSpatialIndexRef(FMEOSpatialIndex spatialIndex)
		{
			RemoveRef(spatialIndexHash_, spatialIndex);
		}

		internal unsafe void RemoveWorkspaceRunnerRef(FMEOWorkspaceRunner workspaceRunner)
		{
			RemoveRef(workspaceRunnerHash_, workspaceRunner);
		}

		/// <summary>
		/// Matches the name by exact, case-sensitive comparison against the
		/// Constants.Feature.ValueEncoding names. None of the encodings created here writes a byte
		/// order mark. A null name, or one that no constant matches, yields null, which
		/// TextEncoding turns into UTF-8.
		/// </summary>
		internal System.Text.Encoding ConvertToDotNetValueEncoding(string encoding)
		{
			System.Text.Encoding enc = null;

			if (encoding != null)
			{
				if (encoding.Equals(Constants.Feature.ValueEncoding.UTF8))
				{
					enc = new System.Text.UTF8Encoding(false);
				}
				else if (encoding.Equals(Constants.Feature.ValueEncoding.UTF16))
				{
					// The plain UTF-16 name is read as little-endian, the same as the explicit
					// little-endian name below.
					enc = new System.Text.UnicodeEncoding(false, false);
				}
				else if (encoding.Equals(Constants.Feature.ValueEncoding.UTF16_LittleEndian))
				{
					enc = new System.Text.UnicodeEncoding(false, false);
				}
				else if (encoding.Equals(Constants.Feature.ValueEncoding.UTF16_BigEndian))
				{
					// The first constructor argument selects big-endian byte order; the second,
					// false, leaves out the byte order mark.
					enc = new System.Text.UnicodeEncoding(true, false);
				}
				else if (encoding.Equals(Constants.Feature.ValueEncoding.UTF32))
				{
					// As with UTF-16, plain UTF-32 is read as little-endian; only the big-endian
					// name passes true.
					enc = new System.Text.UTF32Encoding(false, false);
				}
				else if (encoding.Equals(Constants.Feature.ValueEncoding.UTF32_LittleEndian))
				{
					enc = new System.Text.UTF32Encoding(false, false);
				}
				else if (encoding.Equals(Constants.Feature.ValueEncoding.UTF32_BigEndian))
				{
					enc = new System.Text.UTF32Encoding(true, false);
				}
			}
			
			return enc;
		}
		
		/// <summary>
		/// Only the pointer and the empty wrapper tables are set up here. Managers and tools are
		/// created lazily by their accessors, and nothing reaches the native session until Init or
		/// a Create method runs.
		/// </summary>
		internal unsafe FMEOSession(IFMESession *fmeSession)
		{
			fmeSession_ = fmeSession;
			readerHash_ = new System.Collections.Hashtable();
			writerHash_ = new System.Collections.Hashtable();
			dialogHash_ = new System.Collections.Hashtable();
			featureVectorHash_ = new System.Collections.Hashtable();
			featureHash_ = new System.Collections.Hashtable();
			pipelineHash_ = new System.Collections.Hashtable();
			spatialIndexHash_ = new System.Collections.Hashtable();
			rectangleHash_ = new System.Collections.Hashtable();
			rectangleVectorHash_ = new System.Collections.Hashtable();
			featureVectorOnDiskHash_ = new System.Collections.Hashtable();
			workspaceRunnerHash_ = new System.Collections.Hashtable();
		}

		/// <summary>
		/// Signature of a native call that takes one temporary char*; UseString hands it the
		/// converted text and passes back its result.
		/// </summary>
		internal unsafe delegate T CharPtrCall<T>(sbyte *text);

		/// <summary>
		/// Hands text to a native call as a char * and frees it after the call.
		/// </summary>
		internal unsafe T UseString<T>(string text, CharPtrCall<T> call)
		{
			// The pointer lives only for the duration of call, and the finally block frees it even
			// when call throws, so native code must copy the text if it needs it later. Example:
			// UseString(null, f) hands f a null pointer, and freeing that null pointer does
			// nothing.
			sbyte *charPtr = CreateCharPtrFromString(text);
			try
			{
				return call(charPtr);
			}
			finally
			{
				FreeCharPtr(charPtr);
			}
		}

		/// <summary>
		/// Releases memory from StringToHGlobalAnsi. TakeString and Decode also use it for memory
		/// that native calls hand out, so those blocks have to be releasable through
		/// Marshal.FreeHGlobal.
		/// </summary>
		internal unsafe void FreeCharPtr(sbyte *charPtr)
		{
			System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)charPtr);
		}

		/// <summary>
		/// Reads a string that the native side made, and frees it.
		/// </summary>
		internal unsafe string TakeString(sbyte *charPtr)
		{
			// PtrToStringAnsi copies up to the terminating zero, and a null pointer gives a null
			// string. The copy is made before the free, so the returned string does not depend on
			// the native memory.
			string text = System.Runtime.InteropServices.Marshal.PtrToStringAnsi((System.IntPtr)charPtr);
			FreeCharPtr(charPtr);
			return text;
		}

		/// <summary>
		/// Makes a native string array from a StringCollection; the caller destroys it.
		/// </summary>
		internal unsafe IFMEStringArray *CreateStringArray(System.Collections.Specialized.StringCollection strings)
		{
			// The native array is created first and filled one entry at a time. A null collection
			// gives an empty array, which is how FillStrings obtains a fresh array for its
			// callback.
			IFMEStringArray *array = fmeSession_->createStringArray();
			if (strings != null)
			{
				foreach (string text in strings)
				{
					// UseText frees each temporary char* as soon as append returns, so at most one
					// converted entry is allocated at a time.
					UseText(text, charPtr => array->append(charPtr));
				}
			}
			return array;
		}

		/// <summary>
		/// Appends the entries of a native string array to a StringCollection and destroys the array.
		/// </summary>
		internal unsafe void TakeStringArray(IFMEStringArray *array, System.Collections.Specialized.StringCollection strings)
		{
			// entries() is read on every pass. Each getAt result goes through TakeString, which
			// frees that pointer after copying it. Entries are added after whatever strings
			// already holds, strings must not be null, and the array is destroyed once the loop
			// ends.
			for (int i = 0; i < array->entries(); i++)
			{
				strings.Add(TakeString(array->getAt(i)));
			}
			array->destroy();
		}

		/// <summary>
		/// Throws the native session's last error when a native call reports a failure.
		/// </summary>
		internal unsafe void CheckStatus(int status)
		{
			// Zero means success and any other status throws. Example: a status of 1 raises an
			// exception carrying getErrorNumber(), then the error stack trace, then the message;
			// both strings are taken and freed. The exception content comes from the session's
			// last error, not from the status value.
			if (status != 0)
			{
				throw new FMEOException(fmeSession_->getErrorNumber(),
					TakeString(fmeSession_->getErrorStackTrace()), TakeString(fmeSession_->getErrorMessage()));
			}
		}

		/// <summary>
		/// Runs a native call that takes a string array made from directives, checks its status and
		/// destroys the array.
		/// </summary>
		internal unsafe delegate int StringArrayCall(IFMEStringArray *array);

		/// <summary>
		/// Builds the array from strings, passes it to call, and sends the returned status through
		/// CheckStatus. The finally block destroys the array whether the call succeeds, reports
		/// failure, or throws. Null directives give an empty array.
		/// </summary>
		internal unsafe void UseStringArray(System.Collections.Specialized.StringCollection strings, StringArrayCall call)
		{
			IFMEStringArray *array = CreateStringArray(strings);
			try
			{
				CheckStatus(call(array));
			}
			finally
			{
				array->destroy();
			}
		}

		internal unsafe delegate void CharPtrAction(sbyte *text);
		internal unsafe delegate int TextCall(sbyte **text);

		/// <summary>
		/// Hands text to a native call that gives nothing back.
		/// </summary>
		internal unsafe void UseText(string text, CharPtrAction action)
		{
			// Adapts a void action to UseString<int> by returning a dummy 0, so calls with no
			// result share the same allocate-and-free path.
			UseString(text, charPtr => { action(charPtr); return 0; });
		}

		/// <summary>
		/// Runs a native call that hands out a string, checks its status and frees the string.
		/// </summary>
		internal unsafe string TakeText(TextCall call)
		{
			// text starts null. When call fails, CheckStatus throws before TakeString runs, so
			// nothing is read or freed on that path.
			sbyte *text = null;
			CheckStatus(call(&text));
			return TakeString(text);
		}

		internal unsafe delegate int BytesCall(byte **bytes, int *length);
		internal unsafe delegate void EncodedCall(byte *bytes, int length, sbyte *encoding);

		/// <summary>
		/// The .NET encoding for an encoding name; UTF-8 when none is named.
		/// </summary>
		private System.Text.Encoding TextEncoding(string encoding)
		{
			// Any name that ConvertToDotNetValueEncoding does not recognise, including null, falls
			// back to UTF-8 without a byte order mark.
			return ConvertToDotNetValueEncoding(encoding) ?? new System.Text.UTF8Encoding(false);
		}

		/// <summary>
		/// Reads the bytes that a native call hands out as text in the encoding, and frees them.
		/// </summary>
		internal unsafe string Decode(string encoding, BytesCall call)
		{
			// call writes a pointer and a byte count into these locals. The status is checked
			// before the try, so on failure the finally block is never entered and nothing is
			// decoded. Example: the UTF-16 little-endian bytes 41 00 42 00 with length 4 decode to
			// "AB".
			byte *bytes = null;
			int length = 0;
			CheckStatus(call(&bytes, &length));
			try { return TextEncoding(encoding).GetString(bytes, length); }
			finally { FreeCharPtr((sbyte *)bytes); }
		}

		/// <summary>
		/// Hands text to a native call as bytes in the encoding, with the encoding's name.
		/// </summary>
		internal unsafe void Encode(string text, string encoding, EncodedCall call)
		{
			// GetBytes throws ArgumentNullException when text is null. The array is pinned so that
			// its address stays fixed while native code reads it.
			byte[] data = TextEncoding(encoding).GetBytes(text);
			fixed (byte *pinned = data)
			{
				// A fixed local cannot be used inside a lambda, so the pinned address is copied
				// into an ordinary pointer local that the lambda can capture. The pin still covers
				// the whole block, and the block encloses the call.
				byte *bytes = pinned;
				// The encoding name itself crosses as a temporary ANSI char*, which is null when
				// encoding is null, next to the byte count. Example: "é" in UTF-8 is 2 bytes, so
				// length is 2.
				UseText(encoding, e => call(bytes, data.Length, e));
			}
		}

		internal unsafe delegate T StringArrayFill<T>(IFMEStringArray *array);

		/// <summary>
		/// Fills a caller's collection through a native call on a new string array.
		/// </summary>
		internal unsafe T FillStrings<T>(System.Collections.Specialized.StringCollection strings, string memberName, StringArrayFill<T> fill)
		{
			// The caller's collection is checked through Need with memberName before any native
			// object exists. An empty native array is then passed to fill, and the value fill
			// returns is kept as the result.
			FMEOGeometryTools.Need(strings, memberName);
			IFMEStringArray *array = CreateStringArray(null);
			// fill runs before TakeStringArray, so strings receives whatever fill put into the
			// array, after which the array is destroyed.
			T filled = fill(array);
			TakeStringArray(array, strings);
			return filled;
		}

		private void RemoveRef(System.Collections.Hashtable table, object dotNetObject)
		{
			table.Remove(dotNetObject);
		}

		/// <summary>
		/// Each wrapper is its own key and value, so adding the same object twice leaves a single
		/// entry. Returning the argument lets the Create methods register and return in one
		/// expression.
		/// </summary>
		private T AddRef<T>(System.Collections.Hashtable table, T dotNetObject)
		{
			table[dotNetObject] = dotNetObject;
			return dotNetObject;
		}

		private unsafe void DisposeNative()
		{
			// The native session is destroyed only when it is still set and
			// FMEObjects.ReleaseSession() returns true. Clearing the pointer afterwards makes a
			// second call do nothing.
			if (fmeSession_ != null && FMEObjects.ReleaseSession())
			{
				fmeSession_->destroy();
				fmeSession_ = null;
			}
		}

		public unsafe void Init(System.Collections.Specialized.StringCollection directives)
		{
			// Directives become a temporary native string array. A nonzero status from init throws
			// FMEOException, and the array is destroyed either way.
			UseStringArray(directives, array => fmeSession_->init(array));
		}

		public unsafe IFMEOGeometryTools GeometryTools()
		{
			// Each accessor builds its wrapper on first use and returns the cached one afterwards.
			// The geometry wrapper constructors call GeometryTools(), so they all register with
			// this one FMEOGeometryTools instance.
			return fmeGeometryTools_ ?? (fmeGeometryTools_ = new FMEOGeometryTools(this, fmeSession_->getGeometryTools()));
		}

		public unsafe IFMEOLogFile LogFile()
		{
			return fmeLogFile_ ?? (fmeLogFile_ = new FMEOLogFile(this, fmeSession_->logFile()));
		}

		public unsafe IFMEOCoordinateSystemManager CoordSysManager()
		{
			return fmeCoordSysManager_ ?? (fmeCoordSysManager_ = new FMEOCoordinateSystemManager(this, fmeSession_->coordSysManager()));
		}

		public unsafe IFMEOLicenseManager LicenseManager()
		{
			return fmeLicenseManager_ ?? (fmeLicenseManager_ = new FMEOLicenseManager(this, fmeSession_->licenseManager()));
		}

		public unsafe IFMEOTransformerManager TransformerManager()
		{
			return fmeTransformerManager_ ?? (fmeTransformerManager_ = new FMEOTransformerManager(this, fmeSession_->transformerManager()));
		}

		public unsafe IFMEOTransporterManager TransporterManager()
		{
			return fmeTransporterManager_ ?? (fmeTransporterManager_ = new FMEOTransporterManager(this, fmeSession_->transporterManager()));
		}

		public unsafe IFMEOLibrary Library()
		{
			return fmeLibrary_ ?? (fmeLibrary_ = new FMEOLibrary(this, fmeSession_->library()));
		}

		public unsafe IFMEOFeature CreateFeature()
		{
			// Each Create method records its new wrapper in the table for its kind through AddRef
			// before returning it.
			return AddRef(featureHash_, new FMEOFeature(this, fmeSession_->createFeature(), true));
		}

		public unsafe IFMEOFeatureVector CreateFeatureVector()
		{
			return AddRef(featureVectorHash_, new FMEOFeatureVector(this, fmeSession_->createFeatureVector()));
		}

		public unsafe IFMEOFeatureVectorOnDisk CreateFeatureVectorOnDisk(int maxFeaturesInMemory)
		{
			// maxFeaturesInMemory goes to the native call unchanged.
			return AddRef(featureVectorOnDiskHash_, new FMEOFeatureVectorOnDisk(this, fmeSession_->createFeatureVectorOnDisk(maxFeaturesInMemory)));
		}

		public unsafe IFMEOReader CreateReader(string readerName, System.Collections.Specialized.StringCollection directives)
		{
			IFMEUniversalReader *reader = null;
			IFMEUniversalReader **result = &reader;
			// The order of steps is: directives become an array, readerName becomes a temporary
			// char*, the native call writes the reader through result, and the char* is freed.
			// UseStringArray then checks the status and destroys the array. Because the check
			// throws on failure, the wrapper is created and registered only after success.
			UseStringArray(directives, array => UseString(readerName, name => fmeSession_->createReader(name, array, result)));
			return AddRef(readerHash_, new FMEOReader(this, reader));
		}

		public unsafe IFMEOWriter CreateWriter(string writerName, System.Collections.Specialized.StringCollection directives)
		{
			IFMEUniversalWriter *writer = null;
			IFMEUniversalWriter **result = &writer;
			UseStringArray(directives, array => UseString(writerName, name => fmeSession_->createWriter(name, array, result)));
			// Same sequence as CreateReader, producing a writer.
			return AddRef(writerHash_, new FMEOWriter(this, writer));
		}

		public unsafe IFMEODialog CreateDialog()
		{
			return AddRef(dialogHash_, new FMEODialog(this, fmeSession_->createDialog()));
		}

		public unsafe IFMEOPipeline CreateFactoryPipeline(string pipelineName, System.Collections.Specialized.StringCollection directives)
		{
			IFMEFactoryPipeline *pipeline = null;
			IFMEFactoryPipeline **result = &pipeline;
			// Same sequence as CreateReader, producing a factory pipeline.
			UseStringArray(directives, array => UseString(pipelineName, name => fmeSession_->createFactoryPipeline(name, array, result)));
			return AddRef(pipelineHash_, new FMEOPipeline(this, pipeline));
		}

		public unsafe IFMEOSpatialIndex CreateSpatialIndex(string fileName, string accessMode, System.Collections.Specialized.StringCollection directives)
		{
			IFMESpatialIndex *index = null;
			IFMESpatialIndex **result = &index;
			// Three nested conversions: the directives array, then fileName and accessMode as
			// temporary char* values. accessMode is freed first, then fileName, and the status is
			// checked once the outermost call finishes.
			UseStringArray(directives, array => UseString(fileName, name => UseString(accessMode, mode => fmeSession_->createSpatialIndex(name, mode, array, result))));
			return AddRef(spatialIndexHash_, new FMEOSpatialIndex(this, index));
		}

		public unsafe IFMEORectangle CreateRectangle(double minX, double minY, double maxX, double maxY)
		{
			// The four coordinates go to the native call in the order minX, minY, maxX, maxY; they
			// are not compared with each other here.
			return AddRef(rectangleHash_, new FMEORectangle(this, fmeSession_->createRectangle(minX, minY, maxX, maxY)));
		}

		public unsafe IFMEORectangleVector CreateRectangleVector()
		{
			return AddRef(rectangleVectorHash_, new FMEORectangleVector(this, fmeSession_->createRectangleVector()));
		}

		public unsafe IFMEOWorkspaceRunner CreateWorkspaceRunner()
		{
			return AddRef(workspaceRunnerHash_, new FMEOWorkspaceRunner(this, fmeSession_->createWorkspaceRunner(), true));
		}

		public unsafe IFMEOPersistentCache CreatePersistentCache(System.Collections.Specialized.StringCollection directives)
		{
			IFMEPersistentCache *cache = null;
			IFMEPersistentCache **result = &cache;
			UseStringArray(directives, array => fmeSession_->createPersistentCache(array, result));
			// This wrapper goes into fmePersistentCache_ rather than a table, and a second call
			// replaces the stored wrapper with the new one.
			return fmePersistentCache_ = new FMEOPersistentCache(this, cache);
		}

		protected void Dispose(bool disposing)
		{
			// The native session is released here only through an explicit Dispose call, which
			// passes true.
			if (disposing)
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// GC was ssp'ed here when the user explicity called Dispose()
			System.GC.SuppressFinalize(this);
		}
	}
	#endregion // FMEOSession.cs

	#region FMEOAggregate.cs
	internal sealed partial class FMEOAggregate : IFMEOAggregate
	{
		private FMEOSession dotNetSession_ = null;
		private unsafe IFMEAggregate *fmeAggregate_;
		// Contains the .Net objects corresponding to the FME Object Iterators
		// returned by GetIterator()
		private System.Collections.Hashtable iterators_;
		// Indicates whether the native IFMEAggregate object should be deleted
		// in the Dispose() method.
		private bool ownsNative_ = false;

		/// <summary>
		/// After the null and Version checks, the visitor's VisitAggregate receives this object.
		/// Example: a visitor reporting Version 2 gets "Incorrect visitor version for
		/// IFMEOGeometryVisitor. Version 1 expected. Version 2 received".
		/// </summary>
		public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
		{
			if (visitor == null) {
				throw new FMEOException("AcceptGeometryVisitor(): The supplied "+
						 "IFMEOGeometryVisitor was NULL.");
			}
			else if (visitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOGeometryVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}

			visitor.VisitAggregate(this);
		}

		/// <summary>
		/// Registers with the session's geometry tools at once, creating those tools if this is
		/// their first use; DisposeNative undoes the registration. ownsNative decides whether
		/// disposing destroys the native aggregate.
		/// </summary>
		internal unsafe FMEOAggregate(FMEOSession session, IFMEAggregate *fmeAggregate,
									  bool ownsNative)
		{
			dotNetSession_ = session;
			fmeAggregate_ = fmeAggregate;
			ownsNative_ = ownsNative;
			iterators_ = new System.Collections.Hashtable(5, 1.0f);
			//Register with the session recording the association
			((FMEOGeometryTools)session.GeometryTools()).AddAggregateReference(this);
		}

		internal unsafe IFMEAggregate *NativeFMEAggregate
		{
			get
			{
				return fmeAggregate_;
			}
		}

		/// <summary>
		/// Changing this before Dispose changes whether DisposeNative destroys the native
		/// aggregate.
		/// </summary>
		internal bool OwnsNative
		{
			set
			{
				ownsNative_ = value;
			}
			get
			{
				return ownsNative_;
			}
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// GC was ssp'ed here when the user explicity called Dispose()
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unregisters first, then passes the ownership flag to DestroyNative, then clears the
		/// pointer.
		/// </summary>
		private unsafe void DisposeNative()
		{
			((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveAggregateReference(this);
			DestroyNative(ownsNative_);
			fmeAggregate_ = null;
		}

		/// <summary>
		/// AppendPart, GetPartAt, RemoveLastPart and NoOfParts delegate to AppendGeometry, PartAt,
		/// LastPartRemoved and PartCount, typed as IFMEOGeometry.
		/// </summary>
		public void AppendPart(IFMEOGeometry geometry) { AppendGeometry(geometry); }
		public unsafe int GetGeometryDefinitionReference() { return fmeAggregate_->getGeometryDefinitionReference(); }

		public unsafe FMEOCoord3D GetGeometryInstanceLocalOrigin()
		{
			double x, y, z;
			// The origin is read through three out-pointers into locals and packed into a new
			// FMEOCoord3D on every call.
			fmeAggregate_->getLocalOrigin(&x, &y, &z);
			return new FMEOCoord3D(x, y, z);
		}

		public unsafe double[,] GetGeometryInstanceMatrix()
		{
			int columns;
			// getMatrixSize returns the total element count and writes the column count, and the
			// row count is their quotient. Example: a size of 16 with 4 columns gives a 4x4 array,
			// and 12 with 4 gives 3x4. columns must not be zero.
			double[,] matrix = new double[fmeAggregate_->getMatrixSize(&columns) / columns, columns];
			// Pinning a two-dimensional array gives a pointer to its first element, and C# stores
			// such arrays row by row, so getMatrix fills it in row-major order.
			fixed (double* values = matrix) { fmeAggregate_->getMatrix(values); }
			return matrix;
		}

		/// <summary>
		/// The iterator wrapper records this aggregate as its parent; NativeIterator supplies the
		/// native iterator it wraps.
		/// </summary>
		public unsafe IFMEOGeometryIterator GetIterator() { return new FMEOGeometryIterator(dotNetSession_, this, NativeIterator); }
		public unsafe bool GetMultipleGeometryFlag() { return fmeAggregate_->getMultipleGeometryFlag(); }
		public IFMEOGeometry GetPartAt(uint index) { return PartAt<IFMEOGeometry>(index); }
		public unsafe bool HasGeometryInstance(bool recursive) { return fmeAggregate_->hasGeometryInstance(recursive); }
		public unsafe bool IsAMulti { get { return fmeAggregate_->isAMulti(); } }
		public unsafe bool IsSimpleAggregate { get { return fmeAggregate_->isSimpleAggregate(); } }
		public int NoOfParts { get { return PartCount; } }
		public IFMEOGeometry RemoveLastPart() { return LastPartRemoved<IFMEOGeometry>(); }
		public unsafe void SetGeometryDefinitionReference(int gdReference) { fmeAggregate_->setGeometryDefinitionReference(gdReference); }
		public unsafe void SetGeometryInstanceLocalOrigin(double x, double y, double z) { fmeAggregate_->setLocalOrigin(x, y, z); }

		public unsafe void SetGeometryInstanceMatrix(double[,] matrix)
		{
			// The matrix is checked through Need before it is pinned, then passed in row-major
			// order with its row and column counts from GetLength(0) and GetLength(1).
			fixed (double* values = FMEOGeometryTools.Need(matrix, "SetGeometryInstanceMatrix")) { fmeAggregate_->setMatrix(values, matrix.GetLength(0), matrix.GetLength(1)); }
		}

		public unsafe void SetMultipleGeometryFlag(bool isMultipleGeometry) { fmeAggregate_->setMultipleGeometryFlag(isMultipleGeometry); }
	}

	internal sealed partial class FMEOAggregate : FMEOGeometryBase
	{
		internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeAggregate_; } }
		internal override FMEOSession Session { get { return dotNetSession_; } }
	}
	#endregion // FMEOAggregate.cs

	#region FMEOCoord2D.cs
	// Coordinate object
	public sealed class FMEOCoord2D
	{
		private double x;
		private double y;

		public FMEOCoord2D(double xValue, double yValue)
		{
			x = xValue;
			y = yValue;
		}

  		/// <summary>
  		/// Both coordinates start as FMEOUtilities.NotANumber, which marks them unset until they
  		/// are assigned.
  		/// </summary>
  		public FMEOCoord2D()
  		{
			x = FMEOUtilities.NotANumber;
			y = FMEOUtilities.NotANumber;
		}

		public double X
		{
			set
			{
				x = value;
			}
			get
			{
				return x;
			}
			
		}

		public double Y
		{
			set
			{
				y = value;
			}
			get
			{
				return y;
			}
		}
	}
	#endregion // FMEOCoord2D.cs

	#region FMEOPoint.cs
	internal sealed partial class FMEOPoint : IFMEOPoint
	{
		private FMEOSession dotNetSession_ = null;
		private unsafe IFMEPoint *fmePoint_;
		// Indicates whether the native IFMEPoint object should be deleted
		// in the Dispose() method.
		private bool ownsNative_ = false;

		/// <summary>
		/// Same checks and message as the other geometry visitors, then dispatches to VisitPoint.
		/// </summary>
		public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
		{
			if (visitor == null) {
				throw new FMEOException("AcceptGeometryVisitor() was supplied "+
							 "with a NULL IFMEOGeometryVisitor.");
			}
			else if (visitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOGeometryVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}

			visitor.VisitPoint(this);
		}

		/// <summary>
		/// Registers with the shared geometry tools, as the other wrappers with an ownership flag
		/// do. ownsNative controls destruction on Dispose.
		/// </summary>
		internal unsafe FMEOPoint(FMEOSession session, IFMEPoint *fmePoint,
								  bool ownsNative)
		{
			dotNetSession_ = session;
			fmePoint_ = fmePoint;
			ownsNative_ = ownsNative;
			//Register with the session recording the association
			((FMEOGeometryTools)session.GeometryTools()).AddPointReference(this);
		}

		internal unsafe IFMEPoint *NativeFMEPoint
		{
			get
			{
				return fmePoint_;
			}
		}

		internal bool OwnsNative
		{
			set
			{
				ownsNative_ = value;
			}
			get
			{
				return ownsNative_;
			}
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// GC was ssp'ed here when the user explicity called Dispose()
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unregisters, hands the ownership flag to DestroyNative, then clears the pointer.
		/// </summary>
		private unsafe void DisposeNative()
		{
			((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemovePointReference(this);
			DestroyNative(ownsNative_);
			fmePoint_ = null;
		}

		/// <summary>
		/// Each property reads or writes the native point directly; nothing is cached on the .NET
		/// side.
		/// </summary>
		public unsafe double X { get { return fmePoint_->getX(); } set { fmePoint_->setX(value); } }
		public unsafe double Y { get { return fmePoint_->getY(); } set { fmePoint_->setY(value); } }
		public unsafe double Z { get { return fmePoint_->getZ(); } set { fmePoint_->setZ(value); } }
	}

	internal sealed partial class FMEOPoint : FMEOGeometryBase
	{
		internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmePoint_; } }
		internal override FMEOSession Session { get { return dotNetSession_; } }
	}
	#endregion // FMEOPoint.cs

	#region FMEOGeometryIterator.cs
	internal sealed partial class FMEOGeometryIterator : IFMEOGeometryIterator
	{
		private FMEOSession dotNetSession_ = null;
		/// <summary>
		/// Holds the aggregate being walked, so the parent wrapper stays reachable while the
		/// iterator is in use.
		/// </summary>
		private FMEOAggregate parentAggregate_ = null;
		private unsafe IFMEGeometryIterator *fmeGeometryIterator_;

		internal unsafe FMEOGeometryIterator(FMEOSession session,
										   FMEOAggregate parentAggregate,
			                               IFMEGeometryIterator *fmeGeometryIterator)
		{
			dotNetSession_ = session;
			parentAggregate_ = parentAggregate;
			fmeGeometryIterator_ = fmeGeometryIterator;
		}

		internal FMEOAggregate ParentAggregate
		{
			get
			{
				return parentAggregate_;
			}
		}
		
		internal unsafe IFMEGeometryIterator *NativeFMEGeometryIterator
		{
			get
			{
				return fmeGeometryIterator_;
			}
		}
		
		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// GC was ssp'ed here when the user explicity called Dispose()
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The native iterator is destroyed whenever it is set, regardless of any ownership flag.
		/// The cleared pointer makes a repeated Dispose do nothing.
		/// </summary>
		private unsafe void DisposeNative()
		{
			if (fmeGeometryIterator_ != null)
			{
				fmeGeometryIterator_->destroy();
			}
			fmeGeometryIterator_ = null;
		}

		/// <summary>
		/// GetPart wraps the current native part through FMEOGeometryTools.Part with this session.
		/// Next advances and returns the native result, and Reset rewinds.
		/// </summary>
		public unsafe IFMEOGeometry GetPart() { return FMEOGeometryTools.Part<IFMEOGeometry>(dotNetSession_, fmeGeometryIterator_->getPart()); }
		public unsafe bool Next() { return fmeGeometryIterator_->next(); }
		public unsafe void Reset() { fmeGeometryIterator_->reset(); }
	}
	#endregion // FMEOGeometryIterator.cs

	#region FMEOAppearance.cs
	internal sealed partial class FMEOAppearance : IFMEOAppearance
	{
		private FMEOSession dotNetSession_ = null;
		private unsafe IFMEAppearance *fmeAppearance_;
		// Indicates whether the native IFMEAppearance object should be deleted
		// in the Dispose() method.
		private bool ownsNative_ = false;

		/// <summary>
		/// Registers with the shared geometry tools like the geometry wrappers; ownsNative decides
		/// whether DisposeNative destroys the native appearance.
		/// </summary>
		internal unsafe FMEOAppearance(FMEOSession session,
		                               IFMEAppearance *fmeAppearance,
									   bool ownsNative)
		{
			dotNetSession_ = session;
			fmeAppearance_ = fmeAppearance;
			ownsNative_ = ownsNative;
			//Register with the session recording the association
			((FMEOGeometryTools)session.GeometryTools()).AddAppearanceReference(this);
		}

		internal unsafe IFMEAppearance *NativeFMEAppearance
		{
			get
			{
				return fmeAppearance_;
			}
		}
		
		internal bool OwnsNative
		{
			set
			{
				ownsNative_ = value;
			}
			get
			{
				return ownsNative_;
			}
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// GC was ssp'ed here when the user explicity called Dispose()
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The appearance's values as the native appearance numbers them; the mapper references
		/// follow Mapper, one for each FMEOMapperType.
		/// </summary>
		private enum Field { Alpha, Shininess, TextureReference, ColorAmbient, ColorDiffuse, ColorEmissive, ColorSpecular, Mapper = 16 }

		/// <summary>
		/// Every value accessor goes through Has, Get or Set with a Field number. Example:
		/// Field.ColorDiffuse is 4, and the mapper reference for an FMEOMapperType whose value is 2
		/// uses Field.Mapper + 2, which is 18.
		/// </summary>
		public bool HasAlpha() { return Has(Field.Alpha); }
		/// <summary>
		/// Scalars are read as a one-element array, and its first value is returned.
		/// </summary>
		public double GetAlpha() { return Get(Field.Alpha, 1)[0]; }
		public void SetAlpha(double newAlpha) { Set(Field.Alpha, newAlpha); }
		public bool HasShininess() { return Has(Field.Shininess); }
		public double GetShininess() { return Get(Field.Shininess, 1)[0]; }
		public void SetShininess(double newShininess) { Set(Field.Shininess, newShininess); }
		public bool HasTextureReference() { return Has(Field.TextureReference); }
		/// <summary>
		/// The stored double is cast to uint on read, and the uint is widened to double on write.
		/// </summary>
		public uint GetTextureReference() { return (uint)Get(Field.TextureReference, 1)[0]; }
		public void SetTextureReference(uint newTextureReference) { Set(Field.TextureReference, newTextureReference); }
		public unsafe void RemoveTextureReference() { fmeAppearance_->removeValue((int)Field.TextureReference); }
		public bool HasColorAmbient() { return Has(Field.ColorAmbient); }
		public bool HasColorDiffuse() { return Has(Field.ColorDiffuse); }
		public bool HasColorEmissive() { return Has(Field.ColorEmissive); }
		public bool HasColorSpecular() { return Has(Field.ColorSpecular); }
		/// <summary>
		/// Ambient, diffuse and specular fall back to white, {1, 1, 1}, through ColorOrWhite when
		/// unset. Emissive is read directly through Get and has no such fallback.
		/// </summary>
		public double[] GetColorAmbient() { return ColorOrWhite(Field.ColorAmbient); }
		public double[] GetColorDiffuse() { return ColorOrWhite(Field.ColorDiffuse); }
		public double[] GetColorEmissive() { return Get(Field.ColorEmissive, 3); }
		public double[] GetColorSpecular() { return ColorOrWhite(Field.ColorSpecular); }
		/// <summary>
		/// Each colour is written as three values, in red, green, blue order.
		/// </summary>
		public void SetColorAmbient(double red, double green, double blue) { Set(Field.ColorAmbient, red, green, blue); }
		public void SetColorDiffuse(double red, double green, double blue) { Set(Field.ColorDiffuse, red, green, blue); }
		public void SetColorEmissive(double red, double green, double blue) { Set(Field.ColorEmissive, red, green, blue); }
		public void SetColorSpecular(double red, double green, double blue) { Set(Field.ColorSpecular, red, green, blue); }
		public bool HasMapperReference(FMEOMapperType mapperType) { return Has(Field.Mapper + (int)mapperType); }
		public uint GetMapperReference(FMEOMapperType mapperType) { return (uint)Get(Field.Mapper + (int)mapperType, 1)[0]; }
		public void SetMapperReference(FMEOMapperType mapperType, uint newMapperReference) { Set(Field.Mapper + (int)mapperType, newMapperReference); }
		/// <summary>
		/// The mapper field number is computed as in GetMapperReference, then cast to int for the
		/// native call.
		/// </summary>
		public unsafe void RemoveMapperReference(FMEOMapperType mapperType) { fmeAppearance_->removeValue((int)(Field.Mapper + (int)mapperType)); }
		public unsafe bool HasName() { return fmeAppearance_->hasName(); }

		/// <summary>
		/// The stand-in keeps the name as a string, so the encoding does not change it.
		/// </summary>
		public unsafe string GetName(string encoding) { return dotNetSession_.TakeString(fmeAppearance_->getName()); }
		/// <summary>
		/// newName crosses as a temporary ANSI char* that is freed after setName returns; the
		/// encoding argument is not passed on.
		/// </summary>
		public unsafe void SetName(string newName, string encoding) { dotNetSession_.UseText(newName, name => fmeAppearance_->setName(name)); }

		private unsafe bool Has(Field field)
		{
			// The native appearance is queried by field number, and (int)field gives that number
			// as the enum defines it.
			return fmeAppearance_->hasValue((int)field);
		}

		/// <summary>
		/// A value that is not set reads as zeros.
		/// </summary>
		private unsafe double[] Get(Field field, int count)
		{
			// count sets how many doubles getValue may write: 1 for scalars and 3 for colours.
			double[] values = new double[count];
			fixed (double* into = values)
			{
				fmeAppearance_->getValue((int)field, into, count);
			}
			return values;
		}

		private double[] ColorOrWhite(Field field)
		{
			// A colour reads as white only when Has reports it unset; otherwise its three stored
			// components are returned.
			return Has(field) ? Get(field, 3) : new double[] { 1, 1, 1 };
		}

		private unsafe void Set(Field field, params double[] values)
		{
			// The params array is pinned and passed with its length, so Set(Field.Alpha, 0.5)
			// sends one value and a colour sends three.
			fixed (double* from = values)
			{
				fmeAppearance_->setValue((int)field, from, values.Length);
			}
		}

		private unsafe void DisposeNative()
		{
			((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveAppearanceReference(this);
			// Unlike the geometry wrappers, the appearance destroys its native object itself, and
			// only when it owns it. The pointer is cleared either way.
			if (fmeAppearance_ != null && ownsNative_)
			{
				fmeAppearance_->destroy();
			}
			fmeAppearance_ = null;
		}
	}
	#endregion // FMEOAppearance.cs

	#region FMEOArc.cs
	internal sealed partial class FMEOArc : IFMEOArc
	{
		private FMEOSession dotNetSession_ = null;
		private unsafe IFMEArc *fmeArc_;
		// Indicates whether the native IFMEArc object should be deleted in the Dispose() method.
		private bool ownsNative_ = false;
		
		/// <summary>
		/// The arc answers geometry, curve and segment visitors. Each of the three methods checks
		/// its visitor the same way and then calls that visitor's VisitArc.
		/// </summary>
		public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
		{
			if (visitor == null) {
				throw new FMEOException("AcceptGeometryVisitor(): The supplied "+
						 "IFMEOGeometryVisitor was NULL.");
			}
			else if (visitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOGeometryVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}

			visitor.VisitArc(this);
		}

		public void AcceptCurveVisitor(IFMEOCurveVisitor visitor)
		{
			if (visitor == null) {
				throw new FMEOException("AcceptCurveVisitor(): The supplied "+
						 "IFMEOCurveVisitor was NULL.");
			}
			else if (visitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOCurveVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}

			visitor.VisitArc(this);
		}

		public void AcceptSegmentVisitor(IFMEOSegmentVisitor visitor)
		{
			if (visitor == null) {
				throw new FMEOException("AcceptSegmentVisitor(): The supplied "+
						 "IFMEOSegmentVisitor was NULL.");
			}
			else if (visitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOSegmentVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}

			visitor.VisitArc(this);
		}

		/// <summary>
		/// Registers with the shared geometry tools; ownsNative decides whether disposing destroys
		/// the native arc.
		/// </summary>
		internal unsafe FMEOArc(FMEOSession session, IFMEArc *fmeArc, bool ownsNative)
		{
			dotNetSession_ = session;
			fmeArc_ = fmeArc;
			ownsNative_ = ownsNative;
			//Register with the session recording the association
			((FMEOGeometryTools)session.GeometryTools()).AddArcReference(this);
		}

		internal unsafe IFMEArc *NativeFMEArc
		{
			get
			{
				return fmeArc_;
			}
		}
		
		internal bool OwnsNative
		{
			set
			{
				ownsNative_ = value;
			}
			get
			{
				return ownsNative_;
			}
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// GC was ssp'ed here when the user explicity called Dispose()
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unregisters, hands the ownership flag to DestroyNative, then clears the pointer.
		/// </summary>
		private unsafe void DisposeNative()
		{
			((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveArcReference(this);
			DestroyNative(ownsNative_);
			fmeArc_ = null;
		}

		/// <summary>
		/// BisectArc and the point getters build new wrappers through Made from what the native
		/// call returns.
		/// </summary>
		public unsafe IFMEOPath BisectArc() { return Made<IFMEOPath>(r => fmeArc_->bisect(r)); }
		public unsafe double Bulge { get { return fmeArc_->getBulge(); } }

		/// <summary>
		/// The getter hands out a new point; the setter moves the centre and keeps radii and angles.
		/// </summary>
		public unsafe IFMEOPoint CenterPoint
		{
			get { return Made<IFMEOPoint>(r => fmeArc_->centerPoint(r)); }
			// The centre setter does not check a status, while the mid point setter below checks
			// one and throws on failure.
			set { fmeArc_->setCenterPoint(NativePoint(value, "CenterPoint")); }
		}

		/// <summary>
		/// Setting the mid point makes the arc the circular one through start, mid and end points.
		/// </summary>
		public unsafe IFMEOPoint MidPoint
		{
			get { return Made<IFMEOPoint>(r => fmeArc_->midPoint(r)); }
			set { dotNetSession_.CheckStatus(fmeArc_->setMidPoint(NativePoint(value, "MidPoint"))); }
		}

		/// <summary>
		/// Each conversion passes its FMEOArcType value as an int and throws FMEOException on a
		/// nonzero status.
		/// </summary>
		public unsafe void ConvertToArcBy3Points() { dotNetSession_.CheckStatus(fmeArc_->convertTo((int)FMEOArcType.ArcBy3Points)); }
		public unsafe void ConvertToArcByBulge() { dotNetSession_.CheckStatus(fmeArc_->convertTo((int)FMEOArcType.ArcByBulge)); }
		public unsafe void ConvertToArcByCenterPoint() { dotNetSession_.CheckStatus(fmeArc_->convertTo((int)FMEOArcType.ArcByCenterPoint)); }
		/// <summary>
		/// The default variants pass a null measure name, which reaches native code as a null
		/// char*. The two-point variants pass null for the mid value pointer.
		/// </summary>
		public unsafe void GetDefaultMeasureValues(double* startPointValue, double* endPointValue) { GetNamedMeasureValuesAs3Points(null, startPointValue, null, endPointValue); }
		public unsafe void GetDefaultMeasureValuesAs3Points(double* startPointValue, double* midPointValue, double* endPointValue) { GetNamedMeasureValuesAs3Points(null, startPointValue, midPointValue, endPointValue); }
		public unsafe void GetNamedMeasureValues(string measureName, double* startPointValue, double* endPointValue) { GetNamedMeasureValuesAs3Points(measureName, startPointValue, null, endPointValue); }

		public unsafe void GetNamedMeasureValuesAs3Points(string measureName, double* startPointValue, double* midPointValue, double* endPointValue)
		{
			// UseString returns the native status, which is checked after the temporary name has
			// been freed.
			dotNetSession_.CheckStatus(dotNetSession_.UseString(measureName, n => fmeArc_->getMeasure(n, startPointValue, midPointValue, endPointValue)));
		}

		public unsafe void GetPropertiesAs3Points(IFMEOPoint startPoint, IFMEOPoint midPoint, IFMEOPoint endPoint)
		{
			// Each of the three points is converted through NativePoint with this member's name,
			// then the native call fills all of them.
			fmeArc_->getPropertiesAs3Points(NativePoint(startPoint, "GetPropertiesAs3Points"), NativePoint(midPoint, "GetPropertiesAs3Points"), NativePoint(endPoint, "GetPropertiesAs3Points"));
		}

		public unsafe void GetPropertiesAsBulge(IFMEOPoint startPoint, IFMEOPoint endPoint, double* bulge)
		{
			// Assembled from the start and end points plus the Bulge property rather than from a
			// single native call; each point is checked through Need first.
			GetStartPoint(FMEOGeometryTools.Need(startPoint, "GetPropertiesAsBulge"));
			GetEndPoint(FMEOGeometryTools.Need(endPoint, "GetPropertiesAsBulge"));
			*bulge = Bulge;
		}

		public unsafe void GetPropertiesAsCentered(IFMEOPoint centerPoint, double* rotation, double* primaryRadius, double* secondaryRadius, double* startAngle, double* sweepAngle)
		{
			fmeArc_->getPropertiesAsCentered(NativePoint(centerPoint, "GetPropertiesAsCentered"), rotation, primaryRadius, secondaryRadius, startAngle, sweepAngle);
		}

		public unsafe void GetPropertiesAsCenteredWithEnds(IFMEOPoint centerPoint, double* rotation, double* primaryRadius, double* secondaryRadius, double* startAngle, double* sweepAngle, IFMEOPoint startPoint, IFMEOPoint endPoint)
		{
			// Runs the centred query first, then fills the start point and the end point, in that
			// order.
			GetPropertiesAsCentered(FMEOGeometryTools.Need(centerPoint, "GetPropertiesAsCenteredWithEnds"), rotation, primaryRadius, secondaryRadius, startAngle, sweepAngle);
			GetStartPoint(FMEOGeometryTools.Need(startPoint, "GetPropertiesAsCenteredWithEnds"));
			GetEndPoint(FMEOGeometryTools.Need(endPoint, "GetPropertiesAsCenteredWithEnds"));
		}

		public unsafe bool HasExplicitEndpoints() { return fmeArc_->hasExplicitEndpoints(); }
		public unsafe bool IsCW() { return fmeArc_->isCW(); }
		public unsafe bool IsCircular() { return fmeArc_->isCircular(); }
		public unsafe FMEOArcType OptimalArcTypeRetrieval { get { return (FMEOArcType)fmeArc_->getOptimalArcType(); } }
		public unsafe double PrimaryRadius { get { return fmeArc_->getPrimaryRadius(); } }
		public unsafe double Rotation { get { return fmeArc_->getRotation(); } }
		public unsafe double SecondaryRadius { get { return fmeArc_->getSecondaryRadius(); } }
		public void SetDefaultMeasure(double startPointValue, double endPointValue) { SetNamedMeasure(null, startPointValue, endPointValue); }
		public void SetDefaultMeasureAs3Points(double startPointValue, double midPointValue, double endPointValue) { SetNamedMeasureAs3Points(null, startPointValue, midPointValue, endPointValue); }

		/// <summary>
		/// The mid point takes the mean of the two values.
		/// </summary>
		public void SetNamedMeasure(string measureName, double startPointValue, double endPointValue)
		{
			// Example: a start of 10 and an end of 20 give a mid value of 15, and all three values
			// go to SetNamedMeasureAs3Points.
			SetNamedMeasureAs3Points(measureName, startPointValue, (startPointValue + endPointValue) / 2, endPointValue);
		}

		public unsafe void SetNamedMeasureAs3Points(string measureName, double startPointValue, double midPointValue, double endPointValue)
		{
			// No status is checked here; the name is freed after setMeasure returns.
			dotNetSession_.UseText(measureName, n => fmeArc_->setMeasure(n, startPointValue, midPointValue, endPointValue));
		}

		public unsafe void SetPrimaryRadius(double primaryRadius) { fmeArc_->setPrimaryRadius(primaryRadius); }
		public unsafe void SetRotation(double rotation) { fmeArc_->setRotation(rotation); }
		public unsafe void SetSecondaryRadius(double secondaryRadius) { fmeArc_->setSecondaryRadius(secondaryRadius); }
		public unsafe void SetSweepAngle(double sweepAngle) { fmeArc_->setSweepAngle(sweepAngle); }

		public unsafe double StartAngle
		{
			get { return fmeArc_->getStartAngle(); }
			set { fmeArc_->setStartAngle(value); }
		}

		public unsafe double SweepAngle { get { return fmeArc_->getSweepAngle(); } }
	}

	internal sealed partial class FMEOArc : FMEOCurveBase
	{
		internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeArc_; } }
		internal override FMEOSession Session { get { return dotNetSession_; } }
	}
	#endregion // FMEOArc.cs

	#region FMEOLine.cs
	internal sealed partial class FMEOLine : IFMEOLine
	{
		private FMEOSession dotNetSession_ = null;
		private unsafe IFMELine *fmeLine_;
		// Indicates whether the native IFMELine object should be deleted in the Dispose() method.
		private bool ownsNative_ = false;
		
		/// <summary>
		/// Geometry, curve and segment visitors each pass the same checks and then call VisitLine.
		/// </summary>
		public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
		{
			if (visitor == null) {
				throw new FMEOException("AcceptGeometryVisitor(): The supplied "+
						 "IFMEOGeometryVisitor was NULL.");
			}
			else if (visitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOGeometryVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}

			visitor.VisitLine(this);
		}

		public void AcceptCurveVisitor(IFMEOCurveVisitor visitor)
		{
			if (visitor == null) {
				throw new FMEOException("AcceptCurveVisitor(): The supplied "+
						 "IFMEOCurveVisitor was NULL.");
			}
			else if (visitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOCurveVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}

			visitor.VisitLine(this);
		}

		public void AcceptSegmentVisitor(IFMEOSegmentVisitor visitor)
		{
			if (visitor == null) {
				throw new FMEOException("AcceptSegmentVisitor(): The supplied "+
						 "IFMEOSegmentVisitor was NULL.");
			}
			else if (visitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOSegmentVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}

			visitor.VisitLine(this);
		}

		/// <summary>
		/// Registers with the shared geometry tools; ownsNative decides whether disposing destroys
		/// the native line.
		/// </summary>
		internal unsafe FMEOLine(FMEOSession session, IFMELine *fmeLine, bool ownsNative)
		{
			dotNetSession_ = session;
			fmeLine_ = fmeLine;
			ownsNative_ = ownsNative;
			//Register with the session recording the association
			((FMEOGeometryTools)session.GeometryTools()).AddLineReference(this);
		}

		internal unsafe IFMELine *NativeFMELine
		{
			get
			{
				return fmeLine_;
			}
		}
		
		internal bool OwnsNative
		{
			set
			{
				ownsNative_ = value;
			}
			get
			{
				return ownsNative_;
			}
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// GC was ssp'ed here when the user explicity called Dispose()
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unregisters, hands the ownership flag to DestroyNative, then clears the pointer.
		/// </summary>
		private unsafe void DisposeNative()
		{
			((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveLineReference(this);
			DestroyNative(ownsNative_);
			fmeLine_ = null;
		}

		/// <summary>
		/// The native point count is cast to int.
		/// </summary>
		public unsafe int NoOfPoints { get { return (int)fmeLine_->numPoints(); } }

		public unsafe void AppendLine(IFMEOLine line)
		{
			// The argument goes through NativeArg with the member name, and the result is cast to
			// the native line type.
			fmeLine_->appendLine((IFMELine*)FMEOGeometryTools.NativeArg(line, "AppendLine"));
		}

		public unsafe void AppendPoint(IFMEOPoint point) { fmeLine_->appendPoint(NativePoint(point, "AppendPoint")); }
		public void AppendPoint2D(FMEOCoord2D pointCoords) { AppendPointXY(FMEOGeometryTools.Need(pointCoords, "AppendPoint2D").X, pointCoords.Y); }
		public void AppendPoint3D(FMEOCoord3D pointCoords) { AppendPointXYZ(FMEOGeometryTools.Need(pointCoords, "AppendPoint3D").X, pointCoords.Y, pointCoords.Z); }
		/// <summary>
		/// A single point is sent as arrays of length one by taking the addresses of the
		/// parameters; a null z pointer marks the point as 2D.
		/// </summary>
		public unsafe void AppendPointXY(double x, double y) { fmeLine_->appendPoints(1, &x, &y, null); }
		public unsafe void AppendPointXYZ(double x, double y, double z) { fmeLine_->appendPoints(1, &x, &y, &z); }

		public void AppendPoints2D(uint numOfPoints, FMEOCoord2D[] points)
		{
			// Loops numOfPoints times, so points must hold at least that many entries; each one
			// passes the Need check in AppendPoint2D.
			for (uint i = 0; i < numOfPoints; i++) AppendPoint2D(points[i]);
		}

		public void AppendPoints3D(uint numOfPoints, FMEOCoord3D[] points)
		{
			for (uint i = 0; i < numOfPoints; i++) AppendPoint3D(points[i]);
		}

		public unsafe void AppendPointsXY(uint numOfPoints, double[] x, double[] y)
		{
			// Pinning a null or empty array gives a null pointer. Each array must hold at least
			// numOfPoints values, since only the count crosses to native code.
			fixed (double* px = x, py = y) fmeLine_->appendPoints(numOfPoints, px, py, null);
		}

		public unsafe void AppendPointsXYZ(uint numOfPoints, double[] x, double[] y, double[] z)
		{
			fixed (double* px = x, py = y, pz = z) fmeLine_->appendPoints(numOfPoints, px, py, pz);
		}

		/// <summary>
		/// measureValues takes one value for each point.
		/// </summary>
		public unsafe void GetNamedMeasureValues(string measureName, double[] measureValues)
		{
			// measureValues is pinned inside the lambda, so its pointer is valid only during
			// getMeasure. The status is checked after the name is freed. GetDefaultMeasureValues
			// reaches this with a null name.
			dotNetSession_.CheckStatus(dotNetSession_.UseString(measureName, n => { fixed (double* values = measureValues) return fmeLine_->getMeasure(n, values); }));
		}

		public unsafe void SetNamedMeasure(string measureName, double[] measureValues)
		{
			// The count sent is measureValues.Length, so the array must not be null. No status is
			// checked here.
			dotNetSession_.UseText(measureName, n => { fixed (double* values = measureValues) fmeLine_->setMeasure(n, (uint)measureValues.Length, values); });
		}

		public void GetDefaultMeasureValues(double[] measureValues) { GetNamedMeasureValues(null, measureValues); }
		public void SetDefaultMeasure(double[] measureValues) { SetNamedMeasure(null, measureValues); }

		/// <summary>
		/// Both point variants convert the point through NativePoint and throw FMEOException on a
		/// nonzero status.
		/// </summary>
		public unsafe void GetPointAt(uint index, IFMEOPoint point) { dotNetSession_.CheckStatus(fmeLine_->getPoint(index, NativePoint(point, "GetPointAt"))); }
		public unsafe void SetPointAt(uint index, IFMEOPoint point) { dotNetSession_.CheckStatus(fmeLine_->setPoint(index, NativePoint(point, "SetPointAt"))); }

		public unsafe void GetPointAt2D(uint index, FMEOCoord2D coords)
		{
			double x, y;
			// Coordinates are read into locals first; coords is checked through Need and filled
			// only after the native read has succeeded.
			GetPointAtXY(index, &x, &y);
			(FMEOGeometryTools.Need(coords, "GetPointAt2D").X, coords.Y) = (x, y);
		}

		public unsafe void GetPointAt3D(uint index, FMEOCoord3D coords)
		{
			double x, y, z;
			GetPointAtXYZ(index, &x, &y, &z);
			(FMEOGeometryTools.Need(coords, "GetPointAt3D").X, coords.Y, coords.Z) = (x, y, z);
		}

		public void SetPointAt2D(uint index, FMEOCoord2D coords) { SetPointAtXY(index, FMEOGeometryTools.Need(coords, "SetPointAt2D").X, coords.Y); }
		public void SetPointAt3D(uint index, FMEOCoord3D coords) { SetPointAtXYZ(index, FMEOGeometryTools.Need(coords, "SetPointAt3D").X, coords.Y, coords.Z); }
		public unsafe void GetPointAtXY(uint index, double* x, double* y) { dotNetSession_.CheckStatus(fmeLine_->getPointAt(index, x, y, null)); }
		public unsafe void GetPointAtXYZ(uint index, double* x, double* y, double* z) { dotNetSession_.CheckStatus(fmeLine_->getPointAt(index, x, y, z)); }
		/// <summary>
		/// The 2D and 3D writers differ only in passing z as 0 with false, or the given z with
		/// true.
		/// </summary>
		public unsafe void SetPointAtXY(uint index, double x, double y) { dotNetSession_.CheckStatus(fmeLine_->setPointAt(index, x, y, 0, false)); }
		public unsafe void SetPointAtXYZ(uint index, double x, double y, double z) { dotNetSession_.CheckStatus(fmeLine_->setPointAt(index, x, y, z, true)); }
		/// <summary>
		/// The removed point comes back as a new wrapper built through Made.
		/// </summary>
		public unsafe IFMEOPoint RemovePointAt(uint index) { return Made<IFMEOPoint>(r => fmeLine_->removePointAt(index, r)); }

		public unsafe void GetPointsXY(double[] x, double[] y)
		{
			// The caller sizes the arrays; a 2D read passes a null z pointer.
			fixed (double* px = x, py = y) fmeLine_->getPoints(px, py, null);
		}

		public unsafe void GetPointsXYZ(double[] x, double[] y, double[] z)
		{
			fixed (double* px = x, py = y, pz = z) fmeLine_->getPoints(px, py, pz);
		}

		public unsafe void Reset() { fmeLine_->reset(); }

		/// <summary>
		/// The line takes the dimension given; a 2D line ignores z.
		/// </summary>
		public unsafe void ResetXYZ(uint numOfPoints, double[] x, double[] y, double[] z, bool is3D)
		{
			// When is3D is false, the z pointer is replaced by null, so z may be null or of any
			// length for a 2D reset.
			fixed (double* px = x, py = y, pz = z) fmeLine_->resetPoints(numOfPoints, px, py, is3D ? pz : null);
		}
	}

	internal sealed partial class FMEOLine : FMEOCurveBase
	{
		internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeLine_; } }
		internal override FMEOSession Session { get { return dotNetSession_; } }
	}
	#endregion // FMEOLine.cs

	#region FMEOPath.cs
	internal sealed partial class FMEOPath : IFMEOPath
	{
		private FMEOSession dotNetSession_ = null;
		private unsafe IFMEPath *fmePath_;
		// Contains the .Net objects corresponding to the FME Object Iterators
		// returned by GetIterator()
		private System.Collections.Hashtable iterators_;
		// Indicates whether the native IFMEPath object should be deleted in the Dispose() method.
		private bool ownsNative_ = false;
		
		/// <summary>
		/// Geometry and curve visitors pass the same checks and both dispatch to VisitPath.
		/// </summary>
		public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
		{
			if (visitor == null) {
				throw new FMEOException("AcceptGeometryVisitor(): The supplied "+
						 "IFMEOGeometryVisitor was NULL.");
			}
			else if (visitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOGeometryVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}
			
			visitor.VisitPath(this);
		}

		public void AcceptCurveVisitor(IFMEOCurveVisitor visitor)
		{
			if (visitor == null) {
				throw new FMEOException("AcceptCurveVisitor(): The supplied "+
						 "IFMEOCurveVisitor was NULL.");
			}
			else if (visitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOCurveVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}
			
			visitor.VisitPath(this);
		}

		/// <summary>
		/// Registers with the shared geometry tools; ownsNative decides whether disposing destroys
		/// the native path.
		/// </summary>
		internal unsafe FMEOPath(FMEOSession session, IFMEPath *fmePath, bool ownsNative)
		{
			dotNetSession_ = session;
			fmePath_ = fmePath;
			ownsNative_ = ownsNative;
			iterators_ = new System.Collections.Hashtable(5, 1.0f);
			//Register with the session recording the association
			((FMEOGeometryTools)session.GeometryTools()).AddPathReference(this);
		}

		internal unsafe IFMEPath *NativeFMEPath
		{
			get
			{
				return fmePath_;
			}
		}
		
		internal bool OwnsNative
		{
			set
			{
				ownsNative_ = value;
			}
			get
			{
				return ownsNative_;
			}
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// GC was ssp'ed here when the user explicity called Dispose()
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unregisters, hands the ownership flag to DestroyNative, then clears the pointer.
		/// </summary>
		private unsafe void DisposeNative()
		{
			((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemovePathReference(this);
			DestroyNative(ownsNative_);
			fmePath_ = null;
		}

		/// <summary>
		/// The path takes the segment: it belongs to the path from then on.
		/// </summary>
		public unsafe void AppendSegment(IFMEOSegment segment)
		{
			// GivenArg receives the segment with the member name, and its result is cast to the
			// native segment type.
			fmePath_->appendSegment((IFMESegment*)FMEOGeometryTools.GivenArg(segment, "AppendSegment"));
		}

		/// <summary>
		/// The segment iterator wrapper keeps this path as its parent.
		/// </summary>
		public unsafe IFMEOSegmentIterator GetIterator() { return new FMEOSegmentIterator(dotNetSession_, this, fmePath_->getIterator()); }

		/// <summary>
		/// The segment stays the path's.
		/// </summary>
		public unsafe IFMEOSegment GetSegmentAt(uint index) { return Made<IFMEOSegment>(r => fmePath_->getSegmentAt(index, r), false); }
		public unsafe uint NumSegments() { return fmePath_->numSegments(); }
	}

	internal sealed partial class FMEOPath : FMEOCurveBase
	{
		internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmePath_; } }
		internal override FMEOSession Session { get { return dotNetSession_; } }
	}

	internal sealed partial class FMEOAreaIterator : IFMEOAreaIterator
	{
		/// <summary>
		/// Steps through the parts of a multi-area, holding the parent FMEOMultiArea next to the
		/// native iterator.
		/// </summary>
		private FMEOSession dotNetSession_;
		private FMEOMultiArea parentMultiArea_;
		private unsafe IFMEAreaIterator *fmeAreaIterator_;

		internal unsafe FMEOAreaIterator(FMEOSession session,
		                                 FMEOMultiArea parentMultiArea,
			                             IFMEAreaIterator *fmeAreaIterator)
		{
			dotNetSession_ = session;
			parentMultiArea_ = parentMultiArea;
			fmeAreaIterator_ = fmeAreaIterator;
		}

		internal FMEOMultiArea ParentMultiArea
		{
			get
			{
				return parentMultiArea_;
			}
		}
		
		internal unsafe IFMEAreaIterator *NativeFMEAreaIterator
		{
			get
			{
				return fmeAreaIterator_;
			}
		}
		
		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// GC was ssp'ed here when the user explicity called Dispose()
			System.GC.SuppressFinalize(this);
		}

		private unsafe void DisposeNative()
		{
			// The native iterator is destroyed whenever it is set. The cleared pointer makes a
			// repeated Dispose do nothing.
			if (fmeAreaIterator_ != null)
			{
				fmeAreaIterator_->destroy();
			}
			fmeAreaIterator_ = null;
		}

		/// <summary>
		/// GetPart wraps the current part as an IFMEOArea through FMEOGeometryTools.Part. Next and
		/// Reset go straight to the native iterator.
		/// </summary>
		public unsafe IFMEOArea GetPart() { return FMEOGeometryTools.Part<IFMEOArea>(dotNetSession_, fmeAreaIterator_->getPart()); }
		public unsafe bool Next() { return fmeAreaIterator_->next(); }
		public unsafe void Reset() { fmeAreaIterator_->reset(); }
	}
	#endregion // FMEOPath.cs

	#region FMEOMultiArea.cs
	internal sealed partial class FMEOMultiArea : IFMEOMultiArea
	{
		private FMEOSession dotNetSession_ = null;
		private unsafe IFMEMultiArea *fmeMultiArea_;
		// Contains the .Net objects corresponding to the FME Object Iterators
		// returned by GetIterator()
		private System.Collections.Hashtable iterators_;
		// Indicates whether the native IFMEMultiArea object should be deleted
		// in the Dispose() method.
		private bool ownsNative_ = false;

		/// <summary>
		/// Same checks as the other visitors, then dispatches to VisitMultiArea.
		/// </summary>
		public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
		{
			if (visitor == null) {
				throw new FMEOException("AcceptGeometryVisitor(): The supplied "+
					"IFMEOGeometryVisitor was NULL.");
			}
			else if (visitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOGeometryVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}

			visitor.VisitMultiArea(this);
		}

		/// <summary>
		/// Registers with the shared geometry tools; ownsNative decides whether disposing destroys
		/// the native multi-area.
		/// </summary>
		internal unsafe FMEOMultiArea(FMEOSession session,
									  IFMEMultiArea *fmeMultiArea,
									  bool ownsNative)
		{
			dotNetSession_ = session;
			fmeMultiArea_ = fmeMultiArea;
			ownsNative_ = ownsNative;
			iterators_ = new System.Collections.Hashtable(5, 1.0f);
			//Register with the session recording the association
			((FMEOGeometryTools)session.GeometryTools()).AddMultiAreaReference(this);
		}

		internal unsafe IFMEMultiArea *NativeFMEMultiArea
		{
			get
			{
				return fmeMultiArea_;
			}
		}

		internal bool OwnsNative
		{
			set
			{
				ownsNative_ = value;
			}
			get
			{
				return ownsNative_;
			}
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// GC was ssp'ed here when the user explicity called Dispose()
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unregisters, hands the ownership flag to DestroyNative, then clears the pointer.
		/// </summary>
		private unsafe void DisposeNative()
		{
			((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMultiAreaReference(this);
			DestroyNative(ownsNative_);
			fmeMultiArea_ = null;
		}

		/// <summary>
		/// Parts are appended, fetched, counted and removed through the shared helpers, typed as
		/// IFMEOArea.
		/// </summary>
		public void AppendPart(IFMEOArea area) { AppendGeometry(area); }

		public unsafe double CalculateD(double tolerance, FMEOCoord3D normalVector)
		{
			// normalVector is checked through Need before its X, Y and Z go to calculateD.
			FMEOGeometryTools.Need(normalVector, "CalculateD");
			return fmeMultiArea_->calculateD(normalVector.X, normalVector.Y, normalVector.Z);
		}

		/// <summary>
		/// NativeIterator is cast to the native area iterator type before it is wrapped with this
		/// object as parent.
		/// </summary>
		public unsafe IFMEOAreaIterator GetIterator() { return new FMEOAreaIterator(dotNetSession_, this, (IFMEAreaIterator*)NativeIterator); }
		public IFMEOArea GetPartAt(uint index) { return PartAt<IFMEOArea>(index); }

		public unsafe bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD)
		{
			FMEOGeometryTools.Need(normalVector, "IsInPlane");
			// Passes tolerance, the normal's three components and valD, in that order.
			return fmeMultiArea_->isInPlane(tolerance, normalVector.X, normalVector.Y, normalVector.Z, valD);
		}

		public unsafe bool IsPlanar(double tolerance) { return fmeMultiArea_->isPlanar(tolerance); }
		public int NoOfParts { get { return PartCount; } }
		public IFMEOArea RemoveLastPart() { return LastPartRemoved<IFMEOArea>(); }
	}

	internal sealed partial class FMEOMultiArea : FMEOGeometryBase
	{
		internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeMultiArea_; } }
		internal override FMEOSession Session { get { return dotNetSession_; } }
	}
	#endregion // FMEOMultiArea.cs

	#region FMEOBox.cs
	internal sealed partial class FMEOBox : IFMEOBox
	{
		private FMEOSession dotNetSession_ = null;
		private unsafe IFMEBox *fmeBox_;
		// Indicates whether the native IFMEBox object should be deleted in the Dispose() method.
		private bool ownsNative_ = false;

		/// <summary>
		/// Geometry and simple-solid visitors pass the same checks and both dispatch to VisitBox.
		/// </summary>
		public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
		{
			if (visitor == null) {
				throw new FMEOException("AcceptGeometryVisitor(): The supplied "+
						 "IFMEOGeometryVisitor was NULL.");
			}
			else if (visitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOGeometryVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}

			visitor.VisitBox(this);
		}

		public void AcceptSimpleSolidVisitor(IFMEOSimpleSolidVisitor simpleSolidVisitor)
		{
			if (simpleSolidVisitor == null) {
				throw new FMEOException("AcceptSimpleSolidVisitor(): The supplied "+
						 "IFMEOSimpleSolidVisitor was NULL.");
			}
			else if (simpleSolidVisitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOSimpleSolidVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(simpleSolidVisitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}

			simpleSolidVisitor.VisitBox(this);
		}

		/// <summary>
		/// Coord3D converts the native centre point into a new FMEOCoord3D on every read.
		/// </summary>
		public unsafe FMEOCoord3D CenterPointXYZ { get { return FMEOGeometryTools.Coord3D(fmeBox_->getCenterPoint()); } }
		public unsafe bool HasTransformationMatrix() { return fmeBox_->hasTransformationMatrix(); }
		/// <summary>
		/// Length, width and height are the X, Y and Z of the local size, and each property makes
		/// its own getLocalSize call.
		/// </summary>
		public unsafe double LocalLength { get { return fmeBox_->getLocalSize().X; } }
		public unsafe double LocalWidth { get { return fmeBox_->getLocalSize().Y; } }
		public unsafe double LocalHeight { get { return fmeBox_->getLocalSize().Z; } }
		/// <summary>
		/// Builds a new three-element array {length, width, height} from three separate native
		/// reads.
		/// </summary>
		public double[] LocalSize { get { return new double[] { LocalLength, LocalWidth, LocalHeight }; } }
		/// <summary>
		/// Each read of these corner and conversion properties returns a new wrapper built through
		/// Made.
		/// </summary>
		public unsafe IFMEOPoint LocalMinPoint { get { return Made<IFMEOPoint>(r => fmeBox_->getLocalMinPoint(r)); } }
		public unsafe IFMEOPoint LocalMaxPoint { get { return Made<IFMEOPoint>(r => fmeBox_->getLocalMaxPoint(r)); } }
		public unsafe IFMEOBRepSolid AsBrepSolidCopy { get { return Made<IFMEOBRepSolid>(r => fmeBox_->getAsBRepSolidCopy(r)); } }

		/// <summary>
		/// A copy: the bottom face extruded to the top; a flat box has no extrusion.
		/// </summary>
		public unsafe IFMEOExtrusion AsExtrusion { get { return Made<IFMEOExtrusion>(r => fmeBox_->getAsExtrusion(r)); } }

		public unsafe FMEOCoord3D LocalMinPointXYZ
		{
			get { return FMEOGeometryTools.Coord3D(fmeBox_->getLocalMin()); }
			// The new corner is checked through Need and its components are sent; a nonzero status
			// throws FMEOException.
			set { dotNetSession_.CheckStatus(fmeBox_->setLocalMin(FMEOGeometryTools.Need(value, "LocalMinPointXYZ").X, value.Y, value.Z)); }
		}

		public unsafe FMEOCoord3D LocalMaxPointXYZ
		{
			get { return FMEOGeometryTools.Coord3D(fmeBox_->getLocalMax()); }
			set { dotNetSession_.CheckStatus(fmeBox_->setLocalMax(FMEOGeometryTools.Need(value, "LocalMaxPointXYZ").X, value.Y, value.Z)); }
		}

		/// <summary>
		/// Read as a 4x4 affine matrix (the identity when there is none); set from a 3x3, 3x4 or 4x4 one.
		/// </summary>
		public unsafe double[,] TransformationMatrix
		{
			get
			{
				// A fresh 4x4 array is pinned and filled in row-major order by the native call.
				double[,] matrix = new double[4, 4];
				fixed (double* values = matrix) { fmeBox_->getTransformationMatrix(values); }
				return matrix;
			}
			set
			{
				// The row and column counts from GetLength tell the native side which shape was
				// given, for example 3 and 4 for a 3x4 matrix.
				fixed (double* values = FMEOGeometryTools.Need(value, "TransformationMatrix")) { fmeBox_->setTransformationMatrix(values, value.GetLength(0), value.GetLength(1)); }
			}
		}

		/// <summary>
		/// Registers with the shared geometry tools; ownsNative decides whether disposing destroys
		/// the native box.
		/// </summary>
		internal unsafe FMEOBox(FMEOSession session, IFMEBox *fmeBox, bool ownsNative)
		{
			dotNetSession_ = session;
			fmeBox_ = fmeBox;
			ownsNative_ = ownsNative;
			//Register with the session recording the association
			((FMEOGeometryTools)session.GeometryTools()).AddBoxReference(this);
		}

		internal unsafe IFMEBox *NativeFMEBox
		{
			get
			{
				return fmeBox_;
			}
		}
		
		internal bool OwnsNative
		{
			set
			{
				ownsNative_ = value;
			}
			get
			{
				return ownsNative_;
			}
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// GC was ssp'ed here when the user explicity called Dispose()
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unregisters, hands the ownership flag to DestroyNative, then clears the pointer.
		/// </summary>
		private unsafe void DisposeNative()
		{
			((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveBoxReference(this);
			DestroyNative(ownsNative_);
			fmeBox_ = null;
		}
	}

	internal sealed partial class FMEOBox : FMEOGeometryBase
	{
		internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeBox_; } }
		internal override FMEOSession Session { get { return dotNetSession_; } }
	}
	#endregion // FMEOBox.cs
	
	#region FMEOBRepSolid.cs
	internal sealed partial class FMEOBRepSolid : IFMEOBRepSolid
	{
		private FMEOSession dotNetSession_ = null;
		private unsafe IFMEBRepSolid *fmeBRepSolid_;
		// Contains the .Net objects corresponding to the FME Object Iterators
		// returned by GetIterator()
		private System.Collections.Hashtable iterators_;
		// Indicates whether the native IFMEBRepSolid object should be deleted in the Dispose() method.
		private bool ownsNative_ = false;

		/// <summary>
		/// Geometry and simple-solid visitors pass the same checks and both dispatch to
		/// VisitBRepSolid.
		/// </summary>
		public void AcceptGeometryVisitor(IFMEOGeometryVisitor visitor)
		{
			if (visitor == null) {
				throw new FMEOException("AcceptGeometryVisitor(): The supplied "+
						 "IFMEOGeometryVisitor was NULL.");
			}
			else if (visitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOGeometryVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}

			visitor.VisitBRepSolid(this);
		}

		public void AcceptSimpleSolidVisitor(IFMEOSimpleSolidVisitor visitor)
		{
			if (visitor == null) {
				throw new FMEOException("AcceptSimpleSolidVisitor(): The supplied "+
						 "IFMEOSimpleSolidVisitor was NULL.");
			}
			else if (visitor.Version != 1) {
				System.Text.StringBuilder message = new System.Text.StringBuilder(
					"Incorrect visitor version for IFMEOSimpleSolidVisitor. Version ");
				message.Append(1);
				message.Append(" expected. Version ");
				message.Append(visitor.Version);
				message.Append(" received");
				throw new FMEOException(message.ToString());
			}

			visitor.VisitBRepSolid(this);
		}

		public unsafe IFMEOSurface OuterSurface
		{
			// The getter passes false to Made, as GetInnerSurfaceAt does, while
			// RemoveLastInnerSurface uses Made's default. The setter and AddInnerSurface hand the
			// surface over through GivenArg.
			get { return Made<IFMEOSurface>(r => fmeBRepSolid_->getOuterSurface(r), false); }
			set { fmeBRepSolid_->setOuterSurface(FMEOGeometryTools.GivenArg(value, "OuterSurface")); }
		}

		public unsafe void AddInnerSurface(IFMEOSurface innerSurface) { fmeBRepSolid_->addInnerSurface(FMEOGeometryTools.GivenArg(innerSurface, "AddInnerSurface")); }
		public unsafe int NumInnerSurfaces() { return fmeBRepSolid_->numInnerSurfaces(); }
		public unsafe IFMEOSurface GetInnerSurfaceAt(uint index) { return Made<IFMEOSurface>(r => fmeBRepSolid_->getInnerSurfaceAt(index, r), false); }
		public unsafe IFMEOSurface RemoveLastInnerSurface() { return Made<IFMEOSurface>(r => fmeBRepSolid_->removeLastInnerSurface(r)); }

		/// <summary>
		/// Walks the outer surface, then the inner ones.
		/// </summary>
		public unsafe IFMEOSurfaceIterator GetIterator() { return new FMEOSurfaceIterator(dotNetSession_, this, fmeBRepSolid_->getIterator()); }
		
		/// <summary>
		/// Registers with the shared geometry tools; ownsNative decides whether disposing destroys
		/// the native solid.
		/// </summary>
		internal unsafe FMEOBRepSolid(FMEOSession session,
									  IFMEBRepSolid *fmeBRepSolid, bool ownsNative)
		{
			dotNetSession_ = session;
			fmeBRepSolid_ = fmeBRepSolid;
			ownsNative_ = ownsNative;
			iterators_ = new System.Collections.Hashtable(5, 1.0f);
			//Register with the session recording the association
			((FMEOGeometryTools)session.GeometryTools()).AddBRepSolidReference(this);
		}

		internal unsafe IFMEBRepSolid *NativeFMEBRepSolid
		{
			get
			{
				return fmeBRepSolid_;
			}
		}

		internal bool OwnsNative
		{
			set
			{
				ownsNative_ = value;
			}
			get
			{
				return ownsNative_;
			}
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// GC was ssp'ed here when the user explicity called Dispose()
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unregisters, hands the ownership flag to DestroyNative, then clears the pointer.
		/// </summary>
		private unsafe void DisposeNative()
		{
			((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveBRepSolidReference(this);
			DestroyNative(ownsNative_);
			fmeBRepSolid_ = null;
		}
	}

	internal sealed partial class FMEOBRepSolid : FMEOGeometryBase
	{
		internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeBRepSolid_; } }
		internal override FMEOSession Session { get { return dotNetSession_; } }
	}
	#endregion // FMEOBRepSolid.cs
}
