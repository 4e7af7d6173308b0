// Stand-in for the hook's native (C++/CLI) module, which can't load on Mono or Linux. It keeps a per-thread
// GS/FS slot table and TLS blocks in place of the segment registers, holds the generic zero/nop/false/true
// functions as real x86-64 machine code in an executable page (so a vtable slot can point at them from any
// AppDomain), keeps the persistent bytes for the process, and refuses to detour.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public static unsafe class NativeModule
{
    [ThreadStatic] private static Dictionary<uint, ulong> gsSlots;
    [ThreadStatic] private static Dictionary<uint, ulong> fsSlots;
    [ThreadStatic] private static Dictionary<int, IntPtr> tlsBlocks;

    private const int TlsBlockSize = 0x1000;

    public static readonly IntPtr genericZeroFunc;
    public static readonly IntPtr genericNopFunc;
    public static readonly IntPtr genericFalse;
    public static readonly IntPtr genericTrue;

    static NativeModule()
    {
        genericZeroFunc = MachineCode(0x48, 0x31, 0xC0, 0xC3);             // xor rax, rax; ret
        genericNopFunc = MachineCode(0xC3);                                // ret
        genericFalse = MachineCode(0x31, 0xC0, 0xC3);                      // xor eax, eax; ret
        genericTrue = MachineCode(0xB8, 0x01, 0x00, 0x00, 0x00, 0xC3);     // mov eax, 1; ret
    }

    /// <summary>Puts x86-64 machine code into an executable page of its own.</summary>
    internal static IntPtr MachineCode(params byte[] code)
    {
        IntPtr page = mmap(IntPtr.Zero, (UIntPtr)4096, ProtRead | ProtWrite, MapPrivate | MapAnonymous, -1, IntPtr.Zero);
        Marshal.Copy(code, 0, page, code.Length);
        mprotect(page, (UIntPtr)4096, ProtRead | ProtExec);
        return page;
    }

    public static ulong ReadGsQwordUnmanaged(uint offset) => Read(ref gsSlots, offset);

    public static void WriteGsQwordUnmanaged(uint offset, ulong value) => Write(ref gsSlots, offset, value);

    public static ulong ReadFsDwordUnmanaged(uint offset) => Read(ref fsSlots, offset);

    public static void WriteFsDwordUnmanaged(uint offset, uint value) => Write(ref fsSlots, offset, value);

    public static void* asmGetTlsVariable(int tlsIndex, int offset)
    {
        tlsBlocks = tlsBlocks ?? new Dictionary<int, IntPtr>();
        if (!tlsBlocks.TryGetValue(tlsIndex, out IntPtr block))
        {
            block = Marshal.AllocHGlobal(TlsBlockSize);
            NativeWindow.SetMemory((byte*)block, 0, TlsBlockSize);
            tlsBlocks[tlsIndex] = block;
        }
        return (byte*)block + offset;
    }

    public static ulong DetourFunctionUnmanaged(void* sourceFunction, void* destinationFunction, uint length)
    {
        throw new NotSupportedException("Detours are not supported on this platform.");
    }

    /// <summary>Bytes the hook keeps in its native module.</summary>
    public static byte[] PersistentData { get; set; }

    private static ulong Read(ref Dictionary<uint, ulong> slots, uint offset)
    {
        slots = slots ?? new Dictionary<uint, ulong>();
        slots.TryGetValue(offset, out ulong value);
        return value;
    }

    private static void Write(ref Dictionary<uint, ulong> slots, uint offset, ulong value)
    {
        slots = slots ?? new Dictionary<uint, ulong>();
        slots[offset] = value;
    }

    private const int ProtRead = 1, ProtWrite = 2, ProtExec = 4, MapPrivate = 0x02, MapAnonymous = 0x20;

    [DllImport("libc", SetLastError = true)]
    private static extern IntPtr mmap(IntPtr address, UIntPtr length, int protection, int flags, int fd, IntPtr offset);

    [DllImport("libc", SetLastError = true)]
    private static extern int mprotect(IntPtr address, UIntPtr length, int protection);
}
