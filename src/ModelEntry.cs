using System.Runtime.InteropServices;

/// <summary>
/// One slot of the game's model name table: the wide-character name, then its value list, which
/// is a run of zero-separated names ended by two zeros (see Model.SearchModelNames).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct ModelEntry
{
    public char* Name;

    public byte* Values;
}
