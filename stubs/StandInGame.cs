// Stand-in for the game process that hosts the hook. The real game is not rebuilt: the host program
// (example/Host) plays its part, frame by frame. The stand-in keeps the game's globals that the hook reads
// from memory (clock, frame count, time scale, pause flags, the script threads and the current one, the
// table of natives, the in-game helper, the mouse wheel, the display settings, zero-filled: fullscreen) in
// unmanaged memory whose address is kept in the process environment, so every
// AppDomain of the process (the hook's and each plug-in's) sees the one game, as it would in the game.
// The game's world and its natives' state (StandInGame.*.cs) live in the host AppDomain, where every native
// handler runs (see StandInNatives). The game's script scheduler runs each script thread once a frame
// through its vtable, as the game does; it fabricates no machine code of the real game.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>Globals of the game that the hook reads or writes in memory.</summary>
public enum GameGlobal
{
    GameTime,
    FrameCount,
    TimeScale,
    FrontendPaused,
    WorldPaused,
    Loading,
    PauseMenuOpen,
    ActiveThread,
    ScriptThreads,
    InGameHelper,
    HasMouseWheelDelta,
    MouseWheelDelta,
    DisplaySettings,
    PedPool,
    VehiclePool,
    PropPool,
    EntityHandles,
    ModelInfos,
    PedInfos,
    BlipPool,
    ModelEntries,
    RelationshipGroups,
    World,
    Weather,
    ScreenResolution,
    GameState,
}

public sealed unsafe partial class StandInGame
{
    private const string StateVariable = "STANDIN_GAME_STATE";
    private const int MaxScriptThreads = 64;

    [StructLayout(LayoutKind.Sequential)]
    private struct SharedState
    {
        public ulong TickCount;
        public uint FrameTime;
        public uint FrameCount;
        public uint GameTime;
        public float TimeScale;
        public byte FrontendPaused;
        public byte WorldPaused;
        public byte Loading;
        public byte PauseMenuOpen;
        public IntPtr ActiveThread;
        public ScriptThreadTable ScriptThreads;
        public IntPtr Natives;
        public IntPtr InGameHelper;
        public byte HasMouseWheelDelta;
        public short MouseWheelDelta;
        public fixed byte DisplaySettings[336];
        public IntPtr PedPool;
        public IntPtr VehiclePool;
        public IntPtr PropPool;
        public IntPtr EntityHandles;
        public IntPtr ModelInfos;
        public IntPtr PedInfos;
        public IntPtr BlipPool;
        public IntPtr ModelEntries;
        public IntPtr RelationshipGroups;
        public IntPtr World;
        public IntPtr Weather;
        public System.Drawing.Size ScreenResolution;
        public int GameState;
    }

    /// <summary>The game's table of script threads: a count and an array of thread pointers.</summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct ScriptThreadTable
    {
        public int Count;
        public long* Entries;
    }

    /// <summary>A script thread as the game lays it out: its vtable first.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 0x70)]
    private struct ScriptThread
    {
        [FieldOffset(0x00)] public IntPtr* VTable;
        [FieldOffset(0x08)] public int ThreadId;
        [FieldOffset(0x0C)] public uint ScriptHash;
        [FieldOffset(0x10)] public int State;
        [FieldOffset(0x30)] public fixed byte Name[64];
    }

    private const int ScriptThreadRunning = 1;
    private const int ScriptVTableSlots = 5;
    private const int ScriptUpdateSlot = 3;

    private static SharedState* state;
    private int nextThreadId = 1;

    /// <summary>The game in this process; set in the host AppDomain, where its world lives.</summary>
    public static StandInGame Current { get; private set; }

    public StandInGame(uint frameTimeMs)
    {
        state = (SharedState*)Marshal.AllocHGlobal(sizeof(SharedState));
        *state = new SharedState { FrameTime = frameTimeMs, TimeScale = 1f, ScreenResolution = new System.Drawing.Size(NativeWindow.ScreenWidth, NativeWindow.ScreenHeight) };
        state->ScriptThreads.Entries = (long*)Marshal.AllocHGlobal(MaxScriptThreads * sizeof(long));
        state->Natives = StandInNatives.CreateTable();
        Environment.SetEnvironmentVariable(StateVariable, ((long)state).ToString(CultureInfo.InvariantCulture));
        Current = this;
        CreateWorld();
        CreateWeather();
        StandInNatives.RegisterGameNatives(this);
    }

