using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

/// <summary>
/// Raw memory helpers: zeroing and copying, the machine-code templates the task patches are built
/// from, the pattern scan behind Game.FindPattern and the protection switch behind
/// MemoryProtectionScope.
/// </summary>
internal static unsafe class MemoryUtil
{
    /// <summary>
    /// A slot in a template is a run of at least this many int3 (0xCC) bytes, code that must never
    /// run as it stands: the caller writes an address or value over it before the code is used.
    /// </summary>
    private const int MinimumSlotLength = 4;

    private const byte SlotFill = 0xCC;

    private static nint moduleStart;

    private static nint moduleEnd;

    /// <summary>
    /// Zeroes size bytes at address.
    /// </summary>
    internal static void Zero(IntPtr address, int size)
    {
        byte* bytes = (byte*)address;
        for (int i = 0; i < size; i++)
        {
            bytes[i] = 0;
        }
    }

    /// <summary>
    /// Copies the whole array to destination.
    /// </summary>
    internal static void Copy(IntPtr destination, byte[] bytes)
    {
        Marshal.Copy(bytes, 0, destination, bytes.Length);
    }

    internal static void Copy(byte* destination, byte* source, int length)
    {
        Buffer.MemoryCopy(source, destination, length, length);
    }

    /// <summary>
    /// Gives a working copy of a template, so callers can fill it in without changing the source.
    /// </summary>
    internal static byte[] CopyTemplate(byte[] template)
    {
        return (byte[])template.Clone();
    }

    /// <summary>
    /// Gives a working copy of a template and the offset of each of its slots, in the order they
    /// appear. An empty template has no slots.
    /// </summary>
    internal static byte[] CopyTemplate(byte[] template, out int[] offsets)
    {
        List<int> slots = new List<int>();
        int i = 0;
        while (i < template.Length)
        {
            int run = 0;
            while (i + run < template.Length && template[i + run] == SlotFill)
            {
                run++;
            }
            if (run >= MinimumSlotLength)
            {
                slots.Add(i);
            }
            i += Math.Max(run, 1);
        }
        offsets = slots.ToArray();
        return CopyTemplate(template);
    }

    /// <summary>
    /// Scans the game's main module for an IDA-style pattern ("48 8B ?? 05", '?' or "??" matching
    /// any byte) and returns the address of the first match at or after startAddress, or zero. A
    /// start of zero, or one before the module, scans the whole module.
    /// </summary>
    internal static IntPtr FindPattern(string pattern, IntPtr startAddress)
    {
        byte?[] bytes = pattern.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
            .Select(token => token.Trim('?').Length == 0 ? (byte?)null : Convert.ToByte(token, 16))
            .ToArray();
        if (moduleEnd == 0)
        {
            using (Process process = Process.GetCurrentProcess())
            {
                ProcessModule module = process.MainModule;
                moduleStart = module.BaseAddress;
                moduleEnd = moduleStart + module.ModuleMemorySize;
            }
        }
        byte* end = (byte*)moduleEnd - bytes.Length;
        for (byte* position = (byte*)Math.Max((long)startAddress, (long)moduleStart); position <= end; position++)
        {
            int i = 0;
            while (i < bytes.Length && (bytes[i] == null || position[i] == bytes[i]))
            {
                i++;
            }
            if (i == bytes.Length)
            {
                return (IntPtr)position;
            }
        }
        return IntPtr.Zero;
    }

    /// <summary>
    /// Would make a range writable and executable and return its former protection. Under Mono on
    /// Linux there is no VirtualProtect, so page protection is neither read nor changed: the range is
    /// reported as already ExecuteReadWrite.
    /// </summary>
    internal static NativeWindow.MemoryProtection Unprotect(IntPtr address, int size)
    {
        return NativeWindow.MemoryProtection.ExecuteReadWrite;
    }

    /// <summary>
    /// Would put back the protection Unprotect returned. On this platform the value is only kept by
    /// the caller, so nothing changes.
    /// </summary>
    internal static void Restore(IntPtr address, int size, NativeWindow.MemoryProtection protection)
    {
    }
}
