/*
 * Describes a fixed native memory layout for one actor as a flat run of fields read in place. With
 * sequential layout and Pack = 1, each field starts exactly where the previous one ends. Every
 * field's offset is therefore the sum of the sizes before it, and moving, adding or resizing any
 * field shifts all later ones. Opaque byte blocks hold ranges of set size between the named
 * fields, and one eight-field group repeats five times, suffixed A through E.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct ActorRecord
{
    public WrappedValue Core;
    /// <summary>
    /// Occupies 942 bytes, so Flags sits 942 bytes past the start of this field.
    /// </summary>
    public ReservedBlock942 Identity;
    public byte Flags;
    public Reserved33 Extra;
    /// <summary>
    /// Three consecutive floats, so PositionY is 4 bytes after PositionX and PositionZ 8 bytes
    /// after it.
    /// </summary>
    public float PositionX;
    public float PositionY;
    public float PositionZ;
    public float Rotation;
    public float Scale;
    public Flag4 Tint;
    public float Opacity;
    public Reserved76 Material;
    /// <summary>
    /// Pointer width follows the process, so every field after this one sits 4 bytes later in a
    /// 64-bit process than in a 32-bit one.
    /// </summary>
    public unsafe TransformData* VertexPointer;
    public WordWrapper Bounds;
    public DescriptorF LinkA;
    public DescriptorE LinkB;
    public AudioState StateA;
    public Channel TimerA;
    public OverlayRecord OffsetA;
    public DepthChannel ScaleA;
    public AlphaChannel PivotA;
    public ColorChannel SpanA;
    public DescriptorF LinkC;
    public DescriptorE LinkD;
    public AudioState StateB;
    public Channel TimerB;
    public OverlayRecord OffsetB;
    public DepthChannel ScaleB;
    public AlphaChannel PivotB;
    public ColorChannel SpanB;
    /// <summary>
    /// This 24-byte block sits between the B and C groups, so the gap from B to C is 24 bytes wider
    /// than between the other adjacent groups.
    /// </summary>
    public Reserved24 Shade;
    public DescriptorF LinkE;
    public DescriptorE LinkF;
    public AudioState StateC;
    public Channel TimerC;
    public OverlayRecord OffsetC;
    public DepthChannel ScaleC;
    public AlphaChannel PivotC;
    public ColorChannel SpanC;
    public DescriptorF LinkG;
    public DescriptorE LinkH;
    public AudioState StateD;
    public Channel TimerD;
    public OverlayRecord OffsetD;
    public DepthChannel ScaleD;
    public AlphaChannel PivotD;
    public ColorChannel SpanD;
    public DescriptorF LinkI;
    public DescriptorE LinkJ;
    public AudioState StateE;
    public Channel TimerE;
    public OverlayRecord OffsetE;
    public DepthChannel ScaleE;
    public AlphaChannel PivotE;
    public ColorChannel SpanE;
    public ByteWrapper17 Emitter;
    public unsafe void* ContextPointer;
    public Reserved536 Listener;
    public int Generation;
    public Reserved2116 Handler;
    /// <summary>
    /// Each nested block takes its byte count from the Size attribute but names only its first
    /// byte. The rest has no field name and must be reached by offset from the block's address.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 536)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct Reserved536
    {
        public byte Payload;
    }

    [StructLayout(LayoutKind.Sequential, Size = 2116)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct Reserved2116
    {
        public byte Payload;
    }

    [StructLayout(LayoutKind.Sequential, Size = 2)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct WordWrapper
    {
        public byte Payload;
    }

    [StructLayout(LayoutKind.Sequential, Size = 942)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct ReservedBlock942
    {
        public byte Payload;
    }

    [StructLayout(LayoutKind.Sequential, Size = 17)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct ByteWrapper17
    {
        public byte Payload;
    }

    [StructLayout(LayoutKind.Sequential, Size = 76)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct Reserved76
    {
        public byte Payload;
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct Flag4
    {
        public byte Payload;
    }

    [StructLayout(LayoutKind.Sequential, Size = 33)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct Reserved33
    {
        public byte Payload;
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct Reserved24
    {
        public byte Payload;
    }

}
