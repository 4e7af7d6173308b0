/*
 * Describes a native state block by sequential fields with Pack = 1, so every field, private ones
 * included, sits directly after the one before it. The private reserved fields and byte buffers
 * hold the space between the public members, and each must keep its size. CameraState,
 * NativeHeader and WrappedNativeState reach this layout by pointer or by embedding it.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct NativeStateLayout
{
	/// <summary>
	/// With 8-byte pointers the early offsets are VertexBuffer 0, IndexBuffer 16, Shader 32,
	/// Material 48, Texture 72 and Origin 112.
	/// </summary>
	public unsafe void* VertexBuffer;

	private long reserved0;

	public unsafe void* IndexBuffer;

	private long reserved1;

	public unsafe SlotState* Shader;

	private long reserved2;

	public unsafe OverlayUnion* Material;

	private NativeStateLayout.MaterialBuffer materialData;

	public unsafe ModelPointer* Texture;

	private NativeStateLayout.TextureBuffer textureData;

	/// <summary>
	/// From Origin onward, offsets also depend on the sizes of MemoryVector and ObjectHeader.
	/// </summary>
	public MemoryVector Origin;

	private NativeStateLayout.OriginBuffer originData;

	public MemoryVector Target;

	private NativeStateLayout.TargetBuffer targetData;

	private long reserved3;

	private NativeStateLayout.TransformBuffer transformData;

	public float ScaleX;

	private NativeStateLayout.ScaleBuffer scaleData;

	public float ScaleY;

	public float ScaleZ;

	private long reserved4;

	public ObjectHeader Rotation;

	private NativeStateLayout.RotationBuffer rotationData;

	public float Alpha;

	private NativeStateLayout.AlphaBuffer alphaData;

	public float Opacity;

	private NativeStateLayout.OpacityBuffer opacityData;

	/// <summary>
	/// A single trailing byte closes the layout after the 223-byte opacity buffer.
	/// </summary>
	private byte reserved5;

	/// <summary>
	/// Each nested buffer names one byte, and its declared Size fixes how much space it takes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	public struct AlphaBuffer
	{
		public byte Bytes;
	}

	[StructLayout(LayoutKind.Sequential, Size = 52)]
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	public struct TargetBuffer
	{
		public byte Bytes;
	}

	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	public struct TextureBuffer
	{
		public byte Bytes;
	}

	[StructLayout(LayoutKind.Sequential, Size = 368)]
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	public struct TransformBuffer
	{
		public byte Bytes;
	}

	[StructLayout(LayoutKind.Sequential, Size = 52)]
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	public struct ScaleBuffer
	{
		public byte Bytes;
	}

	[StructLayout(LayoutKind.Sequential, Size = 20)]
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	public struct OriginBuffer
	{
		public byte Bytes;
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	public struct RotationBuffer
	{
		public byte Bytes;
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	public struct MaterialBuffer
	{
		public byte Bytes;
	}

	[StructLayout(LayoutKind.Sequential, Size = 223)]
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	public struct OpacityBuffer
	{
		public byte Bytes;
	}
}
