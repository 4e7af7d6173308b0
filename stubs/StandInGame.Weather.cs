// Stand-in for the game's weather: its 22 weather types and a cycle of them that it goes through, holding each step
// for two minutes of game time and turning to the next over 15 seconds; the turn a script asks for, which then
// holds the weather at its type; the type a script lays over it; the rain and snow levels the types give, or the
// overrides scripts set; the temperature these give, and where lightning struck. It lives in unmanaged memory from
// the game's start, where the hook reads and writes it (GameGlobal.Weather), laid out as WeatherBlock; a type is a
// 480-byte record, +0x00 the hash of its name, +0x08 sun, +0x0C/+0x10 least and most wind, +0x1C rain, +0x20 snow,
// +0x24 fog, +0x48 thunder, +0x4A fine weather; a step of the cycle is a type index.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public sealed unsafe partial class StandInGame
{
    private const int WeatherTypeSize = 480, CycleStepSeconds = 120;
    private const float WeatherTurnMs = 15000f;

    /// <summary>The game's weather; a type index is -1 where none is set, a level override counts from 0 up.</summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct WeatherBlock
    {
        public byte* Types;
        public int TypeCount;
        public int* Cycle;
        public int CycleCount;
        public int PreviousStep, NextStep;
        public int PreviousType, NextType, PersistentType, OverriddenType, RequestedType;
        public float TurnMs, TurnElapsedMs, TurnPercent, CycleTurnMs, RequestedTurnMs, SecondsToNextTurn;
        public float Sun, Rain, Snow, RainOverride, SnowOverride, Water;
    }

    /// <summary>The weather types, in the order of their indices.</summary>
    private static readonly (string Name, float Sun, float Wind, float Rain, float Snow, float Fog, bool Thunder)[] weatherTypes =
    {
        ("HIGHPRESSURE", 1f, 1f, 0f, 0f, 0f, false),
        ("SUNNY", 1f, 2f, 0f, 0f, 0f, false),
        ("MISTY", 0.6f, 1f, 0f, 0f, 0.4f, false),
        ("FOG", 0.2f, 1f, 0f, 0f, 1f, false),
        ("CLOUDS", 0.6f, 3f, 0f, 0f, 0f, false),
        ("OVERCAST", 0.3f, 4f, 0f, 0f, 0.1f, false),
        ("OVERCASTDARK", 0.1f, 5f, 0f, 0f, 0.2f, false),
        ("DRIZZLE", 0.2f, 4f, 0.3f, 0f, 0.2f, false),
        ("RAIN", 0.1f, 6f, 0.7f, 0f, 0.3f, false),
        ("THUNDER", 0.1f, 7f, 0.5f, 0f, 0.2f, true),
        ("THUNDERSTORM", 0f, 8f, 1f, 0f, 0.3f, true),
        ("HURRICANE", 0f, 12f, 1f, 0f, 0.5f, true),
        ("SHOWER", 0.4f, 4f, 0.6f, 0f, 0.1f, false),
        ("HAIL", 0.1f, 6f, 0.5f, 0.2f, 0.2f, true),
        ("SLEET", 0.1f, 5f, 0.4f, 0.4f, 0.3f, false),
        ("SNOWCLEARING", 0.5f, 2f, 0f, 0.2f, 0.1f, false),
        ("SNOWLIGHT", 0.3f, 3f, 0f, 0.4f, 0.2f, false),
        ("SNOW", 0.1f, 4f, 0f, 0.7f, 0.3f, false),
        ("BLIZZARD", 0f, 9f, 0f, 1f, 0.6f, false),
        ("GROUNDBLIZZARD", 0.3f, 9f, 0f, 0.8f, 0.4f, false),
        ("WHITEOUT", 0f, 10f, 0f, 1f, 1f, false),
        ("SANDSTORM", 0.2f, 12f, 0f, 0f, 0.8f, false),
    };

    /// <summary>The cycle: sunny, clouds, overcast, drizzle, rain, overcast, clouds, high pressure.</summary>
    private static readonly int[] weatherCycle = { 1, 4, 5, 7, 8, 5, 4, 0 };

    private WeatherBlock* weatherBlock;
    private int seenPreviousStep, seenNextStep;

    /// <summary>The weather now and the one the game is turning to: the hashes of their names, 0 for none.</summary>
    public uint Weather => WeatherHash(weatherBlock->PreviousType);

    public uint NextWeather => WeatherHash(weatherBlock->NextType);

    private void CreateWeather()
    {
        var weather = (WeatherBlock*)Zeroed(sizeof(WeatherBlock));
        weather->TypeCount = weatherTypes.Length;
        weather->Types = Zeroed(weatherTypes.Length * WeatherTypeSize);
        for (int i = 0; i < weatherTypes.Length; i++)
        {
            var t = weatherTypes[i];
            byte* type = weather->Types + i * WeatherTypeSize;
            *(uint*)type = StandInNatives.Joaat(t.Name);
            *(float*)(type + 0x08) = t.Sun;
            *(float*)(type + 0x0C) = t.Wind / 2f;
            *(float*)(type + 0x10) = t.Wind;
            *(float*)(type + 0x1C) = t.Rain;
            *(float*)(type + 0x20) = t.Snow;
            *(float*)(type + 0x24) = t.Fog;
            type[0x48] = (byte)(t.Thunder ? 1 : 0);
            type[0x4A] = (byte)(t.Rain == 0f && t.Snow == 0f && !t.Thunder ? 1 : 0);
        }
        weather->CycleCount = weatherCycle.Length;
        weather->Cycle = (int*)Zeroed(weatherCycle.Length * sizeof(int));
        for (int i = 0; i < weatherCycle.Length; i++)
            weather->Cycle[i] = weatherCycle[i];
        weather->PreviousType = weather->NextType = weatherCycle[0];
        weather->PersistentType = weather->OverriddenType = weather->RequestedType = -1;
        weather->TurnMs = weather->TurnElapsedMs = weather->CycleTurnMs = weather->RequestedTurnMs = WeatherTurnMs;
        weather->TurnPercent = 1f;
        weather->SecondsToNextTurn = CycleStepSeconds;
        weather->Sun = 1f;
        weather->RainOverride = weather->SnowOverride = -1f;
        weatherBlock = weather;
        state->Weather = (IntPtr)weather;
    }

    /// <summary>
    /// One frame of the weather: a turn a script asked for starts, the cycle moves on while nothing holds the
    /// weather, a step of the cycle set anew gives its type, the turn goes on, and the rain and snow follow.
    /// </summary>
    private void AdvanceWeather(float gameMilliseconds)
    {
        WeatherBlock* weather = weatherBlock;
        if (weather->RequestedType >= 0)
        {
            if (weather->TurnPercent >= 0.5f)
                weather->PreviousType = weather->NextType;
            weather->NextType = weather->PersistentType = weather->RequestedType;
            weather->RequestedType = -1;
            StartWeatherTurn(weather, weather->RequestedTurnMs);
        }
        if (weather->PersistentType < 0 && weather->TurnElapsedMs >= weather->TurnMs
            && (weather->SecondsToNextTurn -= gameMilliseconds / 1000f) <= 0f)
        {
            weather->PreviousStep = weather->NextStep;
            weather->NextStep = (weather->NextStep + 1) % weather->CycleCount;
            weather->SecondsToNextTurn = CycleStepSeconds;
            StartWeatherTurn(weather, weather->CycleTurnMs);
        }
        if (weather->PreviousStep != seenPreviousStep && (uint)weather->PreviousStep < (uint)weather->CycleCount)
            weather->PreviousType = weather->Cycle[weather->PreviousStep];
        if (weather->NextStep != seenNextStep && (uint)weather->NextStep < (uint)weather->CycleCount)
            weather->NextType = weather->Cycle[weather->NextStep];
        seenPreviousStep = weather->PreviousStep;
        seenNextStep = weather->NextStep;
        weather->TurnElapsedMs = Math.Min(weather->TurnElapsedMs + gameMilliseconds, weather->TurnMs);
        weather->TurnPercent = weather->TurnMs > 0f ? weather->TurnElapsedMs / weather->TurnMs : 1f;
        weather->Rain = weather->RainOverride >= 0f ? weather->RainOverride : WeatherLevel(weather, 0x1C);
        weather->Snow = weather->SnowOverride >= 0f ? weather->SnowOverride : WeatherLevel(weather, 0x20);
    }

    private static void StartWeatherTurn(WeatherBlock* weather, float milliseconds)
    {
        weather->TurnMs = milliseconds;
        weather->TurnElapsedMs = 0f;
    }

    /// <summary>A level the types give: the overriding type's, or the way the turn has gone from one type to the next.</summary>
    private static float WeatherLevel(WeatherBlock* weather, int offset)
    {
        if (weather->OverriddenType >= 0)
            return TypeLevel(weather, weather->OverriddenType, offset);
        float from = TypeLevel(weather, weather->PreviousType, offset);
        return from + (TypeLevel(weather, weather->NextType, offset) - from) * weather->TurnPercent;
    }

    private static float TypeLevel(WeatherBlock* weather, int type, int offset) =>
        (uint)type < (uint)weather->TypeCount ? *(float*)(weather->Types + type * WeatherTypeSize + offset) : 0f;

    private uint WeatherHash(int type) =>
        (uint)type < (uint)weatherBlock->TypeCount ? *(uint*)(weatherBlock->Types + type * WeatherTypeSize) : 0;

    private int WeatherIndex(uint hash)
    {
        for (int i = 0; i < weatherBlock->TypeCount; i++)
        {
            if (WeatherHash(i) == hash)
                return i;
        }
        return -1;
    }

    /// <summary>Sets the types the weather turns from and to, off the cycle: it takes up the cycle again from its start.</summary>
    private void SetWeatherTypes(int previous, int next)
    {
        WeatherBlock* weather = weatherBlock;
        weather->PreviousType = previous;
        weather->NextType = next;
        weather->PreviousStep = weather->NextStep = seenPreviousStep = seenNextStep = -1;
    }

    [Native(0x578C752848ECFA0C)]
    private void SetCurrWeatherState(NativeCall call)
    {
        SetWeatherTypes(WeatherIndex(call.UInt(0)), WeatherIndex(call.UInt(1)));
        weatherBlock->TurnPercent = call.Float(2);
        weatherBlock->TurnElapsedMs = call.Float(2) * weatherBlock->TurnMs;
    }

    [Native(0x29B487C359E19889)]
    private void SetWeatherTypeNow(NativeCall call)
    {
        int type = WeatherIndex(StandInNatives.Joaat(call.String(0)));
        SetWeatherTypes(type, type);
    }

    /// <summary>Where lightning struck, each time a script forced it: a given place, or the player's.</summary>
    public readonly List<(float X, float Y, float Z)> LightningStrikes = new List<(float X, float Y, float Z)>();

    [Native(0x67943537D179597C)]
    private void ForceLightningStrikeAt(NativeCall call) => LightningStrikes.Add((call.Float(0), call.Float(1), call.Float(2)));

    [Native(0xF6062E089251C898)]
    private void ForceLightningStrike(NativeCall call) => LightningStrikes.Add((playerPed.Position.X, playerPed.Position.Y, playerPed.Position.Z));

    /// <summary>
    /// The temperature at a place, in degrees Celsius: 20 in the sun of the weather now at noon at sea level, 10 less
    /// at midnight, colder under a clouded sky, in rain and snow, and 6.5 less each 1000 units up.
    /// </summary>
    [Native(0xB98B78C3768AF6E0)]
    private void GetTemperature(NativeCall call)
    {
        WeatherBlock* weather = weatherBlock;
        float day = (float)(1 - Math.Cos(TimeOfDay * 2 * Math.PI / 86400)) / 2f;
        float sky = 10f * WeatherLevel(weather, 0x08) - 10f - 5f * weather->Rain - 20f * weather->Snow;
        call.Return(10f + 10f * day + sky - 0.0065f * call.Float(2));
    }

    [Native(0x564B884A05EC45A3)]
    private void GetPrevWeatherTypeHashName(NativeCall call) => call.Return(Weather);

    [Native(0x711327CF41EC2561)]
    private void GetNextWeatherTypeHashName(NativeCall call) => call.Return(NextWeather);
}
