using System;

public static partial class GameEngine
{
    /// <summary>
    /// Raised when the hook's process exits: code that patched the game's code (the task buffers) puts the
    /// original bytes back and frees its stubs.
    /// </summary>
    internal static event EventHandler t1zEPdmzrBRyhqo1VsmQDVs
    {
        add => AppDomain.CurrentDomain.ProcessExit += value;
        remove => AppDomain.CurrentDomain.ProcessExit -= value;
    }
}
