// Placeholders until the issue that owns these members implements them.
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	internal sealed partial class FMEODialog
	{
		public void About(string applicationName) { throw new NotImplementedException(); }
		public string CoordinateSystemPrompt(string coordinateSystemName) { throw new NotImplementedException(); }
		public bool DestinationPrompt(string defaultDestinationFormat, string defaultDestinationDataset, FMEOFormatInfo destinationInfo, StringCollection userDirectives) { throw new NotImplementedException(); }
		public bool FeatTypeProperties(string format, bool source, IFMEOFeature schemaFeature) { throw new NotImplementedException(); }
		public bool Generate(FMEOGenerateInfo generateInfo) { throw new NotImplementedException(); }
		public bool GetAvailableFormats(StringCollection availableFormats) { throw new NotImplementedException(); }
		public bool GetFormatInfo(string format, StringCollection formatInfo) { throw new NotImplementedException(); }
		public bool GetFormatInfoEx(string format, StringCollection formatInfo) { throw new NotImplementedException(); }
		public string GuessFormat(string fileName) { throw new NotImplementedException(); }
		public bool ParameterPrompt(string fileName) { throw new NotImplementedException(); }
		public bool SetParentWindow(nint parentHandle) { throw new NotImplementedException(); }
		public bool SourcePrompt(string defaultSourceFormat, string defaultSourceDataset, FMEOFormatInfo sourceInfo, StringCollection userDirectives) { throw new NotImplementedException(); }
		public bool XlatePrompt(string defaultSourceFormat, string defaultSourceDataset, string defaultDestinationFormat, string defaultDestinationDataset, FMEOFormatInfo sourceInfo, StringCollection sourceUserDirectives, FMEOFormatInfo destinationInfo, StringCollection destinationUserDirectives) { throw new NotImplementedException(); }
	}
}
