using System;

/// <summary>
/// The hook's hub in the game process: it is started once by the game's side, in the hook's own AppDomain (the host
/// session), and ticked once a frame from then on.
/// </summary>
public static partial class GameEngine
{
    /// <summary>Whether this AppDomain is the hook's own, which started the hook; plug-in domains are not.</summary>
    public static bool IsHostSession { get; private set; }

    /// <summary>Starts the hook in this AppDomain. The game's side calls it once, before the first frame.</summary>
    public static void Start()
    {
        IsHostSession = true;
    }

    /// <summary>Milliseconds since the system started.</summary>
    public static ulong GetTickCount() => StandInGame.TickCount;

    /// <summary>The hook's per-frame tick, made from the game's script thread once a frame.</summary>
    public static void IRPU0ViwVINjo88UvAXxN0U()
    {
    }
}
