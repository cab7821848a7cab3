using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
	/// <summary>
	/// The members that every geometry class shares, written once; each class gives its native
	/// object and session.
	/// </summary>
	internal abstract unsafe class FMEOGeometryBase
	{
		internal abstract IFMEGeometry* NativeGeometry { get; }
		internal abstract FMEOSession Session { get; }

		/// <summary>
		/// Deletes the native geometry when the wrapper owns it.
		/// </summary>
		protected void DestroyNative(bool ownsNative)
		{
			if (ownsNative && NativeGeometry != null)
			{
				NativeGeometry->destroy();
			}
		}

		public void Bounds(IFMEOPoint minPoint, IFMEOPoint maxPoint) { throw new NotImplementedException(); }
		public FMEOGeometry ClassicType { get { throw new NotImplementedException(); } }
		public void ClearMeasures() { throw new NotImplementedException(); }
		public void CopyAttributeListFromFeature(IFMEOFeature sourceFeature, bool overwriteExisting, StringCollection attrNames, string prefix) { throw new NotImplementedException(); }
		public void CopyAttributesFromFeature(IFMEOFeature sourceFeature, bool overwriteExisting, string regExp, string prefix) { throw new NotImplementedException(); }
		public void CopyAttributesFromGeometry(IFMEOGeometry sourceGeometry, bool overwriteExisting, string regExp, string prefix) { throw new NotImplementedException(); }
		public void CopyAttributesToFeature(IFMEOFeature destFeature, bool overwriteExisting, string regExp, string prefix) { throw new NotImplementedException(); }
		public void CopyNameFromGeometry(IFMEOGeometry sourceGeometry) { throw new NotImplementedException(); }
		public bool DefaultMeasureExists() { throw new NotImplementedException(); }
		public void DeleteName() { throw new NotImplementedException(); }
		public void Force2D() { throw new NotImplementedException(); }
		public void Force3D(double newZ) { throw new NotImplementedException(); }
		public FMEOGeometryClass GeometryClass { get { throw new NotImplementedException(); } }
		public double GetArea() { throw new NotImplementedException(); }
		public bool GetAttribute(string attrName) { throw new NotImplementedException(); }
		public bool GetAttributeBoolean(string attrName) { throw new NotImplementedException(); }
		public double GetAttributeDouble(string attrName) { throw new NotImplementedException(); }
		public string GetAttributeEncoded(string attrName, string attrValueEncoding) { throw new NotImplementedException(); }
		public float GetAttributeFloat(string attrName) { throw new NotImplementedException(); }
		public int GetAttributeInt(string attrName) { throw new NotImplementedException(); }
		public void GetAttributeNames(StringCollection attributeNames) { throw new NotImplementedException(); }
		public short GetAttributeShort(string attrName) { throw new NotImplementedException(); }
		public string GetAttributeString(string attrName) { throw new NotImplementedException(); }
		public FMEOAttributeType GetAttributeType(string attrName) { throw new NotImplementedException(); }
		public void GetMeasureNames(StringCollection measureNames) { throw new NotImplementedException(); }
		public string GetName(string encoding) { throw new NotImplementedException(); }
		public string GetNameEncoding() { throw new NotImplementedException(); }
		public bool HasMeasures() { throw new NotImplementedException(); }
		public bool Is3D() { throw new NotImplementedException(); }
		public bool IsCollection() { throw new NotImplementedException(); }
		public bool MeasureExists(string measureName) { throw new NotImplementedException(); }
		public void RemoveAttributes(string regExp) { throw new NotImplementedException(); }
		public void RemoveDefaultMeasure() { throw new NotImplementedException(); }
		public void SetAttributeBoolean(string attrName, bool attrValue) { throw new NotImplementedException(); }
		public void SetAttributeDouble(string attrName, double attrValue) { throw new NotImplementedException(); }
		public void SetAttributeEncoded(string attrName, string attrValue, string attrValueEncoding) { throw new NotImplementedException(); }
		public void SetAttributeFloat(string attrName, float attrValue) { throw new NotImplementedException(); }
		public void SetAttributeInt(string attrName, int attrValue) { throw new NotImplementedException(); }
		public void SetAttributeShort(string attrName, short attrValue) { throw new NotImplementedException(); }
		public void SetAttributeString(string attrName, string attrValue) { throw new NotImplementedException(); }
		public void SetName(string newName, string encoding) { throw new NotImplementedException(); }
		public void Offset(IFMEOPoint offsetPoint) { throw new NotImplementedException(); }
		public void Rotate2D(IFMEOPoint center, double angle) { throw new NotImplementedException(); }
		public void Scale(double xScale, double yScale, double zScale) { throw new NotImplementedException(); }
		public void RemoveDuplicates(bool checkZCoord) { throw new NotImplementedException(); }
		public void Reverse() { throw new NotImplementedException(); }
	}
}
