// Stand-in for the native feature engine, which is not to be had here. Each native type is a
// struct holding one handle to a managed object of the stand-in; this helper allocates, resolves
// and deletes those handles (disposing a disposable target). One object always gives the same
// pointer until it is deleted.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public static unsafe class NativeHandle
{
    private static readonly Dictionary<object, IntPtr> pointers_ = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);

    public static T* Of<T>(object target) where T : unmanaged
    {
        if (target == null) return null;
        lock (pointers_)
        {
            if (!pointers_.TryGetValue(target, out IntPtr block))
            {
                block = (IntPtr)NativeMemory.Alloc((nuint)sizeof(IntPtr));
                *(IntPtr*)block = GCHandle.ToIntPtr(GCHandle.Alloc(target));
                pointers_[target] = block;
            }
            return (T*)block;
        }
    }

    public static object Target(void* pointer)
    {
        return pointer == null ? null : GCHandle.FromIntPtr(*(IntPtr*)pointer).Target;
    }

    public static void Delete(void* pointer)
    {
        if (pointer == null) return;
        lock (pointers_)
        {
            GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)pointer);
            pointers_.Remove(handle.Target);
            (handle.Target as IDisposable)?.Dispose();
            handle.Free();
            NativeMemory.Free(pointer);
        }
    }
}
