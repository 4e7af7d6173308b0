/*
 * Maps a 624-byte camera record by explicit offsets. Only a few fields are named, and NearPlane
 * follows FieldOfView directly, 4 bytes later.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 624)]
internal struct CameraState2
{
    [FieldOffset(0)]
    public unsafe void* ViewPointer;
    [FieldOffset(112)]
    public MemoryVector Position;
    [FieldOffset(128)]
    public MemoryVector Target;
    [FieldOffset(212)]
    public float FieldOfView;
    [FieldOffset(216)]
    public float NearPlane;
}
