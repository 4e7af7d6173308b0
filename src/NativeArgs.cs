using System;
using System.Runtime.InteropServices;

/// <summary>
/// The game's script handler that a script thread points at (NativeHandle.Handler). Like the other
/// native objects, its first field points at its function table.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct NativeArgs
{
    public IntPtr* FunctionTable;

    internal delegate void ThreadCallback(NativeArgs* @this, NativeHandle* thread);

    /// <summary>
    /// Hands the thread to this handler through the first entry of its function table; the
    /// terminating hook thread calls it once it has its own handler back.
    /// </summary>
    internal void AttachThread(NativeHandle* thread)
    {
        fixed (NativeArgs* self = &this)
        {
            Marshal.GetDelegateForFunctionPointer<ThreadCallback>(*FunctionTable).Invoke(self, thread);
        }
    }
}
