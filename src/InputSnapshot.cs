using System;
using System.Diagnostics;
using Rage.Native;

/// <summary>
/// The hook's view of the game's globals: where each lives in the game's memory. It holds addresses only, so
/// the host session can hand it to the plug-in sessions, which then read the same game.
/// </summary>
[Serializable]
internal unsafe partial class InputSnapshot
{
    private readonly IntPtr gameTime = StandInGame.AddressOf(GameGlobal.GameTime);
    private readonly IntPtr frameCount = StandInGame.AddressOf(GameGlobal.FrameCount);
    private readonly IntPtr timeScale = StandInGame.AddressOf(GameGlobal.TimeScale);
    private readonly IntPtr frontendPaused = StandInGame.AddressOf(GameGlobal.FrontendPaused);
    private readonly IntPtr worldPaused = StandInGame.AddressOf(GameGlobal.WorldPaused);
    private readonly IntPtr loading = StandInGame.AddressOf(GameGlobal.Loading);
    private readonly IntPtr pauseMenuOpen = StandInGame.AddressOf(GameGlobal.PauseMenuOpen);
    private readonly IntPtr activeThread = StandInGame.AddressOf(GameGlobal.ActiveThread);
    private readonly IntPtr scriptThreads = StandInGame.AddressOf(GameGlobal.ScriptThreads);
    private readonly IntPtr moduleBase = Process.GetCurrentProcess().MainModule.BaseAddress;

    /// <summary>The address of a native's handler, from the game's table of natives; zero if it has none.</summary>
    internal IntPtr GetNativeHandler(ulong hash) => StandInNatives.Find(hash);

    /// <summary>The slot of the game's currently running script thread.</summary>
    internal NativeHandle** ActiveThreadSlot => (NativeHandle**)activeThread;

    internal NativeScriptContext* ScriptTable => (NativeScriptContext*)scriptThreads;

    /// <summary>The base address of the game's module.</summary>
    internal IntPtr ModuleBase => moduleBase;

    internal uint* GameTimePointer => (uint*)gameTime;

    internal uint FrameCount => *(uint*)frameCount;

    internal float TimeScale
    {
        get => *(float*)timeScale;
        set => *(float*)timeScale = value;
    }

    internal bool IsDebugging => Debugger.IsAttached;

    internal bool IsFrontendPaused => *(byte*)frontendPaused != 0;

    internal bool IsWorldPaused => *(byte*)worldPaused != 0;

    internal bool IsLoading => *(byte*)loading != 0;

    internal bool IsPauseMenuOpen => *(byte*)pauseMenuOpen != 0;

    /// <summary>The game's hash of a name, from the game's own hash function.</summary>
    internal uint GetHashKey(string text) => (uint)NativeFunctionRegistry.InvokeByHash(0xD24D37CC275948CC, typeof(uint), text);
}
