using System;

/// <summary>
/// The game's own functions and tables that the hook reaches beside natives. Its functions are the game's, with
/// the signatures of NativeHookTable's delegates.
/// </summary>
internal sealed unsafe class NativeTable
{
    private readonly IntPtr pedInfos = StandInGame.AddressOf(GameGlobal.PedInfos);
    private readonly IntPtr blipPool = StandInGame.AddressOf(GameGlobal.BlipPool);

    internal EntityFunctionTable EntityFunctions { get; } = new EntityFunctionTable();

    internal GameFunctionTable Functions { get; } = new GameFunctionTable();

    internal OffsetTable Offsets { get; } = new OffsetTable();

    /// <summary>Where the game keeps the address of its table of ped infos, 328 bytes an entry.</summary>
    internal IntPtr* ModelInfoTable => (IntPtr*)pedInfos;

    /// <summary>Where the game keeps the address of its blips; it holds zero while the game has none.</summary>
    internal IntPtr BlipPoolAddress => blipPool;

    /// <summary>The game's pool of blips; null while the game has none.</summary>
    internal EntityPoolStruct* BlipPool => *(IntPtr*)blipPool == IntPtr.Zero ? null : &((NativeBlipPool*)*(IntPtr*)blipPool)->Blips;

    internal sealed class EntityFunctionTable
    {
        /// <summary>The game's function from an entity to its handle.</summary>
        internal NativeHookTable.EntityIdGetter GetHandleFromPointer = entity => StandInGame.GetEntityHandle((IntPtr)entity);
    }

    internal sealed class GameFunctionTable
    {
        /// <summary>The game's function that reads a bone's matrix from a skeleton; the stand-in's entities have none.</summary>
        internal NativeHookTable.BoneInfoGetter GetBoneMatrix = (skeleton, boneIndex, matrix) => false;

        /// <summary>The game's function from a relationship group's hash to the group; zero for an unknown group.</summary>
        internal NativeHookTable.HashResolver GetRelationshipGroupPointer = hash => StandInGame.GetRelationshipGroup(hash);

        /// <summary>The game's function that starts a named task on a ped's task context; the stand-in has none.</summary>
        internal StartTaskFunction StartTask = (task, hash, arguments) => { };
    }

    internal delegate void StartTaskFunction(void* task, uint* hash, VariantArray* arguments);

    internal sealed class OffsetTable
    {
        internal VTableOffsets EntityVTable { get; } = new VTableOffsets();
    }

    internal sealed class VTableOffsets
    {
        /// <summary>Where an entity's vtable keeps the function that gives its native info block.</summary>
        internal int GetNativeInfo = 0x10;
    }
}
