/*
 * Declares a disposable contract for running a workspace, plainly, through PromptRun, or with a
 * collection of parameter strings. It also declares queries on that workspace's parameters, each
 * taking the workspace and parameter name as arguments.
 */
namespace Safe.FMEObjects
{
    using System;

    public interface IFMEOWorkspaceRunner : System.IDisposable
    {
        #region Methods

        /// <summary>
        /// The U1 attribute marshals the bool result as a single byte, as on the other
        /// bool-returning methods.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool PromptRun(string workspace);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool Run(string workspace);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool RunWithParameters(string workspace, System.Collections.Specialized.StringCollection parameters);

        /// <summary>
        /// Results go into the caller-supplied collection rather than a return value, so the caller
        /// must create it first.
        /// </summary>
        void GetPublishedParamNames(string workspace, System.Collections.Specialized.StringCollection paramNames);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool GetParamOptional(string workspace, string paramName);

        string GetParamType(string workspace, string paramName);

        string GetParamValues(string workspace, string paramName);

        string GetParamLabel(string workspace, string paramName);

        string GetParamDefaultValue(string workspace, string paramName);

        #endregion Methods
    }
}
