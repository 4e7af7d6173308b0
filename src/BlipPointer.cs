using System.Runtime.InteropServices;

/// <summary>
/// One of the game's blips, as an item of its pool of blips (0x2C0 bytes): the entity it is on, the size of its
/// area, its rotation, colours and name, the styles applied to it, and the commands those styles gave it, each a
/// game object whose vtable tells its kind. The commands are listed all together in the order given, and for each
/// kind apart, the latest last. Its sprite is at 0x2BC, where Blip.Sprite reads it.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 0x2C0)]
internal unsafe struct BlipPointer
{
	private const int CommandsOffset = 0x48;

	/// <summary>The entity the blip is on; null for a blip at a position.</summary>
	[FieldOffset(0x00)]
	public WrappedValue* Entity;

	[FieldOffset(0x08)]
	public float Width;

	[FieldOffset(0x0C)]
	public float Height;

	[FieldOffset(0x10)]
	public int Angle;

	/// <summary>Alpha, blue, green and red from the high byte down.</summary>
	[FieldOffset(0x14)]
	public uint Color;

	[FieldOffset(0x18)]
	public uint AreaColor;

	/// <summary>The hash of the blip's localized name, which it shows while it has no name of its own.</summary>
	[FieldOffset(0x1C)]
	public uint NameHash;

	/// <summary>The name a script gave the blip; null when it has none.</summary>
	[FieldOffset(0x20)]
	public sbyte* Name;

	/// <summary>The hashes of the styles applied to the blip, in the order given.</summary>
	[FieldOffset(0x28)]
	public Box<uint> Flags;

	/// <summary>Every command the blip's styles gave it, in the order given.</summary>
	[FieldOffset(0x38)]
	public CommandList<NativePointerRegistry> Targets;

	/// <summary>The commands of each of the 34 kinds, 16 bytes a kind.</summary>
	[FieldOffset(CommandsOffset)]
	private fixed byte commands[34 * 16];

	[FieldOffset(CommandsOffset + (int)BlipCommandKind.BM_SetScale * 16)]
	public CommandList<PointerInfo> Scales;

	[FieldOffset(CommandsOffset + (int)BlipCommandKind.BM_ShowHeight * 16)]
	public CommandList<TaggedHandle> Heights;

	/// <summary>The blip's commands of one kind, the latest last.</summary>
	public CommandList<T>* GetCommands<T>(BlipCommandKind kind) where T : unmanaged
	{
		fixed (byte* first = commands)
		{
			return (CommandList<T>*)(first + (int)kind * 16);
		}
	}

	/// <summary>Sets the size of the blip's area in world units.</summary>
	public void SetDimensions(float width, float height)
	{
		Width = width;
		Height = height;
	}

	/// <summary>
	/// The kinds of command a style gives a blip, 0 to 33; the game tells them apart by their vtables. Only the
	/// kinds the hook handles are named.
	/// </summary>
	internal enum BlipCommandKind
	{
		BM_AppearsOn,
		BM_Flash,
		BM_SetColor,
		BM_SetOverlay,
		BM_SetRange,
		BM_SetScale,
		BM_ShowHeight,
	}

	/// <summary>A list of game objects in the game's memory: an array of pointers to them, how many it holds and has room for.</summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct CommandList<T> where T : unmanaged
	{
		public Entry* Items;

		public int Count;

		public int Capacity;

		public T* this[int index] => Items[index].Pointer;

		internal struct Entry
		{
			public T* Pointer;
		}
	}
}
