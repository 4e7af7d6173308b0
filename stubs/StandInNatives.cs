// Stand-in for the game's native functions: the table the game keeps from native hash to handler, and the
// calling convention its handlers share with the hook, a context of argument slots, return slots and a
// vector area. The handlers are methods of StandInGame marked [Native(hash)], computed from the stand-in's
// own state; they run in the host AppDomain. The table holds their function pointers in unmanaged memory,
// so a plug-in AppDomain finds the same handlers, and a call through a pointer runs the handler in the host
// domain. A hash without a handler resolves to no address, as an unknown native would.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>Marks a StandInGame method as the handler of the native with this hash.</summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public sealed class NativeAttribute : Attribute
{
    public NativeAttribute(ulong hash)
    {
        Hash = hash;
    }

    public ulong Hash { get; }
}

/// <summary>
/// One call of a native: the context the hook passes, laid out as
/// +0x00 return slots, +0x08 argument count, +0x10 argument slots, +0x18 count of vector results,
/// +0x20 four vector targets, +0x40 four vector sources (16 bytes each).
/// </summary>
public sealed unsafe class NativeCall
{
    private readonly byte* context;

    internal NativeCall(IntPtr context)
    {
        this.context = (byte*)context;
    }

    private ulong* Returns => *(ulong**)context;

    private ulong* Arguments => *(ulong**)(context + 0x10);

    public int ArgumentCount => *(int*)(context + 0x08);

    public long Long(int index) => (long)Arguments[index];

    public int Int(int index) => (int)Arguments[index];

    public uint UInt(int index) => (uint)Arguments[index];

    public bool Bool(int index) => (int)Arguments[index] != 0;

    public float Float(int index)
    {
        uint bits = (uint)Arguments[index];
        return *(float*)&bits;
    }

    public IntPtr Pointer(int index) => (IntPtr)(long)Arguments[index];

    public string String(int index) => StandInNatives.Utf8((byte*)Arguments[index]);

    public void Return(long value) => Returns[0] = (ulong)value;

    public void Return(bool value) => Returns[0] = value ? 1UL : 0UL;

    public void Return(float value) => Returns[0] = *(uint*)&value;

    /// <summary>A vector result: X, Y and Z each in the low four bytes of one return slot.</summary>
    public void Return(float x, float y, float z)
    {
        Returns[0] = *(uint*)&x;
        Returns[1] = *(uint*)&y;
        Returns[2] = *(uint*)&z;
    }

    /// <summary>A text result: the game keeps it alive for a while, as it does its own strings.</summary>
    public void Return(string value) => Returns[0] = (ulong)StandInNatives.KeepString(value);

    public void WriteInt(int index, int value) => *(int*)Pointer(index) = value;

    public void WriteFloat(int index, float value) => *(float*)Pointer(index) = value;

    public void WriteBool(int index, bool value) => *(bool*)Pointer(index) = value;

    /// <summary>
    /// A vector written through an argument pointer goes through the vector area: the hook copies it to the
    /// target after the call, as it does the game's vector results.
    /// </summary>
    public void WriteVector(int index, float x, float y, float z)
    {
        int count = *(int*)(context + 0x18);
        ((IntPtr*)(context + 0x20))[count] = Pointer(index);
        float* source = (float*)(context + 0x40) + count * 4;
        source[0] = x;
        source[1] = y;
        source[2] = z;
        *(int*)(context + 0x18) = count + 1;
    }
}

public static unsafe class StandInNatives
{
    private const int Capacity = 4096;

    [StructLayout(LayoutKind.Sequential)]
    private struct Entry
    {
        public ulong Hash;
        public IntPtr Handler;
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate ulong NativeEntry(IntPtr context);

    private static readonly List<NativeEntry> entries = new List<NativeEntry>();
    private static readonly object sync = new object();
    private static readonly Queue<IntPtr> strings = new Queue<IntPtr>();

    internal static IntPtr CreateTable()
    {
        IntPtr table = Marshal.AllocHGlobal(Capacity * sizeof(Entry));
        NativeWindow.SetMemory((byte*)table, 0, Capacity * sizeof(Entry));
        return table;
    }

    /// <summary>The address of the handler of a native, or zero where the game has none.</summary>
    public static IntPtr Find(ulong hash)
    {
        var table = (Entry*)StandInGame.NativeTable;
        for (int i = (int)(hash % Capacity); table[i].Hash != 0; i = (i + 1) % Capacity)
        {
            if (table[i].Hash == hash)
                return table[i].Handler;
        }
        return IntPtr.Zero;
    }

    internal static void RegisterGameNatives(StandInGame game)
    {
        foreach (MethodInfo method in typeof(StandInGame).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
        {
            foreach (NativeAttribute native in method.GetCustomAttributes<NativeAttribute>())
            {
                var handler = (Action<NativeCall>)Delegate.CreateDelegate(typeof(Action<NativeCall>), game, method);
                Register(native.Hash, handler);
            }
        }
    }

    private static void Register(ulong hash, Action<NativeCall> handler)
    {
        NativeEntry entry = context =>
        {
            lock (sync)
            {
                try
                {
                    handler(new NativeCall(context));
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine($"native 0x{hash:X16} failed: {e}");
                }
            }
            return 0;
        };
        entries.Add(entry);
        var table = (Entry*)StandInGame.NativeTable;
        int i = (int)(hash % Capacity);
        while (table[i].Hash != 0 && table[i].Hash != hash)
            i = (i + 1) % Capacity;
        table[i] = new Entry { Hash = hash, Handler = Marshal.GetFunctionPointerForDelegate(entry) };
    }

    internal static IntPtr KeepString(string value)
    {
        var text = (IntPtr)NewUtf8(value ?? string.Empty);
        strings.Enqueue(text);
        if (strings.Count > 256)
            Marshal.FreeHGlobal(strings.Dequeue());
        return text;
    }

    /// <summary>The text at a pointer to NUL-terminated UTF-8, or null for a null pointer.</summary>
    internal static string Utf8(byte* text)
    {
        if (text == null)
            return null;
        int length = 0;
        while (text[length] != 0)
            length++;
        return Encoding.UTF8.GetString(text, length);
    }

    /// <summary>The text as NUL-terminated UTF-8 in new unmanaged memory, for Marshal.FreeHGlobal to free.</summary>
    internal static byte* NewUtf8(string text)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        var memory = (byte*)Marshal.AllocHGlobal(bytes.Length + 1);
        Marshal.Copy(bytes, 0, (IntPtr)memory, bytes.Length);
        memory[bytes.Length] = 0;
        return memory;
    }

    /// <summary>The game's hash of a name: Jenkins one-at-a-time over its lower-case text.</summary>
    public static uint Joaat(string text)
    {
        uint hash = 0;
        foreach (char c in text.ToLowerInvariant())
        {
            hash += c;
            hash += hash << 10;
            hash ^= hash >> 6;
        }
        hash += hash << 3;
        hash ^= hash >> 11;
        hash += hash << 15;
        return hash;
    }
}
