/*
 * Wraps native CSG solids, multi-solids, donuts and ellipses in managed geometry objects, with
 * iterators over CSG operands, curves and a donut's simple areas. Each geometry wrapper keeps its
 * session, native pointer and ownership flag. It registers with the session's FMEOGeometryTools
 * when built, and unregisters on Dispose before DestroyNative runs and the pointer is cleared.
 * Parts handed out go through Made or FMEOGeometryTools.Part, and values to be stored go through
 * GivenArg or NativeArg before the native call. Iterators keep a reference to their parent
 * wrapper, forward Next, Reset and GetPart to the native iterator, and destroy it on Dispose.
 */
using System;
using System.Text;


namespace Safe.FMEObjects
{
    internal sealed partial class 
    FMEOCSGSolid 
        : 
        IFMEOCSGSolid
    {


        /// <summary>
        /// A null visitor or a Version other than 1 throws FMEOException; otherwise VisitCSGSolid
        /// receives this object.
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
            visitor.VisitCSGSolid(this);
        }


        /// <summary>
        /// The operator enum is cast to int for the native call, and the solid passes through
        /// GivenArg labelled "AddOperatorAndSolid". The native return status goes to the session's
        /// CheckStatus.
        /// </summary>
        public unsafe void AddOperatorAndSolid(FMEOCSGBooleanOperator op, IFMEOSolid solid) { dotNetSession_.CheckStatus(fmeCSGSolid_->addOperatorAndSolid((int)op, FMEOGeometryTools.GivenArg(solid, "AddOperatorAndSolid"))); }

        /// <summary>
        /// The stand-in evaluates plainly: a union gives a multi-solid of both operands, less an
        /// empty one, a difference the left operand, an intersection the box where their bounds overlap.
        /// </summary>
        public unsafe IFMEOGeometry EvaluateCSG() { return Made<IFMEOGeometry>(r => fmeCSGSolid_->evaluateCSG(r)); }
        /// <summary>
        /// Builds the primitives as a new multi-solid on each call, wrapped through Made with no
        /// false flag, like the Copy getters.
        /// </summary>
        public unsafe IFMEOMultiSolid GetPrimitives() { return Made<IFMEOMultiSolid>(r => fmeCSGSolid_->getPrimitives(r)); }
        /// <summary>
        /// Each call asks the native solid for a new preorder iterator and wraps it with this solid
        /// as parent; dispose it when done.
        /// </summary>
        public unsafe IFMEOCSGSolidIterator GetPreorderIterator() { return new FMEOCSGSolidIterator(dotNetSession_, this, fmeCSGSolid_->getPreorderIterator()); }

        
        /// <summary>
        /// Sets the session, pointer, flag and csgSolidIterators_, then registers through
        /// AddCSGSolidReference, which fmeCSGSolidDelete undoes.
        /// </summary>
        unsafe
        internal 
        FMEOCSGSolid
        (
            FMEOSession     session, 
            IFMECSGSolid* fmeCSGSolid, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool   ownsNative
        )
        {
            dotNetSession_ = session;
            fmeCSGSolid_ = fmeCSGSolid;
            ownsNative_ = ownsNative;
            csgSolidIterators_ = new System.Collections.Hashtable(5, 1.0F);            
            ((FMEOGeometryTools)session.GeometryTools()).AddCSGSolidReference(this);
        }


        unsafe internal IFMECSGSolid* NativeFMECSGSolid
        {
            get
            {
                return fmeCSGSolid_;
            }
        }

