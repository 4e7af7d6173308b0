using System.Runtime.InteropServices;

/// <summary>
/// The game's weather, where GameContext.Wctrl points: its weather types (see Rage.WeatherType) and the cycle of
/// types it goes through; the types it turns from and to, where those stand in the cycle, and how far the turn has
/// gone; the type a script holds it at, the type laid over it and a turn a script has asked for; and the sun, rain,
/// snow and water levels. A type index is -1 where none is set; a level override counts while it is not negative.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct WeatherState
{
    private RenderState2* types;
    public int WeatherTypeCount;
    private CycleEntry* cycle;
    public int CycleEntryCount;
    public int PreviousCycleIndex;
    public int NextCycleIndex;
    public int PreviousWeatherTypeIndex;
    public int NextWeatherTypeIndex;
    public int PersistentWeatherTypeIndex;
    public int OverriddenWeatherTypeIndex;

    /// <summary>The type a script has asked the weather to turn to; the game starts the turn on its next frame.</summary>
    public int FaintingNextWeatherIndex;
    public float TransitionDurationMs;
    public float TransitionElapsedTimeMs;
    public float TransitionPercent;

    /// <summary>How long the turns of the cycle take.</summary>
    public float CurrentTransitionDurationMs;

    /// <summary>How long the turn a script has asked for takes.</summary>
    public float PendingTransitionDurationMs;
    public float TimeUntilNextTransitionInSeconds;
    public float SunLevel;
    public float RainLevel;
    public float SnowLevel;
    public float RainLevelOverride;
    public float SnowLevelOverride;
    public float WaterLevel;

    public RenderState2* GetWeatherType(int index) => types + index;

    public CycleEntry* GetCycleEntry(int index) => cycle + index;

    /// <summary>One step of the weather cycle: the type the weather turns to.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CycleEntry
    {
        public int TypeIndex;
    }
}
