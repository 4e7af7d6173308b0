using System;

/// <summary>
/// Where the game's code is patched around task natives, so the hook can capture the task a native gives: the
/// instruction the task buffers redirect (TaskPatchAddress), and the code and data GoToWhileAiming's template is written
/// over and reads (GoToWhileAimingCode, GoToWhileAimingData). The stand-in game has no such code, so they stay zero.
/// </summary>
internal unsafe partial class GameContext
{
    internal IntPtr TaskPatchAddress, GoToWhileAimingCode, GoToWhileAimingData;
}
