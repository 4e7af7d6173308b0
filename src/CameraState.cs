/*
 * Maps a 240-byte native block by explicit offsets: two vectors, two NativeStateLayout pointers,
 * near and far distances, field of view, aspect, pitch, yaw and roll. Bytes between the named
 * offsets stay unnamed but still count toward the size.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 240)]
internal struct CameraState
{
	[FieldOffset(0)]
	public MemoryVector Position;

	[FieldOffset(32)]
	public MemoryVector Target;

	[FieldOffset(48)]
	public unsafe NativeStateLayout* Front;

	[FieldOffset(80)]
	public unsafe NativeStateLayout* Back;

	[FieldOffset(92)]
	public float Near;

	[FieldOffset(96)]
	public float Far;

	[FieldOffset(128)]
	public unsafe void* Matrix;

	[FieldOffset(152)]
	public float Fov;

	[FieldOffset(156)]
	public float Aspect;

	[FieldOffset(160)]
	public float Pitch;

	[FieldOffset(164)]
	public float Yaw;

	[FieldOffset(168)]
	public float Roll;

	[FieldOffset(176)]
	public unsafe void* Extra;
}
