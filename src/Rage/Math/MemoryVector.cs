using System.Runtime.InteropServices;

/// <summary>
/// A vector as the game keeps it in its memory: three packed floats.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct MemoryVector
{
    public float X;
    public float Y;
    public float Z;
}
