/*
 * Geometry members shared by every wrapper are written once here, against a native pointer and a
 * session that each subclass supplies. Strings reach native code only inside the session helpers
 * (UseText, UseString, Encode, Decode, TakeText), which pass converted pointers to a lambda that
 * runs before the helper returns. Native status codes go to Session.CheckStatus. Each wrapper
 * records whether it owns its native object, and that decides whether DestroyNative deletes it.
 */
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
		/// <summary>
		/// Every member below dereferences this pointer without testing it; only DestroyNative
		/// checks for null.
		/// </summary>
		internal abstract IFMEGeometry* NativeGeometry { get; }
		internal abstract FMEOSession Session { get; }

		/// <summary>
		/// Wraps the geometry that a native call hands out; see FMEOGeometryTools.Made.
		/// </summary>
		protected T Made<T>(FMEOGeometryTools.GeometryCall call, bool ownsNative = true)
		{
			// The session's tools are cast to FMEOGeometryTools, so any other implementation
			// throws InvalidCastException here. ownsNative defaults to true, so each result is
			// owned by its new wrapper.
			return ((FMEOGeometryTools)Session.GeometryTools()).Made<T>(call, ownsNative);
		}

		/// <summary>
		/// Deletes the native geometry when the wrapper owns it.
		/// </summary>
		protected void DestroyNative(bool ownsNative)
		{
			// A wrapper made with ownsNative false, such as one from PartAt, leaves its native
			// part to the collection.
			if (ownsNative && NativeGeometry != null)
			{
				NativeGeometry->destroy();
			}
		}

		private delegate void TwoTextCall(sbyte* first, sbyte* second);

		private void Use(string first, string second, TwoTextCall call)
		{
			// Nesting keeps the first converted string alive while the second is converted and
			// call runs.
			Session.UseText(first, f => Session.UseText(second, s => call(f, s)));
		}

		private T Get<T>(string attrName) where T : unmanaged
		{
			// The native call writes through a pointer to this local. The pointer stays valid
			// because the lambda runs inside UseString before Get returns, and T must be unmanaged
			// for it to be taken. UseString's result is the native status, which is checked before
			// the value is returned.
			T value = default(T);
			T* result = &value;
			Session.CheckStatus(Session.UseString(attrName, n => NativeGeometry->getAttribute(n, result)));
			return value;
		}

		private void Set<T>(string attrName, T attrValue) where T : unmanaged
		{
			// Only the name is converted; the value goes across as T as it is.
			Session.UseText(attrName, n => NativeGeometry->setAttribute(n, attrValue));
		}

		protected static IFMEPoint* NativePoint(IFMEOPoint point, string member)
		{
			// NativeArg gets the member name along with the point. Its result is cast to a point
			// pointer, so the argument's native object is taken to be a point.
			return (IFMEPoint*)FMEOGeometryTools.NativeArg(point, member);
		}

		// The parts of aggregates and multi-geometries; a part appended belongs to the collection.
		protected int PartCount { get { return NativeGeometry->numParts(); } }
		/// <summary>
		/// Each read calls getIterator again, so keep one result while iterating.
		/// </summary>
		protected IFMEGeometryIterator* NativeIterator { get { return NativeGeometry->getIterator(); } }

		protected void AppendGeometry(IFMEOGeometry part)
		{
			// Ownership is given up only after the append's status check. If CheckStatus throws,
			// the caller's wrapper still owns the part.
			Session.CheckStatus(NativeGeometry->appendPart(FMEOGeometryTools.NativeArg(part, "AppendPart")));
			FMEOGeometryTools.ChangeGeometryOwnership(part, false);
		}

		protected T PartAt<T>(uint index)
		{
			// The wrapper is made with ownsNative false because the part still belongs to the
			// collection.
			return Made<T>(r => NativeGeometry->getPartAt(index, r), false);
		}

		protected T LastPartRemoved<T>()
		{
			// The removed part is wrapped with ownership true, so the caller's wrapper now deletes
			// it. This path skips Made and any status check. The cast to T throws
			// InvalidCastException if the wrapper is of another type.
			return (T)((FMEOGeometryTools)Session.GeometryTools()).CreateDotNetGeometry(NativeGeometry->removeLastPart(), true);
		}

		public void Bounds(IFMEOPoint minPoint, IFMEOPoint maxPoint)
		{
			// Both caller points are filled in place by the native bounds call.
			Session.CheckStatus(NativeGeometry->bounds(NativePoint(minPoint, "Bounds"), NativePoint(maxPoint, "Bounds")));
		}

		public FMEOGeometry ClassicType { get { return (FMEOGeometry)NativeGeometry->classicType(); } }
		public void ClearMeasures() { NativeGeometry->clearMeasures(); }

		public void CopyAttributeListFromFeature(IFMEOFeature sourceFeature, bool overwriteExisting, StringCollection attrNames, string prefix)
		{
			IFMEFeature* source = FMEOFeature.Native(sourceFeature, "CopyAttributeListFromFeature");
			// The array helper's lambda must yield a value, so it returns 0 after the copy.
			Session.UseStringArray(attrNames, names => { Session.UseText(prefix, p => NativeGeometry->copyAttributeListFromFeature(source, overwriteExisting, names, p)); return 0; });
		}

		public void CopyAttributesFromFeature(IFMEOFeature sourceFeature, bool overwriteExisting, string regExp, string prefix)
		{
			IFMEFeature* source = FMEOFeature.Native(sourceFeature, "CopyAttributesFromFeature");
			// Use converts regExp and then prefix. The copy's status is checked inside, while both
			// strings are still alive; the same holds for the two copies below.
			Use(regExp, prefix, (r, p) => Session.CheckStatus(NativeGeometry->copyAttributesFromFeature(source, overwriteExisting, r, p)));
		}

		public void CopyAttributesFromGeometry(IFMEOGeometry sourceGeometry, bool overwriteExisting, string regExp, string prefix)
		{
			IFMEGeometry* source = FMEOGeometryTools.NativeArg(sourceGeometry, "CopyAttributesFromGeometry");
			Use(regExp, prefix, (r, p) => Session.CheckStatus(NativeGeometry->copyAttributesFromGeometry(source, overwriteExisting, r, p)));
		}

		public void CopyAttributesToFeature(IFMEOFeature destFeature, bool overwriteExisting, string regExp, string prefix)
		{
			IFMEFeature* target = FMEOFeature.Native(destFeature, "CopyAttributesToFeature");
			Use(regExp, prefix, (r, p) => Session.CheckStatus(NativeGeometry->copyAttributesToFeature(target, overwriteExisting, r, p)));
		}

		public void CopyNameFromGeometry(IFMEOGeometry sourceGeometry) { NativeGeometry->copyNameFrom(FMEOGeometryTools.NativeArg(sourceGeometry, "CopyNameFromGeometry")); }
		/// <summary>
		/// A null measure name stands for the default measure, here and in RemoveDefaultMeasure.
		/// </summary>
		public bool DefaultMeasureExists() { return NativeGeometry->measureExists(null); }
		public void DeleteName() { NativeGeometry->deleteName(); }
		public void Force2D() { NativeGeometry->force2D(); }
		public void Force3D(double newZ) { NativeGeometry->force3D(newZ); }
		public FMEOGeometryClass GeometryClass { get { return (FMEOGeometryClass)NativeGeometry->getGeometryClass(); } }
		public double GetArea() { return NativeGeometry->area(); }
		/// <summary>
		/// Returns whether the attribute exists, not its value.
		/// </summary>
		public bool GetAttribute(string attrName) { return Session.UseString(attrName, n => NativeGeometry->attributeExists(n)); }
		public bool GetAttributeBoolean(string attrName) { return Get<bool>(attrName); }
		public double GetAttributeDouble(string attrName) { return Get<double>(attrName); }

		public string GetAttributeEncoded(string attrName, string attrValueEncoding)
		{
			// Decode, given the encoding, supplies a buffer b and its length l for the native call
			// to fill, and returns the resulting string. The name and the encoding are converted
			// inside it.
			return Session.Decode(attrValueEncoding, (b, l) => Session.UseString(attrName, n => Session.UseString(attrValueEncoding, e => NativeGeometry->getEncodedAttribute(n, e, b, l))));
		}

		public float GetAttributeFloat(string attrName) { return Get<float>(attrName); }
		public int GetAttributeInt(string attrName) { return Get<int>(attrName); }

		public void GetAttributeNames(StringCollection attributeNames)
		{
			FMEOGeometryTools.Need(attributeNames, "GetAttributeNames");
			// Need checks the collection first; TakeStringArray then fills it from the native name
			// array.
			Session.TakeStringArray(NativeGeometry->attributeNames(), attributeNames);
		}

		public short GetAttributeShort(string attrName) { return Get<short>(attrName); }

		public string GetAttributeString(string attrName)
		{
			// TakeText supplies the pointer that getStringAttribute writes and returns the text.
			// The status it sees is UseString's result.
			return Session.TakeText(result => Session.UseString(attrName, n => NativeGeometry->getStringAttribute(n, result)));
		}

		/// <summary>
		/// The native int code is cast straight to FMEOAttributeType with no range check.
		/// </summary>
		public FMEOAttributeType GetAttributeType(string attrName) { return (FMEOAttributeType)Session.UseString(attrName, n => NativeGeometry->attributeType(n)); }

		public void GetMeasureNames(StringCollection measureNames)
		{
			FMEOGeometryTools.Need(measureNames, "GetMeasureNames");
			Session.TakeStringArray(NativeGeometry->measureNames(), measureNames);
		}

		/// <summary>
		/// getName's own result is dropped; the lambda returns 0 to give Decode a value.
		/// </summary>
		public string GetName(string encoding) { return Session.Decode(encoding, (b, l) => Session.UseString(encoding, e => { NativeGeometry->getName(e, b, l); return 0; })); }
		public string GetNameEncoding() { return Session.TakeString(NativeGeometry->getNameEncoding()); }
		public bool HasMeasures() { return NativeGeometry->hasMeasures(); }
		public bool Is3D() { return NativeGeometry->is3D(); }
		public bool IsCollection() { return NativeGeometry->isCollection(); }
		public bool MeasureExists(string measureName) { return Session.UseString(measureName, n => NativeGeometry->measureExists(n)); }
		public void RemoveAttributes(string regExp) { Session.CheckStatus(Session.UseString(regExp, r => NativeGeometry->removeAttributes(r))); }
		public void RemoveDefaultMeasure() { NativeGeometry->removeMeasure(null); }
		public void SetAttributeBoolean(string attrName, bool attrValue) { Set(attrName, attrValue); }
		public void SetAttributeDouble(string attrName, double attrValue) { Set(attrName, attrValue); }

		public void SetAttributeEncoded(string attrName, string attrValue, string attrValueEncoding)
		{
			// Encode converts attrValue by attrValueEncoding and passes its bytes b, its length l
			// and the converted encoding e to the native setter.
			Session.UseText(attrName, n => Session.Encode(attrValue, attrValueEncoding, (b, l, e) => NativeGeometry->setEncodedAttribute(n, b, l, e)));
		}

		public void SetAttributeFloat(string attrName, float attrValue) { Set(attrName, attrValue); }
		public void SetAttributeInt(string attrName, int attrValue) { Set(attrName, attrValue); }
		public void SetAttributeShort(string attrName, short attrValue) { Set(attrName, attrValue); }
		public void SetAttributeString(string attrName, string attrValue) { Use(attrName, attrValue, (n, v) => NativeGeometry->setStringAttribute(n, v)); }
		public void SetName(string newName, string encoding) { Session.Encode(newName, encoding, (b, l, e) => NativeGeometry->setName(b, l, e)); }
		/// <summary>
		/// Offset, Rotate2D and Scale go straight to native code with no status check.
		/// RemoveDuplicates and Reverse below pass their status to CheckStatus.
		/// </summary>
		public void Offset(IFMEOPoint offsetPoint) { NativeGeometry->offset(NativePoint(offsetPoint, "Offset")); }
		public void Rotate2D(IFMEOPoint center, double angle) { NativeGeometry->rotate2D(NativePoint(center, "Rotate2D"), angle); }
		public void Scale(double xScale, double yScale, double zScale) { NativeGeometry->scale(xScale, yScale, zScale); }
		public void RemoveDuplicates(bool checkZCoord) { Session.CheckStatus(NativeGeometry->removeDuplicates(checkZCoord)); }
		public void Reverse() { Session.CheckStatus(NativeGeometry->reverse()); }
	}
}
