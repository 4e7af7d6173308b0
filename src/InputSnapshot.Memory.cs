using System;
using System.Runtime.InteropServices;

/// <summary>
/// The game's memory: its allocator, for blocks the game may use and free itself (the stand-in game allocates
/// from the process heap), and where it keeps the address of its world.
/// </summary>
internal unsafe partial class InputSnapshot
{
    private readonly IntPtr world = StandInGame.AddressOf(GameGlobal.World);

    internal IntPtr* WorldPointer => (IntPtr*)world;

    internal IntPtr AllocateMemory(int size) => Marshal.AllocHGlobal(size);

    internal void FreeMemory(IntPtr address) => Marshal.FreeHGlobal(address);
}
