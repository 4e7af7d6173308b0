using System;

public static partial class GameEngine
{
    /// <summary>
    /// Raised when the hook's process exits: code that patched the game's code (the task buffers) puts the
    /// original bytes back and frees its stubs.
    /// </summary>
    internal static event EventHandler ProcessExit
    {
        add => AppDomain.CurrentDomain.ProcessExit += value;
        remove => AppDomain.CurrentDomain.ProcessExit -= value;
    }
}
