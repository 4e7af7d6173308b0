/*
 * Lays out a 152-byte record with byte packing: a handle at zero, then unsigned values, floats and
 * single-byte fields at fixed offsets, with gaps left unmapped so four-byte fields start on
 * four-byte boundaries.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 152, Pack = 1)]
internal struct GraphicsConfig
{
	[FieldOffset(0)]
	public nint Handle;

	[FieldOffset(8)]
	public uint Width;

	[FieldOffset(12)]
	public float Scale;

	[FieldOffset(16)]
	public float Offset;

	[FieldOffset(20)]
	public float Weight;

	[FieldOffset(24)]
	public uint Count;

	[FieldOffset(28)]
	public uint Stride;

	[FieldOffset(32)]
	public uint Index;

	[FieldOffset(36)]
	public uint Mask;

	[FieldOffset(40)]
	public uint Layer;

	[FieldOffset(44)]
	public uint Phase;

	[FieldOffset(48)]
	public uint Depth;

	[FieldOffset(52)]
	public uint Rank;

	[FieldOffset(56)]
	public uint Channel;

	[FieldOffset(60)]
	public uint Slot;

	[FieldOffset(64)]
	public uint Group;

	[FieldOffset(68)]
	public uint Level;

	[FieldOffset(72)]
	public uint Tier;

	[FieldOffset(76)]
	public uint Bank;

	[FieldOffset(80)]
	public uint Port;

	[FieldOffset(84)]
	public byte Enabled;

	[FieldOffset(85)]
	public byte Visible;

	/// <summary>
	/// Bytes 86 and 87 have no field, so Ratio starts at 88.
	/// </summary>
	[FieldOffset(88)]
	public float Ratio;

	[FieldOffset(92)]
	public byte Locked;

	/// <summary>
	/// Locked takes byte 92; bytes 93 to 95 stay unmapped before Pivot.
	/// </summary>
	[FieldOffset(96)]
	public float Pivot;

	[FieldOffset(100)]
	public float Factor;

	[FieldOffset(104)]
	public float Gain;

	[FieldOffset(108)]
	public byte Flipped;

	[FieldOffset(109)]
	public byte Hidden;

	[FieldOffset(110)]
	public byte Dirty;

	[FieldOffset(111)]
	public byte Pinned;

	[FieldOffset(112)]
	public byte Sealed;

	[FieldOffset(113)]
	public byte Muted;

	/// <summary>
	/// Bytes 114 and 115 are unmapped between Muted and Bias.
	/// </summary>
	[FieldOffset(116)]
	public float Bias;

	[FieldOffset(120)]
	public float Sharpness;

	[FieldOffset(124)]
	public float Tint;

	[FieldOffset(128)]
	public uint Order;

	[FieldOffset(132)]
	public uint Revision;

	[FieldOffset(136)]
	public byte Active;

	[FieldOffset(137)]
	public byte Ready;

	/// <summary>
	/// Tolerance ends at byte 144, so bytes 144 to 151 stay unmapped.
	/// </summary>
	[FieldOffset(140)]
	public float Tolerance;
}
