/*
 * Each 32-byte node holds a handle, state, version and index, and links to another node through
 * the Next pointer at 24.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 32)]
internal struct NativeLinkNode
{
	[FieldOffset(0)]
	public IntPtr Handle;

	[FieldOffset(8)]
	public SmallFlags State;

	[FieldOffset(12)]
	public uint Version;

	[FieldOffset(16)]
	public int Index;

	[FieldOffset(24)]
	public unsafe NativeLinkNode* Next;
}
