using System.Runtime.InteropServices;

/// <summary>
/// The game's table of script threads: how many there are, and an array of pointers to them.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct NativeScriptContext
{
    public int Count;
    public long* Entries;
}
