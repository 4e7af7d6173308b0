/*
 * Exposes thread-local variable lookup and FS and GS segment reads and writes, forwarding each
 * call unchanged to NativeModule.
 */
using System.ComponentModel;

/// <summary>
/// Hides the class from editor completion lists; it stays public and callable.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class TlsHelper
{
    public static unsafe void* GetTlsVariablePointer(int tlsIndex, int offset)
    {
        return NativeModule.asmGetTlsVariable(tlsIndex, offset);
    }

    public static ulong ReadFsDword(uint offset)
    {
        return NativeModule.ReadFsDwordUnmanaged(offset);
    }

    public static void WriteFsDword(uint offset, uint value)
    {
        NativeModule.WriteFsDwordUnmanaged(offset, value);
    }

    public static ulong ReadGsQword(uint offset)
    {
        return NativeModule.ReadGsQwordUnmanaged(offset);
    }

    public static void WriteGsQword(uint offset, ulong value)
    {
        NativeModule.WriteGsQwordUnmanaged(offset, value);
    }
}
