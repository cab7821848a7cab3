// Stand-in for the native feature engine, which is not to be had here: every native type the
// wrapper names, each a struct holding one handle to a managed object of the stand-in. Their
// methods live beside the stand-in's model of each kind.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Each handle is written through the native memory that NativeHandle allocates.
#pragma warning disable CS0649

public enum FME_MsgLevel { FME_INFORM, FME_WARN, FME_ERROR, FME_FATAL, FME_STATISTIC, FME_STATUSREPORT }

public unsafe partial struct IFMEAggregate
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEAppearance
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEArc
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEArea
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEAreaIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEBRepSolid
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEBox
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMECSGSolid
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMECSGSolidIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMECompositeSolid
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMECompositeSurface
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMECoordSysManager
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMECurve
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMECurveIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEDialog
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEDonut
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEEllipse
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEExtrusion
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEFace
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEFaceIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEFactoryPipeline
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEFeature
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEFeatureVector
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEFeatureVectorOnDisk
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEGeometry
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEGeometryIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEGeometryTools
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMELibrary
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMELibraryIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMELicenseManager
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMELine
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMELogFile
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEMesh
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEMeshPartIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEMultiArea
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEMultiCurve
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEMultiPoint
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEMultiSolid
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEMultiSurface
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEMultiText
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMENull
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEPartIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEPath
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEPersistentCache
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEPoint
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEPointIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEPolygon
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMERectangle
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMERectangleFace
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMERectangleVector
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMESegment
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMESegmentIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMESession
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMESimpleArea
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMESimpleAreaIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMESimpleSolid
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMESimpleSolidIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMESimpleSurface
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMESimpleSurfaceIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMESolid
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMESolidIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMESpatialIndex
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEStringArray
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMESurface
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMESurfaceIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEText
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMETextIterator
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMETexture
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMETransformer
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMETransformerManager
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMETransporter
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMETransporterManager
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMETriangleFan
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMETriangleStrip
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEUniversalReader
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEUniversalWriter
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}

public unsafe partial struct IFMEWorkspaceRunner
{
    private IntPtr handle_;
    internal T As<T>() where T : class => (T)GCHandle.FromIntPtr(handle_).Target;
    public void destroy() => NativeHandle.Delete(Unsafe.AsPointer(ref this));
}
