// Stand-in for the game's relationship groups and ped groups. The relationship groups the game has are a table
// of their hashes in unmanaged memory, published in the shared state, so the game's function from a group's
// hash to the group (GetRelationshipGroup) answers in every AppDomain; the game starts with PLAYER and its
// ambient groups. The relationships between groups and the peds' groups live in the host AppDomain; a ped is in
// CIVMALE until it is put in another group, the player's ped in PLAYER, and two groups are neutral to each other
// until a relationship is set. Ped groups have a leader and up to seven followers; group 1 is the local player's,
// led by the player's ped.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

public sealed unsafe partial class StandInGame
{
    private const int MaxRelationshipGroups = 256, MaxGroupFollowers = 7, PlayerGroup = 1, Neutral = 3;
    private static readonly string[] DefaultRelationshipGroups =
    {
        "PLAYER", "ARMY", "CIVMALE", "CIVFEMALE", "COP", "GANG_1", "GANG_2", "GANG_9", "GANG_10", "AMBIENT_GANG_LOST",
        "AMBIENT_GANG_MEXICAN", "AMBIENT_GANG_FAMILY", "AMBIENT_GANG_BALLAS", "AMBIENT_GANG_MARABUNTE", "AMBIENT_GANG_CULT",
        "AMBIENT_GANG_SALVA", "AMBIENT_GANG_WEICHENG", "HATES_PLAYER", "SECURITY_GUARD", "PRIVATE_SECURITY",
    };

    [StructLayout(LayoutKind.Sequential)]
    private struct RelationshipGroupTable
    {
        public int Count;
        public fixed uint Hashes[MaxRelationshipGroups];
    }

    private sealed class PedGroup
    {
        public uint Leader;
        public readonly List<uint> Members = new List<uint>();
    }

    private readonly Dictionary<long, int> relationships = new Dictionary<long, int>();
    private readonly Dictionary<uint, uint> pedRelationshipGroups = new Dictionary<uint, uint>();
    private readonly Dictionary<int, PedGroup> pedGroups = new Dictionary<int, PedGroup> { { PlayerGroup, new PedGroup() } };
    private int nextPedGroup = PlayerGroup + 1;

    /// <summary>The game's table of relationship groups, made with its groups the first time any domain needs it.</summary>
    private static RelationshipGroupTable* RelationshipGroups
    {
        get
        {
            if (State->RelationshipGroups == IntPtr.Zero)
            {
                var table = (RelationshipGroupTable*)Zeroed(sizeof(RelationshipGroupTable));
                foreach (string name in DefaultRelationshipGroups)
                    table->Hashes[table->Count++] = StandInNatives.Joaat(name);
                if (Interlocked.CompareExchange(ref State->RelationshipGroups, (IntPtr)table, IntPtr.Zero) != IntPtr.Zero)
                    Marshal.FreeHGlobal((IntPtr)table);
            }
            return (RelationshipGroupTable*)State->RelationshipGroups;
        }
    }

    /// <summary>
    /// The game's function from a relationship group's hash to the group: its entry in the game's table, or zero
    /// for a group the game does not have. It reads memory only, so it answers in any AppDomain.
    /// </summary>
    public static IntPtr GetRelationshipGroup(uint hash)
    {
        RelationshipGroupTable* table = RelationshipGroups;
        for (int i = 0; i < table->Count; i++)
        {
            if (table->Hashes[i] == hash)
                return (IntPtr)(&table->Hashes[i]);
        }
        return IntPtr.Zero;
    }

    /// <summary>The relationship group a ped is in.</summary>
    private uint RelationshipGroupOf(WorldEntity ped) =>
        pedRelationshipGroups.TryGetValue(ped.Handle, out uint group) ? group : StandInNatives.Joaat(ped == playerPed ? "PLAYER" : "CIVMALE");

    private int RelationshipBetween(uint group1, uint group2) =>
        relationships.TryGetValue((long)group1 << 32 | group2, out int relationship) ? relationship : Neutral;

    /// <summary>Adds the group unless the game has it; writes its hash through argument 1.</summary>
    [Native(0xF372BC22FCB88606)]
    private void AddRelationshipGroup(NativeCall call)
    {
        uint hash = StandInNatives.Joaat(call.String(0) ?? string.Empty);
        RelationshipGroupTable* table = RelationshipGroups;
        bool exists = GetRelationshipGroup(hash) != IntPtr.Zero;
        if (!exists && table->Count < MaxRelationshipGroups)
        {
            table->Hashes[table->Count++] = hash;
            exists = true;
        }
        call.WriteInt(1, (int)hash);
        call.Return(exists);
    }

    [Native(0xBF25EB89375A37AD)]
    private void SetRelationshipBetweenGroups(NativeCall call) =>
        relationships[(long)call.UInt(1) << 32 | call.UInt(2)] = call.Int(0);

    [Native(0x9E6B70061662AE5C)]
    private void GetRelationshipBetweenGroups(NativeCall call) => call.Return(RelationshipBetween(call.UInt(0), call.UInt(1)));

