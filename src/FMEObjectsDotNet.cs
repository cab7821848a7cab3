using System;
using System.Collections;
using System.Security;
using System.Runtime.CompilerServices;
namespace Safe.FMEObjects
{
    public sealed class FMEOCoord3D
    {
        public FMEOCoord3D(double xValue, double yValue, double zValue)
        {
            // Values are stored without checks; NaN or infinite input is kept as given.
            x = xValue;
            y = yValue;
            z = zValue;
        }

        public FMEOCoord3D()
        {
            // Unset axes start as FMEOUtilities.NotANumber rather than 0, so a coordinate never
            // assigned is not taken for the origin.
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

    public sealed class FMEOFormatInfo
    {
        public FMEOFormatInfo()
        {
            // Both start empty, so the getters return non-null until a caller assigns null; the
            // setters accept null.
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

    public sealed class FMEOGenerateInfo
    {
        public FMEOGenerateInfo()
        {
            // Both start empty, so the getters return non-null until a caller assigns null.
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
    public sealed class FMEOException : Exception, IDisposable
    {
        public FMEOException(int errorNumber, string stackTrace, string errorMessage)
        {
            errorNumber_ = errorNumber;
            stackTrace_ = stackTrace;
            errorMessage_ = errorMessage;
        }

        public FMEOException (string errorMessage)
        {
            // Only the message is known here, so the number is 0 and the stack trace empty.
            errorNumber_ = 0;
            stackTrace_ = "";
            errorMessage_ = errorMessage;
        }

     internal FMEOException (FMEOErrorType errorType, string errorMessage)
        {
            errorNumber_ = 0;
            stackTrace_ = "";
            // Only missingRequiredParameter is handled. errorMessage is taken as a method name and
            // appended, so "Load" gives "Object input parameter has not been set in method Load".
            // Any other type discards errorMessage and uses fixed text.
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

        protected void Dispose(bool releaseExplicit)
        {
        }

        /// <summary>
        /// Nothing is held, so Dispose only takes the exception off the finalization queue.
        /// </summary>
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
        internal unsafe FMEOFeatureVector(FMEOSession session, IFMEFeatureVector *fmeFeatureVector)
        {
            dotNetSession_ = session;
            fmeFeatureVector_ = fmeFeatureVector;
            featureList_ = new System.Collections.ArrayList();
        }

        // internal accessor methods

        internal IFMEFeatureVector* NativeFMEFeatureVector
        {
            // Returns the stored pointer as is; nothing here checks whether the object has been
            // disposed.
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
                // Native release happens only on the explicit path; the finalizer path does
                // nothing.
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
        private System.Collections.ArrayList featureList_;
        private IFMEFeatureVector *fmeFeatureVector_;
        public Int32 pinIt;

        private unsafe void DoDisposeFMEOFeatureVector()
        {
            dotNetSession_.RemoveFeatureVectorRef(this);
            if (fmeFeatureVector_ != null)
            {
                fmeFeatureVector_->destroy();
            }
            fmeFeatureVector_ = null;
        }
    }

    internal sealed unsafe partial class FMEOFeatureVectorOnDisk : IFMEOFeatureVectorOnDisk
    {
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

        private unsafe void ExplicitDispose()
        {
            dotNetSession_.RemoveFeatureVectorOnDiskRef(this);
            if (fmeFeatureVectorOnDisk_ != null)
            {
                fmeFeatureVectorOnDisk_->destroy();
            }
            fmeFeatureVectorOnDisk_ = null;
        }
    }

    internal sealed unsafe partial class FMEOFeature : IFMEOFeature
    {
        // internal methods
        internal FMEOFeature(FMEOSession session, IFMEFeature* fmeFeature, bool ownsNative)
        {
            dotNetSession_ = session;
            fmeFeature_ = fmeFeature;
            // Stored as given; OwnsNative can change it after construction.
            ownsNative_ = ownsNative;
            // Initial capacity 5 with load factor 1.0, the highest Hashtable accepts, so entries
            // are packed densely before the table grows.
            iterators_ = new Hashtable( 5, 1.0f );
        }

        /// <summary>
        /// Gives a needed argument through, or throws missingRequiredParameter naming the member.
        /// </summary>
        internal static T Require<T>(T argument, string member) where T : class
        {
            return argument ?? throw new FMEOException(FMEOErrorType.missingRequiredParameter, member);
        }

        internal static IFMEFeature* Native(IFMEOFeature feature, string member)
        {
            return ((FMEOFeature)Require(feature, member)).fmeFeature_;
        }

        public void ProcessFeatures(IFMEOFeatureVector features, System.Collections.Specialized.StringCollection parameters)
        {
            IFMEFeatureVector* vector = ((FMEOFeatureVector)Require(features, "ProcessFeatures")).NativeFMEFeatureVector;
            dotNetSession_.UseStringArray(parameters, array => fmeFeature_->processFeatures(vector, array));
        }

        public void ProcessFeaturesOnDisk(IFMEOFeatureVectorOnDisk featureArray, System.Collections.Specialized.StringCollection parameters)
        {
            IFMEFeatureVectorOnDisk* vector = ((FMEOFeatureVectorOnDisk)Require(featureArray, "ProcessFeaturesOnDisk")).NativeFMEFeatureVectorOnDisk;
            dotNetSession_.UseStringArray(parameters, array => fmeFeature_->processFeaturesOnDisk(vector, array));
        }

        internal IFMEFeature*NativeFMEFeature
        {
            get { return fmeFeature_; }
        }

        // internal accessor methods

        internal bool OwnsNative
        {
            get { return ownsNative_; }
            set { ownsNative_ = value; }
        }

        #region Dispose-Finalize Pattern
        /// <summary>
        /// With releaseExplicit false nothing is released, so native memory is freed only through
        /// an explicit Dispose call.
        /// </summary>
        protected void Dispose(bool releaseExplicit)
        { 
            //releaseExplicit is true for a user controlled removal
            // false for Finalize called removal
            if (releaseExplicit)
            {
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

        private unsafe void DoDisposeFMEOFeatureInternal()
        {
            dotNetSession_.RemoveFeatureRef(this);
            if (fmeFeature_ != null && ownsNative_)
            {
                fmeFeature_->destroy();
            }
            fmeFeature_ = null;
        }
    }

    internal sealed unsafe partial class FMEOReader : IFMEOReader
    {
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
            dotNetSession_ = session;
            // The pointer is stored, not copied; this wrapper and the caller refer to the same
            // native pipeline.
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
            fmeRectangleVector_->append(((FMEORectangle)FMEOFeature.Require(rectangle, "Append")).NativeFMERectangle);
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
            dotNetSession_.RemoveRectangleVectorRef(this);
            if (fmeRectangleVector_ != null)
            {
                fmeRectangleVector_->destroy();
            }
            fmeRectangleVector_ = null;
        }
    }
}
internal unsafe class NativeLogBridge
{
    /// <summary>
    /// Called for each engine log message; with no listener registered it does nothing.
    /// </summary>
    internal static void ForwardLogMessage(FME_MsgLevel severity,SByte* message)
    {
       // The delegate is copied to a local before the null check, so a listener removed on another
       // thread between the check and the call cannot lead to a null invocation.
       Safe.FMEObjects.FMEO_LogCallbackFunc delegateVariable = Safe.FMEObjects.FMEOLogFile.LogCallbackFunc; 
       if (delegateVariable != null)
       {
          // The native level is cast straight to FMEOMessageLevel, so both enums must keep the
          // same numeric values. new string(SByte*) reads up to the first zero byte and decodes
          // with the system code page; a null pointer gives an empty string.
          delegateVariable(((Safe.FMEObjects.FMEOMessageLevel)severity),new string(message)); 
       }
    }
}
