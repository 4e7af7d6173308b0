/*
 * Reserves 10000 bytes and overlays many record views on one region: Core at offset zero, eight
 * views starting at 0x18, and eight more starting one byte later at 0x19.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 10000, Pack = 1)]
internal struct OverlayBlock
{
	[FieldOffset(0)]
	public PayloadWrapper Core;

	[FieldOffset(0x18)]
	public DescriptorF Primary;

	[FieldOffset(0x18)]
	public DescriptorE Secondary;

	[FieldOffset(0x18)]
	public AudioState AudioPart;

	[FieldOffset(0x18)]
	public Channel ControlPart;

	[FieldOffset(0x18)]
	public OverlayRecord TexturePart;

	[FieldOffset(0x18)]
	public DepthChannel MeshPart;

	[FieldOffset(0x18)]
	public AlphaChannel ShaderPart;

	[FieldOffset(0x18)]
	public ColorChannel MaterialPart;

	/// <summary>
	/// These views share storage with the 0x18 group, shifted by one byte, so a write through
	/// either group changes what the other reads.
	/// </summary>
	[FieldOffset(0x19)]
	public DescriptorF PrimaryByte;

	[FieldOffset(0x19)]
	public DescriptorE SecondaryByte;

	[FieldOffset(0x19)]
	public AudioState AudioByte;

	[FieldOffset(0x19)]
	public Channel ControlByte;

	[FieldOffset(0x19)]
	public OverlayRecord TextureByte;

	[FieldOffset(0x19)]
	public DepthChannel MeshByte;

	[FieldOffset(0x19)]
	public AlphaChannel ShaderByte;

	[FieldOffset(0x19)]
	public ColorChannel MaterialByte;
}
