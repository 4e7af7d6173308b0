/*
 * Reserves 12480 bytes but names only fields from offset 12160 onward, with the timing values
 * packed from 12212 to 12227. Everything before 12160 stays unnamed.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 12480)]
internal struct TrailingDataBlock
{
	[FieldOffset(12160)]
	public FlagFactory Source;

	[FieldOffset(12200)]
	public float Timer;

	[FieldOffset(12208)]
	public uint Stage;

	[FieldOffset(12212)]
	public float Delay;

	[FieldOffset(12216)]
	public float Progress;

	[FieldOffset(12220)]
	public float Cooldown;

	[FieldOffset(12224)]
	public float Threshold;

	[FieldOffset(12228)]
	public FlagFactory Link;
}
