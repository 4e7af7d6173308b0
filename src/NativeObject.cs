using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// A game script thread that the hook runs as its own: the thread's vtable is replaced by one whose slots the
/// subclass fills with its callbacks, so the game's scheduler calls into the hook.
/// </summary>
internal abstract unsafe class NativeObject
{
    private const int VTableSlots = 5;

    private static readonly Dictionary<IntPtr, NativeObject> instances = new Dictionary<IntPtr, NativeObject>();

    /// <summary>How many of the script callbacks are running now.</summary>
    internal static int InstanceCount;

    protected NativeObject(NativeHandle* handle)
    {
        NativePointer = handle;
        SavedFlags = handle->Flags;
        Handle = (IntPtr)(long)TlsHelper.ReadGsQword(0x58);
        instances[(IntPtr)handle] = this;
        InitializeNative();
        IntPtr* vtable = (IntPtr*)Marshal.AllocHGlobal(VTableSlots * sizeof(IntPtr));
        RegisterCallbacks(vtable);
        *(IntPtr**)handle = vtable;
    }

    protected NativeObject(NativeHandle* handle, bool unkToIgnore) : this(handle)
    {
    }

    /// <summary>The thread's TLS pointer (GS:[0x58]) when the thread was taken over.</summary>
    internal IntPtr Handle { get; set; }

    internal NativeHandle* NativePointer { get; }

    /// <summary>The thread's flags before the hook took it over.</summary>
    internal uint SavedFlags { get; }

    /// <summary>The hook's own object for a game script thread, or null.</summary>
    internal static NativeObject FromScript(IntPtr script)
    {
        instances.TryGetValue(script, out NativeObject instance);
        return instance;
    }

    protected virtual void InitializeNative()
    {
    }

    protected abstract void RegisterCallbacks(IntPtr* vtptr);

    internal abstract void FillWithZeroFunction();
}
