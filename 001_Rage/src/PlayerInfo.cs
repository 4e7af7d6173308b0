using System.Runtime.InteropServices;

/// <summary>The game's record of a player, as the hook reads it: the entity it is tied to.</summary>
internal sealed unsafe class PlayerInfo
{
    internal PlayerInfo(EntityHeader* entity)
    {
        Entity = entity;
    }

    internal EntityHeader* Entity { get; }
}

/// <summary>The start of an object the game tracks by id: the id follows the vtable pointer.</summary>
[StructLayout(LayoutKind.Explicit, Size = 0x10)]
internal struct EntityHeader
{
    [FieldOffset(0x08)] public int Id;
}
