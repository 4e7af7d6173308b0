using System;
using System.Runtime.InteropServices;

/// <summary>
/// Where the game keeps its entities and models: its pools and its table of model infos.
/// </summary>
internal unsafe partial class InputSnapshot
{
    private readonly IntPtr pedPool = StandInGame.AddressOf(GameGlobal.PedPool);
    private readonly IntPtr vehiclePool = StandInGame.AddressOf(GameGlobal.VehiclePool);
    private readonly IntPtr propPool = StandInGame.AddressOf(GameGlobal.PropPool);
    private readonly IntPtr entityHandles = StandInGame.AddressOf(GameGlobal.EntityHandles);
    private readonly IntPtr modelInfos = StandInGame.AddressOf(GameGlobal.ModelInfos);
    private readonly IntPtr modelEntries = StandInGame.AddressOf(GameGlobal.ModelEntries);

    /// <summary>The game's table of model infos: a count and an array of model info pointers.</summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct ModelInfoTable
    {
        public int Count;
        public SlotState** Entries;
    }

    /// <summary>
    /// One of the game's pools: peds (A), vehicles (B), props (C), or the entities' script handles (D); null for a
    /// pool the game does not have.
    /// </summary>
    internal EntityPoolStruct* GetPool(OptionKind kind)
    {
        switch (kind)
        {
            case OptionKind.OptionA:
                return *(EntityPoolStruct**)pedPool;
            case OptionKind.OptionB:
                return *(EntityPoolStruct**)vehiclePool;
            case OptionKind.OptionC:
                return *(EntityPoolStruct**)propPool;
            case OptionKind.OptionD:
                return *(EntityPoolStruct**)entityHandles;
            default:
                return null;
        }
    }

    /// <summary>The table from an entity's handle to the entity.</summary>
    internal HandleTable* EntityHandlePool => (HandleTable*)GetPool(OptionKind.OptionD);

    /// <summary>The model info of a model, and its index in the game's table; null for a model the game does not have.</summary>
    internal SlotState* FindModelInfo(uint hash, out uint index)
    {
        var table = *(ModelInfoTable**)modelInfos;
        for (index = 0; index < table->Count; index++)
        {
            if (table->Entries[index]->SequenceNumber == hash)
                return table->Entries[index];
        }
        return null;
    }

    internal SlotState*[] GetAllModelInfos()
    {
        var table = *(ModelInfoTable**)modelInfos;
        var infos = new SlotState*[table->Count];
        for (int i = 0; i < infos.Length; i++)
            infos[i] = table->Entries[i];
        return infos;
    }

    /// <summary>The game's table of model names, 4110 slots of entries.</summary>
    internal ModelEntry** ModelEntries => *(ModelEntry***)modelEntries;
}
