/*
 * Maps a packed mesh record whose offsets follow directly from field order, with unnamed gaps
 * placing later fields at fixed positions.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct MeshData
{
    public byte Kind;
    /// <summary>
    /// Three bytes after the one-byte Kind put U at offset 4.
    /// </summary>
    ReservedSignedC paddingA;
    public float U;
    public float V;
    public float Nx;
    public float Ny;
    public float Nz;
    public float Weight;
    public uint VertexCount;
    public uint IndexCount;
    public uint LodLevel;
    public uint MaterialIndex;
    public uint BoneCount;
    public uint Hash;
    public byte R;
    public byte G;
    public byte B;
    public byte A;
    public byte Tag;
    ReservedSignedA paddingB;
    /// <summary>
    /// Starts at offset 60, after the fields ending at byte 57 and the 3-byte gap. It spans 1440
    /// bytes and ends at 1500.
    /// </summary>
    public ReservedSignedB Layers;
    uint paddingC;
    /// <summary>
    /// With the 4-byte gap before it, Name starts at offset 1504.
    /// </summary>
    public unsafe sbyte* Name;
    [StructLayout(LayoutKind.Sequential, Size = 3)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct ReservedSignedA
    {
        public sbyte Payload;
    }

    [StructLayout(LayoutKind.Sequential, Size = 1440)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct ReservedSignedB
    {
        public sbyte Payload;
    }

    [StructLayout(LayoutKind.Sequential, Size = 3)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct ReservedSignedC
    {
        public sbyte Payload;
    }
}
