/*
 * Maps a 168-byte record by explicit offsets: a 44-byte chunk followed by floats and a mask, with
 * unnamed gaps such as bytes 96 to 119.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 168)]
internal struct ScenarioRecord
{
	[FieldOffset(0)]
	public byte Kind;

	[FieldOffset(6)]
	public byte Group;

	[FieldOffset(7)]
	public FlagFactory Source;

	/// <summary>
	/// Info spans bytes 8 to 51, so Start begins right after it at 52.
	/// </summary>
	[FieldOffset(8)]
	public ScenarioRecord.ScenarioChunk Info;

	[FieldOffset(52)]
	public float Start;

	[FieldOffset(56)]
	public float End;

	[FieldOffset(60)]
	public float Step;

	[FieldOffset(64)]
	public float Rate;

	[FieldOffset(68)]
	public float Scale;

	[FieldOffset(76)]
	public float Range;

	[FieldOffset(80)]
	public float Min;

	[FieldOffset(84)]
	public float Max;

	[FieldOffset(88)]
	public float Limit;

	[FieldOffset(92)]
	public uint Mask;

	[FieldOffset(120)]
	public float Weight;

	[FieldOffset(124)]
	public float Bias;

	[FieldOffset(148)]
	public float Gain;

	[FieldOffset(152)]
	public float Decay;

	/// <summary>
	/// Offset at 164 fills the last four bytes up to 168.
	/// </summary>
	[FieldOffset(164)]
	public float Offset;

	/// <summary>
	/// Only the first float is named, and the 44 bytes hold room for eleven.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 44)]
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	public struct ScenarioChunk
	{
		public float Data;
	}
}
