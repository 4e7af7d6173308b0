using System;
using System.Reflection;
using System.Runtime.CompilerServices;

/// <summary>
/// The hook's hub in the game process: it is started once by the game's side, in the hook's own AppDomain (the host
/// session), and ticked once a frame from then on, from the game script thread it runs on.
/// </summary>
public static partial class GameEngine
{
    /// <summary>Whether this AppDomain is the hook's own, which started the hook; plug-in domains are not.</summary>
    public static bool IsHostSession { get; private set; }

    /// <summary>The game's program, whose file version is the game's: the one that started the hook. Plug-in domains get the host's.</summary>
    internal static string GameExecutable { get; private set; } = (string)AppDomain.CurrentDomain.GetData(nameof(GameExecutable)) ?? Environment.GetCommandLineArgs()[0];

    /// <summary>
    /// Starts the hook in this AppDomain. The game's side calls it once, before the first frame, with the game
    /// script thread the hook is to run on; from then on the game's scheduler ticks the hook through that thread.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static unsafe void Start(IntPtr scriptThread)
    {
        GameExecutable = Assembly.GetCallingAssembly().Location;
        IsHostSession = true;
        State = new GameContext();
        ScriptThreadTls = (IntPtr)(long)TlsHelper.ReadGsQword(0x58);
        StartComponents();
        TakeOverScriptThread((NativeHandle*)scriptThread);
    }

    /// <summary>Milliseconds since the system started: the game's millisecond clock.</summary>
    public static ulong GetTickCount() => StandInGame.TickCount;

    /// <summary>The hook's per-frame tick, made from the game's script thread once a frame.</summary>
    public static void Tick()
    {
        NativeFunctionRegistry.CleanUpArguments();
        UpdateConsole();
        UpdateChecker.Update(Rage.Game.FrameTime);
        TickPlugins();
    }
}
