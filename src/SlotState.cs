/*
 * Lays out named fields at explicit byte offsets, and exposes a three-bit status code and whether
 * a handle is set through small helpers.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout( LayoutKind.Explicit, Pack = 1, Size = 0xB0 )]
internal struct SlotState
{
	[FieldOffset( 0x0 )] public ulong RawValue;

	[FieldOffset( 0x60 )] public uint SequenceNumber;
	[FieldOffset( 0xA3 )] public byte StatusBits;
	[FieldOffset( 0x1D0 )] public IntPtr Handle;

	/// <summary>
	/// Keeps only the low three bits, so the result ranges from 0 to 7; for example, StatusBits
	/// 0x2D (45) gives 45 &amp; 7 = 5.
	/// </summary>
	public int GetStatus() { return this.StatusBits & 7; }
	public bool HasHandle { get { return this.Handle != IntPtr.Zero; } }

	public bool IsStatusFive() { return ( this.GetStatus() == 5 ); }
	public bool IsStatusSix() { return ( this.GetStatus() == 6 ); }
	public bool IsStatusSeven() { return ( this.GetStatus() == 7 ); }
	public bool IsStatusFour() { return ( this.GetStatus() == 4 ); }
}
