// Stand-in for the game process that hosts the hook. The real game is not rebuilt: the host program
// (example/Host) plays its part, frame by frame. So far the stand-in is the game's clock: the
// millisecond tick count the hook reads, advanced by a fixed frame time at the end of each frame.
// Its state lives in unmanaged memory whose address is kept in the process environment, so every
// AppDomain of the process (the hook's and each plug-in's) sees the one game, as it would in the game.
using System;
using System.Globalization;
using System.Runtime.InteropServices;

public sealed unsafe class StandInGame
{
    private const string StateVariable = "STANDIN_GAME_STATE";

    [StructLayout(LayoutKind.Sequential)]
    private struct SharedState
    {
        public ulong TickCount;
        public uint FrameTime;
        public uint FrameCount;
    }

    private static SharedState* state;

    public StandInGame(uint frameTimeMs)
    {
        state = (SharedState*)Marshal.AllocHGlobal(sizeof(SharedState));
        *state = new SharedState { TickCount = 0, FrameTime = frameTimeMs };
        Environment.SetEnvironmentVariable(StateVariable, ((long)state).ToString(CultureInfo.InvariantCulture));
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

    /// <summary>Frames the game has finished.</summary>
    public static uint FrameCount => State->FrameCount;

    /// <summary>Ends the current frame: the clock moves on by one frame time.</summary>
    public void EndFrame()
    {
        state->TickCount += state->FrameTime;
        state->FrameCount++;
    }
}
