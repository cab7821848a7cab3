/*
 * Wraps native extrusion, multi-curve, composite-solid and composite-surface geometry in managed
 * objects, together with iterators over their parts, and adds a small string utility class. Each
 * geometry wrapper stores its session, a native pointer and an ownership flag. It registers itself
 * with the session's FMEOGeometryTools when built. On Dispose it unregisters, hands the flag to
 * DestroyNative and clears the pointer. Iterators hold a reference to the geometry they came from
 * and destroy their native iterator on Dispose, with no ownership flag. Every visitor entry point
 * rejects a null visitor, or one whose Version is not 1, before dispatching to the concrete Visit
 * method.
 */
using System;
using System.Collections.Specialized;
using System.Text;


namespace Safe.FMEObjects
{



    internal sealed partial class 
    FMEOExtrusion 
        : 
        IFMEOExtrusion
    {


        /// <summary>
        /// Double dispatch: once both checks pass, the visitor's VisitExtrusion receives this
        /// object typed as an extrusion. The null test runs first, so Version is never read on
        /// null. A visitor reporting Version 2 gets an FMEOException reading "Incorrect visitor
        /// version for IFMEOGeometryVisitor. Version 1 expected. Version 2 received".
        /// </summary>
        public void 
        AcceptGeometryVisitor
        (
            IFMEOGeometryVisitor visitor
        )
        {
            if (visitor == null) {
                throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
            }
            else if (visitor.Version != 1) {
                StringBuilder message = new StringBuilder();
                message.Append("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
                message.Append(1);
                message.Append(" expected. Version ");
                message.Append(visitor.Version);
                message.Append(" received");
                throw new FMEOException(message.ToString());
            }
            visitor.VisitExtrusion(this);
        }


        /// <summary>
        /// Same two checks as AcceptGeometryVisitor, for the simple-solid visitor interface. The
        /// plain if after the null test behaves like else if, since the first branch always throws.
        /// Only a Version 1 visitor reaches VisitExtrusion.
        /// </summary>
        public void 
        AcceptSimpleSolidVisitor
        (
            IFMEOSimpleSolidVisitor simpleSolidVisitor
        )
        {
            if (simpleSolidVisitor == null) {
                throw new FMEOException("AcceptSimpleSolidVisitor(): The supplied IFMEOSimpleSolidVisitor was NULL.");
            }
            if (simpleSolidVisitor.Version != 1) {
                StringBuilder message = new StringBuilder();
                message.Append("Incorrect visitor version for IFMEOSimpleSolidVisitor. Version ");
                message.Append(1);
                message.Append(" expected. Version ");
                message.Append(simpleSolidVisitor.Version);
                message.Append(" received");
                throw new FMEOException(message.ToString());
            }
            simpleSolidVisitor.VisitExtrusion(this);
        }


        /// <summary>
        /// Write-only: reads go through BaseAsFace or BaseAsFaceCopy. The face passes through
        /// FMEOGeometryTools.GivenArg with the label "Base" before native setBase sees it. No
        /// status is checked afterwards, unlike the ExtrusionVectorXYZ setter.
        /// </summary>
        public unsafe IFMEOFace Base { set { fmeExtrusion_->setBase(FMEOGeometryTools.GivenArg(value, "Base")); } }
        /// <summary>
        /// Calls native getBase rather than getBaseCopy, and is the only getter of these four that
        /// passes false to Made; the Copy getters below pass no flag.
        /// </summary>
        public unsafe IFMEOFace BaseAsFace { get { return Made<IFMEOFace>(r => fmeExtrusion_->getBase(r), false); } }
        /// <summary>
        /// Each read makes a new native getBaseCopy call and wraps its result through Made, so
        /// repeated reads repeat the native work; the same holds for EndCapAsFaceCopy and
        /// AsBRepSolidCopy.
        /// </summary>
        public unsafe IFMEOFace BaseAsFaceCopy { get { return Made<IFMEOFace>(r => fmeExtrusion_->getBaseCopy(r)); } }
        public unsafe IFMEOFace EndCapAsFaceCopy { get { return Made<IFMEOFace>(r => fmeExtrusion_->getEndCapCopy(r)); } }
        public unsafe IFMEOBRepSolid AsBRepSolidCopy { get { return Made<IFMEOBRepSolid>(r => fmeExtrusion_->getAsBRepSolidCopy(r)); } }

        /// <summary>
        /// Setting a zero vector is an error.
        /// </summary>
        public unsafe FMEOCoord3D ExtrusionVectorXYZ
        {
            // The native vector comes back in its own type, and FMEOGeometryTools.Coord3D turns it
            // into the managed FMEOCoord3D on each read.
            get { return FMEOGeometryTools.Coord3D(fmeExtrusion_->getExtrusionVector()); }
            set
            {
                // Need checks the value on the managed side before any native call. X, Y and Z
                // then go to setExtrusionVector as three separate doubles, and the returned status
                // is handed to the session's CheckStatus.
                FMEOGeometryTools.Need(value, "ExtrusionVectorXYZ");
                dotNetSession_.CheckStatus(fmeExtrusion_->setExtrusionVector(value.X, value.Y, value.Z));
            }
        }

        
        /// <summary>
        /// Wraps an already-created native extrusion; ownsNative is marshalled as a one-byte value.
        /// All three fields are set before this object is handed to AddExtrusionReference, which
        /// RemoveExtrusionReference in fmeExtrusionDelete undoes. The cast to FMEOGeometryTools
        /// throws InvalidCastException if GeometryTools returns any other type.
        /// </summary>
        unsafe
        internal 
        FMEOExtrusion
        (
            FMEOSession     session, 
            IFMEExtrusion* fmeExtrusion, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool   ownsNative
        )
        {
            dotNetSession_ = session;
            fmeExtrusion_ = fmeExtrusion;
            ownsNative_ = ownsNative;
            
            ((FMEOGeometryTools)session.GeometryTools()).AddExtrusionReference(this);
        }


        /// <summary>
        /// Raw native pointer for other wrappers in this assembly; it reads null once
        /// fmeExtrusionDelete has run.
        /// </summary>
        unsafe internal IFMEExtrusion* NativeFMEExtrusion
        {
            get
            {
                return fmeExtrusion_;
            }
        }

        /// <summary>
        /// Can change after construction. fmeExtrusionDelete reads ownsNative_ only when Dispose
        /// runs, so the value at that moment, not the one given to the constructor, is what
        /// DestroyNative receives. The U1 attributes marshal the bool as a single byte.
        /// </summary>
        internal bool OwnsNative
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return ownsNative_;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                ownsNative_ = value;
            }
        }


