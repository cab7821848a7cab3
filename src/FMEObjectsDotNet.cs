/*
 * Wraps native FME interface pointers (features, feature vectors, readers, writers, dialogs,
 * pipelines, rectangles) in managed classes that each hold the owning FMEOSession and one native
 * pointer. Methods marshal strings and arrays through the session's helpers (UseString, UseText,
 * TakeString, TakeText, UseStringArray, TakeStringArray, FillStrings) and hand native status codes
 * to CheckStatus. Releasing a wrapper runs the same steps everywhere: unregister from the session,
 * destroy the native object if the pointer is set, then null the pointer; FMEOFeature destroys
 * only when it owns its native. FMEOFeatureVector and FMEORectangleVector keep a managed list
 * beside the native one so GetAt hands back the appended wrapper objects, while the on-disk vector
 * builds a new feature on every read. Plain value holders, an exception type and a bridge that
 * passes native log messages to FMEOLogFile.LogCallbackFunc complete the set.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
namespace Safe.FMEObjects
{
    /// <summary>
    /// Mutable holder of three doubles with no native counterpart; nothing in this class validates
    /// or links the values.
    /// </summary>
    public sealed class FMEOCoord3D
    {
        public FMEOCoord3D(double xValue, double yValue, double zValue)
        {
            x = xValue;
            y = yValue;
            z = zValue;
        }

        /// <summary>
        /// Every axis starts as FMEOUtilities.NotANumber instead of the zero a double field would
        /// otherwise hold, so an unset coordinate does not read as the origin.
        /// </summary>
        public FMEOCoord3D()
        {
            x = FMEOUtilities.NotANumber;
            y = FMEOUtilities.NotANumber;
            z = FMEOUtilities.NotANumber;
        }

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public double Z
        {
            get { return z; }
            set { z = value; }
        }

        private double x;
        private double y;
        private double z;
    }

    /// <summary>
    /// Format and dataset pair; both start as empty strings rather than null, and FMEODialog.Prompt
    /// overwrites both fields whether or not the prompt was accepted.
    /// </summary>
    public sealed class FMEOFormatInfo
    {
        public FMEOFormatInfo()
        {
            format_ = "";
            dataset_ = "";
        }

        public string Format
        {
            get { return format_; }
            set { format_ = value; }
        }

        public string Dataset
        {
            get { return dataset_; }
            set { dataset_ = value; }
        }

        private string format_;
        private string dataset_;
    }

    /// <summary>
    /// Two file names that start as empty strings; in this file FMEODialog.Generate receives one
    /// but reads neither property.
    /// </summary>
    public sealed class FMEOGenerateInfo
    {
        public FMEOGenerateInfo()
        {
            parameterFileName_ = "";
            workspaceFileName_ = "";
        }

        public string ParameterFileName
        {
            get { return parameterFileName_; }
            set { parameterFileName_ = value; }
        }

        public string WorkspaceFileName
        {
            get { return workspaceFileName_; }
            set { workspaceFileName_ = value; }
        }

        private string parameterFileName_;
        private string workspaceFileName_;
    }
    /// <summary>
    /// Keeps the FME error number, stack trace and message in its own fields read through the Fme*
    /// properties; every constructor calls the base Exception constructor without arguments, so
    /// these properties carry the text.
    /// </summary>
    public sealed class FMEOException : Exception, IDisposable
    {
        public FMEOException(int errorNumber, string stackTrace, string errorMessage)
        {
            errorNumber_ = errorNumber;
            stackTrace_ = stackTrace;
            errorMessage_ = errorMessage;
        }

        /// <summary>
        /// Message-only form: the error number is 0 and the stack trace is an empty string.
        /// </summary>
        public FMEOException (string errorMessage)
        {
            errorNumber_ = 0;
            stackTrace_ = "";
            errorMessage_ = errorMessage;
        }

     /// <summary>
     /// Builds the message from the error type; for missingRequiredParameter with errorMessage
     /// "Append" the text becomes "Object input parameter has not been set in method Append", and
     /// any other type yields the fixed unrecognized text, dropping errorMessage.
     /// </summary>
     internal FMEOException (FMEOErrorType errorType, string errorMessage)
        {
            errorNumber_ = 0;
            stackTrace_ = "";
            if (errorType == FMEOErrorType.missingRequiredParameter) {
                System.Text.StringBuilder errorMessageDescription = new System.Text.StringBuilder ("Object input parameter has not been set in method ");
                errorMessageDescription.Append (errorMessage);
                errorMessage_ = errorMessageDescription.ToString ();
            } else {
                errorMessage_ = "Error type was not recognized";
            }
        }

        public int FmeErrorNumber
        {
            get { return errorNumber_; }
        }

        public string FmeStackTrace
        {
            get { return stackTrace_; }
        }

        public string FmeErrorMessage
        {
            get { return errorMessage_; }
        }

        /// <summary>
        /// Has no body because the class holds only managed values; Dispose() still calls
        /// SuppressFinalize after it.
        /// </summary>
        protected void Dispose(bool releaseExplicit)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private int errorNumber_;
        private string stackTrace_;
        private string errorMessage_;
    }
    internal sealed unsafe partial class FMEOFeatureVector : IFMEOFeatureVector
    {
        /// <summary>
        /// Pairs a native feature vector with featureList_, a managed list of wrappers kept in the
        /// same order, so GetAt, Contains and RemoveLast answer from managed objects while Count
        /// asks the native vector.
        /// </summary>
        internal unsafe FMEOFeatureVector(FMEOSession session, IFMEFeatureVector *fmeFeatureVector)
        {
            dotNetSession_ = session;
            fmeFeatureVector_ = fmeFeatureVector;
            featureList_ = new System.Collections.ArrayList();
        }

        // internal accessor methods

        internal IFMEFeatureVector* NativeFMEFeatureVector
        {
            get { return fmeFeatureVector_; }
        }

        // internal member methods
        #region Dispose-Finalize Pattern
        protected void Dispose(bool releaseExplicit)
        { 
            //releaseExplicit is true for a user controlled removal
            // false for Finalize called removal
            if (releaseExplicit)
            {
                // Only an explicit Dispose() reaches this; Dispose(false) does nothing, so the
                // native vector is destroyed only through Dispose().
                DoDisposeFMEOFeatureVector();
            }
        } // Dispose

		public void Dispose()
		{
			Dispose(true);
			// take me off the finalization queue
			System.GC.SuppressFinalize(this);
		}
		#endregion		
       
        // internal member variables

        private FMEOSession dotNetSession_;
        /// <summary>
        /// Holds the wrappers in native order for entries added through Insert or AdoptNative; the
        /// vector keeps references but does not dispose them on its own Dispose.
        /// </summary>
        private System.Collections.ArrayList featureList_;
        /// <summary>
        /// Set to null by DoDisposeFMEOFeatureVector so a repeated dispose skips destroy().
        /// </summary>
        private IFMEFeatureVector *fmeFeatureVector_;
        public Int32 pinIt;

        /// <summary>
        /// Unregisters from the session before destroying the native vector; a second call still
        /// calls RemoveFeatureVectorRef but finds a null pointer and skips destroy(). Wrappers in
        /// featureList_ are not disposed here, so call ClearAndDispose first to release them.
        /// </summary>
        private unsafe void DoDisposeFMEOFeatureVector()
        {
            dotNetSession_.RemoveFeatureVectorRef(this);
            if (fmeFeatureVector_ != null)
            {
                fmeFeatureVector_->destroy();
            }
            fmeFeatureVector_ = null;
        }

        public int Count
        {
            // Reads the native entry count on every access, not featureList_.Count; AdoptNative
            // depends on the two differing after a native call appends entries.
            get { return fmeFeatureVector_->entries(); }
        }

        public void Append(IFMEOFeature feature)
        {
            // Inserts at the current native count, so a vector with 3 entries places the feature
            // at index 3; the member name is passed on to FMEOFeature.Native.
            Insert(Count, feature, "Append");
        }

        public void InsertAt(int index, IFMEOFeature feature)
        {
            Insert(index, feature, "InsertAt");
        }

        private unsafe void Insert(int index, IFMEOFeature feature, string memberName)
        {
            // The native insert runs and its status is checked before the managed list changes, so
            // if CheckStatus throws, featureList_ is left untouched and the two lists stay
            // aligned.
            dotNetSession_.CheckStatus(fmeFeatureVector_->insertAt(index, FMEOFeature.Native(feature, memberName)));
            // ArrayList.Insert throws ArgumentOutOfRangeException when index is negative or
            // greater than featureList_.Count.
            featureList_.Insert(index, feature);
        }

        public IFMEOFeature GetAt(int index)
        {
            // Reads only the managed list and returns the very wrapper that was inserted or
            // adopted; an index outside 0 to featureList_.Count - 1 throws
            // ArgumentOutOfRangeException.
            return (IFMEOFeature)featureList_[index];
        }

        public IFMEOFeature RemoveLast()
        {
            // The native entry is removed and its status checked before the managed list is
            // touched.
            dotNetSession_.CheckStatus(fmeFeatureVector_->removeLast());
            // On an empty list this indexes -1, and ArrayList throws ArgumentOutOfRangeException
            // once CheckStatus has returned.
            IFMEOFeature last = (IFMEOFeature)featureList_[featureList_.Count - 1];
            featureList_.RemoveAt(featureList_.Count - 1);
            return last;
        }

        public bool Contains(IFMEOFeature feature)
        {
            // Searches the managed wrappers with ArrayList.Contains, which compares with Equals
            // rather than native pointers.
            return featureList_.Contains(feature);
        }

        public void Clear()
        {
            // Empties both lists without disposing any wrapper; whoever holds the removed features
            // remains responsible for them.
            fmeFeatureVector_->clear();
            featureList_.Clear();
        }

        public void ClearAndDispose()
        {
            // Disposes each wrapper while the list still holds them, then clears both lists;
            // FMEOFeature.Dispose destroys a native only when that wrapper owns it.
            foreach (IFMEOFeature feature in featureList_)
            {
                feature.Dispose();
            }
            Clear();
        }

        /// <summary>
        /// Wraps the features that a native call appended; the new wrappers own them.
        /// </summary>
        internal unsafe void AdoptNative()
        {
            // Wraps only the tail the managed list lacks: with 2 wrappers and a native count of 5,
            // indices 2, 3 and 4 are wrapped, each created with ownsNative true so its Dispose
            // destroys the native feature.
            for (int i = featureList_.Count; i < Count; i++)
            {
                featureList_.Add(new FMEOFeature(dotNetSession_, fmeFeatureVector_->getAt(i), true));
            }
        }
    }

    internal sealed unsafe partial class FMEOFeatureVectorOnDisk : IFMEOFeatureVectorOnDisk
    {
        /// <summary>
        /// Unlike FMEOFeatureVector there is no managed mirror; the native vector holds the data
        /// and each read builds a fresh feature.
        /// </summary>
        internal unsafe FMEOFeatureVectorOnDisk(FMEOSession session, IFMEFeatureVectorOnDisk *fmeFeatureVectorOnDisk)
        {
            dotNetSession_ = session;
            fmeFeatureVectorOnDisk_ = fmeFeatureVectorOnDisk;
        }

        // internal accessor methods
        internal IFMEFeatureVectorOnDisk* NativeFMEFeatureVectorOnDisk
        {
            get { return fmeFeatureVectorOnDisk_; }
        }

        #region Dispose-Finalize Pattern
        protected void Dispose(bool releaseExplicit)
        { 
            //releaseExplicit is true for a user controlled removal
            // false for Finalize called removal
            if (releaseExplicit)
            {
                // Only an explicit Dispose() reaches this; Dispose(false) releases nothing.
                ExplicitDispose();
            }
        } // Dispose
		public void Dispose()
		{
			Dispose(true);
			// take me off the finalization queue
			System.GC.SuppressFinalize(this);
		}
		#endregion
        // internal member variables
        private bool disposed_;
        private FMEOSession dotNetSession_;
        private IFMEFeatureVectorOnDisk *fmeFeatureVectorOnDisk_;
        public Int32 pinIt;

        /// <summary>
        /// Same release order as the in-memory vector: unregister from the session, destroy the
        /// native vector if set, then null the pointer so a repeat skips destroy().
        /// </summary>
        private unsafe void ExplicitDispose()
        {
            dotNetSession_.RemoveFeatureVectorOnDiskRef(this);
            if (fmeFeatureVectorOnDisk_ != null)
            {
                fmeFeatureVectorOnDisk_->destroy();
            }
            fmeFeatureVectorOnDisk_ = null;
        }

        /// <summary>
        /// Lets GetAt and Remove share Fetch, which differs only in the native call made on the
        /// prepared feature.
        /// </summary>
        private unsafe delegate int FeatureCall(IFMEFeature* feature);

        public int Count
        {
            get { return fmeFeatureVectorOnDisk_->entries(); }
        }

        public void Append(IFMEOFeature feature)
        {
            // Appends at the native count, e.g. index 4 when 4 entries are stored.
            Insert(Count, feature, "Append");
        }

        public void InsertAt(int index, IFMEOFeature feature)
        {
            Insert(index, feature, "InsertAt");
        }

        private unsafe void Insert(int index, IFMEOFeature feature, string memberName)
        {
            // Only the native vector is changed; no reference to the wrapper is kept, so the
            // caller's wrapper stays with the caller.
            dotNetSession_.CheckStatus(fmeFeatureVectorOnDisk_->insertAt(index, FMEOFeature.Native(feature, memberName)));
        }

        public IFMEOFeature GetAt(int index)
        {
            // Each call returns a new wrapper, so reading the same index twice gives two distinct
            // objects that the caller must dispose separately.
            return Fetch(feature => fmeFeatureVectorOnDisk_->getAt(index, feature));
        }

        public IFMEOFeature Remove(int index)
        {
            // Reads the entry being removed into a new feature the caller owns, the same way GetAt
            // does.
            return Fetch(feature => fmeFeatureVectorOnDisk_->remove(index, feature));
        }

        public void Clear()
        {
            // Clears the native store only; features already handed out by GetAt or Remove are
            // separate objects and are unaffected.
            fmeFeatureVectorOnDisk_->clear();
        }

        // Reads a stored feature into a new feature that the caller owns; a failed read releases it.
        private unsafe IFMEOFeature Fetch(FeatureCall call)
        {
            // The feature is created first so the native call has a target to fill; the cast on
            // the next line requires the session to return an FMEOFeature.
            IFMEOFeature feature = dotNetSession_.CreateFeature();
            try
            {
                dotNetSession_.CheckStatus(call(((FMEOFeature)feature).NativeFMEFeature));
            }
            catch
            {
                // Disposes the new feature before rethrowing with throw;, which keeps the original
                // exception and stack trace for the caller.
                feature.Dispose();
                throw;
            }
            return feature;
        }
    }

    internal sealed unsafe partial class FMEOFeature : IFMEOFeature
    {
        // internal methods
        internal FMEOFeature(FMEOSession session, IFMEFeature* fmeFeature, bool ownsNative)
        {
            // ownsNative decides whether Dispose destroys the native feature: AdoptNative passes
            // true, and OwnsNative can change it later.
            dotNetSession_ = session;
            fmeFeature_ = fmeFeature;
            ownsNative_ = ownsNative;
            iterators_ = new Hashtable( 5, 1.0f );
        }

        internal static IFMEFeature* Native(IFMEOFeature feature, string member)
        {
            // Routes the argument through FMEOGeometryTools.Need with the caller's member name,
            // then casts; any other IFMEOFeature implementation throws InvalidCastException.
            // Vectors, readers, writers and the pipeline all reach native features through this.
            return ((FMEOFeature)FMEOGeometryTools.Need(feature, member)).fmeFeature_;
        }

        public void Reproject(string coordinateSystem)
        {
            // The coordinate system name is marshalled by UseString and the native status goes to
            // CheckStatus.
            dotNetSession_.CheckStatus(dotNetSession_.UseString(coordinateSystem, name => fmeFeature_->reproject(name)));
        }

        public void ProcessFeatures(IFMEOFeatureVector features, System.Collections.Specialized.StringCollection parameters)
        {
            // The vector is passed by its native pointer only; its managed featureList_ is not
            // changed by this method.
            IFMEFeatureVector* vector = ((FMEOFeatureVector)FMEOGeometryTools.Need(features, "ProcessFeatures")).NativeFMEFeatureVector;
            dotNetSession_.UseStringArray(parameters, array => fmeFeature_->processFeatures(vector, array));
        }

        public void ProcessFeaturesOnDisk(IFMEOFeatureVectorOnDisk featureArray, System.Collections.Specialized.StringCollection parameters)
        {
            // The on-disk vector has no managed list, so passing its native pointer is all the
            // wrapper needs.
            IFMEFeatureVectorOnDisk* vector = ((FMEOFeatureVectorOnDisk)FMEOGeometryTools.Need(featureArray, "ProcessFeaturesOnDisk")).NativeFMEFeatureVectorOnDisk;
            dotNetSession_.UseStringArray(parameters, array => fmeFeature_->processFeaturesOnDisk(vector, array));
        }

        internal IFMEFeature*NativeFMEFeature
        {
            get { return fmeFeature_; }
        }

        // internal accessor methods

        internal bool OwnsNative
        {
            // Dispose reads this when it runs, so ownership handed in or out through the setter
            // decides whether destroy() is called.
            get { return ownsNative_; }
            set { ownsNative_ = value; }
        }

        #region Dispose-Finalize Pattern
        protected void Dispose(bool releaseExplicit)
        { 
            //releaseExplicit is true for a user controlled removal
            // false for Finalize called removal
            if (releaseExplicit)
            {
                // Only an explicit Dispose() reaches this; Dispose(false) does nothing.
                DoDisposeFMEOFeatureInternal();
            }
        } // Dispose
		public void Dispose()
		{
			Dispose(true);
			// take me off the finalization queue
			System.GC.SuppressFinalize(this);
		}
		#endregion
        // internal member variables
        private FMEOSession dotNetSession_;
        private IFMEFeature *fmeFeature_;
        private bool ownsNative_;
        private Hashtable iterators_;
        public Int32 pinIt;

        /// <summary>
        /// Always unregisters from the session, but destroys the native feature only when this
        /// wrapper owns it; a borrowed native is only dropped by nulling the pointer, and a second
        /// call finds null.
        /// </summary>
        private unsafe void DoDisposeFMEOFeatureInternal()
        {
            dotNetSession_.RemoveFeatureRef(this);
            if (fmeFeature_ != null && ownsNative_)
            {
                fmeFeature_->destroy();
            }
            fmeFeature_ = null;
        }

        /// <summary>
        /// Signature of a native call that fills a feature vector; UseVector takes one so the
        /// aggregate and donut methods share their wrapping step.
        /// </summary>
        internal unsafe delegate int VectorCall(IFMEFeatureVector* vector);

        private unsafe T GetAttribute<T>(string attributeName) where T : unmanaged
        {
            // value lives on this frame, so the pointer taken next stays valid while the
            // synchronous native call writes through it; the unmanaged constraint is what permits
            // T*.
            T value = default(T);
            T* result = &value;
            // The native call writes the attribute into value through result; the value is
            // returned only after CheckStatus returns.
            dotNetSession_.CheckStatus(dotNetSession_.UseString(attributeName, name => fmeFeature_->getAttribute(name, result)));
            return value;
        }

        private unsafe void SetValue<T>(string attributeName, T attributeValue) where T : unmanaged
        {
            // The value is passed by value to the native setAttribute; only the name is
            // marshalled, through UseText.
            dotNetSession_.UseText(attributeName, name => fmeFeature_->setAttribute(name, attributeValue));
        }

        // Runs a native call on a feature vector and wraps the features it appended.
        private unsafe void UseVector(IFMEOFeatureVector parts, string memberName, VectorCall call)
        {
            // The parts vector must be an FMEOFeatureVector, since the method needs both its
            // native pointer and its AdoptNative.
            FMEOFeatureVector vector = (FMEOFeatureVector)FMEOGeometryTools.Need(parts, memberName);
            dotNetSession_.CheckStatus(call(vector.NativeFMEFeatureVector));
            // Runs only after CheckStatus returns: if parts held 1 feature and the call appended
            // 3, AdoptNative wraps indices 1 to 3, each owning its native feature.
            vector.AdoptNative();
        }

        private unsafe double[] GetCoordinate(int index)
        {
            // A three-element array is pinned so the native call writes x, y and z directly into
            // it.
            double[] xyz = new double[3];
            fixed (double* p = xyz) dotNetSession_.CheckStatus(fmeFeature_->getCoordinate(index, p));
            return xyz;
        }

        // Applies a 3x4 affine matrix, given by rows, to every coordinate.
        private unsafe void Transform(params double[] matrix)
        {
            // Pins the twelve values so the native call reads them in place; params lets the
            // callers below list the matrix inline.
            fixed (double* m = matrix) fmeFeature_->transform(m);
        }

        private FMEOGeometryTools Tools
        {
            // Casts the session's geometry tools to the concrete type so CreateDotNetGeometry can
            // be called on it.
            get { return (FMEOGeometryTools)dotNetSession_.GeometryTools(); }
        }

        public string FeatureType
        {
            // Reads pass the native string to TakeString and writes marshal the new value through
            // UseText; FeatureType and CoordinateSystem follow the same pattern.
            get { return dotNetSession_.TakeString(fmeFeature_->getFeatureType()); }
            set { dotNetSession_.UseText(value, type => fmeFeature_->setFeatureType(type)); }
        }

        public string CoordinateSystem
        {
            get { return dotNetSession_.TakeString(fmeFeature_->getCoordSys()); }
            set { dotNetSession_.UseText(value, name => fmeFeature_->setCoordSys(name)); }
        }

        public FMEOGeometry GeometryType
        {
            // Enum and int convert by plain cast in both directions, and C# enum casts do not
            // validate, so a native value outside FMEOGeometry comes back unchanged; Dimension and
            // Orientation work the same way.
            get { return (FMEOGeometry)fmeFeature_->getGeometryType(); }
            set { fmeFeature_->setGeometryType((int)value); }
        }

        public FMEODimension Dimension
        {
            get { return (FMEODimension)fmeFeature_->getDimension(); }
            set { fmeFeature_->setDimension((int)value); }
        }

        public FMEOOrientationRule Orientation
        {
            get { return (FMEOOrientationRule)fmeFeature_->getOrientation(); }
            set { fmeFeature_->setOrientation((int)value); }
        }

        public int NumberCoordinates
        {
            get { return fmeFeature_->numCoordinates(); }
        }

        public int NumVertices
        {
            // The native call writes the count through the pointer; count stays 0 unless it is
            // written, and the status goes to CheckStatus.
            get { int count = 0; dotNetSession_.CheckStatus(fmeFeature_->numVertices(&count)); return count; }
        }

        public string GetStringAttribute(string attributeName)
        {
            // TakeText supplies the output target and UseString marshals the name inside it, so
            // both stay live for the native call.
            return dotNetSession_.TakeText(text => dotNetSession_.UseString(attributeName, name => fmeFeature_->getStringAttribute(name, text)));
        }

        /// <summary>
        /// Each typed getter goes through GetAttribute&lt;T&gt;, so every one checks the native
        /// status and returns the value read into a local of that type.
        /// </summary>
        public int GetIntAttribute(string attributeName) { return GetAttribute<int>(attributeName); }
        public short GetShortAttribute(string attributeName) { return GetAttribute<short>(attributeName); }
        public double GetDoubleAttribute(string attributeName) { return GetAttribute<double>(attributeName); }
        public float GetFloatAttribute(string attributeName) { return GetAttribute<float>(attributeName); }
        public bool GetBooleanAttribute(string attributeName) { return GetAttribute<bool>(attributeName); }
        /// <summary>
        /// Each typed setter goes through SetValue&lt;T&gt;, which passes the value unconverted to
        /// the native setAttribute.
        /// </summary>
        public void SetIntAttribute(string attributeName, int attributeValue) { SetValue(attributeName, attributeValue); }
        public void SetShortAttribute(string attributeName, short attributeValue) { SetValue(attributeName, attributeValue); }
        public void SetDoubleAttribute(string attributeName, double attributeValue) { SetValue(attributeName, attributeValue); }
        public void SetFloatAttribute(string attributeName, float attributeValue) { SetValue(attributeName, attributeValue); }
        public void SetBooleanAttribute(string attributeName, bool attributeValue) { SetValue(attributeName, attributeValue); }

        public void SetStringAttribute(string attributeName, string attributeValue)
        {
            // Nested UseText calls keep both the name and the value marshalled for the whole
            // native call.
            dotNetSession_.UseText(attributeName, name => dotNetSession_.UseText(attributeValue, value => fmeFeature_->setStringAttribute(name, value)));
        }

        public void SetAttribute(string attributeName)
        {
            SetStringAttribute(attributeName, "");
        }

        public void SetSequencedAttribute(string attributeName, string attributeValue)
        {
            // Same nesting as SetStringAttribute, with the native sequenced setter.
            dotNetSession_.UseText(attributeName, name => dotNetSession_.UseText(attributeValue, value => fmeFeature_->setSequencedAttribute(name, value)));
        }

        public void GetSequencedAttributeList(StringCollection attributeNames)
        {
            // Need checks the collection under this method's name before TakeStringArray puts the
            // native name list into it.
            dotNetSession_.TakeStringArray(fmeFeature_->sequencedAttributeNames(), FMEOGeometryTools.Need(attributeNames, "GetSequencedAttributeList"));
        }

        public bool AttributeExists(string attributeName)
        {
            // The native boolean comes straight back through UseString with no status check.
            return dotNetSession_.UseString(attributeName, name => fmeFeature_->attributeExists(name));
        }

        public void RemoveAttribute(string attributeName)
        {
            dotNetSession_.UseText(attributeName, name => fmeFeature_->removeAttribute(name));
        }

        public void GetAllAttributeNames(StringCollection attributeNames)
        {
            dotNetSession_.TakeStringArray(fmeFeature_->allAttributeNames(), FMEOGeometryTools.Need(attributeNames, "GetAllAttributeNames"));
        }

        public FMEOAttributeType GetAttributeType(string attributeName)
        {
            // The native type code is cast to FMEOAttributeType without validation.
            return (FMEOAttributeType)dotNetSession_.UseString(attributeName, name => fmeFeature_->attributeType(name));
        }

        public bool GetListAttribute(string attributeName, StringCollection attributeValues)
        {
            // The collection is not cleared first, so the result compares against the count it
            // already held.
            int before = FMEOGeometryTools.Need(attributeValues, "GetListAttribute").Count;
            dotNetSession_.TakeStringArray((IFMEStringArray*)dotNetSession_.UseString(attributeName, name => (IntPtr)fmeFeature_->getListAttribute(name)), attributeValues);
            // Returns true only when the count grew: a collection holding 2 strings that ends with
            // 5 gives true, while one that stays at 2 gives false.
            return attributeValues.Count > before;
        }

        public void SetListAttribute(string attributeName, StringCollection attributeValues)
        {
            // The string array is marshalled outermost and the name inside it; the inner lambda
            // returns 0 so UseString has a value to hand back, and the native call's own result is
            // not used.
            dotNetSession_.UseStringArray(attributeValues, array => dotNetSession_.UseString(attributeName, name => { fmeFeature_->setListAttribute(name, array); return 0; }));
        }

        public void RemoveListAttribute(string attrName)
        {
            dotNetSession_.UseText(attrName, name => fmeFeature_->removeListAttribute(name));
        }

        public void SetEncodedAttribute(string attributeName, string attributeValue, string attributeValueEncoding)
        {
            // Encode turns the value into bytes under the named encoding and hands the bytes,
            // their length and the encoding to the native setter.
            dotNetSession_.UseText(attributeName, name => dotNetSession_.Encode(attributeValue, attributeValueEncoding, (bytes, length, encoding) => fmeFeature_->setEncodedAttribute(name, bytes, length, encoding)));
        }

        public string GetEncodedAttribute(string attributeName, string attributeValueEncoding)
        {
            // Decode supplies the byte buffer and length, and the encoding name is given both to
            // Decode and, marshalled again, to the native getter.
            return dotNetSession_.Decode(attributeValueEncoding, (bytes, length) => dotNetSession_.UseString(attributeName, name => dotNetSession_.UseString(attributeValueEncoding, encoding => fmeFeature_->getEncodedAttribute(name, encoding, bytes, length))));
        }

        public string GetAttributeEncoding(string attrName)
        {
            return dotNetSession_.TakeText(text => dotNetSession_.UseString(attrName, name => fmeFeature_->getAttributeEncoding(name, text)));
        }

        public void Add2DCoordinate(double xCoordinate, double yCoordinate)
        {
            // Passes the addresses of the parameter copies as one-element arrays, with a null z
            // pointer marking the coordinate as 2D.
            fmeFeature_->addCoordinates(1, &xCoordinate, &yCoordinate, null);
        }

        public void Add3DCoordinate(double xCoordinate, double yCoordinate, double zCoordinate)
        {
            fmeFeature_->addCoordinates(1, &xCoordinate, &yCoordinate, &zCoordinate);
        }

        public void Add2DCoordinates(int numCoords, double[] x, double[] y)
        {
            // Forwards a null z array; fixed over a null array yields a null pointer, which
            // matches the 2D single-coordinate call.
            Add3DCoordinates(numCoords, x, y, null);
        }

        public void Add3DCoordinates(int numCoords, double[] x, double[] y, double[] z)
        {
            // fixed gives a null pointer for a null or empty array; numCoords is not compared with
            // the array lengths before the native call reads from them.
            fixed (double* px = x, py = y, pz = z) fmeFeature_->addCoordinates(numCoords, px, py, pz);
        }

        /// <summary>
        /// The range [..2] copies the first two elements into a new array, dropping z.
        /// </summary>
        public double[] Get2DCoordinate(int index) { return GetCoordinate(index)[..2]; }
        public double[] Get3DCoordinate(int index) { return GetCoordinate(index); }
        /// <summary>
        /// Each single-axis getter fetches all three values and returns one of them.
        /// </summary>
        public double GetXCoordinate(int index) { return GetCoordinate(index)[0]; }
        public double GetYCoordinate(int index) { return GetCoordinate(index)[1]; }
        public double GetZCoordinate(int index) { return GetCoordinate(index)[2]; }

        public void GetAll2DCoordinates(double[] x, double[] y)
        {
            GetAll3DCoordinates(x, y, null);
        }

        public void GetAll3DCoordinates(double[] x, double[] y, double[] z)
        {
            // NumberCoordinates is read from native on every pass; each array must hold at least
            // that many entries or the writes throw IndexOutOfRangeException, and a null z skips
            // the z values.
            for (int i = 0; i < NumberCoordinates; i++)
            {
                double[] xyz = GetCoordinate(i);
                x[i] = xyz[0];
                y[i] = xyz[1];
                if (z != null) z[i] = xyz[2];
            }
        }

        public void ResetCoordinates()
        {
            fmeFeature_->resetCoordinates();
        }

        public void ResetFeature()
        {
            fmeFeature_->resetFeature();
        }

        public double[] BoundingCube()
        {
            // Six doubles are pinned so the native call fills them in place.
            double[] cube = new double[6];
            fixed (double* p = cube) dotNetSession_.CheckStatus(fmeFeature_->boundingCube(p));
            return cube;
        }

        public double[] BoundingBox()
        {
            double[] cube = BoundingCube();
            // Keeps indices 0, 1, 3 and 4 of the cube, e.g. {1, 2, 3, 4, 5, 6} becomes {1, 2, 4,
            // 5}.
            return new double[] { cube[0], cube[1], cube[3], cube[4] };
        }

        public void Offset(double offsetX, double offsetY, double offsetZ)
        {
            // Identity rows with the offsets in the fourth column: offsetting (2, 3, 4) by (10, 0,
            // 0) gives x = 1*2 + 10 = 12 with y and z unchanged.
            Transform(1, 0, 0, offsetX, 0, 1, 0, offsetY, 0, 0, 1, offsetZ);
        }

        public void Scale(double scaleX, double scaleY, double scaleZ)
        {
            // Scale factors on the diagonal and a zero fourth column, so (2, 3, 4) scaled by (2,
            // 2, 1) becomes (4, 6, 4).
            Transform(scaleX, 0, 0, 0, 0, scaleY, 0, 0, 0, 0, scaleZ, 0);
        }

        public unsafe void Rotate2D(double originX, double originY, double degreeAngle)
        {
            fmeFeature_->rotate2D(originX, originY, degreeAngle);
        }

        public void MatrixTransform(double m11, double m12, double m21, double m22)
        {
            // The 2x2 matrix fills the top-left corner and the third row is (0, 0, 1, 0), so z is
            // kept and nothing is translated.
            Transform(m11, m12, 0, 0, m21, m22, 0, 0, 0, 0, 1, 0);
        }

        public void MatrixTransform3D(double m11, double m12, double m13, double m21, double m22, double m23, double m31, double m32, double m33)
        {
            // The full 3x3 matrix with a zero fourth column: a linear transform with no
            // translation.
            Transform(m11, m12, m13, 0, m21, m22, m23, 0, m31, m32, m33, 0);
        }

        public void ConvertArcToPoints(double centerX, double centerY, double semiPrimaryAxis, double semiSecondaryAxis, int numberPoints, double startAngle, double endAngle, double rotation)
        {
            // All arc parameters go to the native call unchanged, with no status check.
            fmeFeature_->convertArcToPoints(centerX, centerY, semiPrimaryAxis, semiSecondaryAxis, numberPoints, startAngle, endAngle, rotation);
        }

        public void ConvertPointsToArc(string radiusAttributeName, string startAngleAttributeName, string sweepAngleAttributeName)
        {
            // The three attribute names are marshalled in nested UseString calls so all are live
            // for the native call.
            dotNetSession_.CheckStatus(dotNetSession_.UseString(radiusAttributeName, radius => dotNetSession_.UseString(startAngleAttributeName,
                start => dotNetSession_.UseString(sweepAngleAttributeName, sweep => fmeFeature_->convertPointsToArc(radius, start, sweep)))));
        }

        public void InterpolateSpline(int numberPointsPerSegment, bool calculatePhantomPoints)
        {
            dotNetSession_.CheckStatus(fmeFeature_->interpolateSpline(numberPointsPerSegment, calculatePhantomPoints));
        }

        public bool ChopUp(int vertexThreshold)
        {
            bool chopped = false;
            // The native call sets chopped through the pointer; it stays false unless written.
            dotNetSession_.CheckStatus(fmeFeature_->chopUp(vertexThreshold, &chopped));
            return chopped;
        }

        public double[] GeneratePointInPolygon(bool centralize)
        {
            double[] xy = new double[2];
            // Two doubles are pinned for the generated point.
            fixed (double* p = xy) dotNetSession_.CheckStatus(fmeFeature_->generatePointInPolygon(centralize, p));
            return xy;
        }

        public void Buffer(double width, double sampleAngle)
        {
            dotNetSession_.CheckStatus(fmeFeature_->buffer(width, sampleAngle));
        }

        public void OuterShell()
        {
            dotNetSession_.CheckStatus(fmeFeature_->outerShell());
        }

        public void BuildAggregateFeature(IFMEOFeatureVector parts)
        {
            // UseVector adds wrappers for whatever native features the call appends to parts.
            UseVector(parts, "BuildAggregateFeature", vector => fmeFeature_->buildAggregate(vector));
        }

        public void SplitAggregate(IFMEOFeatureVector parts, bool recurse)
        {
            // Split parts appended to the vector are wrapped by UseVector as owned features.
            UseVector(parts, "SplitAggregate", vector => fmeFeature_->splitAggregate(vector, recurse));
        }

        public void GetDonutParts(IFMEOFeatureVector parts)
        {
            // Donut parts appended to the vector are wrapped by UseVector the same way.
            UseVector(parts, "GetDonutParts", vector => fmeFeature_->getDonutParts(vector));
        }

        public void MakeDonuts(IFMEOFeatureVector parts, bool keepHoles)
        {
            UseVector(parts, "MakeDonuts", vector => fmeFeature_->makeDonuts(vector, keepHoles));
        }

        public string ExportGeometryToOGCWKT()
        {
            // Export is read through TakeText; ExportGeometryToOGCWKB below returns its result as
            // a string the same way.
            return dotNetSession_.TakeText(text => fmeFeature_->exportWkt(text));
        }

        public void ImportGeometryFromOGCWKT(string OGCWKT)
        {
            // Import marshals the text with UseString and checks the native status.
            dotNetSession_.CheckStatus(dotNetSession_.UseString(OGCWKT, text => fmeFeature_->importWkt(text)));
        }

        public string ExportGeometryToOGCWKB()
        {
            return dotNetSession_.TakeText(text => fmeFeature_->exportWkb(text));
        }

        public void ImportGeometryFromOGCWKB(string OGCWKB)
        {
            dotNetSession_.CheckStatus(dotNetSession_.UseString(OGCWKB, text => fmeFeature_->importWkb(text)));
        }

        /// <summary>
        /// Returns the native size and does not use parameters.
        /// </summary>
        public int SerializeSize(StringCollection parameters)
        {
            return fmeFeature_->serializeSize();
        }

        public bool Serialize(byte[] buffer, int size, StringCollection parameters)
        {
            // Need checks the buffer first; the length is clamped to the array, so size 100 with a
            // 64-byte buffer passes 64.
            fixed (byte* p = FMEOGeometryTools.Need(buffer, "Serialize")) return fmeFeature_->serialize(p, Math.Min(size, buffer.Length));
        }

        public bool Deserialize(byte[] buffer, int size, StringCollection parameters)
        {
            // Same clamp as Serialize; returns true when the native call returns 0.
            fixed (byte* p = FMEOGeometryTools.Need(buffer, "Deserialize")) return fmeFeature_->deserialize(p, Math.Min(size, buffer.Length)) == 0;
        }

        public void Clone(IFMEOFeature destinationFeature)
        {
            // Copies this feature into the destination's native feature.
            fmeFeature_->copyTo(Native(destinationFeature, "Clone"));
        }

        public void CloneAttributes(IFMEOFeature destinationFeature)
        {
            // CloneAttributes passes true and MergeAttributes passes false as the second
            // copyAttributesTo argument; that flag is their only difference.
            fmeFeature_->copyAttributesTo(Native(destinationFeature, "CloneAttributes"), true);
        }

        public void MergeAttributes(IFMEOFeature destinationFeature)
        {
            fmeFeature_->copyAttributesTo(Native(destinationFeature, "MergeAttributes"), false);
        }

        public string PerformFunction(string functionSpecification)
        {
            // The function text is marshalled inside TakeText, which collects the native result
            // string.
            return dotNetSession_.TakeText(result => dotNetSession_.UseString(functionSpecification, function => fmeFeature_->performFunction(function, result)));
        }

        public IFMEOGeometry GetGeometry()
        {
            // GetGeometry passes false as the second CreateDotNetGeometry argument, RemoveGeometry
            // true.
            return Tools.CreateDotNetGeometry(fmeFeature_->getGeometry(), false);
        }

        public IFMEOGeometry RemoveGeometry()
        {
            return Tools.CreateDotNetGeometry(fmeFeature_->removeGeometry(), true);
        }

        public void SetGeometry(IFMEOGeometry newGeometry)
        {
            // The native geometry is attached first, then ChangeGeometryOwnership marks the
            // wrapper with false.
            fmeFeature_->setGeometry(FMEOGeometryTools.ExtractNativeGeometry(FMEOGeometryTools.Need(newGeometry, "SetGeometry")));
            FMEOGeometryTools.ChangeGeometryOwnership(newGeometry, false);
        }

        public bool HasGeometry()
        {
            return fmeFeature_->hasGeometry();
        }

        public bool HasRichGeometry()
        {
            return fmeFeature_->hasRichGeometry();
        }

        public IFMEOPartIterator GetPartIterator(bool flatten, bool splitDonuts)
        {
            // The iterator gets the session, this wrapper and a null third argument alongside the
            // native iterator.
            return new FMEOPartIterator(dotNetSession_, this, null, fmeFeature_->getPartIterator(flatten, splitDonuts));
        }
    }

    internal sealed unsafe partial class FMEOReader : IFMEOReader
    {
        /// <summary>
        /// Read and ReadSchema fill a feature supplied by the caller; the reader never creates
        /// features.
        /// </summary>
        internal unsafe FMEOReader(FMEOSession session, IFMEUniversalReader *fmeReader)
        {
            dotNetSession_ = session;
            fmeReader_ = fmeReader;
        }

        // internal accessor methods

        internal IFMEUniversalReader* NativeFMEReader
        {
            get { return fmeReader_; }
        }

        public void Open(string datasetName, System.Collections.Specialized.StringCollection parameters)
        {
            // The parameter array is marshalled outermost and the dataset name inside it for the
            // native open.
            dotNetSession_.UseStringArray(parameters, array => dotNetSession_.UseString(datasetName, name => fmeReader_->open(name, array)));
        }

        public bool Read(IFMEOFeature feature)
        {
            // Returns the native flag written into more, so a caller reads into the same feature
            // until false comes back.
            return Fetch(feature, "Read", false);
        }

        public bool ReadSchema(IFMEOFeature feature)
        {
            return Fetch(feature, "ReadSchema", true);
        }

        public void Close()
        {
            dotNetSession_.CheckStatus(fmeReader_->close());
        }

        public void Abort()
        {
            dotNetSession_.CheckStatus(fmeReader_->abort());
        }

        private bool Fetch(IFMEOFeature feature, string memberName, bool schema)
        {
            // Need and the cast in FMEOFeature.Native run before any native read.
            IFMEFeature* native = FMEOFeature.Native(feature, memberName);
            bool more = false;
            // schema selects readSchema or read; more starts false and the status is checked
            // before it is returned.
            dotNetSession_.CheckStatus(schema ? fmeReader_->readSchema(native, &more) : fmeReader_->read(native, &more));
            return more;
        }
        #region Dispose-Finalize Pattern
        protected void Dispose(bool releaseExplicit)
        { 
            //releaseExplicit is true for a user controlled removal
            // false for Finalize called removal
            if (releaseExplicit)
            {
                DoDisposeFMEOReader();
            }
        } // Dispose

		public void Dispose()
		{
			Dispose(true);
			// take me off the finalization queue
			System.GC.SuppressFinalize(this);
		}
		#endregion

        // internal member variables

        private FMEOSession dotNetSession_;
        private IFMEUniversalReader * fmeReader_;

        /// <summary>
        /// Unregisters, destroys the native reader if set, then nulls the pointer so a repeat skips
        /// destroy().
        /// </summary>
        private unsafe void DoDisposeFMEOReader()
        {
            dotNetSession_.RemoveReaderRef(this);
            if (fmeReader_ != null)
            {
                fmeReader_->destroy();
            }
            fmeReader_ = null;
        }
    }

    internal sealed unsafe partial class FMEOWriter : IFMEOWriter
    {
        /// <summary>
        /// Write and AddSchema take the caller's feature by its native pointer; the writer keeps no
        /// managed features.
        /// </summary>
        internal unsafe FMEOWriter(FMEOSession session, IFMEUniversalWriter *fmeWriter)
        {
            dotNetSession_ = session;
            fmeWriter_ = fmeWriter;
        }

        // internal accessor methods

        internal IFMEUniversalWriter* NativeFMEWriter
        {
            get { return fmeWriter_; }
        }

        public void Open(string datasetName, System.Collections.Specialized.StringCollection parameters)
        {
            dotNetSession_.UseStringArray(parameters, array => dotNetSession_.UseString(datasetName, name => fmeWriter_->open(name, array)));
        }

        public void Write(IFMEOFeature feature)
        {
            // The feature is checked and unwrapped by FMEOFeature.Native before the native write.
            dotNetSession_.CheckStatus(fmeWriter_->write(FMEOFeature.Native(feature, "Write")));
        }

        public void AddSchema(IFMEOFeature schemaFeature)
        {
            dotNetSession_.CheckStatus(fmeWriter_->addSchema(FMEOFeature.Native(schemaFeature, "AddSchema")));
        }

        public void Close()
        {
            dotNetSession_.CheckStatus(fmeWriter_->close());
        }

        public void Abort()
        {
            fmeWriter_->abort();
        }

        public void GetSchemaFeatures(IFMEOFeatureVector schemaFeatures)
        {
            FMEOGeometryTools.Need(schemaFeatures, "GetSchemaFeatures");
            // The count is read once when the loop starts; each schema feature is a new feature
            // appended to the caller's vector, which then holds the references.
            for (int i = 0, count = fmeWriter_->schemaFeatureCount(); i < count; i++)
            {
                IFMEOFeature feature = dotNetSession_.CreateFeature();
                // The native call fills the new feature's native object in place.
                fmeWriter_->getSchemaFeature(i, ((FMEOFeature)feature).NativeFMEFeature);
                schemaFeatures.Append(feature);
            }
        }

        public void StartTransaction()
        {
            // The transaction calls go straight to native with no status check.
            fmeWriter_->startTransaction();
        }

        public void CommitTransaction()
        {
            fmeWriter_->commitTransaction();
        }

        public void RollbackTransaction()
        {
            fmeWriter_->rollbackTransaction();
        }
        #region Dispose-Finalize Pattern
        protected void Dispose(bool releaseExplicit)
        { 
            //releaseExplicit is true for a user controlled removal
            // false for Finalize called removal
            if (releaseExplicit)
            {
                DoDisposeFMEOWriter();
            }
        } // Dispose

		public void Dispose()
		{
			Dispose(true);
			// take me off the finalization queue
			System.GC.SuppressFinalize(this);
		}
		#endregion
        
        // internal member variables

        private FMEOSession dotNetSession_;
        private IFMEUniversalWriter *fmeWriter_;

        private unsafe void DoDisposeFMEOWriter()
        {
            // Unregisters, destroys the native writer if set, then nulls the pointer.
            dotNetSession_.RemoveWriterRef(this);
            if (fmeWriter_ != null)
            {
                fmeWriter_->destroy();
            }
            fmeWriter_ = null;
        }
    }

    internal sealed unsafe partial class FMEODialog : IFMEODialog
    {
        /// <summary>
        /// Prompts and queries go to the native dialog; several methods return accept() without
        /// reading their arguments.
        /// </summary>
        internal unsafe FMEODialog(FMEOSession session, IFMEDialog *fmeDialog)
        {
            dotNetSession_ = session;
            fmeDialog_ = fmeDialog;
        }

        // internal accessor methods

        internal IFMEDialog *NativeFMEDialog
        {
            get { return fmeDialog_; }
        }

        // There is no window: each prompt answers as a user who accepts the defaults it was given.
        public bool SourcePrompt(string defaultSourceFormat, string defaultSourceDataset, FMEOFormatInfo sourceInfo, System.Collections.Specialized.StringCollection userDirectives)
        {
            return Prompt(defaultSourceFormat, defaultSourceDataset, sourceInfo, "SourcePrompt");
        }

        public bool DestinationPrompt(string defaultDestinationFormat, string defaultDestinationDataset, FMEOFormatInfo destinationInfo, System.Collections.Specialized.StringCollection userDirectives)
        {
            return Prompt(defaultDestinationFormat, defaultDestinationDataset, destinationInfo, "DestinationPrompt");
        }

        public bool XlatePrompt(string defaultSourceFormat, string defaultSourceDataset, string defaultDestinationFormat, string defaultDestinationDataset, FMEOFormatInfo sourceInfo, System.Collections.Specialized.StringCollection sourceUserDirectives, FMEOFormatInfo destinationInfo, System.Collections.Specialized.StringCollection destinationUserDirectives)
        {
            // && short-circuits, so the destination prompt runs only when the source prompt
            // returns true, and destinationInfo is otherwise left as it was.
            return Prompt(defaultSourceFormat, defaultSourceDataset, sourceInfo, "XlatePrompt") && Prompt(defaultDestinationFormat, defaultDestinationDataset, destinationInfo, "XlatePrompt");
        }

        public void About(string applicationName)
        {
            // The session's native log file is passed along with the application name.
            dotNetSession_.UseText(applicationName, name => fmeDialog_->about(name, dotNetSession_.NativeFMESession->logFile()));
        }

        public bool Generate(FMEOGenerateInfo generateInfo)
        {
            // Returns accept() without reading generateInfo.
            return fmeDialog_->accept();
        }

        public string GuessFormat(string fileName)
        {
            // TakeString runs inside the UseString lambda, so its result is what UseString
            // returns.
            return dotNetSession_.UseString(fileName, name => dotNetSession_.TakeString(fmeDialog_->guessFormat(name)));
        }

        public string CoordinateSystemPrompt(string coordinateSystemName)
        {
            return dotNetSession_.UseString(coordinateSystemName, name => dotNetSession_.TakeString(fmeDialog_->coordinateSystemPrompt(name)));
        }

        public bool ParameterPrompt(string fileName)
        {
            return fmeDialog_->accept();
        }

        public bool GetAvailableFormats(System.Collections.Specialized.StringCollection availableFormats)
        {
            // FillStrings receives the collection, this member's name and the native call that
            // fills the array.
            return dotNetSession_.FillStrings(availableFormats, "GetAvailableFormats", array => fmeDialog_->getAvailableFormats(array));
        }

        public bool GetFormatInfo(string format, System.Collections.Specialized.StringCollection formatInfo)
        {
            return dotNetSession_.FillStrings(formatInfo, "GetFormatInfo", array => dotNetSession_.UseString(format, name => fmeDialog_->getFormatInfo(name, array)));
        }

        public bool GetFormatInfoEx(string format, System.Collections.Specialized.StringCollection formatInfo)
        {
            // Need checks the collection under this method's name before delegating to
            // GetFormatInfo.
            return GetFormatInfo(format, FMEOGeometryTools.Need(formatInfo, "GetFormatInfoEx"));
        }

        public bool SetParentWindow(nint parentHandle)
        {
            return fmeDialog_->accept();
        }

        public bool FeatTypeProperties(string format, bool source, IFMEOFeature schemaFeature)
        {
            return fmeDialog_->accept();
        }

        private bool Prompt(string format, string dataset, FMEOFormatInfo info, string memberName)
        {
            FMEOGeometryTools.Need(info, memberName);
            // Two native string slots on the stack: the prompt writes the chosen format into
            // chosen[0] and the dataset into chosen[1].
            sbyte** chosen = stackalloc sbyte*[2];
            bool accepted = dotNetSession_.UseString(format, f => dotNetSession_.UseString(dataset, d => fmeDialog_->prompt(f, d, chosen)));
            // info is overwritten whatever the prompt returned, so a declined prompt still changes
            // Format and Dataset.
            info.Format = dotNetSession_.TakeString(chosen[0]);
            info.Dataset = dotNetSession_.TakeString(chosen[1]);
            return accepted;
        }

        #region Dispose-Finalize Pattern
        protected void Dispose(bool releaseExplicit)
        { 
            //releaseExplicit is true for a user controlled removal
            // false for Finalize called removal
            if (releaseExplicit)
            {
                DoDisposeFMEODialog();
            }
        } // Dispose
		public void Dispose()
		{
			Dispose(true);
			// take me off the finalization queue
			System.GC.SuppressFinalize(this);
		}
		#endregion
        // internal member variables

        private FMEOSession dotNetSession_;
        private IFMEDialog * fmeDialog_;

        private unsafe void DoDisposeFMEODialog()
        {
            // Unregisters, destroys the native dialog if set, then nulls the pointer.
            dotNetSession_.RemoveDialogRef(this);
            if (fmeDialog_ != null)
            {
                fmeDialog_->destroy();
            }
            fmeDialog_ = null;
        }
    }

    internal sealed unsafe partial class FMEOPipeline : IFMEOPipeline
    {
        // internal methods
        internal FMEOPipeline(FMEOSession session, IFMEFactoryPipeline* pipeline)
        {
            // Only AddFactory checks a native status; ProcessFeature, AllDone and GetOutputFeature
            // pass straight through, and the wrapper enforces no call order.
            dotNetSession_ = session;
            fmePipeline_ = pipeline;
        }

        // internal accessor methods
        internal IFMEFactoryPipeline* NativeFMEPipeline
        {
             get { return fmePipeline_; }
        }

        public void AddFactory(string factoryDefinition)
        {
            dotNetSession_.CheckStatus(dotNetSession_.UseString(factoryDefinition, definition => fmePipeline_->addFactory(definition)));
        }

        public void ProcessFeature(IFMEOFeature feature)
        {
            fmePipeline_->processFeature(FMEOFeature.Native(feature, "ProcessFeature"));
        }

        public void AllDone()
        {
            fmePipeline_->allDone();
        }

        public bool GetOutputFeature(IFMEOFeature feature)
        {
            // Returns the native boolean directly after filling the caller's feature.
            return fmePipeline_->getOutputFeature(FMEOFeature.Native(feature, "GetOutputFeature"));
        }
        #region Dispose-Finalize Pattern
        protected void Dispose(bool releaseExplicit)
        { 
            //releaseExplicit is true for a user controlled removal
            // false for Finalize called removal
            if (releaseExplicit)
            {
                DoDisposeFMEOPipeline();
            }
        } // Dispose
        public void Dispose()
        {
            Dispose(true);
            // take me off the finalization queue
            System.GC.SuppressFinalize(this);
        }
        #endregion
        // internal member variables
        private FMEOSession dotNetSession_;
        private IFMEFactoryPipeline *fmePipeline_;

        private unsafe void DoDisposeFMEOPipeline()
        {
            // Unregisters, destroys the native pipeline if set, then nulls the pointer.
            dotNetSession_.RemovePipelineRef(this);
            if (fmePipeline_ != null)
            {
                fmePipeline_->destroy();
            }
            fmePipeline_ = null;
        }
    }

    internal sealed unsafe partial class FMEORectangle : IFMEORectangle
    {
        /// <summary>
        /// The four bounds live only in the native rectangle; each property reads or writes it
        /// directly.
        /// </summary>
        internal unsafe FMEORectangle(FMEOSession session, IFMERectangle *fmeRectangle)
        {
            dotNetSession_ = session;
            fmeRectangle_ = fmeRectangle;
        }

        // internal accessor methods

        internal IFMERectangle* NativeFMERectangle
        {
            get { return fmeRectangle_; }
        }

        public double MinX
        {
            get { return fmeRectangle_->getMinX(); }
            set { fmeRectangle_->setMinX(value); }
        }

        public double MinY
        {
            get { return fmeRectangle_->getMinY(); }
            set { fmeRectangle_->setMinY(value); }
        }

        public double MaxX
        {
            get { return fmeRectangle_->getMaxX(); }
            set { fmeRectangle_->setMaxX(value); }
        }

        public double MaxY
        {
            get { return fmeRectangle_->getMaxY(); }
            set { fmeRectangle_->setMaxY(value); }
        }
        #region Dispose-Finalize Pattern
        protected void Dispose(bool releaseExplicit)
        { 
            //releaseExplicit is true for a user controlled removal
            // false for Finalize called removal
            if (releaseExplicit)
            {
                DisposeRect();
            }
        } // Dispose
		public void Dispose()
		{
			Dispose(true);
			// take me off the finalization queue
			System.GC.SuppressFinalize(this);
		}
		#endregion
        // internal member variables

        private FMEOSession dotNetSession_;
        private IFMERectangle *fmeRectangle_;
        public Int32 pinIt;

        private unsafe void DisposeRect()
        {
            // Unregisters, destroys the native rectangle if set, then nulls the pointer.
            dotNetSession_.RemoveRectangleRef(this);
            if (fmeRectangle_ != null)
            {
                fmeRectangle_->destroy();
            }
            fmeRectangle_ = null;
        }
    }

    internal sealed unsafe partial class FMEORectangleVector : IFMEORectangleVector
    {
        /// <summary>
        /// Like FMEOFeatureVector, keeps rectangleList_ in native order so GetAt returns the
        /// appended wrapper objects.
        /// </summary>
        internal unsafe FMEORectangleVector(FMEOSession session, IFMERectangleVector *fmeRectangleVector)
        {
            dotNetSession_ = session;
            fmeRectangleVector_ = fmeRectangleVector;
            rectangleList_ = new System.Collections.ArrayList();
        }

        // internal accessor methods
        internal IFMERectangleVector* NativeFMERectangleVector
        {
            get { return fmeRectangleVector_; }
        }

        public int Count
        {
            get { return fmeRectangleVector_->entries(); }
        }

        public void Append(IFMEORectangle rectangle)
        {
            // The native append runs before the managed add, with no status check.
            fmeRectangleVector_->append(((FMEORectangle)FMEOGeometryTools.Need(rectangle, "Append")).NativeFMERectangle);
            rectangleList_.Add(rectangle);
        }

        /// <summary>
        /// Gives the appended .NET rectangle itself.
        /// </summary>
        public IFMEORectangle GetAt(int index)
        {
            return (IFMEORectangle)rectangleList_[index];
        }

        public void Clear()
        {
            // Clears both lists without disposing the rectangles.
            fmeRectangleVector_->clear();
            rectangleList_.Clear();
        }
        #region Dispose-Finalize Pattern
        protected void Dispose(bool releaseExplicit)
        { 
            //releaseExplicit is true for a user controlled removal
            // false for Finalize called removal
            if (releaseExplicit)
            {
                DisposeRectVec();
            }
        } // Dispose
		public void Dispose()
		{
			Dispose(true);
			// take me off the finalization queue
			System.GC.SuppressFinalize(this);
		}
		#endregion
        // internal member variables

        private FMEOSession dotNetSession_;
        private System.Collections.ArrayList rectangleList_;
        private IFMERectangleVector *fmeRectangleVector_;

        private unsafe void DisposeRectVec()
        {
            // Unregisters, destroys the native vector if set, then nulls the pointer; the
            // rectangles in rectangleList_ are not disposed.
            dotNetSession_.RemoveRectangleVectorRef(this);
            if (fmeRectangleVector_ != null)
            {
                fmeRectangleVector_->destroy();
            }
            fmeRectangleVector_ = null;
        }
    }
}
/// <summary>
/// Holds the function native code calls for each log message and routes it to the managed callback.
/// </summary>
internal unsafe class NativeLogBridge
{
    [System.Runtime.InteropServices.UnmanagedCallersOnly]
    internal static void ForwardLogMessage(FME_MsgLevel severity,SByte* message)
    {
       // Copies the callback into a local once so the null check and the call use the same
       // delegate; nothing is forwarded when none is set.
       Safe.FMEObjects.FMEO_LogCallbackFunc callback = Safe.FMEObjects.FMEOLogFile.LogCallbackFunc; 
       if (callback != null)
       {
          // severity is cast to FMEOMessageLevel by its numeric value and the null-terminated
          // native text becomes a managed string before the callback runs.
          callback(((Safe.FMEObjects.FMEOMessageLevel)severity),new string(message)); 
       }
    }
}
