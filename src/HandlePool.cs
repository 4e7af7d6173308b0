using Rage;

/// <summary>
/// The game's pool of ped groups, from which a new group is taken.
/// </summary>
internal static class HandlePool
{
    /// <summary>Creates a group in the game (CREATE_GROUP); its handle, or 0 when the pool is full.</summary>
    internal static PoolHandle GetNullPoolHandle()
    {
        return (PoolHandle)NativeFunctions.GetHashFromIndex(0);
    }
}