		/// summary
		/// Dispose() calls this method with disposing = true.
         
		protected void Dispose 
		(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing
		) 
		{
			// Deletion happens only on the explicit Dispose path (disposing true). No finalizer in this
			// class calls this method with false.
			if (disposing) 
			{            
				fmeExtrusionDelete();
			} 
		}
            

		/// summary
		/// Release the memory and un-assign all references for this object
		/// before destroying it. 

		public void Dispose()
        {
            // Dispose(true) does the work, then SuppressFinalize tells the runtime not to run a
            // finalizer for this object. No field records that disposal happened, so each call to
            // Dispose goes through the delete path again.
            Dispose(true);
            
			// Take yourself off the finalization queue.
            GC.SuppressFinalize(this);            
        }

        
        
        /// <summary>
        /// Source of the GeometryTools registry used on construction and deletion, and of
        /// CheckStatus for native return codes.
        /// </summary>
        FMEOSession dotNetSession_;
        
        /// <summary>
        /// Native extrusion behind every property here. It is set to null by fmeExtrusionDelete,
        /// after which NativeGeometry and NativeFMEExtrusion return null.
        /// </summary>
        unsafe IFMEExtrusion* fmeExtrusion_;
        
        /// <summary>
        /// Passed to DestroyNative on Dispose; set by the constructor and by the OwnsNative setter.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ownsNative_;


