using System;
using System.Runtime.InteropServices;

/// <summary>
/// The context a native is called with, laid out as the game's: the return slots, the argument count and
/// slots, and the vector area where a native leaves the vectors it writes through argument pointers, which
/// are copied to their targets after the call.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 0x80)]
internal unsafe struct NativeCallContext
{
    private const int MaxArguments = 32;
    private const int ReturnSlots = 3;

    [FieldOffset(0x00)] public ulong* Return;
    [FieldOffset(0x08)] public uint ArgCount;
    [FieldOffset(0x10)] public ulong* Args;
    [FieldOffset(0x18)] public int DataCount;
    [FieldOffset(0x20)] public fixed long VectorTargets[4];
    [FieldOffset(0x40)] public fixed float VectorSources[16];

    /// <summary>
    /// Allocates the return and argument slots, zeroed when <paramref name="clear"/> is set.
    /// </summary>
    internal void Allocate(bool clear)
    {
        Return = (ulong*)Marshal.AllocHGlobal(ReturnSlots * sizeof(ulong));
        Args = (ulong*)Marshal.AllocHGlobal(MaxArguments * sizeof(ulong));
        ArgCount = 0;
        DataCount = 0;
        if (clear)
        {
            for (int i = 0; i < ReturnSlots; i++)
                Return[i] = 0;
            for (int i = 0; i < MaxArguments; i++)
                Args[i] = 0;
        }
    }

    internal void Dispose()
    {
        Marshal.FreeHGlobal((IntPtr)Return);
        Marshal.FreeHGlobal((IntPtr)Args);
        Return = null;
        Args = null;
    }

    /// <summary>Starts a call: no arguments, no vector results and zeroed return slots.</summary>
    internal void Reset()
    {
        ArgCount = 0;
        DataCount = 0;
        for (int i = 0; i < ReturnSlots; i++)
            Return[i] = 0;
    }

    internal void Push(nint value)
    {
        if (ArgCount == MaxArguments)
            throw new ArgumentException("A native takes at most " + MaxArguments + " arguments.");
        Args[ArgCount++] = (ulong)(long)value;
    }

    internal void CopyVectorResults()
    {
        for (int i = 0; i < DataCount; i++)
        {
            float* target = (float*)VectorTargets[i];
            target[0] = VectorSources[i * 4];
            target[1] = VectorSources[i * 4 + 1];
            target[2] = VectorSources[i * 4 + 2];
        }
    }
}
