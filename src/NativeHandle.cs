using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// A game script thread, as the game lays it out. The vtable pointer is at offset 0, ahead of the fields.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 0x70)]
internal unsafe struct NativeHandle
{
    [FieldOffset(0x08)] public int ThreadId;
    [FieldOffset(0x0C)] public uint ScriptHash;
    [FieldOffset(0x10)] public ResultCode State;
    [FieldOffset(0x18)] public long ProgramId;
    [FieldOffset(0x20)] public NativeArgs* Handler;
    [FieldOffset(0x28)] public uint Flags;
    [FieldOffset(0x30)] private fixed byte scriptName[64];

    public string GetScriptName()
    {
        fixed (byte* name = scriptName)
        {
            int length = 0;
            while (length < 64 && name[length] != 0)
                length++;
            return Encoding.ASCII.GetString(name, length);
        }
    }
}