        /// <summary>
        /// Order matters. The wrapper first leaves the tools' registry, then DestroyNative runs
        /// while fmeExtrusion_ is still set, so NativeGeometry still yields the pointer during that
        /// call. Only after that is the pointer cleared.
        /// </summary>
        private unsafe void fmeExtrusionDelete()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveExtrusionReference(this);
            DestroyNative(ownsNative_);
            fmeExtrusion_ = null;
        }
    }

    internal sealed partial class FMEOExtrusion : FMEOGeometryBase
    {
        /// <summary>
        /// A pointer cast only, so the address stays the same. These two overrides expose the
        /// extrusion as the common IFMEGeometry* and return its session to the FMEOGeometryBase
        /// side of the class.
        /// </summary>
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeExtrusion_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    }



    internal sealed partial class 
    FMEOMultiCurve 
        : 
        IFMEOMultiCurve
    {


        /// <summary>
        /// Only a non-null visitor reporting Version 1 gets here to VisitMultiCurve with this
        /// object; the message text names IFMEOGeometryVisitor and both version numbers.
        /// </summary>
        public void 
        AcceptGeometryVisitor
        (
            IFMEOGeometryVisitor visitor
        )
        {
            if (visitor == null) {
                throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
            }
            else if (visitor.Version != 1) {
                StringBuilder message = new StringBuilder();
                message.Append("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
                message.Append(1);
                message.Append(" expected. Version ");
                message.Append(visitor.Version);
                message.Append(" received");
                throw new FMEOException(message.ToString());
            }
            visitor.VisitMultiCurve(this);
        }

        
        /// <summary>
        /// Follows the extrusion constructor but also creates iterators_ before registering through
        /// AddMultiCurveReference, which RemoveMultiCurveReference in fmeMultiCurveDelete undoes.
        /// </summary>
        unsafe
        internal 
        FMEOMultiCurve
        (
            FMEOSession     session, 
            IFMEMultiCurve* fmeMultiCurve, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool   ownsNative
        )
        {
            dotNetSession_ = session;
            fmeMultiCurve_ = fmeMultiCurve;
            ownsNative_ = ownsNative;
            // Initial capacity 5 with load factor 1.0, the highest load factor Hashtable accepts.
            iterators_ = new System.Collections.Hashtable(5, 1.0F);            
            ((FMEOGeometryTools)session.GeometryTools()).AddMultiCurveReference(this);
        }


        /// <summary>
        /// Null after Dispose, like the other native-pointer accessors.
        /// </summary>
        unsafe internal IFMEMultiCurve* NativeFMEMultiCurve
        {
            get
            {
                return fmeMultiCurve_;
            }
        }

        /// <summary>
        /// Read by fmeMultiCurveDelete only when Dispose runs, so a change made here before then
        /// decides what DestroyNative receives.
        /// </summary>
        internal bool OwnsNative
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return ownsNative_;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                ownsNative_ = value;
            }
        }


		/// summary
		/// Dispose() calls this method with disposing = true.
         
		protected void Dispose 
		(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing
		) 
		{
			if (disposing) 
			{            
				// Runs only when disposing is true, that is, from the public Dispose.
				fmeMultiCurveDelete();
			} 
		}
            

		/// summary
		/// Release the memory and un-assign all references for this object
		/// before destroying it. 

		public void Dispose()
        {
            // Each call runs fmeMultiCurveDelete again, since nothing marks the object as
            // disposed.
            Dispose(true);
            
			// Take yourself off the finalization queue.
            GC.SuppressFinalize(this);            
        }

        
        
        FMEOSession dotNetSession_;
        
        /// <summary>
        /// Native multi-curve; cleared after DestroyNative in fmeMultiCurveDelete.
        /// </summary>
        unsafe IFMEMultiCurve* fmeMultiCurve_;
        
        System.Collections.Hashtable iterators_;
        
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ownsNative_;


        /// <summary>
        /// Unregisters from the tools, destroys through DestroyNative while the pointer is still
        /// readable through NativeGeometry, then clears it: the same order as the extrusion.
        /// </summary>
        private unsafe void fmeMultiCurveDelete()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMultiCurveReference(this);
            DestroyNative(ownsNative_);
            fmeMultiCurve_ = null;
        }


        /// <summary>
        /// Hands the curve to the shared AppendGeometry with no check here.
        /// </summary>
        public void AppendPart(IFMEOCurve curve) { AppendGeometry(curve); }
        /// <summary>
        /// NativeIterator's pointer is cast to IFMECurveIterator*, and each call wraps it in a new
        /// FMEOCurveIterator with this object as parent. Disposing that iterator destroys the
        /// native one.
        /// </summary>
        public unsafe IFMEOCurveIterator GetIterator() { return new FMEOCurveIterator(dotNetSession_, this, (IFMECurveIterator*)NativeIterator); }
        /// <summary>
        /// The index goes to PartAt unchanged; being uint, a negative index cannot be passed.
        /// </summary>
        public IFMEOCurve GetPartAt(uint index) { return PartAt<IFMEOCurve>(index); }
        /// <summary>
        /// Returns PartCount as int, whereas FMEOCompositeSolid and FMEOCompositeSurface return it
        /// as uint through NumParts.
        /// </summary>
        public int NoOfParts { get { return PartCount; } }
        public IFMEOCurve RemoveLastPart() { return LastPartRemoved<IFMEOCurve>(); }
    }

    internal sealed partial class FMEOMultiCurve : FMEOGeometryBase
    {
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeMultiCurve_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    }



    internal sealed partial class 
    FMEOSurfaceIterator 
        : 
        IFMEOSurfaceIterator
    {

        /// <summary>
        /// Takes a native iterator that its parent has already made. Unlike the geometry wrappers,
        /// it keeps no ownership flag and does not register with the geometry tools.
        /// </summary>
        unsafe
        internal 
        FMEOSurfaceIterator
        (
            FMEOSession     session, 
            IFMEOGeometry parentGeometry, 
            IFMESurfaceIterator* fmeSurfaceIterator
        )
        {
            dotNetSession_ = session;
            // Holding the parent in parentGeometry_ keeps the parent wrapper reachable, so the
            // garbage collector cannot collect it while this iterator is in use.
            parentGeometry_ = parentGeometry;
            fmeSurfaceIterator_ = fmeSurfaceIterator;
        }


        /// <summary>
        /// Typed as the general IFMEOGeometry here, while the solid, CSG, curve and area iterators
        /// store their concrete parent class.
        /// </summary>
        internal IFMEOGeometry ParentGeometry
        {
            get
            {
                return parentGeometry_;
            }
        }


        unsafe internal IFMESurfaceIterator* NativeFMESurfaceIterator
        {
            get
            {
                return fmeSurfaceIterator_;
            }
        }



		/// summary
		/// Dispose() calls this method with disposing = true.
         
		protected void Dispose 
		(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing
		) 
		{
			if (disposing) 
			{            
				fmeSurfaceIteratorDelete();
			} 
		}
            

		/// summary
		/// Release the memory and un-assign all references for this object
		/// before destroying it. 

		public void Dispose()
        {
            // Each Dispose reaches fmeSurfaceIteratorDelete, whose null test keeps a repeated call
            // from destroying the native iterator twice.
            Dispose(true);
            
			// Take yourself off the finalization queue.
            GC.SuppressFinalize(this);            
        }

        
        
        FMEOSession dotNetSession_;
        
        IFMEOGeometry parentGeometry_;
        
        /// <summary>
        /// Next, Reset and GetPart dereference this pointer directly, so they are to be called only
        /// before Dispose clears it.
        /// </summary>
        unsafe IFMESurfaceIterator* fmeSurfaceIterator_;


        public unsafe bool Next() { return fmeSurfaceIterator_->next(); }
        public unsafe void Reset() { fmeSurfaceIterator_->reset(); }
        /// <summary>
        /// getPart's pointer is cast to IFMEGeometry* so the shared FMEOGeometryTools.Part&lt;T&gt;
        /// factory can wrap it as an IFMEOSurface in this session.
        /// </summary>
        public unsafe IFMEOSurface GetPart() { return FMEOGeometryTools.Part<IFMEOSurface>(dotNetSession_, (IFMEGeometry*)fmeSurfaceIterator_->getPart()); }


        /// <summary>
        /// First call: destroy the native iterator and clear the pointer. Second call: the pointer
        /// is null, so destroy is skipped and it is cleared again.
        /// </summary>
        private unsafe void fmeSurfaceIteratorDelete()
        {
            if (fmeSurfaceIterator_ != null)
            {
                fmeSurfaceIterator_->destroy();
            }
            fmeSurfaceIterator_ = null;
        }
    }



    internal sealed partial class 
    FMEOCompositeSolid 
        : 
        IFMEOCompositeSolid
    {


        /// <summary>
        /// Same null and Version 1 checks; VisitCompositeSolid then receives this object.
        /// </summary>
        public void 
        AcceptGeometryVisitor
        (
            IFMEOGeometryVisitor visitor
        )
        {
            if (visitor == null) {
                throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
            }
            else if (visitor.Version != 1) {
                StringBuilder message = new StringBuilder();
                message.Append("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
                message.Append(1);
                message.Append(" expected. Version ");
                message.Append(visitor.Version);
                message.Append(" received");
                throw new FMEOException(message.ToString());
            }
            visitor.VisitCompositeSolid(this);
        }


        /// <summary>
        /// AppendPart, GetPartAt and RemoveEndPart forward to the shared part helpers with the part
        /// type fixed to IFMEOSimpleSolid. NumParts casts PartCount to uint.
        /// </summary>
        public void AppendPart(IFMEOSimpleSolid solid) { AppendGeometry(solid); }
        public IFMEOSimpleSolid GetPartAt(uint index) { return PartAt<IFMEOSimpleSolid>(index); }
        public uint NumParts() { return (uint)PartCount; }
        public IFMEOSimpleSolid RemoveEndPart() { return LastPartRemoved<IFMEOSimpleSolid>(); }
        /// <summary>
        /// Each call wraps the inherited NativeIterator, cast to IFMESimpleSolidIterator*, in a new
        /// iterator that keeps this solid as its parent.
        /// </summary>
        public unsafe IFMEOSimpleSolidIterator GetIterator() { return new FMEOSimpleSolidIterator(dotNetSession_, this, (IFMESimpleSolidIterator*)NativeIterator); }

        
        /// <summary>
        /// Registers through AddCompositeSolidReference once the session, pointer, flag and
        /// iterators_ are set; fmeCompositeSolidDelete undoes it.
        /// </summary>
        unsafe
        internal 
        FMEOCompositeSolid
        (
            FMEOSession     session, 
            IFMECompositeSolid* fmeCompositeSolid, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool   ownsNative
        )
        {
            dotNetSession_ = session;
            fmeCompositeSolid_ = fmeCompositeSolid;
            ownsNative_ = ownsNative;
            // Same sizing as the other iterator tables: capacity 5, load factor 1.0.
            iterators_ = new System.Collections.Hashtable(5, 1.0F);            
            ((FMEOGeometryTools)session.GeometryTools()).AddCompositeSolidReference(this);
        }


        unsafe internal IFMECompositeSolid* NativeFMECompositeSolid
        {
            get
            {
                return fmeCompositeSolid_;
            }
        }

        /// <summary>
        /// Value read at Dispose time and handed to DestroyNative.
        /// </summary>
        internal bool OwnsNative
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return ownsNative_;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                ownsNative_ = value;
            }
        }


		/// summary
		/// Dispose() calls this method with disposing = true.
         
		protected void Dispose 
		(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing
		) 
		{
			if (disposing) 
			{            
				fmeCompositeSolidDelete();
			} 
		}
            

		/// summary
		/// Release the memory and un-assign all references for this object
		/// before destroying it. 

		public void Dispose()
        {
            Dispose(true);
            
			// Take yourself off the finalization queue.
            GC.SuppressFinalize(this);            
        }

        
        
        FMEOSession dotNetSession_;
        
        unsafe IFMECompositeSolid* fmeCompositeSolid_;
        
        System.Collections.Hashtable iterators_;
        
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ownsNative_;


        /// <summary>
        /// Unregister, DestroyNative with the current ownership flag, then clear the pointer, in
        /// that order.
        /// </summary>
        private unsafe void fmeCompositeSolidDelete()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveCompositeSolidReference(this);
            DestroyNative(ownsNative_);
            fmeCompositeSolid_ = null;
        }
    }

    internal sealed partial class FMEOCompositeSolid : FMEOGeometryBase
    {
        /// <summary>
        /// Exposes the composite solid as IFMEGeometry* through a plain pointer cast, along with
        /// its session.
        /// </summary>
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeCompositeSolid_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    }



    internal sealed partial class 
    FMEOSimpleSolidIterator 
        : 
        IFMEOSimpleSolidIterator
    {

        /// <summary>
        /// The parent is typed as FMEOCompositeSolid, matching FMEOCompositeSolid.GetIterator,
        /// which passes itself.
        /// </summary>
        unsafe
        internal 
        FMEOSimpleSolidIterator
        (
            FMEOSession     session, 
            FMEOCompositeSolid parentCompositeSolid, 
            IFMESimpleSolidIterator* fmeSimpleSolidIterator
        )
        {
            dotNetSession_ = session;
            // The reference keeps the composite solid from being collected while its iterator
            // lives.
            parentCompositeSolid_ = parentCompositeSolid;
            fmeSimpleSolidIterator_ = fmeSimpleSolidIterator;
        }


        internal FMEOCompositeSolid ParentCompositeSolid
        {
            get
            {
                return parentCompositeSolid_;
            }
        }


        unsafe internal IFMESimpleSolidIterator* NativeFMESimpleSolidIterator
        {
            get
            {
                return fmeSimpleSolidIterator_;
            }
        }


        public unsafe bool Next() { return fmeSimpleSolidIterator_->next(); }
        public unsafe void Reset() { fmeSimpleSolidIterator_->reset(); }
        /// <summary>
        /// getPart's result goes to Part&lt;IFMEOSimpleSolid&gt; without a pointer cast, unlike the
        /// surface and face iterators.
        /// </summary>
        public unsafe IFMEOSimpleSolid GetPart() { return FMEOGeometryTools.Part<IFMEOSimpleSolid>(dotNetSession_, fmeSimpleSolidIterator_->getPart()); }



		/// summary
		/// Dispose() calls this method with disposing = true.
         
		protected void Dispose 
		(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing
		) 
		{
			if (disposing) 
			{            
				fmeSimpleSolidIteratorDelete();
			} 
		}
            

		/// summary
		/// Release the memory and un-assign all references for this object
		/// before destroying it. 

		public void Dispose()
        {
            Dispose(true);
            
			// Take yourself off the finalization queue.
            GC.SuppressFinalize(this);            
        }

        
        
        FMEOSession dotNetSession_;
        
        FMEOCompositeSolid parentCompositeSolid_;
        
        unsafe IFMESimpleSolidIterator* fmeSimpleSolidIterator_;


        /// <summary>
        /// The null test makes a repeated Dispose skip destroy on a pointer already cleared.
        /// </summary>
        private unsafe void fmeSimpleSolidIteratorDelete()
        {
            if (fmeSimpleSolidIterator_ != null)
            {
                fmeSimpleSolidIterator_->destroy();
            }
            fmeSimpleSolidIterator_ = null;
        }
    }



    internal sealed partial class 
    FMEOCompositeSurface 
        : 
        IFMEOCompositeSurface
    {


        /// <summary>
        /// Geometry-visitor entry; a null visitor or any Version other than 1 throws FMEOException
        /// before VisitCompositeSurface runs.
        /// </summary>
        public void 
        AcceptGeometryVisitor
        (
            IFMEOGeometryVisitor visitor
        )
        {
            if (visitor == null) {
                throw new FMEOException("AcceptGeometryVisitor(): The supplied IFMEOGeometryVisitor was NULL.");
            }
            else if (visitor.Version != 1) {
                StringBuilder message = new StringBuilder();
                message.Append("Incorrect visitor version for IFMEOGeometryVisitor. Version ");
                message.Append(1);
                message.Append(" expected. Version ");
                message.Append(visitor.Version);
                message.Append(" received");
                throw new FMEOException(message.ToString());
            }
            visitor.VisitCompositeSurface(this);
        }


        /// <summary>
        /// Second entry point, for surface visitors. It checks the same way and calls the surface
        /// visitor's own VisitCompositeSurface.
        /// </summary>
        public void 
        AcceptSurfaceVisitor
        (
            IFMEOSurfaceVisitor visitor
        )
        {
            if (visitor == null) {
                throw new FMEOException("AcceptSurfaceVisitor(): The supplied IFMEOSurfaceVisitor was NULL.");
            }
            if (visitor.Version != 1) {
                StringBuilder message = new StringBuilder();
                message.Append("Incorrect visitor version for IFMEOSurfaceVisitor. Version ");
                message.Append(1);
                message.Append(" expected. Version ");
                message.Append(visitor.Version);
                message.Append(" received");
                throw new FMEOException(message.ToString());
            }
            visitor.VisitCompositeSurface(this);
        }

        
        /// <summary>
        /// Creates three iterator tables, one each for faces, simple surfaces and surfaces, before
        /// registering through AddCompositeSurfaceReference.
        /// </summary>
        unsafe
        internal 
        FMEOCompositeSurface
        (
            FMEOSession     session, 
            IFMECompositeSurface* fmeCompositeSurface, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool   ownsNative
        )
        {
            dotNetSession_ = session;
            fmeCompositeSurface_ = fmeCompositeSurface;
            ownsNative_ = ownsNative;
            faceIterators_ = new System.Collections.Hashtable(5, 1.0F);            
            simpleSurfaceIterators_ = new System.Collections.Hashtable(5, 1.0F);            
            surfaceIterators_ = new System.Collections.Hashtable(5, 1.0F);            
            ((FMEOGeometryTools)session.GeometryTools()).AddCompositeSurfaceReference(this);
        }


        unsafe internal IFMECompositeSurface* NativeFMECompositeSurface
        {
            get
            {
                return fmeCompositeSurface_;
            }
        }

        internal bool OwnsNative
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return ownsNative_;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                ownsNative_ = value;
            }
        }


		/// summary
		/// Dispose() calls this method with disposing = true.
         
		protected void Dispose 
		(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing
		) 
		{
			if (disposing) 
			{            
				fmeCompositeSurfaceDelete();
			} 
		}
            

		/// summary
		/// Release the memory and un-assign all references for this object
		/// before destroying it. 

		public void Dispose()
        {
            Dispose(true);
            
			// Take yourself off the finalization queue.
            GC.SuppressFinalize(this);            
        }

        
        
        FMEOSession dotNetSession_;
        
        unsafe IFMECompositeSurface* fmeCompositeSurface_;
        
        System.Collections.Hashtable faceIterators_;
        
        System.Collections.Hashtable simpleSurfaceIterators_;
        
        System.Collections.Hashtable surfaceIterators_;
        
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ownsNative_;


        /// <summary>
        /// Each read calls native getSimpleSurfaceIterator and wraps the result in a new
        /// FMEOSimpleSurfaceIterator. Read it once per traversal and dispose what it returns.
        /// </summary>
        public unsafe IFMEOSimpleSurfaceIterator SimpleSurfaceIterator
        {
            get { return new FMEOSimpleSurfaceIterator(dotNetSession_, this, fmeCompositeSurface_->getSimpleSurfaceIterator()); }
        }

        public void AppendPart(IFMEOSurface surface) { AppendGeometry(surface); }
        /// <summary>
        /// Unlike SimpleSurfaceIterator, this uses the inherited NativeIterator, cast to
        /// IFMESurfaceIterator*, and wraps it in FMEOSurfaceIterator.
        /// </summary>
        public unsafe IFMEOSurfaceIterator GetIterator() { return new FMEOSurfaceIterator(dotNetSession_, this, (IFMESurfaceIterator*)NativeIterator); }
        public IFMEOSurface GetPartAt(uint index) { return PartAt<IFMEOSurface>(index); }
        /// <summary>
        /// PartCount comes back as uint, matching FMEOCompositeSolid rather than FMEOMultiCurve.
        /// </summary>
        public uint NumParts() { return (uint)PartCount; }
        public IFMEOSurface RemoveEndPart() { return LastPartRemoved<IFMEOSurface>(); }

        /// <summary>
        /// Forwards to the native composite surface with no status check.
        /// </summary>
        public unsafe void ResolvePartDefaults()
        {
            fmeCompositeSurface_->resolvePartDefaults();
        }


        /// <summary>
        /// Unregister, destroy with the current ownership flag, then clear the pointer.
        /// </summary>
        private unsafe void fmeCompositeSurfaceDelete()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveCompositeSurfaceReference(this);
            DestroyNative(ownsNative_);
            fmeCompositeSurface_ = null;
        }
    }

    internal sealed partial class FMEOCompositeSurface : FMEOSurfaceBase
    {
        /// <summary>
        /// Derives from FMEOSurfaceBase rather than FMEOGeometryBase; the overrides are the same
        /// pointer cast and session getter.
        /// </summary>
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeCompositeSurface_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    }



    internal sealed partial class 
    FMEOFaceIterator 
        : 
        IFMEOFaceIterator
    {

        /// <summary>
        /// Parent typed as IFMEOSurface, so any surface wrapper can own the face iterator.
        /// </summary>
        unsafe
        internal 
        FMEOFaceIterator
        (
            FMEOSession     session, 
            IFMEOSurface parentSurface, 
            IFMEFaceIterator* fmeFaceIterator
        )
        {
            dotNetSession_ = session;
            parentSurface_ = parentSurface;
            fmeFaceIterator_ = fmeFaceIterator;
        }


        internal IFMEOSurface ParentSurface
        {
            get
            {
                return parentSurface_;
            }
        }


        unsafe internal IFMEFaceIterator* NativeFMEFaceIterator
        {
            get
            {
                return fmeFaceIterator_;
            }
        }



		/// summary
		/// Dispose() calls this method with disposing = true.
         
		protected void Dispose 
		(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing
		) 
		{
			if (disposing) 
			{            
				fmeFaceIteratorDelete();
			} 
		}
            

		/// summary
		/// Release the memory and un-assign all references for this object
		/// before destroying it. 

		public void Dispose()
        {
            Dispose(true);
            
			// Take yourself off the finalization queue.
            GC.SuppressFinalize(this);            
        }

        
        
        FMEOSession dotNetSession_;
        
        IFMEOSurface parentSurface_;
        
        unsafe IFMEFaceIterator* fmeFaceIterator_;


        public unsafe bool Next() { return fmeFaceIterator_->next(); }
        public unsafe void Reset() { fmeFaceIterator_->reset(); }
        /// <summary>
        /// getPart's result is cast to IFMEGeometry* before Part&lt;IFMEOFace&gt; wraps it.
        /// </summary>
        public unsafe IFMEOFace GetPart() { return FMEOGeometryTools.Part<IFMEOFace>(dotNetSession_, (IFMEGeometry*)fmeFaceIterator_->getPart()); }


        /// <summary>
        /// Destroys the native face iterator at most once; later calls see null.
        /// </summary>
        private unsafe void fmeFaceIteratorDelete()
        {
            if (fmeFaceIterator_ != null)
            {
                fmeFaceIterator_->destroy();
            }
            fmeFaceIterator_ = null;
        }
    }



    internal sealed partial class 
    FMEOSimpleSurfaceIterator 
        : 
        IFMEOSimpleSurfaceIterator
    {

        /// <summary>
        /// The parent must be an FMEOCompositeSurface, as passed by its SimpleSurfaceIterator
        /// property.
        /// </summary>
        unsafe
        internal 
        FMEOSimpleSurfaceIterator
        (
            FMEOSession     session, 
            FMEOCompositeSurface parentCompositeSurface, 
            IFMESimpleSurfaceIterator* fmeSimpleSurfaceIterator
        )
        {
            dotNetSession_ = session;
            parentCompositeSurface_ = parentCompositeSurface;
            fmeSimpleSurfaceIterator_ = fmeSimpleSurfaceIterator;
        }


        internal FMEOCompositeSurface ParentCompositeSurface
        {
            get
            {
                return parentCompositeSurface_;
            }
        }


        unsafe internal IFMESimpleSurfaceIterator* NativeFMESimpleSurfaceIterator
        {
            get
            {
                return fmeSimpleSurfaceIterator_;
            }
        }



		/// summary
		/// Dispose() calls this method with disposing = true.
         
		protected void Dispose 
		(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing
		) 
		{
			if (disposing) 
			{            
				fmeSimpleSurfaceIteratorDelete();
			} 
		}
            

		/// summary
		/// Release the memory and un-assign all references for this object
		/// before destroying it. 

		public void Dispose()
        {
            Dispose(true);
            
			// Take yourself off the finalization queue.
            GC.SuppressFinalize(this);            
        }

        
        
        FMEOSession dotNetSession_;
        
        FMEOCompositeSurface parentCompositeSurface_;
        
        unsafe IFMESimpleSurfaceIterator* fmeSimpleSurfaceIterator_;


        public unsafe bool Next() { return fmeSimpleSurfaceIterator_->next(); }
        /// <summary>
        /// Reset forwards to the native iterator; Next then starts the walk again.
        /// </summary>
        public unsafe void Reset() { fmeSimpleSurfaceIterator_->reset(); }

        /// <summary>
        /// Walks the simple surfaces of the composite surface and of the composite surfaces in it.
        /// </summary>
        public unsafe IFMEOSimpleSurface GetPart() { return FMEOGeometryTools.Part<IFMEOSimpleSurface>(dotNetSession_, (IFMEGeometry*)fmeSimpleSurfaceIterator_->getPart()); }


        /// <summary>
        /// Destroys the native iterator if it is still set, then clears it.
        /// </summary>
        private unsafe void fmeSimpleSurfaceIteratorDelete()
        {
            if (fmeSimpleSurfaceIterator_ != null)
            {
                fmeSimpleSurfaceIterator_->destroy();
            }
            fmeSimpleSurfaceIterator_ = null;
        }
    }



    /// <summary>
    /// Public, unlike the internal wrappers above. It holds no state or native resource, so its
    /// Dispose path ends in an empty fmeUtilitiesDelete.
    /// </summary>
    public sealed class 
    FMEOUtilities : IDisposable
    {


        public FMEOUtilities()
        {
        }


        private void fmeUtilitiesDelete()
        {
        }

        
		/// summary
		/// Dispose() calls this method with disposing = true.
         
		protected void Dispose 
		(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing
		) 
		{
			if (disposing) 
			{            
				fmeUtilitiesDelete();
			} 
		}
            

		/// summary
		/// Release the memory and un-assign all references for this object
		/// before destroying it. 

		public void Dispose()
        {
            Dispose(true);
            
			// Take yourself off the finalization queue.
            GC.SuppressFinalize(this);            
        }


        /// <summary>
        /// Adds tokens to destination in order, appending to what it already holds. A null
        /// csvString, delimiter or destination throws NullReferenceException.
        /// </summary>
        public void
        AppendCSVStringToStringCollection
        (
            StringCollection destination, 
            string csvString, 
            string delimiter
        )
        {
            // Every character of delimiter is a separate separator, and empty tokens are kept, so
            // "a,,b" with "," adds "a", "" and "b". An empty delimiter gives Split no characters,
            // and Split then splits on white space.
            string[] tempCStringArray = 
                csvString.Split(delimiter.ToCharArray());

            char[] tempCharArray;
            for (int index = 0; index < tempCStringArray.Length; ++index) {
                // Each token is added before it is scanned, so a token holding '\0' is still added
                // and the method then returns: "a,b\0c,d" with "," adds "a" and "b\0c" but not
                // "d".
                destination.Add(tempCStringArray[index]);
                tempCharArray = tempCStringArray[index].ToCharArray();
                for (int charIndex = 0; charIndex < tempCStringArray[index].Length; ++charIndex) {
                    if (tempCharArray[charIndex] == '\0') {
                        return;
                    }
                }
            }
        }


        /// <summary>
        /// Splits on any one of the separator characters. Separators in a row give no empty token, so
        /// "a,,b" with separator "," adds "a" and "b". A null tokenString or tokenSeparators throws
        /// NullReferenceException.
        /// </summary>
        public void 
        AppendTokenizeStringToStringCollection
        (
            StringCollection destination, 
            string tokenString, 
            string tokenSeparators
        )
        {
            int index;
            int charIndex;

            string[] tempCStringArray = 
                tokenString.Split(tokenSeparators.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            char[] tempCharArray;
            for (index = 0; index < tempCStringArray.Length; ++index) {
                tempCharArray = tempCStringArray[index].ToCharArray();
                // RemoveEmptyEntries leaves no empty tokens, so this test in practice stops on a
                // token whose first character is '\0'. That token and all later ones are not
                // added, as with "\0x y" split on " ", which adds nothing.
                if (tempCharArray.Length == 0 || tempCharArray[0] == '\0') {
                    // String is empty
                    break;
                }
                destination.Add(tempCStringArray[index]);
                // Starts at 1 because character 0 was tested above. A '\0' later in the token ends
                // the method after that token was added: "ab\0c d" with " " adds only "ab\0c".
                for (charIndex = 1; charIndex < tempCStringArray[index].Length; ++charIndex) {
                    if (tempCharArray[charIndex] == '\0') {
                        return;
                    }
                }
            }
        }

        
        /// <summary>
        /// NaN compares unequal to every value, itself included, so test a value against it with
        /// double.IsNaN rather than ==.
        /// </summary>
        public static double 
            NotANumber = Double.NaN;
                    

    }
}
