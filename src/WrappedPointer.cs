using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8, Pack = 1)]
internal struct WrappedPointer
{
	/// <summary>
	/// Holder comes first and Value follows, in declaration order.
	/// </summary>
	public unsafe PointerHolder2* Holder;

	public ulong Value;

	/// <summary>
	/// The pointer the holder keeps, read as the record it points at.
	/// </summary>
	public unsafe SpatialRecord* Target => (SpatialRecord*)Holder->Pointer;
}
