using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	/// <summary>
	/// This class is an in-process only implementation of the IFMEOWorkspaceRunner interface.  It
	/// should not be directly accessed by any external applications - use the equivalent methods
	/// exposed on the FMEOSession object.
	/// </summary>
	internal sealed partial class FMEOWorkspaceRunner : IFMEOWorkspaceRunner
	{
		#region Member Variables (User Defined)

		/// <summary>
		/// The parent session of the workspace runner object.
		/// </summary>
		private FMEOSession dotNetSession_;

		/// <summary>
		/// The native FME workspace runner object.
		/// </summary>
		private unsafe IFMEWorkspaceRunner* fmeWorkspaceRunner_;

		/// <summary>
		/// This flag specifies whether or not the native object is owned by the .NET object.  If this
		/// flag is true then the native object will be deleted when the .NET object is Disposed/destructed.
		/// </summary>
		private bool ownsNative_;

		#endregion Member variables (User Defined)

		#region Constructors/Finalizer

		/// <summary>
		/// Constructor - takes a native FME workspace runner object
		/// </summary>
		internal unsafe FMEOWorkspaceRunner(FMEOSession session, IFMEWorkspaceRunner* fmeWorkspaceRunner, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
		{
			// The pointer is stored without a null check. ownsNative records whether this wrapper
			// is the one responsible for deleting the native runner.
			this.dotNetSession_ = session;
			this.fmeWorkspaceRunner_ = fmeWorkspaceRunner;
			this.ownsNative_ = ownsNative;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns the pointer as stored. Who owns the native runner is decided by OwnsNative, not
		/// by reading this.
		/// </summary>
		internal unsafe IFMEWorkspaceRunner* NativeFMEWorkspaceRunner
		{
			get
			{
				return fmeWorkspaceRunner_;
			}
		}

		/// <summary>
		/// Lets ownership move after construction. Setting it to false before another holder takes
		/// the native runner keeps this wrapper from counting itself as its owner.
		/// </summary>
		internal bool OwnsNative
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

		#endregion Properties

		#region Methods

		#region Protected Methods

		/// <summary>
		/// Disposing the workspace runner object destroys the internal FME workspace runner.
		/// </summary>
		/// <param name="disposing"></param>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only an explicit Dispose reaches DoDispose; a call with false does nothing.
			if (disposing)
			{
				DoDispose();
			}
		}

		#endregion Protected Methods

		#region Public Methods

		/// <summary>
		/// Dispose the object (and its native instance)
		/// </summary>
		public void Dispose()
		{
			//call dispose to dispose the native instance
			Dispose(true);
			
			//no finalization is needed any more
			GC.SuppressFinalize(this);
		}
		

		public bool PromptRun(string workspace)
		{
			return RunWithParameters(workspace, null);
		}

		public bool Run(string workspace)
		{
			return RunWithParameters(workspace, null);
		}

		/// <summary>
		/// Runs with the given name, value pairs; a failed run gives false.
		/// </summary>
		public unsafe bool RunWithParameters(string workspace, System.Collections.Specialized.StringCollection parameters)
		{
			IFMEStringArray* array = dotNetSession_.CreateStringArray(parameters);
			int status = dotNetSession_.UseString(workspace, file => fmeWorkspaceRunner_->run(file, array));
			array->destroy();
			return status == 0;
		}

		public unsafe void GetPublishedParamNames(string workspace, System.Collections.Specialized.StringCollection paramNames)
		{
			dotNetSession_.CheckStatus(dotNetSession_.FillStrings(paramNames, "GetPublishedParamNames", array => dotNetSession_.UseString(workspace, file => fmeWorkspaceRunner_->getPublishedParamNames(file, array))));
		}

		public bool GetParamOptional(string workspace, string paramName)
		{
			return ParamField(workspace, paramName, 3) == "YES";
		}

		public string GetParamType(string workspace, string paramName)
		{
			return ParamField(workspace, paramName, 2);
		}

		public string GetParamValues(string workspace, string paramName)
		{
			return ParamField(workspace, paramName, 0);
		}

		public string GetParamLabel(string workspace, string paramName)
		{
			return ParamField(workspace, paramName, 5);
		}

		public string GetParamDefaultValue(string workspace, string paramName)
		{
			return ParamField(workspace, paramName, 4);
		}

		#endregion Public Methods

		/// <summary>
		/// A field of the parameter's PARAMETER line (2 type, 3 optional, 4 default, 5 label) or,
		/// for 0, its VALUES list.
		/// </summary>
		private unsafe string ParamField(string workspace, string paramName, int field)
		{
			return dotNetSession_.TakeText(result => dotNetSession_.UseString(workspace, file => dotNetSession_.UseString(paramName, name => fmeWorkspaceRunner_->getParamField(file, name, field, result))));
		}

		#endregion Methods

		private unsafe void DoDispose()
		{
			dotNetSession_.RemoveWorkspaceRunnerRef(this);
			if (fmeWorkspaceRunner_ != null && ownsNative_)
			{
				fmeWorkspaceRunner_->destroy();
			}
			fmeWorkspaceRunner_ = null;
		}
	}
}
