/*
 * Fixes a 372-byte record at explicit offsets: a handle and flag word, two MemoryVector fields, a
 * long run of floats, eight overlapping views at byte 292, four counters, two raw pointers and a
 * trailing float. Many offsets skip bytes, and those unnamed gaps are part of the layout, so every
 * offset must stay as written for the struct to keep its shape.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

[StructLayout(LayoutKind.Explicit, Size = 372, Pack = 1)]
internal struct TransformData
{
	[FieldOffset(0)]
	public nint Handle;
	[FieldOffset(8)]
	public uint Flags;
	[FieldOffset(12)]
	public float Scale;
	[FieldOffset(16)]
	public float Opacity;
	/// <summary>
	/// Origin and Offset start 16 bytes apart, at 32 and 48, and bytes 20 to 31 after Opacity have
	/// no field.
	/// </summary>
	[FieldOffset(32)]
	public MemoryVector Origin;
	[FieldOffset(48)]
	public MemoryVector Offset;
	[FieldOffset(64)]
	public float Angle;
	[FieldOffset(72)]
	public float Duration;
	[FieldOffset(80)]
	public int Count;
	[FieldOffset(84)]
	public float Weight;
	/// <summary>
	/// Left, Top, Right and Bottom are contiguous floats covering bytes 88 to 103.
	/// </summary>
	[FieldOffset(88)]
	public float Left;
	[FieldOffset(92)]
	public float Top;
	[FieldOffset(96)]
	public float Right;
	[FieldOffset(100)]
	public float Bottom;
	[FieldOffset(104)]
	public float Depth;
	[FieldOffset(108)]
	public float Gamma;
	[FieldOffset(116)]
	public float Alpha;
	[FieldOffset(120)]
	public float Beta;
	[FieldOffset(124)]
	public float Radius;
	[FieldOffset(128)]
	public float Tilt;
	[FieldOffset(136)]
	public float Pitch;
	[FieldOffset(144)]
	public float Yaw;
	[FieldOffset(152)]
	public float Roll;
	[FieldOffset(160)]
	public float Speed;
	[FieldOffset(168)]
	public float Velocity;
	[FieldOffset(172)]
	public float Mass;
	[FieldOffset(176)]
	public float Friction;
	[FieldOffset(184)]
	public float Restitution;
	[FieldOffset(188)]
	public float Gravity;
	[FieldOffset(192)]
	public float Drag;
	[FieldOffset(196)]
	public float Lift;
	[FieldOffset(200)]
	public float Thrust;
	[FieldOffset(204)]
	public float Torque;
	[FieldOffset(208)]
	public float Inertia;
	[FieldOffset(212)]
	public float Density;
	[FieldOffset(220)]
	public float Pressure;
	[FieldOffset(224)]
	public float Volume;
	[FieldOffset(232)]
	public float Temperature;
	[FieldOffset(236)]
	public float Humidity;
	[FieldOffset(240)]
	public float Viscosity;
	[FieldOffset(244)]
	public float Elasticity;
	[FieldOffset(248)]
	public float Plasticity;
	[FieldOffset(252)]
	public float Hardness;
	[FieldOffset(256)]
	public float Stiffness;
	[FieldOffset(260)]
	public float Damping;
	[FieldOffset(264)]
	public float Permeability;
	[FieldOffset(268)]
	public float Conductivity;
	[FieldOffset(272)]
	public float Resistance;
	[FieldOffset(276)]
	public float Capacitance;
	[FieldOffset(280)]
	public int Mode;
	/// <summary>
	/// Status is a single byte, so bytes 285 to 291 before the views have no field.
	/// </summary>
	[FieldOffset(284)]
	public byte Status;
	/// <summary>
	/// All eight views start at byte 292, so writing one rewrites the bytes the others read.
	/// </summary>
	[FieldOffset(292)]
	public ColorChannel PrimaryDescriptor;
	[FieldOffset(292)]
	public AlphaChannel SecondaryDescriptor;
	[FieldOffset(292)]
	public DepthChannel TertiaryDescriptor;
	[FieldOffset(292)]
	public OverlayRecord OverlayView;
	[FieldOffset(292)]
	public Channel PointerView;
	[FieldOffset(292)]
	public AudioState ValueView;
	[FieldOffset(292)]
	public DescriptorE ArrayView;
	[FieldOffset(292)]
	public DescriptorF BufferView;
	/// <summary>
	/// Index starts four bytes after the views, so any view wider than four bytes shares bytes with
	/// Index and the fields after it.
	/// </summary>
	[FieldOffset(296)]
	public uint Index;
	[FieldOffset(300)]
	public uint Stride;
	[FieldOffset(304)]
	public uint Revision;
	[FieldOffset(308)]
	public uint Checksum;
	/// <summary>
	/// Bytes 312 to 335 after Checksum have no field, and the two pointers sit at 336 and 344.
	/// </summary>
	[FieldOffset(336)]
	public unsafe void* UserPointer;
	[FieldOffset(344)]
	public unsafe void* ContextPointer;
	/// <summary>
	/// Timestamp ends at byte 356, and Size holds the struct at 372, leaving 16 trailing bytes with
	/// no field.
	/// </summary>
	[FieldOffset(352)]
	public float Timestamp;
}
