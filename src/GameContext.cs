using System;

/// <summary>
/// The game's context as the hook uses it: its globals (InputSnapshot) and the game's own functions and
/// state that the hook reaches beside natives.
/// </summary>
[Serializable]
internal unsafe partial class GameContext : InputSnapshot
{
    /// <summary>
    /// Game globals that only the script-stack bootstrap reads; the stand-in game has none of them, so they
    /// stay zero and the bootstrap waits.
    /// </summary>
    internal IntPtr dio, dip, djc;
}