        /// <summary>
        /// Read only at Dispose, so the value at that time is what DestroyNative receives.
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
				fmeCSGSolidDelete();
			} 
		}
            

		/// summary
		/// Release the memory and un-assign all references for this object
		/// before destroying it. 

		public void Dispose()
        {
            // Runs the delete path on every call; nothing marks the object as disposed.
            Dispose(true);
            
			// Take yourself off the finalization queue.
            GC.SuppressFinalize(this);            
        }

        
        
        FMEOSession dotNetSession_;
        
        unsafe IFMECSGSolid* fmeCSGSolid_;
        
        System.Collections.Hashtable csgSolidIterators_;
        
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ownsNative_;


        /// <summary>
        /// Unregister first, then DestroyNative while the pointer is still set, then clear it.
        /// </summary>
        private unsafe void fmeCSGSolidDelete()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveCSGSolidReference(this);
            DestroyNative(ownsNative_);
            fmeCSGSolid_ = null;
        }
    }

    internal sealed partial class FMEOCSGSolid : FMEOGeometryBase
    {
        /// <summary>
        /// Plain pointer cast to IFMEGeometry*, plus the owning session.
        /// </summary>
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeCSGSolid_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    }



    internal sealed partial class 
    FMEOCSGSolidIterator 
        : 
        IFMEOCSGSolidIterator
    {

        /// <summary>
        /// Parent typed as FMEOCSGSolid, matching GetPreorderIterator, which passes itself. Holding
        /// it keeps the CSG solid reachable while the iterator lives.
        /// </summary>
        unsafe
        internal 
        FMEOCSGSolidIterator
        (
            FMEOSession     session, 
            FMEOCSGSolid parentCSGSolid, 
            IFMECSGSolidIterator* fmeCSGSolidIterator
        )
        {
            dotNetSession_ = session;
            parentCSGSolid_ = parentCSGSolid;
            fmeCSGSolidIterator_ = fmeCSGSolidIterator;
        }


        internal FMEOCSGSolid ParentCSGSolid
        {
            get
            {
                return parentCSGSolid_;
            }
        }


        unsafe internal IFMECSGSolidIterator* NativeFMECSGSolidIterator
        {
            get
            {
                return fmeCSGSolidIterator_;
            }
        }


        /// <summary>
        /// Walks in whatever order the native iterator gives, which GetPreorderIterator took from
        /// getPreorderIterator.
        /// </summary>
        public unsafe bool Next() { return fmeCSGSolidIterator_->next(); }
        public unsafe void Reset() { fmeCSGSolidIterator_->reset(); }
        /// <summary>
        /// getPart's result goes uncast to Part&lt;IFMEOSolid&gt;, the general solid interface,
        /// since an operand need not be a simple solid.
        /// </summary>
        public unsafe IFMEOSolid GetPart() { return FMEOGeometryTools.Part<IFMEOSolid>(dotNetSession_, fmeCSGSolidIterator_->getPart()); }
        /// <summary>
        /// A C# enum cast does not validate, so a native value with no matching
        /// FMEOCSGBooleanOperator member comes back as an unnamed enum value rather than throwing.
        /// </summary>
        public unsafe FMEOCSGBooleanOperator GetOperator() { return (FMEOCSGBooleanOperator)fmeCSGSolidIterator_->getOperator(); }
        /// <summary>
        /// IsBranch, IsLeftLeaf and IsRightLeaf forward straight to the native iterator with no
        /// managed checks.
        /// </summary>
        public unsafe bool IsBranch() { return fmeCSGSolidIterator_->isBranch(); }
        public unsafe bool IsLeftLeaf() { return fmeCSGSolidIterator_->isLeftLeaf(); }
        public unsafe bool IsRightLeaf() { return fmeCSGSolidIterator_->isRightLeaf(); }



		/// summary
		/// Dispose() calls this method with disposing = true.
         
		protected void Dispose 
		(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing
		) 
		{
			if (disposing) 
			{            
				fmeCSGSolidIteratorDelete();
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
        
        FMEOCSGSolid parentCSGSolid_;
        
        unsafe IFMECSGSolidIterator* fmeCSGSolidIterator_;


        /// <summary>
        /// The null test lets a repeated Dispose skip destroy once the pointer is cleared.
        /// </summary>
        private unsafe void fmeCSGSolidIteratorDelete()
        {
            if (fmeCSGSolidIterator_ != null)
            {
                fmeCSGSolidIterator_->destroy();
            }
            fmeCSGSolidIterator_ = null;
        }
    }



    internal sealed partial class 
    FMEOMultiSolid 
        : 
        IFMEOMultiSolid
    {


        /// <summary>
        /// Same guard as every visitor entry: null first, then Version 1, then VisitMultiSolid.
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
            visitor.VisitMultiSolid(this);
        }


        /// <summary>
        /// Forwards to AppendGeometry, as the other collections do; AppendParts below uses
        /// NativeArg instead.
        /// </summary>
        public void AppendPart(IFMEOSolid solid) { AppendGeometry(solid); }

        /// <summary>
        /// Appends copies: the parts of multiSolid stay its own.
        /// </summary>
        public unsafe void AppendParts(IFMEOMultiSolid multiSolid) { NativeGeometry->appendParts(FMEOGeometryTools.NativeArg(multiSolid, "AppendParts")); }

        /// <summary>
        /// One closed line for each face of each solid.
        /// </summary>
        public unsafe IFMEOMultiCurve AsWireframe { get { return Made<IFMEOMultiCurve>(r => NativeGeometry->getAsWireframe(r)); } }
        /// <summary>
        /// GetPartAt, NumParts and RemoveLastPart fix the part type to IFMEOSolid; NumParts casts
        /// PartCount to uint.
        /// </summary>
        public IFMEOSolid GetPartAt(uint index) { return PartAt<IFMEOSolid>(index); }
        public uint NumParts() { return (uint)PartCount; }
        public IFMEOSolid RemoveLastPart() { return LastPartRemoved<IFMEOSolid>(); }
        /// <summary>
        /// The inherited NativeIterator, cast to IFMESolidIterator*, is wrapped in a new
        /// FMEOSolidIterator on each call.
        /// </summary>
        public unsafe IFMEOSolidIterator GetIterator() { return new FMEOSolidIterator(dotNetSession_, this, (IFMESolidIterator*)NativeIterator); }

        
        /// <summary>
        /// Registers through AddMultiSolidReference after creating iterators_ with capacity 5 and
        /// load factor 1.0.
        /// </summary>
        unsafe
        internal 
        FMEOMultiSolid
        (
            FMEOSession     session, 
            IFMEMultiSolid* fmeMultiSolid, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool   ownsNative
        )
        {
            dotNetSession_ = session;
            fmeMultiSolid_ = fmeMultiSolid;
            ownsNative_ = ownsNative;
            iterators_ = new System.Collections.Hashtable(5, 1.0F);            
            ((FMEOGeometryTools)session.GeometryTools()).AddMultiSolidReference(this);
        }


        unsafe internal IFMEMultiSolid* NativeFMEMultiSolid
        {
            get
            {
                return fmeMultiSolid_;
            }
        }

        /// <summary>
        /// Value handed to DestroyNative at Dispose time.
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
				fmeMultiSolidDelete();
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
        
        unsafe IFMEMultiSolid* fmeMultiSolid_;
        
        System.Collections.Hashtable iterators_;
        
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ownsNative_;


        /// <summary>
        /// Unregister, destroy with the current ownership flag, then clear the pointer.
        /// </summary>
        private unsafe void fmeMultiSolidDelete()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveMultiSolidReference(this);
            DestroyNative(ownsNative_);
            fmeMultiSolid_ = null;
        }
    }

    internal sealed partial class FMEOMultiSolid : FMEOGeometryBase
    {
        /// <summary>
        /// Exposes the multi-solid as IFMEGeometry*; AppendParts and AsWireframe call the native
        /// side through this property.
        /// </summary>
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeMultiSolid_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    }



    internal sealed partial class 
    FMEOCurveIterator 
        : 
        IFMEOCurveIterator
    {

        /// <summary>
        /// The parent must be an FMEOMultiCurve, as passed by its GetIterator.
        /// </summary>
        unsafe
        internal 
        FMEOCurveIterator
        (
            FMEOSession     session, 
            FMEOMultiCurve parentMultiCurve, 
            IFMECurveIterator* fmeCurveIterator
        )
        {
            dotNetSession_ = session;
            // Keeps the multi-curve reachable for as long as the iterator is.
            parentMultiCurve_ = parentMultiCurve;
            fmeCurveIterator_ = fmeCurveIterator;
        }


        internal FMEOMultiCurve ParentMultiCurve
        {
            get
            {
                return parentMultiCurve_;
            }
        }


        unsafe internal IFMECurveIterator* NativeFMECurveIterator
        {
            get
            {
                return fmeCurveIterator_;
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
				fmeCurveIteratorDelete();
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
        
        FMEOMultiCurve parentMultiCurve_;
        
        unsafe IFMECurveIterator* fmeCurveIterator_;


        /// <summary>
        /// Destroys the native iterator once; a second call finds null and only clears it again.
        /// </summary>
        private unsafe void fmeCurveIteratorDelete()
        {
            if (fmeCurveIterator_ != null)
            {
                fmeCurveIterator_->destroy();
            }
            fmeCurveIterator_ = null;
        }


        /// <summary>
        /// getPart's result goes uncast to Part&lt;IFMEOCurve&gt;.
        /// </summary>
        public unsafe IFMEOCurve GetPart() { return FMEOGeometryTools.Part<IFMEOCurve>(dotNetSession_, fmeCurveIterator_->getPart()); }
        public unsafe bool Next() { return fmeCurveIterator_->next(); }
        public unsafe void Reset() { fmeCurveIterator_->reset(); }
    }



    internal sealed partial class 
    FMEODonut 
        : 
        IFMEODonut
    {


        /// <summary>
        /// Geometry-visitor entry; only a non-null Version 1 visitor reaches VisitDonut.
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
            visitor.VisitDonut(this);
        }


        /// <summary>
        /// Area-visitor entry with the same two checks; the area visitor's VisitDonut gets this
        /// object.
        /// </summary>
        public void 
        AcceptAreaVisitor
        (
            IFMEOAreaVisitor visitor
        )
        {
            if (visitor == null) {
                throw new FMEOException("AcceptAreaVisitor(): The supplied IFMEOAreaVisitor was NULL.");
            }
            else if (visitor.Version != 1) {
                StringBuilder message = new StringBuilder();
                message.Append("Incorrect visitor version for IFMEOAreaVisitor. Version ");
                message.Append(1);
                message.Append(" expected. Version ");
                message.Append(visitor.Version);
                message.Append(" received");
                throw new FMEOException(message.ToString());
            }
            visitor.VisitDonut(this);
        }

        
        /// <summary>
        /// Registers through AddDonutReference after creating iterators_; fmeDonutDelete undoes the
        /// registration.
        /// </summary>
        unsafe
        internal 
        FMEODonut
        (
            FMEOSession     session, 
            IFMEDonut* fmeDonut, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool   ownsNative
        )
        {
            dotNetSession_ = session;
            fmeDonut_ = fmeDonut;
            ownsNative_ = ownsNative;
            iterators_ = new System.Collections.Hashtable(5, 1.0F);            
            ((FMEOGeometryTools)session.GeometryTools()).AddDonutReference(this);
        }


        unsafe internal IFMEDonut* NativeFMEDonut
        {
            get
            {
                return fmeDonut_;
            }
        }

        /// <summary>
        /// Read at Dispose time and handed to DestroyNative.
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
				fmeDonutDelete();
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
        
        unsafe IFMEDonut* fmeDonut_;
        
        System.Collections.Hashtable iterators_;
        
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ownsNative_;


        /// <summary>
        /// Unregister, DestroyNative while the pointer is still readable, then clear it.
        /// </summary>
        private unsafe void fmeDonutDelete()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveDonutReference(this);
            DestroyNative(ownsNative_);
            fmeDonut_ = null;
        }

        /// <summary>
        /// The donut takes each boundary it is given; the boundaries it hands out by Get stay its
        /// own, those it hands out by RemoveLast are the caller's.
        /// </summary>
        public unsafe void AddInnerBoundaryAsCurve(IFMEOCurve innerBoundary)
        {
            // Both add methods call native addInnerBoundary, one with a curve and one with a
            // simple area. Each passes its own method name to GivenArg, and neither checks a
            // status.
            fmeDonut_->addInnerBoundary(FMEOGeometryTools.GivenArg(innerBoundary, "AddInnerBoundaryAsCurve"));
        }

        public unsafe void AddInnerBoundaryAsSimpleArea(IFMEOSimpleArea innerBoundary)
        {
            fmeDonut_->addInnerBoundary(FMEOGeometryTools.GivenArg(innerBoundary, "AddInnerBoundaryAsSimpleArea"));
        }

        /// <summary>
        /// The bool given to getInnerBoundaryAt is true in the curve getter and false in the
        /// simple-area getter, the same pattern used with getOuterBoundary and
        /// removeLastInnerBoundary. The index goes to the native side unchecked, and Made gets
        /// false, as in BaseAsFace.
        /// </summary>
        public unsafe IFMEOCurve GetInnerBoundaryAsCurveAt(uint index) { return Made<IFMEOCurve>(r => fmeDonut_->getInnerBoundaryAt(index, true, r), false); }
        public unsafe IFMEOSimpleArea GetInnerBoundaryAsSimpleAreaAt(uint index) { return Made<IFMEOSimpleArea>(r => fmeDonut_->getInnerBoundaryAt(index, false, r), false); }
        /// <summary>
        /// Uses the native getIterator directly rather than the inherited NativeIterator, and wraps
        /// it with this donut as parent.
        /// </summary>
        public unsafe IFMEOSimpleAreaIterator GetIterator() { return new FMEOSimpleAreaIterator(dotNetSession_, this, fmeDonut_->getIterator()); }
        /// <summary>
        /// Count as int, read from the native donut on each access.
        /// </summary>
        public unsafe int NoOfInnerBoundaries { get { return fmeDonut_->numInnerBoundaries(); } }

        public unsafe IFMEOCurve OuterBoundaryAsCurve
        {
            // Getter passes true for the curve form and false to Made; the setter hands the curve
            // through GivenArg with no status check.
            get { return Made<IFMEOCurve>(r => fmeDonut_->getOuterBoundary(true, r), false); }
            set { fmeDonut_->setOuterBoundary(FMEOGeometryTools.GivenArg(value, "OuterBoundaryAsCurve")); }
        }

        public unsafe IFMEOSimpleArea OuterBoundaryAsSimpleArea
        {
            // Same as OuterBoundaryAsCurve with false selecting the simple-area form.
            get { return Made<IFMEOSimpleArea>(r => fmeDonut_->getOuterBoundary(false, r), false); }
            set { fmeDonut_->setOuterBoundary(FMEOGeometryTools.GivenArg(value, "OuterBoundaryAsSimpleArea")); }
        }

        /// <summary>
        /// Unlike the Get methods, Made gets no false flag here; true and false again select the
        /// curve or simple-area form.
        /// </summary>
        public unsafe IFMEOCurve RemoveLastInnerBoundaryAsCurve() { return Made<IFMEOCurve>(r => fmeDonut_->removeLastInnerBoundary(true, r)); }
        public unsafe IFMEOSimpleArea RemoveLastInnerBoundaryAsSimpleArea() { return Made<IFMEOSimpleArea>(r => fmeDonut_->removeLastInnerBoundary(false, r)); }
    }

    internal sealed partial class FMEODonut : FMEOAreaBase
    {
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeDonut_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    }



    internal sealed partial class 
    FMEOSimpleAreaIterator 
        : 
        IFMEOSimpleAreaIterator
    {

        /// <summary>
        /// Parent typed as FMEODonut, matching FMEODonut.GetIterator.
        /// </summary>
        unsafe
        internal 
        FMEOSimpleAreaIterator
        (
            FMEOSession     session, 
            FMEODonut parentDonut, 
            IFMESimpleAreaIterator* fmeSimpleAreaIterator
        )
        {
            dotNetSession_ = session;
            // The reference keeps the donut reachable while its areas are walked.
            parentDonut_ = parentDonut;
            fmeSimpleAreaIterator_ = fmeSimpleAreaIterator;
        }


        internal FMEODonut ParentDonut
        {
            get
            {
                return parentDonut_;
            }
        }


        unsafe internal IFMESimpleAreaIterator* NativeFMESimpleAreaIterator
        {
            get
            {
                return fmeSimpleAreaIterator_;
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
				fmeSimpleAreaIteratorDelete();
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
        
        FMEODonut parentDonut_;
        
        unsafe IFMESimpleAreaIterator* fmeSimpleAreaIterator_;


        /// <summary>
        /// Destroys the native iterator at most once and clears the pointer.
        /// </summary>
        private unsafe void fmeSimpleAreaIteratorDelete()
        {
            if (fmeSimpleAreaIterator_ != null)
            {
                fmeSimpleAreaIterator_->destroy();
            }
            fmeSimpleAreaIterator_ = null;
        }

        /// <summary>
        /// The simple area stays the donut's.
        /// </summary>
        public unsafe IFMEOSimpleArea GetPart() { return FMEOGeometryTools.Part<IFMEOSimpleArea>(dotNetSession_, (IFMEGeometry*)fmeSimpleAreaIterator_->getPart()); }

        /// <summary>
        /// Next and Reset forward to the native iterator; GetPart reads whatever part it currently
        /// points at.
        /// </summary>
        public unsafe bool Next() { return fmeSimpleAreaIterator_->next(); }
        public unsafe void Reset() { fmeSimpleAreaIterator_->reset(); }
    }



    internal sealed partial class 
    FMEOEllipse 
        : 
        IFMEOEllipse
    {


        /// <summary>
        /// Geometry-visitor entry; null or a Version other than 1 throws before VisitEllipse.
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
            visitor.VisitEllipse(this);
        }


        /// <summary>
        /// Area-visitor entry with the same checks.
        /// </summary>
        public void 
        AcceptAreaVisitor
        (
            IFMEOAreaVisitor visitor
        )
        {
            if (visitor == null) {
                throw new FMEOException("AcceptAreaVisitor(): The supplied IFMEOAreaVisitor was NULL.");
            }
            else if (visitor.Version != 1) {
                StringBuilder message = new StringBuilder();
                message.Append("Incorrect visitor version for IFMEOAreaVisitor. Version ");
                message.Append(1);
                message.Append(" expected. Version ");
                message.Append(visitor.Version);
                message.Append(" received");
                throw new FMEOException(message.ToString());
            }
            visitor.VisitEllipse(this);
        }


        /// <summary>
        /// Third entry point, for simple-area visitors, so an ellipse can be reached as geometry,
        /// area or simple area.
        /// </summary>
        public void 
        AcceptSimpleAreaVisitor
        (
            IFMEOSimpleAreaVisitor visitor
        )
        {
            if (visitor == null) {
                throw new FMEOException("AcceptSimpleAreaVisitor(): The supplied IFMEOSimpleAreaVisitor was NULL.");
            }
            if (visitor.Version != 1) {
                StringBuilder message = new StringBuilder();
                message.Append("Incorrect visitor version for IFMEOSimpleAreaVisitor. Version ");
                message.Append(1);
                message.Append(" expected. Version ");
                message.Append(visitor.Version);
                message.Append(" received");
                throw new FMEOException(message.ToString());
            }
            visitor.VisitEllipse(this);
        }

        
        /// <summary>
        /// Unlike the donut, creates no iterator table; it registers through AddEllipseReference
        /// once the three fields are set.
        /// </summary>
        unsafe
        internal 
        FMEOEllipse
        (
            FMEOSession     session, 
            IFMEEllipse* fmeEllipse, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool   ownsNative
        )
        {
            dotNetSession_ = session;
            fmeEllipse_ = fmeEllipse;
            ownsNative_ = ownsNative;
            
            ((FMEOGeometryTools)session.GeometryTools()).AddEllipseReference(this);
        }


        unsafe internal IFMEEllipse* NativeFMEEllipse
        {
            get
            {
                return fmeEllipse_;
            }
        }

        /// <summary>
        /// Value handed to DestroyNative when Dispose runs.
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
				fmeEllipseDelete();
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
        
        unsafe IFMEEllipse* fmeEllipse_;
        
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ownsNative_;


        /// <summary>
        /// Unregister, destroy with the current ownership flag, then clear the pointer.
        /// </summary>
        private unsafe void fmeEllipseDelete()
        {
            ((FMEOGeometryTools)dotNetSession_.GeometryTools()).RemoveEllipseReference(this);
            DestroyNative(ownsNative_);
            fmeEllipse_ = null;
        }

        /// <summary>
        /// GetAsLine and GetBoundaryAsArc each build a new geometry through Made on every call,
        /// with no false flag.
        /// </summary>
        public unsafe IFMEOLine GetAsLine() { return Made<IFMEOLine>(r => fmeEllipse_->getAsLine(r)); }
        public unsafe IFMEOArc GetBoundaryAsArc() { return Made<IFMEOArc>(r => fmeEllipse_->getBoundaryAsArc(r)); }

        /// <summary>
        /// The ellipse takes the arc's centre, radii and rotation; the caller keeps the arc.
        /// </summary>
        public unsafe void SetBoundary(IFMEOArc boundary)
        {
            // Uses NativeArg rather than GivenArg, and casts its result to IFMEArc* for
            // setBoundary; no status is checked.
            fmeEllipse_->setBoundary((IFMEArc*)FMEOGeometryTools.NativeArg(boundary, "SetBoundary"));
        }

        /// <summary>
        /// PrimaryRadius, Rotation and SecondaryRadius pass values straight to the native ellipse,
        /// with no managed range check and no CheckStatus, unlike ExtrusionVectorXYZ.
        /// </summary>
        public unsafe double PrimaryRadius
        {
            get { return fmeEllipse_->getPrimaryRadius(); }
            set { fmeEllipse_->setPrimaryRadius(value); }
        }

        public unsafe double Rotation
        {
            get { return fmeEllipse_->getRotation(); }
            set { fmeEllipse_->setRotation(value); }
        }

        public unsafe double SecondaryRadius
        {
            get { return fmeEllipse_->getSecondaryRadius(); }
            set { fmeEllipse_->setSecondaryRadius(value); }
        }
    }

    internal sealed partial class FMEOEllipse : FMEOAreaBase
    {
        /// <summary>
        /// Derives from FMEOAreaBase, like FMEODonut; the overrides are the usual pointer cast and
        /// session getter.
        /// </summary>
        internal override unsafe IFMEGeometry* NativeGeometry { get { return (IFMEGeometry*)fmeEllipse_; } }
        internal override FMEOSession Session { get { return dotNetSession_; } }
    }



}
