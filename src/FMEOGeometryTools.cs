/*
 * Wraps one native geometry tools object for a session and exposes the geometry creation, copy,
 * transform and conversion calls through .NET wrapper objects. Most public members take the same
 * path. Need rejects a null argument, and the ExtractNative* cascades find the native pointer
 * behind a wrapper. A native call made through fmeGeometryTools_ then runs inside Made, which
 * passes its status to the session and wraps the result by geometry class in CreateDotNetGeometry.
 * Results made for the caller own their native object. Parts handed out by a collection do not.
 * GivenArg and ChangeGeometryOwnership clear the owning flag on an argument that a new native
 * object takes over. The Add/Remove reference tables are keyed by the wrapper itself.
 */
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
		/// <summary>
		/// Each table pairs with one AddXReference and one RemoveXReference method below, and holds
		/// the wrapper as both key and value, so a listed wrapper stays reachable for as long as it
		/// is in its table.
		/// </summary>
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
			// Both arguments are stored exactly as given, with no null check. Every later native
			// call goes through fmeGeometryTools_, and dotNetSession_ is handed to each wrapper
			// this object builds.
			dotNetSession_ = session;
			fmeGeometryTools_ = fmeGeometryTools;

			// Each table starts with room for 20 entries, and a load factor of 1 lets it fill
			// completely before it grows. All 29 tables are made here, so none of the Add or
			// Remove methods ever sees a null table.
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
		/// Hands out the same raw pointer that was passed to the constructor, with no copy and no
		/// change of ownership; it is still returned after Dispose, because DoDispose leaves the
		/// field as it is.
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
			// Hashtable.Add throws ArgumentException if the same wrapper is added twice, and
			// ArgumentNullException for null, so each wrapper may be listed at most once per
			// table; every Add method below behaves the same way.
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

		/// <summary>
		/// Hashtable.Remove does nothing when the key is absent, so removing a wrapper that was
		/// never added, or removing it twice, is harmless; null throws ArgumentNullException, as in
		/// every Remove method below.
		/// </summary>
		internal void RemoveArcReference(IFMEOArc arc)
		{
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
			// A null wrapper gives a null pointer rather than an exception; callers that need the
			// argument go through NativeArg, which rejects null first.
			if (dotNetGeometry == null)
			{
				return null;
			}

			//Find out what sort of geometry we've got - we need to make sure that the correct object is extracted.
			IFMEOArea dotNetArea = dotNetGeometry as IFMEOArea;
			// Once the area interface matches, the result of ExtractNativeArea is returned even
			// when it is null, so an area that is neither a simple area nor a donut never reaches
			// the checks further down.
			if (dotNetArea != null)
			{
				return (IFMEGeometry*)ExtractNativeArea(dotNetArea);
			}
			else
			{
				// The curve test only runs for non-areas, and like the area branch it returns the
				// sub-cascade's answer, null included, without trying the concrete classes below.
				IFMEOCurve dotNetCurve = dotNetGeometry as IFMEOCurve;
				if (dotNetCurve != null)
				{
					return (IFMEGeometry*)ExtractNativeCurve(dotNetCurve);
				}
			}

			// From here on the tests are against exact wrapper classes rather than interfaces, so
			// only these implementations are recognised; another class implementing the same
			// interface falls through to the surface and solid tests.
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

			// Surfaces and solids are tried after all the 2D kinds. Both branches return the
			// sub-cascade's result directly, so for example an IFMEOSolid that is none of the
			// known solid classes gives null here.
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

			// Reached only when nothing matched. The caller gets a null pointer, not an exception,
			// so code that passes the result straight to a native call must expect null for an
			// unknown kind.
			return null;
		}

		internal static void ChangeGeometryOwnership(IFMEOGeometry dotNetGeometry, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
		{
			// Uses the same order of tests as ExtractNativeGeometry, so every kind that can be
			// extracted can also have its flag changed. A null or unrecognised geometry is skipped
			// without any error.
			if (dotNetGeometry != null)
			{
				//Find out what sort of geometry we've got - we need to make sure that the correct object is extracted.
				IFMEOArea dotNetArea = dotNetGeometry as IFMEOArea;
				if (dotNetArea != null)
				{
					// Delegates to the area cascade, which sets the flag on the exact donut,
					// ellipse or polygon wrapper, so the flag always lands on the concrete object
					// that holds the native pointer.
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
															// Surfaces and solids are handed to their own
															// cascades, mirroring the extraction order, so
															// ExtractNativeGeometry and this method agree on
															// which wrapper a geometry resolves to.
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
			// Null gives a null pointer; the curve family has two kinds, segments (arc, line) and
			// FMEOPath.
			if (dotNetCurve == null)
			{
				return null;
			}

			//Find out what sort of curve we've got - we need to make sure that the correct object is extracted.
			IFMEOSegment dotNetSegment = dotNetCurve as IFMEOSegment;
			// A segment is resolved by ExtractNativeSegment, and its result is returned as is,
			// null included.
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
			// Mirrors ExtractNativeCurve: segments go to ChangeSegmentOwnership and a path has its
			// flag set directly; any other curve is left untouched.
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
			if (dotNetArea == null)
			{
				return null;
			}

			//Find out what sort of area we've got - we need to make sure that the correct object is extracted.
			IFMEOSimpleArea dotNetSimpleArea = dotNetArea as IFMEOSimpleArea;
			// Simple areas (ellipse, polygon) are resolved first; FMEODonut is the only other area
			// kind handled.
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
			if (dotNetSimpleArea == null)
			{
				return null;
			}

			//Find out what sort of simple area we've got - we need to make sure that the correct object is extracted.
			FMEOEllipse dotNetEllipse = dotNetSimpleArea as FMEOEllipse;
			// Each simple area kind is matched by exact class and its own native pointer property,
			// cast up to IFMESimpleArea.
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
			if (dotNetSolid == null)
			{
				return null;
			}

			//Find out what sort of solid we've got - we need to make sure that the correct object is extracted.
			IFMEOSimpleSolid dotNetSimpleSolid = dotNetSolid as IFMEOSimpleSolid;
			// Simple solids (box, B-rep, extrusion) are resolved first, then composite and CSG
			// solids; any other solid gives null.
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
			// The three simple solid kinds are tried in a fixed order: box, then B-rep solid, then
			// extrusion.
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
			// ExtractNativeSimpleSurface. FMEOCompositeSurface and FMEOMesh are read directly, and
			// other kinds give null.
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

			FMEOMesh dotNetMesh = dotNetSurface as FMEOMesh;
			if (dotNetMesh != null)
			{
				return (IFMESurface*)dotNetMesh.NativeFMEMesh;
			}

			return null;
		}

		internal static void ChangeSurfaceOwnership(IFMEOSurface dotNetSurface, [MarshalAs(UnmanagedType.U1)] bool ownsNative)
		{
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
					// The composite surface and mesh tests are not chained with else, so both run
					// for every non-simple surface, and a surface matching neither is left as it
					// was.
					FMEOCompositeSurface dotNetCompositeSurface = dotNetSurface as FMEOCompositeSurface;
					if (dotNetCompositeSurface != null)
					{
						dotNetCompositeSurface.OwnsNative = ownsNative;
					}
					FMEOMesh dotNetMesh = dotNetSurface as FMEOMesh;
					if (dotNetMesh != null)
					{
						dotNetMesh.OwnsNative = ownsNative;
					}
				}
			}
		}


		//==================================
		// Extraction functions that cover all of the subclasses of FMEOSimpleSurface

		internal static unsafe IFMESimpleSurface* ExtractNativeSimpleSurface(IFMEOSimpleSurface dotNetSimpleSurface)
		{
			if (dotNetSimpleSurface == null)
			{
				return null;
			}

			//Find out what sort of simple surface we've got - we need to make sure that the correct object is extracted.
			FMEOFace dotNetFace = dotNetSimpleSurface as FMEOFace;
			// The four simple surface kinds are tried in order: face, rectangle face, triangle
			// fan, then triangle strip. The first exact class match wins.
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
				// Mirrors ExtractNativeSimpleSurface; an unrecognised simple surface keeps its
				// flag.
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
			// A null native pointer gives null before getGeometryClass is reached, so Wrap and
			// Made pass on a null result from a native call as a null wrapper.
			if (fmeGeometry == null)
			{
				return null;
			}
			// The native class code is cast straight to FMEOGeometryClass. Collection casts the
			// same enum back to int for the native side, so the enum values must match the native
			// class codes in both directions.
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
				// Appearances, textures and any class not listed throw here. That is why
				// CreateAppearance and CreateTexture build their wrappers directly instead of
				// going through this method.
				default:
					throw new FMEOException("Unsupported geometry class " + fmeGeometry->getGeometryClass());
			}
		}

		#region Points, text, null, aggregates and multi-geometries

		/// <summary>
		/// Wraps a part that a collection or iterator hands out; the collection keeps owning it.
		/// </summary>
		internal static unsafe T Part<T>(FMEOSession session, IFMEGeometry* part)
		{
			// Goes through the session's geometry tools, so it can be called where only the
			// session is at hand. The cast throws InvalidCastException if GeometryTools returns
			// another implementation, and the (T) cast throws if the wrapper is not a T. Passing
			// false leaves freeing the part to its collection.
			return (T)((FMEOGeometryTools)session.GeometryTools()).CreateDotNetGeometry(part, false);
		}

		/// <summary>
		/// Wraps a native geometry made for the caller.
		/// </summary>
		internal unsafe T Wrap<T>(void* made)
		{
			// Unlike Made, no status is checked. A null pointer from the native call comes back as
			// a null wrapper with no exception, and a non-null one is wrapped as owning its native
			// object.
			return (T)CreateDotNetGeometry((IFMEGeometry*)made, true);
		}

		private unsafe T Collection<T>(FMEOGeometryClass geometryClass)
		{
			// The class code picks which collection the native side builds, and
			// CreateDotNetGeometry then wraps it according to the class the native object reports.
			return Wrap<T>(fmeGeometryTools_->createCollection((int)geometryClass));
		}

		private unsafe T FromAggregate<T>(FMEOGeometryClass geometryClass, IFMEOAggregate aggregate, string member)
		{
			// The aggregate is only read, and its owning flag is not changed. A null aggregate
			// throws missingRequiredParameter naming member before the native call.
			IFMEGeometry* native = NativeArg(aggregate, member);
			return Made<T>(r => fmeGeometryTools_->createCollectionFromAggregate((int)geometryClass, native, r));
		}

		/// <summary>
		/// A copy of the geometry, changed; the geometry given stays as it was.
		/// </summary>
		private IFMEOGeometry Transformed(IFMEOGeometry geometry, string member, Action<FMEOGeometryBase> change)
		{
			// The copy comes from Copy, so it is owned by the caller. The cast to FMEOGeometryBase
			// throws InvalidCastException if the wrapper class does not derive from it, before
			// change runs.
			FMEOGeometryBase copy = Copy<FMEOGeometryBase>(geometry, member);
			change(copy);
			return (IFMEOGeometry)copy;
		}

		/// <summary>
		/// Every empty collection is made through Collection with its class code, and every *Copy
		/// member through Copy with its own member name for the missing-argument error.
		/// </summary>
		public IFMEOAggregate CreateAggregate() { return Collection<IFMEOAggregate>(FMEOGeometryClass.IFMEOAggregate); }
		public IFMEOAggregate CreateAggregateCopy(IFMEOAggregate aggregate) { return Copy<IFMEOAggregate>(aggregate, "CreateAggregateCopy"); }
		public IFMEOGeometry CreateGeometryCopy(IFMEOGeometry geometry) { return Copy<IFMEOGeometry>(geometry, "CreateGeometryCopy"); }

		public unsafe IFMEOGeometry CreateGeometryFromXML(string geometryDef)
		{
			// The inner lambda's int comes back through UseString as the status that Made hands to
			// CheckStatus; the geometry's class then decides which wrapper is built.
			return Made<IFMEOGeometry>(r => dotNetSession_.UseString(geometryDef, d => fmeGeometryTools_->createGeometryFromXml(d, r)));
		}

		public IFMEOMultiArea CreateMultiArea() { return Collection<IFMEOMultiArea>(FMEOGeometryClass.IFMEOMultiArea); }
		public IFMEOMultiArea CreateMultiAreaCopy(IFMEOMultiArea multiArea) { return Copy<IFMEOMultiArea>(multiArea, "CreateMultiAreaCopy"); }
		public IFMEOMultiArea CreateMultiAreaFromAggregate(IFMEOAggregate aggregate) { return FromAggregate<IFMEOMultiArea>(FMEOGeometryClass.IFMEOMultiArea, aggregate, "CreateMultiAreaFromAggregate"); }
		public IFMEOMultiCurve CreateMultiCurve() { return Collection<IFMEOMultiCurve>(FMEOGeometryClass.IFMEOMultiCurve); }
		public IFMEOMultiCurve CreateMultiCurveCopy(IFMEOMultiCurve multiCurve) { return Copy<IFMEOMultiCurve>(multiCurve, "CreateMultiCurveCopy"); }
		public IFMEOMultiCurve CreateMultiCurveFromAggregate(IFMEOAggregate aggregate) { return FromAggregate<IFMEOMultiCurve>(FMEOGeometryClass.IFMEOMultiCurve, aggregate, "CreateMultiCurveFromAggregate"); }
		public IFMEOMultiPoint CreateMultiPoint() { return Collection<IFMEOMultiPoint>(FMEOGeometryClass.IFMEOMultiPoint); }
		public IFMEOMultiPoint CreateMultiPointCopy(IFMEOMultiPoint multiPoint) { return Copy<IFMEOMultiPoint>(multiPoint, "CreateMultiPointCopy"); }
		public IFMEOMultiPoint CreateMultiPointFromAggregate(IFMEOAggregate aggregate) { return FromAggregate<IFMEOMultiPoint>(FMEOGeometryClass.IFMEOMultiPoint, aggregate, "CreateMultiPointFromAggregate"); }
		public IFMEOMultiText CreateMultiText() { return Collection<IFMEOMultiText>(FMEOGeometryClass.IFMEOMultiText); }
		public IFMEOMultiText CreateMultiTextCopy(IFMEOMultiText multiText) { return Copy<IFMEOMultiText>(multiText, "CreateMultiTextCopy"); }
		public IFMEOMultiText CreateMultiTextFromAggregate(IFMEOAggregate aggregate) { return FromAggregate<IFMEOMultiText>(FMEOGeometryClass.IFMEOMultiText, aggregate, "CreateMultiTextFromAggregate"); }
		public unsafe IFMEONull CreateNull() { return Wrap<IFMEONull>(fmeGeometryTools_->createNull()); }
		public IFMEONull CreateNullCopy(IFMEONull fmeNull) { return Copy<IFMEONull>(fmeNull, "CreateNullCopy"); }
		/// <summary>
		/// The last flag is true only in CreatePointXYZ. CreatePoint and CreatePointXY pass false
		/// with z at 0, so for example CreatePointXY(3, 4) gives the point (3, 4, 0) with the flag
		/// off.
		/// </summary>
		public unsafe IFMEOPoint CreatePoint() { return Wrap<IFMEOPoint>(fmeGeometryTools_->createPoint(0, 0, 0, false)); }
		public IFMEOPoint CreatePointCopy(IFMEOPoint point) { return Copy<IFMEOPoint>(point, "CreatePointCopy"); }
		public unsafe IFMEOPoint CreatePointXY(double x, double y) { return Wrap<IFMEOPoint>(fmeGeometryTools_->createPoint(x, y, 0, false)); }
		public unsafe IFMEOPoint CreatePointXYZ(double x, double y, double z) { return Wrap<IFMEOPoint>(fmeGeometryTools_->createPoint(x, y, z, true)); }

		public IFMEOText CreateTextByLocation(IFMEOGeometry location, string textString, double textSize, double textRotation)
		{
			// Checked here so that a null location reports CreateTextByLocation rather than the
			// encoded variant's name. The null encoding is passed on unchanged.
			return CreateTextByLocationEncoded(Need(location, "CreateTextByLocation"), textString, null, textSize, textRotation);
		}

		public unsafe IFMEOText CreateTextByLocationEncoded(IFMEOGeometry location, string textString, string textEncoding, double textSize, double textRotation)
		{
			IFMEGeometry* at = NativeArg(location, "CreateTextByLocationEncoded");
			// Only the location, encoding, size and rotation reach the native call. The text
			// string is set on the wrapper afterwards, so a failed native call throws from Made
			// before TextString is touched.
			IFMEOText text = Made<IFMEOText>(r => dotNetSession_.UseString(textEncoding, e => fmeGeometryTools_->createText(at, e, textSize, textRotation, r)));
			text.TextString = textString;
			return text;
		}

		public IFMEOText CreateTextCopy(IFMEOText text) { return Copy<IFMEOText>(text, "CreateTextCopy"); }
		/// <summary>
		/// The geometry is only read and keeps its ownership; the native result string is taken
		/// over by the session's TakeString.
		/// </summary>
		public unsafe string CreateXMLFromGeometry(IFMEOGeometry geometry) { return dotNetSession_.TakeString(fmeGeometryTools_->createXmlFromGeometry(NativeArg(geometry, "CreateXMLFromGeometry"))); }
		/// <summary>
		/// Need makes a null geometry throw before Dispose; what Dispose frees then depends on the
		/// wrapper's own ownership flag.
		/// </summary>
		public void DestroyGeometry(IFMEOGeometry geometry) { Need(geometry, "DestroyGeometry").Dispose(); }
		/// <summary>
		/// The text argument must resolve to an FMEOText for the cast to IFMEText* to hold. The
		/// location that comes back is wrapped as owned by the caller, with no status check.
		/// </summary>
		public unsafe IFMEOGeometry ExtractTextLocation(IFMEOText text) { return Wrap<IFMEOGeometry>(((IFMEText*)NativeArg(text, "ExtractTextLocation"))->getLocation()); }
		public IFMEOGeometry Force2D(IFMEOGeometry geometry) { return Transformed(geometry, "Force2D", g => g.Force2D()); }

		public unsafe int GetPartCount(IFMEOGeometry geometry, Boolean recursive, Boolean splitDonuts, Boolean splitPaths)
		{
			// The three flags go straight to the native partCount; the geometry is only read.
			return NativeArg(geometry, "GetPartCount")->partCount(recursive, splitDonuts, splitPaths);
		}

		public unsafe IFMEOGeometry Join(IFMEOGeometry firstGeom, IFMEOGeometry secondGeom, Boolean aggregatable)
		{
			// Both arguments are checked and resolved before the native call, and both keep their
			// ownership; the joined result is a new geometry owned by the caller.
			IFMEGeometry* first = NativeArg(firstGeom, "Join"), second = NativeArg(secondGeom, "Join");
			return Made<IFMEOGeometry>(r => fmeGeometryTools_->join(first, second, aggregatable, r));
		}

		public unsafe IFMEOGeometry MatrixTransform(IFMEOGeometry geometry, double m11, double m12, double m13, double m14, double m21, double m22, double m23, double m24, double m31, double m32, double m33, double m34)
		{
			// The twelve values are laid out as three rows of four, in the order m11..m14,
			// m21..m24, m31..m34, and that flat order is what the native transform receives.
			double[] matrix = { m11, m12, m13, m14, m21, m22, m23, m24, m31, m32, m33, m34 };
			// The fixed statement pins the array only while transform runs on the copy; the
			// geometry passed in is never transformed.
			return Transformed(geometry, "MatrixTransform", g => { fixed (double* m = matrix) g.NativeGeometry->transform(m); });
		}

		public IFMEOGeometry Offset(IFMEOGeometry geometry, IFMEOPoint offsetPoint)
		{
			// The point is checked before Transformed makes its copy, so a null offset fails with
			// no copy created.
			Need(offsetPoint, "Offset");
			return Transformed(geometry, "Offset", g => g.Offset(offsetPoint));
		}

		public unsafe IFMEOGeometry RefineGeometry(IFMEOGeometry sourceGeometry, uint refinementOptions)
		{
			// Wrap does not check a status, so a null result from refineGeometry comes back as
			// null rather than as an exception.
			return Wrap<IFMEOGeometry>(fmeGeometryTools_->refineGeometry(NativeArg(sourceGeometry, "RefineGeometry"), refinementOptions));
		}

		public IFMEOGeometry Rotate2D(IFMEOGeometry geometry, IFMEOPoint centerPoint, double angle)
		{
			Need(centerPoint, "Rotate2D");
			return Transformed(geometry, "Rotate2D", g => g.Rotate2D(centerPoint, angle));
		}

		public IFMEOGeometry Scale(IFMEOGeometry geometry, double xScale, double yScale, double zScale)
		{
			return Transformed(geometry, "Scale", g => g.Scale(xScale, yScale, zScale));
		}

		#endregion

		#region Curves and areas

		/// <summary>
		/// The native call writes the geometry it makes through result and returns a status code;
		/// Made supplies the address of its own local for result.
		/// </summary>
		internal unsafe delegate int GeometryCall(IFMEGeometry** result);

		/// <summary>
		/// Runs a native call that hands out a geometry, checks its status and wraps the result.
		/// </summary>
		internal unsafe T Made<T>(GeometryCall call, [MarshalAs(UnmanagedType.U1)] bool ownsNative = true)
		{
			// Starts null so that a call which fails without writing a result leaves nothing to
			// wrap.
			IFMEGeometry* made = null;
			// The status is passed to the session before any wrapping, so if CheckStatus throws,
			// no wrapper is built for whatever the call left in made.
			dotNetSession_.CheckStatus(call(&made));
			// ownsNative defaults to true, the case for every object made for the caller; the (T)
			// cast throws InvalidCastException when the native class maps to a wrapper that is not
			// a T.
			return (T)CreateDotNetGeometry(made, ownsNative);
		}

		/// <summary>
		/// The native object of a geometry argument that member needs.
		/// </summary>
		internal static unsafe IFMEGeometry* NativeArg(IFMEOGeometry geometry, string member)
		{
			// Null throws through Need with member as the message. A non-null geometry of a kind
			// the cascade does not know still gives a null pointer here.
			return ExtractNativeGeometry(Need(geometry, member));
		}

		/// <summary>
		/// An object argument that member needs; null throws missingRequiredParameter.
		/// </summary>
		internal static T Need<T>(T argument, string member) where T : class
		{
			return argument ?? throw new FMEOException(FMEOErrorType.missingRequiredParameter, member);
		}

		/// <summary>
		/// As NativeArg, for a geometry that the native object it is given to owns from then on.
		/// </summary>
		internal static unsafe IFMEGeometry* GivenArg(IFMEOGeometry geometry, string member)
		{
			// The pointer is read before the flag is cleared, because the extraction cascade needs
			// the wrapper as it stands.
			IFMEGeometry* native = NativeArg(geometry, member);
			// The flag is cleared here, before the caller's native call runs and whether or not
			// that call then succeeds.
			ChangeGeometryOwnership(geometry, false);
			return native;
		}

		private unsafe T Copy<T>(IFMEOGeometry geometry, string member)
		{
			IFMEGeometry* native = NativeArg(geometry, member);
			// This single native call serves every Copy member, for points, collections, surfaces
			// and solids as well as curves and areas; the argument keeps its ownership.
			return Made<T>(r => fmeGeometryTools_->createCurveOrAreaCopy(native, r));
		}

		private unsafe T MadeFromCurve<T>(IFMEOCurve curve, string member, CurveCall call)
		{
			// The cast to IFMECurve* reinterprets the pointer that the cascade returned, so the
			// argument must resolve through the curve branch.
			IFMECurve* native = (IFMECurve*)NativeArg(curve, member);
			return Made<T>(r => call(native, r));
		}

		private unsafe delegate int CurveCall(IFMECurve* curve, IFMEGeometry** result);

		public unsafe IFMEOCurve AppendCurve(IFMEOCurve startCurve, IFMEOCurve endCurve)
		{
			// The end curve is checked before the start curve, so when both are null the error
			// names AppendCurve for the end argument first. Neither curve gives up ownership.
			IFMECurve* end = (IFMECurve*)NativeArg(endCurve, "AppendCurve");
			return MadeFromCurve<IFMEOCurve>(startCurve, "AppendCurve", (c, r) => fmeGeometryTools_->appendCurve(c, end, r));
		}

		public unsafe IFMEOArc CloseArcAsEllipse(IFMEOArc arc)
		{
			IFMEArc* native = (IFMEArc*)NativeArg(arc, "CloseArcAsEllipse");
			// The arc is only read; the closed result is a new geometry owned by the caller.
			return Made<IFMEOArc>(r => fmeGeometryTools_->closeArcAsEllipse(native, r));
		}

		public unsafe IFMEOCurve CloseCurve(IFMEOCurve curve)
		{
			return MadeFromCurve<IFMEOCurve>(curve, "CloseCurve", (c, r) => fmeGeometryTools_->closeCurve(c, r));
		}

		public unsafe IFMEOCurve CloseCurve3D(IFMEOCurve curve, FMEOCloseCurve3D mode)
		{
			return MadeFromCurve<IFMEOCurve>(curve, "CloseCurve3D", (c, r) => fmeGeometryTools_->closeCurve3D(c, (int)mode, r));
		}

		public unsafe IFMEOLine ConvertToLine(IFMEOCurve curve)
		{
			return MadeFromCurve<IFMEOLine>(curve, "ConvertToLine", (c, r) => fmeGeometryTools_->convertToLine(c, r));
		}

		public unsafe IFMEOArc CreateArcBy3Points(IFMEOPoint startPoint, IFMEOPoint midPoint, IFMEOPoint endPoint)
		{
			// All three points are required and are resolved in order start, mid, end. Each is
			// only read, so the caller still owns them.
			IFMEPoint* s = (IFMEPoint*)NativeArg(startPoint, "CreateArcBy3Points"), m = (IFMEPoint*)NativeArg(midPoint, "CreateArcBy3Points"), e = (IFMEPoint*)NativeArg(endPoint, "CreateArcBy3Points");
			return Made<IFMEOArc>(r => fmeGeometryTools_->createArcBy3Points(s, m, e, r));
		}

		public unsafe IFMEOArc CreateArcByBulge(IFMEOPoint startPoint, IFMEOPoint endPoint, double bulgeAngle)
		{
			IFMEPoint* s = (IFMEPoint*)NativeArg(startPoint, "CreateArcByBulge"), e = (IFMEPoint*)NativeArg(endPoint, "CreateArcByBulge");
			return Made<IFMEOArc>(r => fmeGeometryTools_->createArcByBulge(s, e, bulgeAngle, r));
		}

		public unsafe IFMEOArc CreateArcByCenterPoint(IFMEOPoint centerPoint, double rotation, double primaryRadius, double secondaryRadius, double startAngle, double sweepAngle)
		{
			IFMEPoint* c = (IFMEPoint*)NativeArg(centerPoint, "CreateArcByCenterPoint");
			// Passing null for the start and end points leaves them unset in the native call; the
			// SE variant below passes real points in those two places.
			return Made<IFMEOArc>(r => fmeGeometryTools_->createArcByCenterPoint(c, rotation, primaryRadius, secondaryRadius, startAngle, sweepAngle, null, null, r));
		}

		public unsafe IFMEOArc CreateArcByCenterPointSE(IFMEOPoint centerPoint, double rotation, double primaryRadius, double secondaryRadius, double startAngle, double sweepAngle, IFMEOPoint startPoint, IFMEOPoint endPoint)
		{
			IFMEPoint* c = (IFMEPoint*)NativeArg(centerPoint, "CreateArcByCenterPointSE"), s = (IFMEPoint*)NativeArg(startPoint, "CreateArcByCenterPointSE"), e = (IFMEPoint*)NativeArg(endPoint, "CreateArcByCenterPointSE");
			// Here both the start and end points are required through NativeArg, and a null one
			// throws rather than being passed as null.
			return Made<IFMEOArc>(r => fmeGeometryTools_->createArcByCenterPoint(c, rotation, primaryRadius, secondaryRadius, startAngle, sweepAngle, s, e, r));
		}

		public unsafe IFMEOArc CreateArcByRadius(IFMEOPoint startPoint, IFMEOPoint endPoint, double radius, Boolean counterClockwise)
		{
			IFMEPoint* s = (IFMEPoint*)NativeArg(startPoint, "CreateArcByRadius"), e = (IFMEPoint*)NativeArg(endPoint, "CreateArcByRadius");
			return Made<IFMEOArc>(r => fmeGeometryTools_->createArcByRadius(s, e, radius, counterClockwise, r));
		}

		public IFMEOArc CreateArcCopy(IFMEOArc arc) { return Copy<IFMEOArc>(arc, "CreateArcCopy"); }
		public IFMEOArea CreateAreaCopy(IFMEOArea area) { return Copy<IFMEOArea>(area, "CreateAreaCopy"); }
		public IFMEOCurve CreateCurveCopy(IFMEOCurve curve) { return Copy<IFMEOCurve>(curve, "CreateCurveCopy"); }
		public IFMEODonut CreateDonutCopy(IFMEODonut donut) { return Copy<IFMEODonut>(donut, "CreateDonutCopy"); }
		public IFMEOEllipse CreateEllipseCopy(IFMEOEllipse ellipse) { return Copy<IFMEOEllipse>(ellipse, "CreateEllipseCopy"); }
		public IFMEOLine CreateLineCopy(IFMEOLine line) { return Copy<IFMEOLine>(line, "CreateLineCopy"); }
		public IFMEOPath CreatePathCopy(IFMEOPath path) { return Copy<IFMEOPath>(path, "CreatePathCopy"); }
		public IFMEOPolygon CreatePolygonCopy(IFMEOPolygon polygon) { return Copy<IFMEOPolygon>(polygon, "CreatePolygonCopy"); }
		public IFMEOSegment CreateSegmentCopy(IFMEOSegment segment) { return Copy<IFMEOSegment>(segment, "CreateSegmentCopy"); }
		public IFMEOSimpleArea CreateSimpleAreaCopy(IFMEOSimpleArea simpleArea) { return Copy<IFMEOSimpleArea>(simpleArea, "CreateSimpleAreaCopy"); }

		/// <summary>
		/// The donut takes the outer boundary it is made from.
		/// </summary>
		public unsafe IFMEODonut CreateDonutByCurve(IFMEOCurve outerBoundary)
		{
			// GivenArg clears the outer boundary's flag before createDonut runs; the caller should
			// not dispose that boundary afterwards as if it still owned it.
			IFMEGeometry* outer = GivenArg(outerBoundary, "CreateDonutByCurve");
			return Made<IFMEODonut>(r => fmeGeometryTools_->createDonut(outer, r));
		}

		public unsafe IFMEODonut CreateDonutBySimpleArea(IFMEOSimpleArea outerBoundary)
		{
			IFMEGeometry* outer = GivenArg(outerBoundary, "CreateDonutBySimpleArea");
			return Made<IFMEODonut>(r => fmeGeometryTools_->createDonut(outer, r));
		}

		/// <summary>
		/// The ellipse is made from a copy of the arc, swept round the whole ellipse.
		/// </summary>
		public unsafe IFMEOEllipse CreateEllipseByArc(IFMEOArc boundary)
		{
			IFMEArc* arc = (IFMEArc*)NativeArg(boundary, "CreateEllipseByArc");
			// The arc stays owned by the caller, since NativeArg does not change ownership.
			return Made<IFMEOEllipse>(r => fmeGeometryTools_->createEllipseByArc(arc, r));
		}

		public unsafe IFMEOEllipse CreateEllipseByCenterPoint(IFMEOPoint centerPoint, double primaryRadius, double secondaryRadius, double rotation, FMEOOrientationRule orientation)
		{
			IFMEPoint* c = (IFMEPoint*)NativeArg(centerPoint, "CreateEllipseByCenterPoint");
			return Made<IFMEOEllipse>(r => fmeGeometryTools_->createEllipseByCenterPoint(c, primaryRadius, secondaryRadius, rotation, (int)orientation, r));
		}

		/// <summary>
		/// CreateLine is the 2D form; CreateLineXYZ uses the 3D form before appending its points.
		/// </summary>
		public IFMEOLine CreateLine() { return CreateLineWithDimension(false); }

		public unsafe IFMEOLine CreateLineWithDimension(Boolean is3D)
		{
			return Made<IFMEOLine>(r => fmeGeometryTools_->createLine(is3D, r));
		}

		public IFMEOLine CreateLineXY(uint noOfPoints, double[] xCoords, double[] yCoords)
		{
			// Points are appended through the wrapper after creation, so the native line is made
			// empty first and then filled with noOfPoints coordinates.
			IFMEOLine line = CreateLine();
			line.AppendPointsXY(noOfPoints, xCoords, yCoords);
			return line;
		}

		public IFMEOLine CreateLineXYZ(uint noOfPoints, double[] xCoords, double[] yCoords, double[] zCoords)
		{
			IFMEOLine line = CreateLineWithDimension(true);
			line.AppendPointsXYZ(noOfPoints, xCoords, yCoords, zCoords);
			return line;
		}

		public unsafe IFMEOPath CreatePath() { return Made<IFMEOPath>(r => fmeGeometryTools_->createPath(r)); }

		/// <summary>
		/// The polygon takes the boundary it is made from.
		/// </summary>
		public unsafe IFMEOPolygon CreatePolygonByCurve(IFMEOCurve boundary)
		{
			// The boundary's flag is cleared by GivenArg before the polygon is made.
			IFMECurve* curve = (IFMECurve*)GivenArg(boundary, "CreatePolygonByCurve");
			return Made<IFMEOPolygon>(r => fmeGeometryTools_->createPolygonByCurve(curve, r));
		}

		/// <summary>
		/// The null check names CreateSimpleAreaByCurve. The result is always a polygon, passed on
		/// through CreatePolygonByCurve, which also takes over the boundary.
		/// </summary>
		public IFMEOSimpleArea CreateSimpleAreaByCurve(IFMEOCurve boundary) { return CreatePolygonByCurve(Need(boundary, "CreateSimpleAreaByCurve")); }

		public unsafe IFMEOCurve ExtendToCurve(IFMEOCurve startCurve, IFMEOCurve endCurve)
		{
			IFMECurve* end = (IFMECurve*)NativeArg(endCurve, "ExtendToCurve");
			return MadeFromCurve<IFMEOCurve>(startCurve, "ExtendToCurve", (c, r) => fmeGeometryTools_->extendToCurve(c, end, r));
		}

		public IFMEOCurve ExtendToPoint(IFMEOCurve curve, IFMEOPoint point)
		{
			// Arguments are evaluated left to right: the curve is checked, then Need checks the
			// point before its X is read, so point.Y and point.Z are only reached when point is
			// non-null.
			return ExtendToPointXYZ(Need(curve, "ExtendToPoint"), Need(point, "ExtendToPoint").X, point.Y, point.Z);
		}

		/// <summary>
		/// Passes z as 0, so ExtendToPointXY(c, 5, 6) extends to (5, 6, 0).
		/// </summary>
		public IFMEOCurve ExtendToPointXY(IFMEOCurve curve, double x, double y) { return ExtendToPointXYZ(Need(curve, "ExtendToPointXY"), x, y, 0); }

		public unsafe IFMEOCurve ExtendToPointXYZ(IFMEOCurve curve, double x, double y, double z)
		{
			return MadeFromCurve<IFMEOCurve>(curve, "ExtendToPointXYZ", (c, r) => fmeGeometryTools_->extendToPoint(c, x, y, z, r));
		}

		/// <summary>
		/// The Need calls give these members their own names in the error. The result of
		/// RefineGeometry is cast back, which throws InvalidCastException if refinement yields
		/// another kind.
		/// </summary>
		public IFMEOArea RefineArea(IFMEOArea sourceArea, uint refinementOptions) { return (IFMEOArea)RefineGeometry(Need(sourceArea, "RefineArea"), refinementOptions); }
		public IFMEOCurve RefineCurve(IFMEOCurve sourceCurve, uint refinementOptions) { return (IFMEOCurve)RefineGeometry(Need(sourceCurve, "RefineCurve"), refinementOptions); }

		/// <summary>
		/// The SetArc* tools change the arc given and return it.
		/// </summary>
		public IFMEOArc SetArcPrimaryRadius(IFMEOArc arc, double primaryRadius) { Need(arc, "SetArcPrimaryRadius").SetPrimaryRadius(primaryRadius); return arc; }
		public IFMEOArc SetArcRotation(IFMEOArc arc, double rotation) { Need(arc, "SetArcRotation").SetRotation(rotation); return arc; }
		public IFMEOArc SetArcSecondaryRadius(IFMEOArc arc, double secondaryRadius) { Need(arc, "SetArcSecondaryRadius").SetSecondaryRadius(secondaryRadius); return arc; }
		public IFMEOArc SetArcSweepAngle(IFMEOArc arc, double sweepAngle) { Need(arc, "SetArcSweepAngle").SetSweepAngle(sweepAngle); return arc; }

		#endregion

		#region Surfaces, meshes, appearances and textures

		/// <summary>
		/// A face on a copy of the boundary (an area, or a line closed as mode says).
		/// </summary>
		private unsafe IFMEOFace CreateFace(IFMEOGeometry boundary, FMEOCloseCurve3D mode, double[,] m, string memberName)
		{
			IFMEGeometry* native = NativeArg(boundary, memberName);
			// A fixed statement on a null matrix gives a null pointer, so the forms without a
			// matrix send null; a 2D array is pinned from its first element in row-major order.
			return Made<IFMEOFace>(result => { fixed (double* pm = m) return fmeGeometryTools_->createFace(native, (int)mode, pm, (IFMEFace**)result); });
		}

		public IFMEOFace CreateFaceByArea(IFMEOArea boundary, FMEOCloseCurve3D mode) { return CreateFace(boundary, mode, null, "CreateFaceByArea"); }
		public IFMEOFace CreateFaceByAreaWithTransformationMatrix(IFMEOArea boundary, FMEOCloseCurve3D mode, double[,] m) { return CreateFace(boundary, mode, m, "CreateFaceByAreaWithTransformationMatrix"); }
		public IFMEOFace CreateFaceByLine(IFMEOLine boundary, FMEOCloseCurve3D mode) { return CreateFace(boundary, mode, null, "CreateFaceByLine"); }
		public IFMEOFace CreateFaceByLineWithTransformationMatrix(IFMEOLine boundary, FMEOCloseCurve3D mode, double[,] m) { return CreateFace(boundary, mode, m, "CreateFaceByLineWithTransformationMatrix"); }
		/// <summary>
		/// The coordinate arrays are checked under this member's name; zCoords may be null and is
		/// passed on as a null pointer.
		/// </summary>
		public IFMEOFace CreateFaceXYZ(uint numPoints, double[] xCoords, double[] yCoords, double[] zCoords, FMEOCloseCurve3D mode) { return CreateFaceXYZWithTransformationMatrix(numPoints, Need(xCoords, "CreateFaceXYZ"), Need(yCoords, "CreateFaceXYZ"), zCoords, mode, null); }

		/// <summary>
		/// Fewer than 3 distinct points is an error; a null zCoords puts the face at z = 0.
		/// </summary>
		public unsafe IFMEOFace CreateFaceXYZWithTransformationMatrix(uint numPoints, double[] xCoords, double[] yCoords, double[] zCoords, FMEOCloseCurve3D mode, double[,] m)
		{
			Need(xCoords, "CreateFaceXYZWithTransformationMatrix");
			Need(yCoords, "CreateFaceXYZWithTransformationMatrix");
			return Made<IFMEOFace>(result =>
			{
				// numPoints is passed as given and is not compared with the array lengths. All
				// four arrays are pinned only for the duration of the native call.
				fixed (double* x = xCoords, y = yCoords, z = zCoords, pm = m) return fmeGeometryTools_->createFaceXYZ(numPoints, x, y, z, (int)mode, pm, (IFMEFace**)result);
			});
		}

		/// <summary>
		/// The rectangle's corners are (firstX, firstY, firstZ), (secondX, firstY, firstZ),
		/// (secondX, secondY, secondZ) and (firstX, secondY, secondZ).
		/// </summary>
		public unsafe IFMEORectangleFace CreateRectangleFaceXYZWithTransformationMatrix(double firstX, double firstY, double firstZ, double secondX, double secondY, double secondZ, double[,] transformationMatrix)
		{
			// A null matrix becomes a null pointer; the result is wrapped with no status check, so
			// a null result comes back as null.
			fixed (double* m = transformationMatrix)
			{
				return Wrap<IFMEORectangleFace>(fmeGeometryTools_->createRectangleFaceXYZ(firstX, firstY, firstZ, secondX, secondY, secondZ, m));
			}
		}

		public IFMEORectangleFace CreateRectangleFaceXYZ(double firstX, double firstY, double firstZ, double secondX, double secondY, double secondZ) { return CreateRectangleFaceXYZWithTransformationMatrix(firstX, firstY, firstZ, secondX, secondY, secondZ, null); }
		/// <summary>
		/// All six coordinates are 0, so both corners sit at the origin.
		/// </summary>
		public IFMEORectangleFace CreateRectangleFace() { return CreateRectangleFaceXYZ(0, 0, 0, 0, 0, 0); }

		public IFMEOTriangleStrip CreateTriangleStripXYZ(int numPoints, double[] xCoords, double[] yCoords, double[] zCoords) { return Triangles<IFMEOTriangleStrip>(false, numPoints, xCoords, yCoords, zCoords, "CreateTriangleStripXYZ"); }
		public IFMEOTriangleFan CreateTriangleFanXYZ(int numPoints, double[] xCoords, double[] yCoords, double[] zCoords) { return Triangles<IFMEOTriangleFan>(true, numPoints, xCoords, yCoords, zCoords, "CreateTriangleFanXYZ"); }

		/// <summary>
		/// A triangle fan or strip on the points; a null zCoords puts it at z = 0.
		/// </summary>
		private unsafe T Triangles<T>(bool fan, int numPoints, double[] xCoords, double[] yCoords, double[] zCoords, string memberName)
		{
			Need(xCoords, memberName);
			Need(yCoords, memberName);
			// The flag is true for a fan and false for a strip; a null zCoords is pinned as a null
			// pointer.
			fixed (double* x = xCoords, y = yCoords, z = zCoords) return Wrap<T>(fmeGeometryTools_->createTrianglesXYZ(fan, numPoints, x, y, z));
		}

		/// <summary>
		/// Empty x and y arrays pass the null checks, and with a count of 0 the native side
		/// receives no points.
		/// </summary>
		public IFMEOTriangleStrip CreateTriangleStrip() { return CreateTriangleStripXYZ(0, new double[0], new double[0], null); }
		public IFMEOTriangleFan CreateTriangleFan() { return CreateTriangleFanXYZ(0, new double[0], new double[0], null); }
		public unsafe IFMEOCompositeSurface CreateCompositeSurface() { return Wrap<IFMEOCompositeSurface>(fmeGeometryTools_->createCompositeSurface()); }
		public unsafe IFMEOMultiSurface CreateMultiSurface() { return Wrap<IFMEOMultiSurface>(fmeGeometryTools_->createMultiSurface()); }
		public unsafe IFMEOMesh CreateMesh() { return Wrap<IFMEOMesh>(fmeGeometryTools_->createMesh()); }
		/// <summary>
		/// Appearances and textures are built here directly, since CreateDotNetGeometry has no case
		/// for them; both own their native object.
		/// </summary>
		public unsafe IFMEOAppearance CreateAppearance() { return new FMEOAppearance(dotNetSession_, fmeGeometryTools_->createAppearance(), true); }
		public unsafe IFMEOTexture CreateTexture() { return new FMEOTexture(dotNetSession_, fmeGeometryTools_->createTexture(), true); }

		public IFMEOFace CreateFaceCopy(IFMEOFace face) { return Copy<IFMEOFace>(face, "CreateFaceCopy"); }
		public IFMEORectangleFace CreateRectangleFaceCopy(IFMEORectangleFace rectangle) { return Copy<IFMEORectangleFace>(rectangle, "CreateRectangleFaceCopy"); }
		public IFMEOTriangleStrip CreateTriangleStripCopy(IFMEOTriangleStrip triangleStrip) { return Copy<IFMEOTriangleStrip>(triangleStrip, "CreateTriangleStripCopy"); }
		public IFMEOTriangleFan CreateTriangleFanCopy(IFMEOTriangleFan triangleFan) { return Copy<IFMEOTriangleFan>(triangleFan, "CreateTriangleFanCopy"); }
		public IFMEOCompositeSurface CreateCompositeSurfaceCopy(IFMEOCompositeSurface compositeSurface) { return Copy<IFMEOCompositeSurface>(compositeSurface, "CreateCompositeSurfaceCopy"); }
		public IFMEOMultiSurface CreateMultiSurfaceCopy(IFMEOMultiSurface multiSurface) { return Copy<IFMEOMultiSurface>(multiSurface, "CreateMultiSurfaceCopy"); }
		public IFMEOMesh CreateMeshCopy(IFMEOMesh fmeMesh) { return Copy<IFMEOMesh>(fmeMesh, "CreateMeshCopy"); }
		public IFMEOSimpleSurface CreateSimpleSurfaceCopy(IFMEOSimpleSurface simpleSurface) { return Copy<IFMEOSimpleSurface>(simpleSurface, "CreateSimpleSurfaceCopy"); }
		public IFMEOSurface CreateSurfaceCopy(IFMEOSurface surface) { return Copy<IFMEOSurface>(surface, "CreateSurfaceCopy"); }

		/// <summary>
		/// A mesh of the triangles of each polygon (with its holes) of the geometry's surfaces and
		/// areas; a geometry without any is an error.
		/// </summary>
		public IFMEOMesh CreateTriangulatedMeshFromGeometry(IFMEOGeometry geometry) { return (IFMEOMesh)Triangulate(geometry, false, "CreateTriangulatedMeshFromGeometry"); }

		/// <summary>
		/// As CreateTriangulatedMeshFromGeometry, as a composite surface of triangular faces.
		/// </summary>
		public IFMEOGeometry TriangulateToSurface(IFMEOGeometry geometry) { return Triangulate(geometry, true, "TriangulateToSurface"); }

		private unsafe IFMEOGeometry Triangulate(IFMEOGeometry geometry, bool asSurface, string memberName)
		{
			IFMEGeometry* native = NativeArg(geometry, memberName);
			// The flag picks the result type passed to the native call: false for a mesh, true for
			// a composite surface. The geometry passed in is only read.
			return Made<IFMEOGeometry>(result => fmeGeometryTools_->createTriangulatedMesh(native, asSurface, result));
		}

		/// <summary>
		/// A copy of the surface with its transformation matrix applied to its coordinates (when
		/// applyOnlyIfShearExists, only a matrix with shear).
		/// </summary>
		public unsafe IFMEOSurface ApplyTransformationToTextureCoordinates(IFMEOSurface surface, Boolean applyOnlyIfShearExists)
		{
			IFMESurface* native = (IFMESurface*)NativeArg(surface, "ApplyTransformationToTextureCoordinates");
			// The surface is only read and the transformed copy is wrapped without a status check.
			return Wrap<IFMEOSurface>(fmeGeometryTools_->applyTransformationToTextureCoordinates(native, applyOnlyIfShearExists));
		}

		/// <summary>
		/// frontSide and backSide are composite surfaces: the front gets a copy of the surface, the
		/// back a face for each of its polygons, turned over.
		/// </summary>
		public unsafe void SplitDoubleSidedSurface(IFMEOSurface doubleSidedSurface, IFMEOSurface frontSide, IFMEOSurface backSide)
		{
			// All three arguments are required. frontSide and backSide are filled in place, and
			// all three keep their ownership.
			IFMEGeometry* native = NativeArg(doubleSidedSurface, "SplitDoubleSidedSurface");
			IFMEGeometry* front = NativeArg(frontSide, "SplitDoubleSidedSurface");
			IFMEGeometry* back = NativeArg(backSide, "SplitDoubleSidedSurface");
			// The status is passed to the session, and the output surfaces are not wrapped again.
			dotNetSession_.CheckStatus(fmeGeometryTools_->splitDoubleSidedSurface((IFMESurface*)native, (IFMESurface*)front, (IFMESurface*)back));
		}

		#endregion

		#region Solids

		internal static FMEOCoord3D Coord3D(Coord c)
		{
			// Copies X, Y and Z across unchanged.
			return new FMEOCoord3D(c.X, c.Y, c.Z);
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
			return Made<IFMEOBox>(r => fmeGeometryTools_->createBox(minX, minY, minZ, maxX, maxY, maxZ, r));
		}

		public IFMEOBox CreateBoxXYZWithTransformationMatrix(double minX, double minY, double minZ, double maxX, double maxY, double maxZ, double[,] transformationMatrix)
		{
			Need(transformationMatrix, "CreateBoxXYZWithTransformationMatrix");
			// The matrix is checked before the box is made, so a null matrix creates no box. The
			// matrix is applied through the wrapper property afterwards.
			IFMEOBox box = CreateBoxXYZ(minX, minY, minZ, maxX, maxY, maxZ);
			box.TransformationMatrix = transformationMatrix;
			return box;
		}

		/// <summary>
		/// A zero vector is an error; the extrusion owns the face from then on.
		/// </summary>
		public unsafe IFMEOExtrusion CreateExtrusionByFace(IFMEOFace face, double[] extrusionVector)
		{
			IFMEGeometry* native = NativeArg(face, "CreateExtrusionByFace");
			// Only elements 0, 1 and 2 are read. A vector with fewer than three elements throws
			// IndexOutOfRangeException inside the call, and extra elements are ignored.
			double[] v = Need(extrusionVector, "CreateExtrusionByFace");
			IFMEOExtrusion extrusion = Made<IFMEOExtrusion>(r => fmeGeometryTools_->createExtrusionByFace(native, v[0], v[1], v[2], r));
			// Unlike GivenArg, the face's flag is cleared only after Made returns, so if the
			// native call fails the face keeps ownership.
			ChangeGeometryOwnership(face, false);
			return extrusion;
		}

		public unsafe IFMEOBRepSolid CreateBRepSolidBySurface(IFMEOSurface outerSurface)
		{
			IFMEGeometry* native = GivenArg(outerSurface, "CreateBRepSolidBySurface");
			// The outer surface's flag is cleared before the solid is made.
			return Made<IFMEOBRepSolid>(r => fmeGeometryTools_->createBRepSolidBySurface(native, r));
		}

		public unsafe IFMEOCompositeSolid CreateCompositeSolid() { return Made<IFMEOCompositeSolid>(r => fmeGeometryTools_->createCompositeSolid(r)); }
		public unsafe IFMEOMultiSolid CreateMultiSolid() { return Made<IFMEOMultiSolid>(r => fmeGeometryTools_->createMultiSolid(r)); }

		public unsafe IFMEOCSGSolid CreateCSGSolid(IFMEOSolid solid)
		{
			IFMEGeometry* native = GivenArg(solid, "CreateCSGSolid");
			// A single solid is wrapped with the None operator and a null second operand, and the
			// solid passed in is taken over.
			return Made<IFMEOCSGSolid>(r => fmeGeometryTools_->createCSGSolid(native, (int)FMEOCSGBooleanOperator.None, null, r));
		}

		public unsafe IFMEOCSGSolid CreateCSGSolidBySolidsAndOperator(IFMEOSolid solid1, FMEOCSGBooleanOperator op, IFMEOSolid solid2)
		{
			// Both solids are taken over: solid2 through GivenArg, and solid1 in the next line. If
			// solid2 is null the throw comes before solid1's flag is changed.
			IFMEGeometry* left = NativeArg(solid1, "CreateCSGSolidBySolidsAndOperator"), right = GivenArg(solid2, "CreateCSGSolidBySolidsAndOperator");
			ChangeGeometryOwnership(solid1, false);
			return Made<IFMEOCSGSolid>(r => fmeGeometryTools_->createCSGSolid(left, (int)op, right, r));
		}

		public IFMEOBox CreateBoxCopy(IFMEOBox box) { return Copy<IFMEOBox>(box, "CreateBoxCopy"); }
		public IFMEOExtrusion CreateExtrusionCopy(IFMEOExtrusion extrusion) { return Copy<IFMEOExtrusion>(extrusion, "CreateExtrusionCopy"); }
		public IFMEOBRepSolid CreateBRepSolidCopy(IFMEOBRepSolid bRepSolid) { return Copy<IFMEOBRepSolid>(bRepSolid, "CreateBRepSolidCopy"); }
		public IFMEOCompositeSolid CreateCompositeSolidCopy(IFMEOCompositeSolid compositeSolid) { return Copy<IFMEOCompositeSolid>(compositeSolid, "CreateCompositeSolidCopy"); }
		public IFMEOCSGSolid CreateCSGSolidCopy(IFMEOCSGSolid csgSolid) { return Copy<IFMEOCSGSolid>(csgSolid, "CreateCSGSolidCopy"); }
		public IFMEOMultiSolid CreateMultiSolidCopy(IFMEOMultiSolid multiSolid) { return Copy<IFMEOMultiSolid>(multiSolid, "CreateMultiSolidCopy"); }
		public IFMEOSimpleSolid CreateSimpleSolidCopy(IFMEOSimpleSolid simpleSolid) { return Copy<IFMEOSimpleSolid>(simpleSolid, "CreateSimpleSolidCopy"); }
		public IFMEOSolid CreateSolidCopy(IFMEOSolid solid) { return Copy<IFMEOSolid>(solid, "CreateSolidCopy"); }

		#endregion

		#region Protected Methods

		/// <summary>
		/// Disposing the geometry tools object destroys the internal FME geometry tools.
		/// </summary>
		/// <param name="disposing"></param>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// DoDispose runs only for an explicit Dispose. DoDispose leaves the native tools and
			// the reference tables as they are.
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

		/// <summary>
		/// Leaves fmeGeometryTools_ and the tables untouched, so calling Dispose more than once has
		/// no further effect.
		/// </summary>
		private unsafe void DoDispose()
		{
			// The native session owns the native geometry tools.
		}
	}
}