    private static SharedState* State
    {
        get
        {
            if (state == null)
            {
                string address = Environment.GetEnvironmentVariable(StateVariable)
                    ?? throw new InvalidOperationException("The game stand-in has not been started in this process.");
                state = (SharedState*)long.Parse(address, CultureInfo.InvariantCulture);
            }
            return state;
        }
    }

    /// <summary>Milliseconds since the game started, as the system's tick count would give them.</summary>
    public static ulong TickCount => State->TickCount;

    /// <summary>Where one of the game's globals lives in memory.</summary>
    public static IntPtr AddressOf(GameGlobal global) =>
        (IntPtr)State + (int)Marshal.OffsetOf(typeof(SharedState), global.ToString());

    internal static IntPtr NativeTable => State->Natives;

    /// <summary>
    /// Creates a script thread the game runs once a frame until it is terminated, running the named game script, or
    /// none (null), as the thread the hook runs on.
    /// </summary>
    public IntPtr CreateScriptThread(string name)
    {
        var thread = (ScriptThread*)Marshal.AllocHGlobal(sizeof(ScriptThread));
        *thread = new ScriptThread { ThreadId = nextThreadId++, State = ScriptThreadRunning };
        thread->ScriptHash = name == null ? 0 : StandInNatives.Joaat(name);
        byte[] bytes = Encoding.ASCII.GetBytes(name ?? "");
        for (int i = 0; i < bytes.Length && i < 63; i++)
            thread->Name[i] = bytes[i];
        thread->VTable = (IntPtr*)Marshal.AllocHGlobal(ScriptVTableSlots * sizeof(IntPtr));
        for (int i = 0; i < ScriptVTableSlots; i++)
            thread->VTable[i] = NativeModule.genericZeroFunc;
        int entry = state->ScriptThreads.Count < MaxScriptThreads ? state->ScriptThreads.Count++ : FreeScriptThreadEntry();
        state->ScriptThreads.Entries[entry] = (long)thread;
        return (IntPtr)thread;
    }

    /// <summary>The entry of a terminated script thread, taken for a new one when the table is full.</summary>
    private int FreeScriptThreadEntry()
    {
        for (int i = 0; i < state->ScriptThreads.Count; i++)
        {
            if (((ScriptThread*)state->ScriptThreads.Entries[i])->State != ScriptThreadRunning)
                return i;
        }
        throw new InvalidOperationException("The game runs " + MaxScriptThreads + " script threads at most.");
    }

    /// <summary>Ends a script thread: the scheduler no longer runs it.</summary>
    internal bool TerminateScriptThread(int threadId)
    {
        for (int i = 0; i < state->ScriptThreads.Count; i++)
        {
            var thread = (ScriptThread*)state->ScriptThreads.Entries[i];
            if (thread->ThreadId == threadId && thread->State == ScriptThreadRunning)
            {
                thread->State = 0;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The game's script scheduler, once a frame: runs each script thread's update through its vtable, with the
    /// thread as the current one.
    /// </summary>
    public void RunScripts()
    {
        for (int i = 0; i < state->ScriptThreads.Count; i++)
        {
            var thread = (ScriptThread*)state->ScriptThreads.Entries[i];
            if (thread->State != ScriptThreadRunning)
                continue;
            state->ActiveThread = (IntPtr)thread;
            ((delegate* unmanaged[Cdecl]<IntPtr, uint, int>)thread->VTable[ScriptUpdateSlot])((IntPtr)thread, 1000000);
            state->ActiveThread = IntPtr.Zero;
        }
    }

    /// <summary>Ends the frame: the clocks and the world move on by one frame time.</summary>
    public void EndFrame()
    {
        state->TickCount += state->FrameTime;
        state->FrameCount++;
        float elapsed = state->WorldPaused == 0 ? state->FrameTime * state->TimeScale : 0f;
        state->GameTime += (uint)elapsed;
        AdvanceClock(elapsed);
        UpdateTasks();
    }

    /// <summary>Seconds of game time in the last frame.</summary>
    internal float FrameSeconds => state->FrameTime * state->TimeScale / 1000f;

    internal uint FrameCount => state->FrameCount;

    internal uint GameTime => state->GameTime;

    internal float TimeScale
    {
        get => state->TimeScale;
        set => state->TimeScale = value;
    }

    internal bool WorldPaused
    {
        get => state->WorldPaused != 0;
        set => state->WorldPaused = (byte)(value ? 1 : 0);
    }
}
