/*
 * Two pointers packed back to back: an untyped one, then Callback.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct FunctionTable
{
	public unsafe void* Pointer;

	public unsafe NativeStateLayout* Callback;
}