    [Native(0xEBA5AD3A0EAF7121)]
    private void GetRelationshipBetweenPeds(NativeCall call)
    {
        WorldEntity ped1 = Ped(call, 0), ped2 = Ped(call, 1);
        call.Return(ped1 == null || ped2 == null ? Neutral : RelationshipBetween(RelationshipGroupOf(ped1), RelationshipGroupOf(ped2)));
    }

    [Native(0xC80A74AC829DDD92)]
    private void SetPedRelationshipGroupHash(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        if (ped != null && GetRelationshipGroup(call.UInt(1)) != IntPtr.Zero)
            pedRelationshipGroups[ped.Handle] = call.UInt(1);
    }

    [Native(0x7DBDD04862D95F04)]
    private void GetPedRelationshipGroupHash(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        call.Return(ped == null ? 0 : RelationshipGroupOf(ped));
    }

    /// <summary>A ped group, its peds that no longer exist gone; the player's group is led by the player's ped.</summary>
    private PedGroup FindPedGroup(int handle)
    {
        if (!pedGroups.TryGetValue(handle, out PedGroup group))
            return null;
        if (handle == PlayerGroup)
            group.Leader = PlayerPed;
        if (Find(group.Leader) == null)
            group.Leader = 0;
        group.Members.RemoveAll(member => Find(member) == null);
        return group;
    }

    /// <summary>The ped group a ped leads or follows, or 0.</summary>
    private int PedGroupOf(uint ped) =>
        pedGroups.Keys.FirstOrDefault(handle => FindPedGroup(handle) is PedGroup group && (group.Leader == ped || group.Members.Contains(ped)));

    private void RemoveFromPedGroup(uint ped)
    {
        PedGroup group = FindPedGroup(PedGroupOf(ped));
        if (group == null)
            return;
        if (group.Leader == ped)
            group.Leader = 0;
        group.Members.Remove(ped);
    }

    [Native(0x90370EBE0FEE1A3D)]
    private void CreateGroup(NativeCall call)
    {
        pedGroups[nextPedGroup] = new PedGroup();
        call.Return(nextPedGroup++);
    }

    /// <summary>Removes a group other than the player's; its peds are in no group afterwards.</summary>
    [Native(0x8EB2F69076AF7053)]
    private void RemoveGroup(NativeCall call)
    {
        if (call.Int(0) != PlayerGroup)
            pedGroups.Remove(call.Int(0));
    }

    [Native(0x7C6B0C22F9F40BBE)]
    private void DoesGroupExist(NativeCall call) => call.Return(FindPedGroup(call.Int(0)) != null);

    [Native(0x4102C7858CFEE4E4)]
    private void SetGroupSeparationRange(NativeCall call)
    {
    }

    /// <summary>The ped leaves its own group and leads this one, in the place of its leader.</summary>
    [Native(0x2A7819605465FBCE)]
    private void SetPedAsGroupLeader(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        PedGroup group = FindPedGroup(call.Int(1));
        if (ped == null || group == null || ped == playerPed || call.Int(1) == PlayerGroup)
            return;
        RemoveFromPedGroup(ped.Handle);
        group.Leader = ped.Handle;
    }

    /// <summary>The ped leaves its own group and follows this one, while the group has room.</summary>
    [Native(0x9F3480FE65DB31B5)]
    private void SetPedAsGroupMember(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        PedGroup group = FindPedGroup(call.Int(1));
        if (ped == null || group == null || ped == playerPed || group.Members.Count >= MaxGroupFollowers)
            return;
        RemoveFromPedGroup(ped.Handle);
        group.Members.Add(ped.Handle);
    }

    /// <summary>A ped other than the player's leaves its group.</summary>
    [Native(0xED74007FFB146BC2)]
    private void RemovePedFromGroup(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        if (ped != null && ped != playerPed)
            RemoveFromPedGroup(ped.Handle);
    }

    [Native(0x9BB01E3834671191)]
    private void IsPedGroupMember(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        call.Return(ped != null && PedGroupOf(ped.Handle) == call.Int(1) && call.Int(1) != 0);
    }

    /// <summary>Writes whether the group has a leader through argument 1 and how many followers through argument 2.</summary>
    [Native(0x8DE69FE35CA09A45)]
    private void GetGroupSize(NativeCall call)
    {
        PedGroup group = FindPedGroup(call.Int(0));
        call.WriteBool(1, group != null && group.Leader != 0);
        call.WriteInt(2, group?.Members.Count ?? 0);
    }

    [Native(0x5CCE68DBD5FE93EC)]
    private void GetPedAsGroupLeader(NativeCall call) => call.Return(FindPedGroup(call.Int(0))?.Leader ?? 0);

    [Native(0x51455483CF23ED97)]
    private void GetPedAsGroupMember(NativeCall call)
    {
        PedGroup group = FindPedGroup(call.Int(0));
        int index = call.Int(1);
        call.Return(group != null && index >= 0 && index < group.Members.Count ? group.Members[index] : 0);
    }

    [Native(0xF162E133B4E7A675)]
    private void GetPedGroupIndex(NativeCall call)
    {
        WorldEntity ped = Ped(call, 0);
        call.Return(ped == null ? 0 : PedGroupOf(ped.Handle));
    }
}
