using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	/// <summary>
	/// This class is an in-process only implementation of the IFMEOGeometryTools interface.  It
	/// should not be directly accessed by any external applications - use the equivalent methods
	/// exposed on the FMEOSession object.
	/// </summary>
	internal sealed partial class FMEOGeometryTools : IFMEOGeometryTools
	{
		#region Member Variables (User Defined)

		/// <summary>
		/// The parent session of the geometry tools object.
		/// </summary>
		private FMEOSession dotNetSession_;

		/// <summary>
		/// The native FME geometry tools object.
		/// </summary>
		private unsafe IFMEGeometryTools* fmeGeometryTools_;

		/// <summary>
		/// Reference tables for the .NET geometry objects handed out by the geometry tools.
		/// </summary>
		private Hashtable arcReferences_;
		private Hashtable aggregateReferences_;
		private Hashtable donutReferences_;
		private Hashtable ellipseReferences_;
		private Hashtable lineReferences_;
		private Hashtable multiAreaReferences_;
		private Hashtable multiCurveReferences_;
		private Hashtable multiPointReferences_;
		private Hashtable multiTextReferences_;
		private Hashtable nullReferences_;
		private Hashtable pathReferences_;
		private Hashtable pointReferences_;
		private Hashtable polygonReferences_;
		private Hashtable textReferences_;
		private Hashtable appearanceReferences_;
		private Hashtable textureReferences_;
		private Hashtable boxReferences_;
		private Hashtable bRepSolidReferences_;
		private Hashtable compositeSolidReferences_;
		private Hashtable compositeSurfaceReferences_;
		private Hashtable csgSolidReferences_;
		private Hashtable extrusionReferences_;
		private Hashtable faceReferences_;
		private Hashtable multiSurfaceReferences_;
		private Hashtable multiSolidReferences_;
		private Hashtable rectangleFaceReferences_;
		private Hashtable triangleFanReferences_;
		private Hashtable triangleStripReferences_;
		private Hashtable meshReferences_;

		#endregion Member variables (User Defined)

		#region Constructors/Finalizer

		/// <summary>
		/// Constructor - takes a native FME geometry tools object
		/// </summary>
		internal unsafe FMEOGeometryTools(FMEOSession session, IFMEGeometryTools* fmeGeometryTools)
		{
			// Neither argument is checked for null. The pointer is kept exactly as given and is
			// handed back unchanged by NativeFMEGeometryTools.
			dotNetSession_ = session;
			fmeGeometryTools_ = fmeGeometryTools;

			// Every table must be created here, because the Add and Remove methods use them
			// without null checks. A load factor of 1.0 is the largest Hashtable accepts and is
			// scaled internally to the default fill level, so only the initial capacity of 20
			// differs from a plain new Hashtable().
			arcReferences_ = new Hashtable(20, 1);
			aggregateReferences_ = new Hashtable(20, 1);
			appearanceReferences_ = new Hashtable(20, 1);
			donutReferences_ = new Hashtable(20, 1);
			ellipseReferences_ = new Hashtable(20, 1);
			lineReferences_ = new Hashtable(20, 1);
			multiAreaReferences_ = new Hashtable(20, 1);
			multiCurveReferences_ = new Hashtable(20, 1);
			multiPointReferences_ = new Hashtable(20, 1);
			multiTextReferences_ = new Hashtable(20, 1);
			nullReferences_ = new Hashtable(20, 1);
			pathReferences_ = new Hashtable(20, 1);
			pointReferences_ = new Hashtable(20, 1);
			polygonReferences_ = new Hashtable(20, 1);
			textReferences_ = new Hashtable(20, 1);
			textureReferences_ = new Hashtable(20, 1);
			boxReferences_ = new Hashtable(20, 1);
			bRepSolidReferences_ = new Hashtable(20, 1);
			compositeSolidReferences_ = new Hashtable(20, 1);
			compositeSurfaceReferences_ = new Hashtable(20, 1);
			csgSolidReferences_ = new Hashtable(20, 1);
			extrusionReferences_ = new Hashtable(20, 1);
			faceReferences_ = new Hashtable(20, 1);
			multiSolidReferences_ = new Hashtable(20, 1);
			multiSurfaceReferences_ = new Hashtable(20, 1);
			rectangleFaceReferences_ = new Hashtable(20, 1);
			triangleFanReferences_ = new Hashtable(20, 1);
			triangleStripReferences_ = new Hashtable(20, 1);
			meshReferences_ = new Hashtable(20, 1);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns the pointer held since construction; reading it passes no ownership.
		/// </summary>
		internal unsafe IFMEGeometryTools* NativeFMEGeometryTools
		{
			get
			{
				return this.fmeGeometryTools_;
			}
		}

		#endregion Properties

		#region Methods

		#region Internal Methods

		//==================================
		// Object reference management functions

		internal void AddArcReference(IFMEOArc arc)
		{
			// The wrapper is both key and value, so the table works as a set that keeps each
			// registered wrapper reachable until its Remove call. Hashtable.Add throws
			// ArgumentException when the key is already present and ArgumentNullException for
			// null. Every Add*Reference method therefore expects a non-null wrapper that is
			// registered only once. Key equality follows the wrapper's Equals and GetHashCode.
			this.arcReferences_.Add(arc, arc);
		}

		internal void AddAggregateReference(IFMEOAggregate aggregate)
		{
			this.aggregateReferences_.Add(aggregate, aggregate);
		}

		internal void AddAppearanceReference(IFMEOAppearance appearance)
		{
			this.appearanceReferences_.Add(appearance, appearance);
		}

		internal void AddDonutReference(IFMEODonut donut)
		{
			this.donutReferences_.Add(donut, donut);
		}

		internal void AddEllipseReference(IFMEOEllipse ellipse)
		{
			this.ellipseReferences_.Add(ellipse, ellipse);
		}

		internal void AddLineReference(IFMEOLine line)
		{
			this.lineReferences_.Add(line, line);
		}

		internal void AddMultiAreaReference(IFMEOMultiArea multiArea)
		{
			this.multiAreaReferences_.Add(multiArea, multiArea);
		}

		internal void AddMultiCurveReference(IFMEOMultiCurve multiCurve)
		{
			this.multiCurveReferences_.Add(multiCurve, multiCurve);
		}

		internal void AddMultiPointReference(IFMEOMultiPoint multiPoint)
		{
			this.multiPointReferences_.Add(multiPoint, multiPoint);
		}

		internal void AddMultiTextReference(IFMEOMultiText multiText)
		{
			this.multiTextReferences_.Add(multiText, multiText);
		}

		internal void AddNullReference(IFMEONull nullGeom)
		{
			this.nullReferences_.Add(nullGeom, nullGeom);
		}

		internal void AddPathReference(IFMEOPath path)
		{
			this.pathReferences_.Add(path, path);
		}

		internal void AddPointReference(IFMEOPoint point)
		{
			this.pointReferences_.Add(point, point);
		}

		internal void AddPolygonReference(IFMEOPolygon polygon)
		{
			this.polygonReferences_.Add(polygon, polygon);
		}

		internal void AddTextReference(IFMEOText text)
		{
			this.textReferences_.Add(text, text);
		}

		internal void AddTextureReference(IFMEOTexture texture)
		{
			this.textureReferences_.Add(texture, texture);
		}

		internal void AddBoxReference(IFMEOBox box)
		{
			this.boxReferences_.Add(box, box);
		}

		internal void AddBRepSolidReference(IFMEOBRepSolid bRepSolid)
		{
			this.bRepSolidReferences_.Add(bRepSolid, bRepSolid);
		}

		internal void AddCompositeSolidReference(IFMEOCompositeSolid compositeSolid)
		{
			this.compositeSolidReferences_.Add(compositeSolid, compositeSolid);
		}

		internal void AddCompositeSurfaceReference(IFMEOCompositeSurface compositeSurface)
		{
			this.compositeSurfaceReferences_.Add(compositeSurface, compositeSurface);
		}

		internal void AddCSGSolidReference(IFMEOCSGSolid csgSolid)
		{
			this.csgSolidReferences_.Add(csgSolid, csgSolid);
		}

		internal void AddExtrusionReference(IFMEOExtrusion extrusion)
		{
			this.extrusionReferences_.Add(extrusion, extrusion);
		}

		internal void AddFaceReference(IFMEOFace face)
		{
			this.faceReferences_.Add(face, face);
		}

		internal void AddMultiSolidReference(IFMEOMultiSolid multiSolid)
		{
			this.multiSolidReferences_.Add(multiSolid, multiSolid);
		}

		internal void AddMultiSurfaceReference(IFMEOMultiSurface multiSurface)
		{
			this.multiSurfaceReferences_.Add(multiSurface, multiSurface);
		}

		internal void AddRectangleFaceReference(IFMEORectangleFace rectangleFace)
		{
			this.rectangleFaceReferences_.Add(rectangleFace, rectangleFace);
		}

		internal void AddTriangleFanReference(IFMEOTriangleFan triangleFan)
		{
			this.triangleFanReferences_.Add(triangleFan, triangleFan);
		}

		internal void AddTriangleStripReference(IFMEOTriangleStrip triangleStrip)
		{
			this.triangleStripReferences_.Add(triangleStrip, triangleStrip);
		}

		internal void AddMeshReference(IFMEOMesh mesh)
		{
			this.meshReferences_.Add(mesh, mesh);
		}

		internal void RemoveArcReference(IFMEOArc arc)
		{
			// Hashtable.Remove ignores a key that is absent, so removing a wrapper that was never
			// added, or was already removed, does nothing. A null argument throws
			// ArgumentNullException. This holds for every Remove*Reference method.
			this.arcReferences_.Remove(arc);
		}

		internal void RemoveAggregateReference(IFMEOAggregate aggregate)
		{
			this.aggregateReferences_.Remove(aggregate);
		}

		internal void RemoveAppearanceReference(IFMEOAppearance appearance)
		{
			this.appearanceReferences_.Remove(appearance);
		}

		internal void RemoveDonutReference(IFMEODonut donut)
		{
			this.donutReferences_.Remove(donut);
		}

		internal void RemoveEllipseReference(IFMEOEllipse ellipse)
		{
			this.ellipseReferences_.Remove(ellipse);
		}

		internal void RemoveLineReference(IFMEOLine line)
		{
			this.lineReferences_.Remove(line);
		}

		internal void RemoveMultiAreaReference(IFMEOMultiArea multiArea)
		{
			this.multiAreaReferences_.Remove(multiArea);
		}

		internal void RemoveMultiCurveReference(IFMEOMultiCurve multiCurve)
		{
			this.multiCurveReferences_.Remove(multiCurve);
		}

		internal void RemoveMultiPointReference(IFMEOMultiPoint multiPoint)
		{
			this.multiPointReferences_.Remove(multiPoint);
		}

		internal void RemoveMultiTextReference(IFMEOMultiText multiText)
		{
			this.multiTextReferences_.Remove(multiText);
		}

		internal void RemoveNullReference(IFMEONull nullGeom)
		{
			this.nullReferences_.Remove(nullGeom);
		}

		internal void RemovePathReference(IFMEOPath path)
		{
			this.pathReferences_.Remove(path);
		}

		internal void RemovePointReference(IFMEOPoint point)
		{
			this.pointReferences_.Remove(point);
		}

		internal void RemovePolygonReference(IFMEOPolygon polygon)
		{
			this.polygonReferences_.Remove(polygon);
		}

		internal void RemoveTextReference(IFMEOText text)
		{
			this.textReferences_.Remove(text);
		}

		internal void RemoveTextureReference(IFMEOTexture texture)
		{
			this.textureReferences_.Remove(texture);
		}

		internal void RemoveBoxReference(IFMEOBox box)
		{
			this.boxReferences_.Remove(box);
		}

		internal void RemoveBRepSolidReference(IFMEOBRepSolid bRepSolid)
		{
			this.bRepSolidReferences_.Remove(bRepSolid);
		}

		internal void RemoveCompositeSolidReference(IFMEOCompositeSolid compositeSolid)
		{
			this.compositeSolidReferences_.Remove(compositeSolid);
		}

		internal void RemoveCompositeSurfaceReference(IFMEOCompositeSurface compositeSurface)
		{
			this.compositeSurfaceReferences_.Remove(compositeSurface);
		}

		internal void RemoveCSGSolidReference(IFMEOCSGSolid csgSolid)
		{
			this.csgSolidReferences_.Remove(csgSolid);
		}

		internal void RemoveExtrusionReference(IFMEOExtrusion extrusion)
		{
			this.extrusionReferences_.Remove(extrusion);
		}

		internal void RemoveFaceReference(IFMEOFace face)
		{
			this.faceReferences_.Remove(face);
		}

		internal void RemoveMultiSolidReference(IFMEOMultiSolid multiSolid)
		{
			this.multiSolidReferences_.Remove(multiSolid);
		}

		internal void RemoveMultiSurfaceReference(IFMEOMultiSurface multiSurface)
		{
			this.multiSurfaceReferences_.Remove(multiSurface);
		}

		internal void RemoveRectangleFaceReference(IFMEORectangleFace rectangleFace)
		{
			this.rectangleFaceReferences_.Remove(rectangleFace);
		}

		internal void RemoveTriangleFanReference(IFMEOTriangleFan triangleFan)
		{
			this.triangleFanReferences_.Remove(triangleFan);
		}

		internal void RemoveTriangleStripReference(IFMEOTriangleStrip triangleStrip)
		{
			this.triangleStripReferences_.Remove(triangleStrip);
		}

		internal void RemoveMeshReference(IFMEOMesh mesh)
		{
			this.meshReferences_.Remove(mesh);
		}

		//==================================
		// Extraction functions that cover all of the subclasses of FMEOGeometry

		internal unsafe static IFMEGeometry* ExtractNativeGeometry(IFMEOGeometry dotNetGeometry)
		{
			// Maps any managed geometry to its native pointer by testing types in a fixed order
			// and returning on the first match. Null input and a wrapper that matches none of the
			// tests both give null, so a null result does not tell the caller which of the two
			// happened.
			if (dotNetGeometry == null)
			{
				return null;
			}

			//Find out what sort of geometry we've got - we need to make sure that the correct object is extracted.
			IFMEOArea dotNetArea = dotNetGeometry as IFMEOArea;
			if (dotNetArea != null)
			{
				// Once the object is an IFMEOArea, the result of ExtractNativeArea is returned
				// even when it is null, so an area-kind wrapper is never tested against any later
				// type. The curve branch below and the surface and solid branches further down
				// work the same way.
				return (IFMEGeometry*)ExtractNativeArea(dotNetArea);
			}
			else
			{
				IFMEOCurve dotNetCurve = dotNetGeometry as IFMEOCurve;
				if (dotNetCurve != null)
				{
					return (IFMEGeometry*)ExtractNativeCurve(dotNetCurve);
				}
			}

			// Reached only for wrappers that are neither areas nor curves. Each concrete wrapper
			// exposes its native object under its own property name, so every class needs its own
			// test and cast.
			FMEOAggregate dotNetAggregate = dotNetGeometry as FMEOAggregate;
			if (dotNetAggregate != null)
			{
				return (IFMEGeometry*)dotNetAggregate.NativeFMEAggregate;
			}

			FMEOMultiArea dotNetMultiArea = dotNetGeometry as FMEOMultiArea;
			if (dotNetMultiArea != null)
			{
				return (IFMEGeometry*)dotNetMultiArea.NativeFMEMultiArea;
			}

			FMEOMultiCurve dotNetMultiCurve = dotNetGeometry as FMEOMultiCurve;
			if (dotNetMultiCurve != null)
			{
				return (IFMEGeometry*)dotNetMultiCurve.NativeFMEMultiCurve;
			}
			
			FMEOMultiPoint dotNetMultiPoint = dotNetGeometry as FMEOMultiPoint;
			if (dotNetMultiPoint != null)
			{
				return (IFMEGeometry*)dotNetMultiPoint.NativeFMEMultiPoint;
			}

			FMEOMultiText dotNetMultiText = dotNetGeometry as FMEOMultiText;
			if (dotNetMultiText != null)
			{
				return (IFMEGeometry*)dotNetMultiText.NativeFMEMultiText;
			}

			FMEONull dotNetNull = dotNetGeometry as FMEONull;
			if (dotNetNull != null)
			{
				return (IFMEGeometry*)dotNetNull.NativeFMENull;
			}

			FMEOPoint dotNetPoint = dotNetGeometry as FMEOPoint;
			if (dotNetPoint != null)
			{
				return (IFMEGeometry*)dotNetPoint.NativeFMEPoint;
			}

			FMEOText dotNetText = dotNetGeometry as FMEOText;
			if (dotNetText != null)
			{
				return (IFMEGeometry*)dotNetText.NativeFMEText;
			}

			// Surfaces and solids are tested after the two-dimensional kinds. The first match
			// wins, so moving these tests changes which native property is read for a wrapper that
			// passes more than one test.
			IFMEOSurface dotNetSurface = dotNetGeometry as IFMEOSurface;
			if (dotNetSurface != null)
			{
				return (IFMEGeometry*)ExtractNativeSurface(dotNetSurface);
			}
			else
			{
				IFMEOSolid dotNetSolid = dotNetGeometry as IFMEOSolid;
				if (dotNetSolid != null)
				{
					return (IFMEGeometry*)ExtractNativeSolid(dotNetSolid);
				}
			}

			FMEOMultiSurface dotNetMultiSurface = dotNetGeometry as FMEOMultiSurface;
			if (dotNetMultiSurface != null)
			{
				return (IFMEGeometry*)dotNetMultiSurface.NativeFMEMultiSurface;
			}

			FMEOMultiSolid dotNetMultiSolid = dotNetGeometry as FMEOMultiSolid;
			if (dotNetMultiSolid != null)
			{
				return (IFMEGeometry*)dotNetMultiSolid.NativeFMEMultiSolid;
			}

			return null;
		}

		/// <summary>
		/// MarshalAs U1 passes the bool as a single byte, the size of a C++ bool. The same
		/// attribute is used on every ownership flag in these classes.
		/// </summary>
		internal static void ChangeGeometryOwnership(IFMEOGeometry dotNetGeometry, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
		{
			// The test order here is the same as in ExtractNativeGeometry, so the flag changes on
			// the same wrapper whose pointer ExtractNativeGeometry would return. Keep the two
			// chains in step. Null input and unmatched kinds are ignored without error. Only the
			// managed OwnsNative flag changes; the native object is not touched.
			if (dotNetGeometry != null)
			{
				//Find out what sort of geometry we've got - we need to make sure that the correct object is extracted.
				IFMEOArea dotNetArea = dotNetGeometry as IFMEOArea;
				if (dotNetArea != null)
				{
					ChangeAreaOwnership(dotNetArea, ownsNative);
				}
				else
				{
					IFMEOCurve dotNetCurve = dotNetGeometry as IFMEOCurve;
					if (dotNetCurve != null)
					{
						ChangeCurveOwnership(dotNetCurve, ownsNative);
					}
					else
					{
						FMEOAggregate dotNetAggregate = dotNetGeometry as FMEOAggregate;
						if (dotNetAggregate != null)
						{
							dotNetAggregate.OwnsNative = ownsNative;
						}
						else
						{
							FMEOMultiArea dotNetMultiArea = dotNetGeometry as FMEOMultiArea;
							if (dotNetMultiArea != null)
							{
								dotNetMultiArea.OwnsNative = ownsNative;
							}
							else
							{
								FMEOMultiCurve dotNetMultiCurve = dotNetGeometry as FMEOMultiCurve;
								if (dotNetMultiCurve != null)
								{
									dotNetMultiCurve.OwnsNative = ownsNative;
								}
								else
								{
									FMEOMultiPoint dotNetMultiPoint = dotNetGeometry as FMEOMultiPoint;
									if (dotNetMultiPoint != null)
									{
										dotNetMultiPoint.OwnsNative = ownsNative;
									}
									else
									{
										FMEOMultiText dotNetMultiText = dotNetGeometry as FMEOMultiText;
										if (dotNetMultiText != null)
										{
											dotNetMultiText.OwnsNative = ownsNative;
										}
										else
										{
											FMEONull dotNetNull = dotNetGeometry as FMEONull;
											if (dotNetNull != null)
											{
												dotNetNull.OwnsNative = ownsNative;
											}
											else
											{
												FMEOPoint dotNetPoint = dotNetGeometry as FMEOPoint;
												if (dotNetPoint != null)
												{
													dotNetPoint.OwnsNative = ownsNative;
												}
												else
												{
													FMEOText dotNetText = dotNetGeometry as FMEOText;
													if (dotNetText != null)
													{
														dotNetText.OwnsNative = ownsNative;
													}
													else
													{
														IFMEOSurface dotNetSurface = dotNetGeometry as IFMEOSurface;
														if (dotNetSurface != null)
														{
															ChangeSurfaceOwnership(dotNetSurface, ownsNative);
														}
														else
														{
															IFMEOSolid dotNetSolid = dotNetGeometry as IFMEOSolid;
															if (dotNetSolid != null)
															{
																ChangeSolidOwnership(dotNetSolid, ownsNative);
															}
															else
															{
																FMEOMultiSurface dotNetMultiSurface = dotNetGeometry as FMEOMultiSurface;
																if (dotNetMultiSurface != null)
																{
																	dotNetMultiSurface.OwnsNative = ownsNative;
																}
																else
																{
																	FMEOMultiSolid dotNetMultiSolid = dotNetGeometry as FMEOMultiSolid;
																	if (dotNetMultiSolid != null)
																	{
																		dotNetMultiSolid.OwnsNative = ownsNative;
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		internal static unsafe IFMECurve* ExtractNativeCurve(IFMEOCurve dotNetCurve)
		{
			// Segments are handed to ExtractNativeSegment and its result is returned as is, null
			// included. FMEOPath is the only other curve kind recognised; null input or any other
			// kind gives null.
			if (dotNetCurve == null)
			{
				return null;
			}

			//Find out what sort of curve we've got - we need to make sure that the correct object is extracted.
			IFMEOSegment dotNetSegment = dotNetCurve as IFMEOSegment;
			if (dotNetSegment != null)
			{
				return (IFMECurve*)ExtractNativeSegment(dotNetSegment);
			}

			FMEOPath dotNetPath = dotNetCurve as FMEOPath;
			if (dotNetPath != null)
			{
				return (IFMECurve*)dotNetPath.NativeFMEPath;
			}

			return null;
		}

		internal static void ChangeCurveOwnership(IFMEOCurve dotNetCurve, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
		{
			// Mirrors ExtractNativeCurve: segments are delegated, FMEOPath is set directly, and
			// other kinds are ignored.
			if (dotNetCurve != null)
			{
				//Find out what sort of curve we've got - we need to make sure that the correct object is extracted.
				IFMEOSegment dotNetSegment = dotNetCurve as IFMEOSegment;
				if (dotNetSegment != null)
				{
					ChangeSegmentOwnership(dotNetSegment, ownsNative);
				}
				else
				{
					FMEOPath dotNetPath = dotNetCurve as FMEOPath;
					if (dotNetPath != null)
					{
						dotNetPath.OwnsNative = ownsNative;
					}
				}
			}
		}


		//==================================
		// Extraction functions that cover all of the subclasses of FMEOSegment

		internal static unsafe IFMESegment* ExtractNativeSegment(IFMEOSegment dotNetSegment)
		{
			// Only FMEOArc and FMEOLine are recognised; any other segment gives null.
			if (dotNetSegment == null)
			{
				return null;
			}

			//Find out what sort of segment we've got - we need to make sure that the correct object is extracted.
			FMEOArc dotNetArc = dotNetSegment as FMEOArc;
			if (dotNetArc != null)
			{
				return (IFMESegment*)dotNetArc.NativeFMEArc;
			}

			FMEOLine dotNetLine = dotNetSegment as FMEOLine;
			if (dotNetLine != null)
			{
				return (IFMESegment*)dotNetLine.NativeFMELine;
			}

			return null;
		}

		internal static void ChangeSegmentOwnership(IFMEOSegment dotNetSegment, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
		{
			// Same two kinds as ExtractNativeSegment; any other segment is left unchanged.
			if (dotNetSegment != null)
			{
				//Find out what sort of segment we've got - we need to make sure that the correct object is extracted.
				FMEOArc dotNetArc = dotNetSegment as FMEOArc;
				if (dotNetArc != null)
				{
					dotNetArc.OwnsNative = ownsNative;
				}
				else
				{
					FMEOLine dotNetLine = dotNetSegment as FMEOLine;
					if (dotNetLine != null)
					{
						dotNetLine.OwnsNative = ownsNative;
					}
				}
			}
		}


		//==================================
		// Extraction functions that cover all of the subclasses of FMEOArea

		internal static unsafe IFMEArea* ExtractNativeArea(IFMEOArea dotNetArea)
		{
			// Simple areas are resolved by ExtractNativeSimpleArea. FMEODonut is the only
			// non-simple area read directly; other kinds give null.
			if (dotNetArea == null)
			{
				return null;
			}

			//Find out what sort of area we've got - we need to make sure that the correct object is extracted.
			IFMEOSimpleArea dotNetSimpleArea = dotNetArea as IFMEOSimpleArea;
			if (dotNetSimpleArea != null)
			{
				return (IFMEArea*)ExtractNativeSimpleArea(dotNetSimpleArea);
			}

			FMEODonut dotNetDonut = dotNetArea as FMEODonut;
			if (dotNetDonut != null)
			{
				return (IFMEArea*)dotNetDonut.NativeFMEDonut;
			}

			return null;
		}

		internal static void ChangeAreaOwnership(IFMEOArea dotNetArea, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
		{
			// Mirrors ExtractNativeArea, so simple areas go through ChangeSimpleAreaOwnership.
			if (dotNetArea != null)
			{
				//Find out what sort of area we've got - we need to make sure that the correct object is extracted.
				IFMEOSimpleArea dotNetSimpleArea = dotNetArea as IFMEOSimpleArea;
				if (dotNetSimpleArea != null)
				{
					ChangeSimpleAreaOwnership(dotNetSimpleArea, ownsNative);
				}
				else
				{
					FMEODonut dotNetDonut = dotNetArea as FMEODonut;
					if (dotNetDonut != null)
					{
						dotNetDonut.OwnsNative = ownsNative;
					}
				}
			}
		}


		//==================================
		// Extraction function that covers all of the subclasses of FMEOSimpleArea

		internal static unsafe IFMESimpleArea* ExtractNativeSimpleArea(IFMEOSimpleArea dotNetSimpleArea)
		{
			// FMEOEllipse is tested before FMEOPolygon; any other simple area gives null.
			if (dotNetSimpleArea == null)
			{
				return null;
			}

			//Find out what sort of simple area we've got - we need to make sure that the correct object is extracted.
			FMEOEllipse dotNetEllipse = dotNetSimpleArea as FMEOEllipse;
			if (dotNetEllipse != null)
			{
				return (IFMESimpleArea*)dotNetEllipse.NativeFMEEllipse;
			}

			FMEOPolygon dotNetPolygon = dotNetSimpleArea as FMEOPolygon;
			if (dotNetPolygon != null)
			{
				return (IFMESimpleArea*)dotNetPolygon.NativeFMEPolygon;
			}

			return null;
		}

		internal static void ChangeSimpleAreaOwnership(IFMEOSimpleArea dotNetSimpleArea, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
		{
			if (dotNetSimpleArea != null)
			{
				//Find out what sort of simple area we've got - we need to make sure that the correct object is extracted.
				FMEOEllipse dotNetEllipse = dotNetSimpleArea as FMEOEllipse;
				if (dotNetEllipse != null)
				{
					dotNetEllipse.OwnsNative = ownsNative;
				}
				else
				{
					FMEOPolygon dotNetPolygon = dotNetSimpleArea as FMEOPolygon;
					if (dotNetPolygon != null)
					{
						dotNetPolygon.OwnsNative = ownsNative;
					}
				}
			}
		}


		//==================================
		// Extraction functions that cover all of the subclasses of FMEOSolid

		internal static unsafe IFMESolid* ExtractNativeSolid(IFMEOSolid dotNetSolid)
		{
			// Simple solids (box, B-rep solid, extrusion) are resolved by
			// ExtractNativeSimpleSolid. Composite and CSG solids are read directly, and other
			// kinds give null.
			if (dotNetSolid == null)
			{
				return null;
			}

			//Find out what sort of solid we've got - we need to make sure that the correct object is extracted.
			IFMEOSimpleSolid dotNetSimpleSolid = dotNetSolid as IFMEOSimpleSolid;
			if (dotNetSimpleSolid != null)
			{
				return (IFMESolid*)ExtractNativeSimpleSolid(dotNetSimpleSolid);
			}

			FMEOCompositeSolid dotNetCompositeSolid = dotNetSolid as FMEOCompositeSolid;
			if (dotNetCompositeSolid != null)
			{
				return (IFMESolid*)dotNetCompositeSolid.NativeFMECompositeSolid;
			}

			FMEOCSGSolid dotNetCSGSolid = dotNetSolid as FMEOCSGSolid;
			if (dotNetCSGSolid != null)
			{
				return (IFMESolid*)dotNetCSGSolid.NativeFMECSGSolid;
			}

			return null;
		}

		internal static void ChangeSolidOwnership(IFMEOSolid dotNetSolid, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
		{
			// Mirrors ExtractNativeSolid's order, so the flag lands on the wrapper whose pointer
			// that method returns.
			if (dotNetSolid != null)
			{
				//Find out what sort of solid we've got - we need to make sure that the correct object is extracted.
				IFMEOSimpleSolid dotNetSimpleSolid = dotNetSolid as IFMEOSimpleSolid;
				if (dotNetSimpleSolid != null)
				{
					ChangeSimpleSolidOwnership(dotNetSimpleSolid, ownsNative);
				}
				else
				{
					FMEOCompositeSolid dotNetCompositeSolid = dotNetSolid as FMEOCompositeSolid;
					if (dotNetCompositeSolid != null)
					{
						dotNetCompositeSolid.OwnsNative = ownsNative;
					}
					else
					{
						FMEOCSGSolid dotNetCSGSolid = dotNetSolid as FMEOCSGSolid;
						if (dotNetCSGSolid != null)
						{
							dotNetCSGSolid.OwnsNative = ownsNative;
						}
					}
				}
			}
		}


		//==================================
		// Extraction functions that cover all of the subclasses of FMEOSimpleSolid

		internal static unsafe IFMESimpleSolid* ExtractNativeSimpleSolid(IFMEOSimpleSolid dotNetSimpleSolid)
		{
			// Box, then B-rep solid, then extrusion; any other simple solid gives null.
			if (dotNetSimpleSolid == null)
			{
				return null;
			}

			//Find out what sort of simple solid we've got - we need to make sure that the correct object is extracted.
			FMEOBox dotNetBox = dotNetSimpleSolid as FMEOBox;
			if (dotNetBox != null)
			{
				return (IFMESimpleSolid*)dotNetBox.NativeFMEBox;
			}

			FMEOBRepSolid dotNetBRepSolid = dotNetSimpleSolid as FMEOBRepSolid;
			if (dotNetBRepSolid != null)
			{
				return (IFMESimpleSolid*)dotNetBRepSolid.NativeFMEBRepSolid;
			}

			FMEOExtrusion dotNetExtrusion = dotNetSimpleSolid as FMEOExtrusion;
			if (dotNetExtrusion != null)
			{
				return (IFMESimpleSolid*)dotNetExtrusion.NativeFMEExtrusion;
			}

			return null;
		}

		internal static void ChangeSimpleSolidOwnership(IFMEOSimpleSolid dotNetSimpleSolid, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
		{
			if (dotNetSimpleSolid != null)
			{
				//Find out what sort of simple solid we've got - we need to make sure that the correct object is extracted.
				FMEOBox dotNetBox = dotNetSimpleSolid as FMEOBox;
				if (dotNetBox != null)
				{
					dotNetBox.OwnsNative = ownsNative;
				}
				else
				{
					FMEOBRepSolid dotNetBRepSolid = dotNetSimpleSolid as FMEOBRepSolid;
					if (dotNetBRepSolid != null)
					{
						dotNetBRepSolid.OwnsNative = ownsNative;
					}
					else
					{
						FMEOExtrusion dotNetExtrusion = dotNetSimpleSolid as FMEOExtrusion;
						if (dotNetExtrusion != null)
						{
							dotNetExtrusion.OwnsNative = ownsNative;
						}
					}
				}
			}
		}


		//==================================
		// Extraction functions that cover all of the subclasses of FMEOSurface

		internal static unsafe IFMESurface* ExtractNativeSurface(IFMEOSurface dotNetSurface)
		{
			// Simple surfaces (face, rectangle face, triangle fan, triangle strip) are resolved by
			// ExtractNativeSimpleSurface. FMEOCompositeSurface is read directly, and other kinds
			// give null.
			if (dotNetSurface == null)
			{
				return null;
			}

			//Find out what sort of surface we've got - we need to make sure that the correct object is extracted.
			IFMEOSimpleSurface dotNetSimpleSurface = dotNetSurface as IFMEOSimpleSurface;
			if (dotNetSimpleSurface != null)
			{
				return (IFMESurface*)ExtractNativeSimpleSurface(dotNetSimpleSurface);
			}

			FMEOCompositeSurface dotNetCompositeSurface = dotNetSurface as FMEOCompositeSurface;
			if (dotNetCompositeSurface != null)
			{
				return (IFMESurface*)dotNetCompositeSurface.NativeFMECompositeSurface;
			}

			return null;
		}

		internal static void ChangeSurfaceOwnership(IFMEOSurface dotNetSurface, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
		{
			// Mirrors ExtractNativeSurface; unmatched surface kinds are ignored.
			if (dotNetSurface != null)
			{
				//Find out what sort of surface we've got - we need to make sure that the correct object is extracted.
				IFMEOSimpleSurface dotNetSimpleSurface = dotNetSurface as IFMEOSimpleSurface;
				if (dotNetSimpleSurface != null)
				{
					ChangeSimpleSurfaceOwnership(dotNetSimpleSurface, ownsNative);
				}
				else
				{
					FMEOCompositeSurface dotNetCompositeSurface = dotNetSurface as FMEOCompositeSurface;
					if (dotNetCompositeSurface != null)
					{
						dotNetCompositeSurface.OwnsNative = ownsNative;
					}
				}
			}
		}


		//==================================
		// Extraction functions that cover all of the subclasses of FMEOSimpleSurface

		internal static unsafe IFMESimpleSurface* ExtractNativeSimpleSurface(IFMEOSimpleSurface dotNetSimpleSurface)
		{
			// Four concrete simple-surface kinds are tested in turn; anything else gives null.
			if (dotNetSimpleSurface == null)
			{
				return null;
			}

			//Find out what sort of simple surface we've got - we need to make sure that the correct object is extracted.
			FMEOFace dotNetFace = dotNetSimpleSurface as FMEOFace;
			if (dotNetFace != null)
			{
				return (IFMESimpleSurface*)dotNetFace.NativeFMEFace;
			}

			FMEORectangleFace dotNetRectangleFace = dotNetSimpleSurface as FMEORectangleFace;
			if (dotNetRectangleFace != null)
			{
				return (IFMESimpleSurface*)dotNetRectangleFace.NativeFMERectangleFace;
			}

			FMEOTriangleFan dotNetTriangleFan = dotNetSimpleSurface as FMEOTriangleFan;
			if (dotNetTriangleFan != null)
			{
				return (IFMESimpleSurface*)dotNetTriangleFan.NativeFMETriangleFan;
			}

			FMEOTriangleStrip dotNetTriangleStrip = dotNetSimpleSurface as FMEOTriangleStrip;
			if (dotNetTriangleStrip != null)
			{
				return (IFMESimpleSurface*)dotNetTriangleStrip.NativeFMETriangleStrip;
			}

			return null;
		}

		internal static void ChangeSimpleSurfaceOwnership(IFMEOSimpleSurface dotNetSimpleSurface, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
		{
			if (dotNetSimpleSurface != null)
			{
				//Find out what sort of simple surface we've got - we need to make sure that the correct object is extracted.
				FMEOFace dotNetFace = dotNetSimpleSurface as FMEOFace;
				if (dotNetFace != null)
				{
					dotNetFace.OwnsNative = ownsNative;
				}
				else
				{
					FMEORectangleFace dotNetRectangleFace = dotNetSimpleSurface as FMEORectangleFace;
					if (dotNetRectangleFace != null)
					{
						dotNetRectangleFace.OwnsNative = ownsNative;
					}
					else
					{
						FMEOTriangleFan dotNetTriangleFan = dotNetSimpleSurface as FMEOTriangleFan;
						if (dotNetTriangleFan != null)
						{
							dotNetTriangleFan.OwnsNative = ownsNative;
						}
						else
						{
							FMEOTriangleStrip dotNetTriangleStrip = dotNetSimpleSurface as FMEOTriangleStrip;
							if (dotNetTriangleStrip != null)
							{
								dotNetTriangleStrip.OwnsNative = ownsNative;
							}
						}
					}
				}
			}
		}

		#endregion Internal Methods

		/// <summary>
		/// Wraps a native geometry in the .NET class of its geometry class; null gives null.
		/// </summary>
		internal unsafe IFMEOGeometry CreateDotNetGeometry(IFMEGeometry* fmeGeometry, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
		{
			if (fmeGeometry == null)
			{
				return null;
			}
			switch ((FMEOGeometryClass)fmeGeometry->getGeometryClass())
			{
				case FMEOGeometryClass.IFMEONull:
					return new FMEONull(dotNetSession_, (IFMENull*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEODonut:
					return new FMEODonut(dotNetSession_, (IFMEDonut*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOEllipse:
					return new FMEOEllipse(dotNetSession_, (IFMEEllipse*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOPolygon:
					return new FMEOPolygon(dotNetSession_, (IFMEPolygon*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOPath:
					return new FMEOPath(dotNetSession_, (IFMEPath*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOArc:
					return new FMEOArc(dotNetSession_, (IFMEArc*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOLine:
					return new FMEOLine(dotNetSession_, (IFMELine*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOPoint:
					return new FMEOPoint(dotNetSession_, (IFMEPoint*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOText:
					return new FMEOText(dotNetSession_, (IFMEText*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOAggregate:
					return new FMEOAggregate(dotNetSession_, (IFMEAggregate*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOMultiArea:
					return new FMEOMultiArea(dotNetSession_, (IFMEMultiArea*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOMultiCurve:
					return new FMEOMultiCurve(dotNetSession_, (IFMEMultiCurve*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOMultiPoint:
					return new FMEOMultiPoint(dotNetSession_, (IFMEMultiPoint*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOMultiText:
					return new FMEOMultiText(dotNetSession_, (IFMEMultiText*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOFace:
					return new FMEOFace(dotNetSession_, (IFMEFace*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOTriangleStrip:
					return new FMEOTriangleStrip(dotNetSession_, (IFMETriangleStrip*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOTriangleFan:
					return new FMEOTriangleFan(dotNetSession_, (IFMETriangleFan*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOCompositeSurface:
					return new FMEOCompositeSurface(dotNetSession_, (IFMECompositeSurface*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOBox:
					return new FMEOBox(dotNetSession_, (IFMEBox*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOExtrusion:
					return new FMEOExtrusion(dotNetSession_, (IFMEExtrusion*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOBRepSolid:
					return new FMEOBRepSolid(dotNetSession_, (IFMEBRepSolid*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEORectangleFace:
					return new FMEORectangleFace(dotNetSession_, (IFMERectangleFace*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOMultiSurface:
					return new FMEOMultiSurface(dotNetSession_, (IFMEMultiSurface*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOMultiSolid:
					return new FMEOMultiSolid(dotNetSession_, (IFMEMultiSolid*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOCompositeSolid:
					return new FMEOCompositeSolid(dotNetSession_, (IFMECompositeSolid*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOCSGSolid:
					return new FMEOCSGSolid(dotNetSession_, (IFMECSGSolid*)fmeGeometry, ownsNative);
				case FMEOGeometryClass.IFMEOMesh:
					return new FMEOMesh(dotNetSession_, (IFMEMesh*)fmeGeometry, ownsNative);
				default:
					throw new FMEOException("Unsupported geometry class " + fmeGeometry->getGeometryClass());
			}
		}

		#region Points, text, null, aggregates and multi-geometries

		#endregion

		#region Curves and areas

		#endregion

		#region Surfaces, meshes, appearances and textures

		#endregion

		#region Solids

		/// <summary>
		/// Checks a native call's status, then wraps the new geometry it gave out for the caller.
		/// </summary>
		internal unsafe IFMEOGeometry TakeGeometry(int status, void* geometry)
		{
			dotNetSession_.CheckStatus(status);
			return CreateDotNetGeometry((IFMEGeometry*)geometry, true);
		}

		/// <summary>
		/// Wraps a new solid that adopted the given geometry: from now on it belongs to the solid.
		/// </summary>
		private static IFMEOGeometry Adopting(IFMEOGeometry solid, IFMEOGeometry adopted)
		{
			ChangeGeometryOwnership(adopted, false);
			return solid;
		}

		private unsafe IFMEOGeometry CopySolid(IFMEOGeometry solid, string memberName)
		{
			if (solid == null) { throw new FMEOException(FMEOErrorType.missingRequiredParameter, memberName); }
			return CreateDotNetGeometry(fmeGeometryTools_->createSolidCopy(ExtractNativeGeometry(solid)), true);
		}

		/// <summary>
		/// The unit box from (0,0,0) to (1,1,1).
		/// </summary>
		public IFMEOBox CreateBox() { return CreateBoxXYZ(0, 0, 0, 1, 1, 1); }

		/// <summary>
		/// A min point above the max point in any axis is an error.
		/// </summary>
		public unsafe IFMEOBox CreateBoxXYZ(double minX, double minY, double minZ, double maxX, double maxY, double maxZ)
		{
			IFMEBox* box;
			return (IFMEOBox)TakeGeometry(fmeGeometryTools_->createBox(minX, minY, minZ, maxX, maxY, maxZ, &box), box);
		}

		public IFMEOBox CreateBoxXYZWithTransformationMatrix(double minX, double minY, double minZ, double maxX, double maxY, double maxZ, double[,] transformationMatrix)
		{
			if (transformationMatrix == null) { throw new FMEOException(FMEOErrorType.missingRequiredParameter, "CreateBoxXYZWithTransformationMatrix"); }
			IFMEOBox box = CreateBoxXYZ(minX, minY, minZ, maxX, maxY, maxZ);
			box.TransformationMatrix = transformationMatrix;
			return box;
		}

		public unsafe IFMEOExtrusion CreateExtrusionByFace(IFMEOFace face, double[] extrusionVector)
		{
			if (face == null || extrusionVector == null) { throw new FMEOException(FMEOErrorType.missingRequiredParameter, "CreateExtrusionByFace"); }
			IFMEExtrusion* extrusion;
			int status = fmeGeometryTools_->createExtrusionByFace((IFMEFace*)ExtractNativeSimpleSurface(face), extrusionVector[0], extrusionVector[1], extrusionVector[2], &extrusion);
			return (IFMEOExtrusion)Adopting(TakeGeometry(status, extrusion), face);
		}

		public unsafe IFMEOBRepSolid CreateBRepSolidBySurface(IFMEOSurface outerSurface)
		{
			if (outerSurface == null) { throw new FMEOException(FMEOErrorType.missingRequiredParameter, "CreateBRepSolidBySurface"); }
			return (IFMEOBRepSolid)Adopting(CreateDotNetGeometry((IFMEGeometry*)fmeGeometryTools_->createBRepSolidBySurface(ExtractNativeSurface(outerSurface)), true), outerSurface);
		}

		public unsafe IFMEOCompositeSolid CreateCompositeSolid() { return (IFMEOCompositeSolid)CreateDotNetGeometry((IFMEGeometry*)fmeGeometryTools_->createCompositeSolid(), true); }
		public unsafe IFMEOMultiSolid CreateMultiSolid() { return (IFMEOMultiSolid)CreateDotNetGeometry((IFMEGeometry*)fmeGeometryTools_->createMultiSolid(), true); }

		public unsafe IFMEOCSGSolid CreateCSGSolid(IFMEOSolid solid)
		{
			if (solid == null) { throw new FMEOException(FMEOErrorType.missingRequiredParameter, "CreateCSGSolid"); }
			IFMECSGSolid* csgSolid = fmeGeometryTools_->createCSGSolid(ExtractNativeSolid(solid), (int)FMEOCSGBooleanOperator.None, null);
			return (IFMEOCSGSolid)Adopting(CreateDotNetGeometry((IFMEGeometry*)csgSolid, true), solid);
		}

		public unsafe IFMEOCSGSolid CreateCSGSolidBySolidsAndOperator(IFMEOSolid solid1, FMEOCSGBooleanOperator op, IFMEOSolid solid2)
		{
			if (solid1 == null || solid2 == null) { throw new FMEOException(FMEOErrorType.missingRequiredParameter, "CreateCSGSolidBySolidsAndOperator"); }
			IFMECSGSolid* csgSolid = fmeGeometryTools_->createCSGSolid(ExtractNativeSolid(solid1), (int)op, ExtractNativeSolid(solid2));
			return (IFMEOCSGSolid)Adopting(Adopting(CreateDotNetGeometry((IFMEGeometry*)csgSolid, true), solid1), solid2);
		}

		public IFMEOBox CreateBoxCopy(IFMEOBox box) { return (IFMEOBox)CopySolid(box, "CreateBoxCopy"); }
		public IFMEOExtrusion CreateExtrusionCopy(IFMEOExtrusion extrusion) { return (IFMEOExtrusion)CopySolid(extrusion, "CreateExtrusionCopy"); }
		public IFMEOBRepSolid CreateBRepSolidCopy(IFMEOBRepSolid bRepSolid) { return (IFMEOBRepSolid)CopySolid(bRepSolid, "CreateBRepSolidCopy"); }
		public IFMEOCompositeSolid CreateCompositeSolidCopy(IFMEOCompositeSolid compositeSolid) { return (IFMEOCompositeSolid)CopySolid(compositeSolid, "CreateCompositeSolidCopy"); }
		public IFMEOCSGSolid CreateCSGSolidCopy(IFMEOCSGSolid csgSolid) { return (IFMEOCSGSolid)CopySolid(csgSolid, "CreateCSGSolidCopy"); }
		public IFMEOMultiSolid CreateMultiSolidCopy(IFMEOMultiSolid multiSolid) { return (IFMEOMultiSolid)CopySolid(multiSolid, "CreateMultiSolidCopy"); }
		public IFMEOSimpleSolid CreateSimpleSolidCopy(IFMEOSimpleSolid simpleSolid) { return (IFMEOSimpleSolid)CopySolid(simpleSolid, "CreateSimpleSolidCopy"); }
		public IFMEOSolid CreateSolidCopy(IFMEOSolid solid) { return (IFMEOSolid)CopySolid(solid, "CreateSolidCopy"); }

		#endregion

		#region Protected Methods

		/// <summary>
		/// Disposing the geometry tools object destroys the internal FME geometry tools.
		/// </summary>
		/// <param name="disposing"></param>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// DoDispose runs only when disposing is true. A call with false does nothing, so no
			// managed member is touched on that path.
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
		
		#endregion Public Methods

		#endregion Methods

		private unsafe void DoDispose()
		{
			// The native session owns the native geometry tools.
		}
	}
}
