// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEOWorkspaceRunner
	{
		public string GetParamDefaultValue(string workspace, string paramName) { throw new NotImplementedException(); }
		public string GetParamLabel(string workspace, string paramName) { throw new NotImplementedException(); }
		public bool GetParamOptional(string workspace, string paramName) { throw new NotImplementedException(); }
		public string GetParamType(string workspace, string paramName) { throw new NotImplementedException(); }
		public string GetParamValues(string workspace, string paramName) { throw new NotImplementedException(); }
		public void GetPublishedParamNames(string workspace, System.Collections.Specialized.StringCollection paramNames) { throw new NotImplementedException(); }
		public bool PromptRun(string workspace) { throw new NotImplementedException(); }
		public bool Run(string workspace) { throw new NotImplementedException(); }
		public bool RunWithParameters(string workspace, System.Collections.Specialized.StringCollection parameters) { throw new NotImplementedException(); }
	}
}
