/*
 * Exposes the engine's weather state through a pointer fetched fresh on each access from
 * GameEngine.GetInstance<GameContext>().Wctrl, and wraps each per-type record in a WeatherType.
 * The static constructor builds three lookup tables once: index to name, index to name hash, and
 * hash back to index. When the pointer is null, most getters return a default (zero,
 * TimeSpan.Zero, HighPressure or an empty array) and setters return silently, while GetWeatherType
 * throws instead. Setters taking a WeatherTypeIndex first validate it through
 * WeatherController_AssertWeatherTypeIndex, and the progress setters keep TransitionPercent in
 * step with elapsed time and duration.
 */
using System;
using System.Collections.Generic;

namespace Rage
{
    /// <summary>
    /// Holds no pointer of its own; the only per-instance state is the cached WeatherTypes array,
    /// so each instance builds and keeps its own cache.
    /// </summary>
    public sealed unsafe class WeatherController
    {
        /// <summary>
        /// Index-to-name table; the static constructor hashes these names with Game.GetHashKey to
        /// fill the next two tables, so an entry added here reaches both.
        /// </summary>
        private static Dictionary<WeatherTypeIndex, string> supported_weather;
        private static Dictionary<WeatherTypeIndex, uint> supported_weather_hashed;
        private static Dictionary<uint, WeatherTypeIndex> supported_weather_hashed_to_index;
        /// <summary>
        /// One shared zero-length array, allocated once in the static constructor.
        /// </summary>
        private static WeatherCycleEntry[] empty_cycle;

        /// <summary>
        /// Filled by the first WeatherTypes read that finds a positive count and then returned
        /// as-is; it is never cleared, so later changes to WeatherTypeCount do not show up in it.
        /// </summary>
        private WeatherType[] cached_types;

        static WeatherController()
        {
            // Several names sit under more than one index (SMOG, CLEAR, CLOUDS and others), so the
            // hashed table below holds duplicate values and the reverse table needs a guard.
            supported_weather = new Dictionary<WeatherTypeIndex, string>
            {
                { WeatherTypeIndex.HighPressure, "HIGHPRESSURE" },
                { WeatherTypeIndex.Sunny, "CLEAR" },
                { WeatherTypeIndex.Misty, "CLEARING" },
                { WeatherTypeIndex.Fog, "FOGGY" },
                { WeatherTypeIndex.Clouds, "CLOUDS" },
                { WeatherTypeIndex.Overcast, "OVERCAST" },
                { WeatherTypeIndex.OvercastDark, "OVERCASTDARK" },
                { WeatherTypeIndex.Drizzle, "RAIN" },
                { WeatherTypeIndex.Rain, "THUNDER" },
                { WeatherTypeIndex.Thunder, "SMOG" },
                { WeatherTypeIndex.ThunderStorm, "FOGGYWEATHER" },
                { WeatherTypeIndex.Hurricane, "XMAS" },
                { WeatherTypeIndex.Shower, "HALLOWEEN" },
                { WeatherTypeIndex.Hail, "NEUTRAL" },
                { WeatherTypeIndex.Sleet, "OUTBREAK" },
                { WeatherTypeIndex.SnowClearing, "EXTRASUNNY" },
                { WeatherTypeIndex.SnowLight, "SMOG" },
                { WeatherTypeIndex.Snow, "CLEAR" },
                { WeatherTypeIndex.Blizzard, "CLOUDS" },
                { WeatherTypeIndex.GroundBlizzard, "CLEARING" },
                { WeatherTypeIndex.Whiteout, "OVERCAST" },
                { WeatherTypeIndex.SandStorm, "OVERCASTDARK" }
            };

            // Keys come from another dictionary's keys, so they are unique and Add cannot throw
            // here.
            supported_weather_hashed = new Dictionary<WeatherTypeIndex, uint>();

            foreach (KeyValuePair<WeatherTypeIndex, string> kv in supported_weather)
            {
                supported_weather_hashed.Add(kv.Key, Game.GetHashKey(kv.Value));
            }

            supported_weather_hashed_to_index = new Dictionary<uint, WeatherTypeIndex>();

            foreach (KeyValuePair<WeatherTypeIndex, string> kv in supported_weather)
            {
                // A name under several keys maps back to the first of them.
                uint hash = supported_weather_hashed[kv.Key];
                // Without this check, Add would throw ArgumentException on the second occurrence
                // of a repeated name, the static constructor would fail, and every later use of
                // the type would raise TypeInitializationException.
                if (!supported_weather_hashed_to_index.ContainsKey(hash))
                    supported_weather_hashed_to_index.Add(hash, kv.Key);
            }

            empty_cycle = new WeatherCycleEntry[0];
        }

        /// <summary>
        /// Internal, so instances are only created inside this assembly.
        /// </summary>
        internal WeatherController()
        {
        }

        /// <summary>
        /// Read live on each call rather than from cached_types, so it can differ from
        /// WeatherTypes.Length once the cache exists.
        /// </summary>
        public int WeatherTypeCount
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return 0;
                }

                return wctrl->WeatherTypeCount;
            }
        }

        public WeatherType[] WeatherTypes
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return Array.Empty<WeatherType>();
                }

                if (cached_types == null)
                {
                    int count = wctrl->WeatherTypeCount;
                    // A null pointer or a non-positive count returns an empty array without
                    // touching the cache, so the next call tries to build it again.
                    if (count <= 0)
                    {
                        return Array.Empty<WeatherType>();
                    }

                    WeatherType[] types = new WeatherType[count];
                    for (int i = 0; i < count; i++)
                    {
                        // Each element comes through GetWeatherType(int), so the loop reuses its
                        // bounds check and its EntityPool lookup.
                        types[i] = GetWeatherType(i);
                    }

                    cached_types = types;
                }

                return cached_types;
            }
        }

        public WeatherType GetWeatherType(WeatherTypeIndex index)
        {
            return GetWeatherType((int)index);
        }

        /// <summary>
        /// Unlike the properties, a missing state pointer throws InvalidOperationException here,
        /// and an index outside 0 to WeatherTypeCount-1 throws ArgumentOutOfRangeException; with 15
        /// types, index 15 fails.
        /// </summary>
        public WeatherType GetWeatherType(int index)
        {
            WeatherState* wctrl = WeatherController_GetWctrl();
            if (wctrl == null)
            {
                throw new InvalidOperationException();
            }

            if (index < 0 || index >= wctrl->WeatherTypeCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            RenderState2* type = wctrl->GetWeatherType(index);
            // Hands both the index and the raw record pointer to EntityPool.GetWeatherType, which
            // produces the wrapper; a WeatherType registers itself with EntityPool when
            // constructed.
            return EntityPool.GetWeatherType(index, type);
        }

        /// <summary>
        /// The getter reads the stored type index, but the setter does not write one: it finds the
        /// first cycle entry whose TypeIndex equals the value and stores that entry's position in
        /// PreviousCycleIndex.
        /// </summary>
        public WeatherTypeIndex PreviousType
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    // A missing pointer reports HighPressure, whereas an out-of-range stored index
                    // reports None through GetWeatherTypeSafe.
                    return WeatherTypeIndex.HighPressure;
                }

                return GetWeatherTypeSafe(wctrl->PreviousWeatherTypeIndex);
            }

            set
            {
                WeatherController_AssertWeatherTypeIndex(value, nameof(value));

                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return;
                }

                int selectedIndex = -1;
                int size = wctrl->CycleEntryCount;
                for (int i = 0; i < size; i++)
                {
                    var entry = wctrl->GetCycleEntry(i);
                    if (entry->TypeIndex == (int)value)
                    {
                        selectedIndex = i;
                        break;
                    }
                }

                // If no cycle entry carries the requested type, or CycleEntryCount is zero,
                // nothing is written and no error is raised; entries [Sunny, Rain] with value Fog
                // leave PreviousCycleIndex as it was.
                if (selectedIndex > -1)
                {
                    wctrl->PreviousCycleIndex = selectedIndex;
                }
            }
        }

        /// <summary>
        /// Mirrors PreviousType: the setter writes the matching cycle position into NextCycleIndex
        /// rather than a type index, and does nothing when no entry matches.
        /// </summary>
        public WeatherTypeIndex NextType
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return WeatherTypeIndex.HighPressure;
                }

                return GetWeatherTypeSafe(wctrl->NextWeatherTypeIndex);
            }

            set
            {
                WeatherController_AssertWeatherTypeIndex(value, nameof(value));

                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return;
                }

                int selectedIndex = -1;
                int size = wctrl->CycleEntryCount;
                for (int i = 0; i < size; i++)
                {
                    var entry = wctrl->GetCycleEntry(i);
                    if (entry->TypeIndex == (int)value)
                    {
                        selectedIndex = i;
                        break;
                    }
                }

                if (selectedIndex > -1)
                {
                    wctrl->NextCycleIndex = selectedIndex;
                }
            }
        }
        
        /// <summary>
        /// Picks the side of the transition that dominates: a TransitionProgress of 0.49 gives
        /// PreviousType, and exactly 0.5 or above gives NextType. Each branch fetches the state
        /// pointer again.
        /// </summary>
        public WeatherTypeIndex ProminentType
        {
            get
            {
                if (TransitionProgress >= 0.50f)
                {
                    return NextType;
                }

                return PreviousType;
            }
        }

        /// <summary>
        /// Unlike Previous and Next, the setter writes the type index itself, so any value passing
        /// the enum check is stored, None included.
        /// </summary>
        public WeatherTypeIndex PersistentType
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return WeatherTypeIndex.HighPressure;
                }

                return GetWeatherTypeSafe(wctrl->PersistentWeatherTypeIndex);
            }

            set
            {
                WeatherController_AssertWeatherTypeIndex(value, nameof(value));

                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return;
                }

                wctrl->PersistentWeatherTypeIndex = (int)value;
            }
        }
        
        /// <summary>
        /// Same direct write as PersistentType, into OverriddenWeatherTypeIndex.
        /// </summary>
        public WeatherTypeIndex OverridingType
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return WeatherTypeIndex.HighPressure;
                }

                return GetWeatherTypeSafe(wctrl->OverriddenWeatherTypeIndex);
            }
            
            set
            {
                WeatherController_AssertWeatherTypeIndex(value, nameof(value));

                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return;
                }

                wctrl->OverriddenWeatherTypeIndex = (int)value;
            }
        }
        
        /// <summary>
        /// Backed by a float in seconds, so the setter narrows TimeSpan.TotalSeconds to float.
        /// </summary>
        public TimeSpan TimeTillNextTransition
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return TimeSpan.Zero;
                }

                return TimeSpan.FromSeconds(wctrl->TimeUntilNextTransitionInSeconds);
            }
            
            set
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return;
                }

                wctrl->TimeUntilNextTransitionInSeconds = (float)value.TotalSeconds;
            }
        }

        /// <summary>
        /// Adds what is left of the running transition to the wait before the next one: duration
        /// 10000 ms and elapsed 4000 ms leave 6000 ms, or 6 s, and a
        /// TimeUntilNextTransitionInSeconds of 30 gives 36 s.
        /// </summary>
        public TimeSpan ActualTimeTillNextTransition
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return TimeSpan.Zero;
                }

                float remaining = wctrl->TransitionDurationMs - wctrl->TransitionElapsedTimeMs;
                // An elapsed time past the duration would make this negative, so it is clamped to
                // zero before conversion.
                if (remaining < 0)
                {
                    remaining = 0.0f;
                }
                
                // Milliseconds become seconds here, matching the unit of
                // TimeUntilNextTransitionInSeconds.
                remaining /= 1000.0f;
                remaining += wctrl->TimeUntilNextTransitionInSeconds;
                return TimeSpan.FromSeconds(remaining);
            }
        }
        
        /// <summary>
        /// Setting the duration does not recompute TransitionPercent; only the
        /// TransitionElapsedTime setter does that.
        /// </summary>
        public TimeSpan TransitionDuration
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return TimeSpan.Zero;
                }

                return TimeSpan.FromMilliseconds(wctrl->TransitionDurationMs);
            }
            
            set
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return;
                }

                wctrl->TransitionDurationMs = (float)value.TotalMilliseconds;
            }
        }

        public TimeSpan TransitionElapsedTime
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return TimeSpan.Zero;
                }

                return TimeSpan.FromMilliseconds(wctrl->TransitionElapsedTimeMs);
            }
            
            set
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return;
                }

                // Elapsed is written first, then TransitionPercent is recomputed from it and the
                // current duration; 3000 ms of 12000 ms gives 0.25. A zero duration makes the
                // float division yield infinity or NaN rather than throwing.
                wctrl->TransitionElapsedTimeMs = (float)value.TotalMilliseconds;
                wctrl->TransitionPercent = wctrl->TransitionElapsedTimeMs / wctrl->TransitionDurationMs;
            }
        }

        /// <summary>
        /// The getter returns the stored percent directly; it is not derived from elapsed and
        /// duration at read time.
        /// </summary>
        public float TransitionProgress
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return 0.0f;
                }

                return wctrl->TransitionPercent;
            }
            
            set
            {
                if (WeatherController_GetWctrl() == null)
                {
                    return;
                }

                // Converts progress into an elapsed time instead of writing TransitionPercent, so
                // the TransitionElapsedTime setter does both writes; 0.5 with an 8000 ms duration
                // sets elapsed to 4000 ms and percent to 0.5. Values outside 0 to 1 are not
                // clamped.
                TransitionElapsedTime = TimeSpan.FromMilliseconds(TransitionDuration.TotalMilliseconds * value);
            }
        }

        /// <summary>
        /// The level properties are plain pass-throughs: no range check, and a write made with no
        /// state pointer is dropped.
        /// </summary>
        public float SunLevel
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return 0.0f;
                }

                return wctrl->SunLevel;
            }
            
            set
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return;
                }

                wctrl->SunLevel = value;
            }
        }

        public float RainLevel
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return 0.0f;
                }

                return wctrl->RainLevel;
            }
            
            set
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return;
                }

                wctrl->RainLevel = value;
            }
        }

        public float SnowLevel
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return 0.0f;
                }

                return wctrl->SnowLevel;
            }
            
            set
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return;
                }

                wctrl->SnowLevel = value;
            }
        }

        /// <summary>
        /// Written independently of RainLevel; nothing in this class ties the override to the
        /// level.
        /// </summary>
        public float RainLevelOverride
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return 0.0f;
                }

                return wctrl->RainLevelOverride;
            }
            
            set
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return;
                }

                wctrl->RainLevelOverride = value;
            }
        }

        public float SnowLevelOverride
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return 0.0f;
                }

                return wctrl->SnowLevelOverride;
            }
            
            set
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return;
                }

                wctrl->SnowLevelOverride = value;
            }
        }

        public float WaterLevel
        {
            get
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return 0.0f;
                }

                return wctrl->WaterLevel;
            }
            
            set
            {
                WeatherState* wctrl = WeatherController_GetWctrl();
                if (wctrl == null)
                {
                    return;
                }

                wctrl->WaterLevel = value;
            }
        }

        /// <summary>
        /// Passes the three coordinates to NativeFunctions.ComputeFloatFromFloats and returns its
        /// result unchanged, without using the state pointer.
        /// </summary>
        public float GetTemperature(Vector3 position)
        {
            return NativeFunctions.ComputeFloatFromFloats(position.X, position.Y, position.Z);
        }
        
        /// <summary>
        /// The positional overload forwards the coordinates to NativeFunctions.SetGlobalVector,
        /// while the parameterless one calls NativeFunctions.ClearAll; neither uses the state
        /// pointer.
        /// </summary>
        public void ForceLightningStrike(Vector3 position)
        {
            NativeFunctions.SetGlobalVector(position.X, position.Y, position.Z);
        }

        public void ForceLightningStrike()
        {
            NativeFunctions.ClearAll();
        }

        /// <summary>
        /// A zero duration sends the call down the immediate branch of the overload below.
        /// </summary>
        public void SwitchAndPersist(WeatherTypeIndex type)
        {
            SwitchAndPersist(type, 0.0f);
        }

        public void SwitchAndPersist(WeatherTypeIndex type, float transitionDuration)
        {
            WeatherController_AssertWeatherTypeIndex(type, nameof(type));

            WeatherState* wctrl = WeatherController_GetWctrl();
            if (wctrl == null)
            {
                return;
            }

            int index = (int)type;
            // Zero or negative durations switch at once by writing the same index into the
            // previous, next and persistent slots, so both ends of the transition name the
            // requested type.
            if (transitionDuration <= 0.0f)
            {
                wctrl->PreviousWeatherTypeIndex = index;
                wctrl->NextWeatherTypeIndex = index;
                wctrl->PersistentWeatherTypeIndex = index;
                return;
            }
            
            // Otherwise seconds become milliseconds (2.5 s becomes 2500 ms), written to both the
            // current and pending duration fields along with FaintingNextWeatherIndex; this branch
            // leaves the previous, next and persistent indices untouched.
            float transitionDurationMs = transitionDuration * 1000.0f;
            wctrl->CurrentTransitionDurationMs = transitionDurationMs;
            wctrl->PendingTransitionDurationMs = transitionDurationMs;
            wctrl->FaintingNextWeatherIndex = index;
        }

        /// <summary>
        /// Converts a raw stored index to the enum, returning None for negatives, for a missing
        /// pointer, and for values at or above WeatherTypeCount; -1, or index 20 with 15 types,
        /// both give None.
        /// </summary>
        private WeatherTypeIndex GetWeatherTypeSafe(int index)
        {
            if (index < 0)
            {
                return WeatherTypeIndex.None;
            }

            WeatherState* wctrl = WeatherController_GetWctrl();
            if (wctrl == null)
            {
                return WeatherTypeIndex.None;
            }

            if (index >= wctrl->WeatherTypeCount)
            {
                return WeatherTypeIndex.None;
            }

            return (WeatherTypeIndex)index;
        }

        /// <summary>
        /// Reverse lookup through the table built in the static constructor; an unknown hash gives
        /// None rather than throwing.
        /// </summary>
        private static WeatherTypeIndex WeatherController_GetWeatherAlias(uint weatherHash)
        {
            if (!supported_weather_hashed_to_index.TryGetValue(weatherHash, out WeatherTypeIndex index))
            {
                index = WeatherTypeIndex.None;
            }

            return index;
        }

        /// <summary>
        /// No caching: each call asks GameEngine for the current GameContext, so callers see the
        /// pointer as it is at that moment.
        /// </summary>
        private WeatherState* WeatherController_GetWctrl()
        {
            return GameEngine.GetInstance<GameContext>().Wctrl;
        }

        /// <summary>
        /// Lets None and any named enum member through, and throws ArgumentOutOfRangeException for
        /// anything else, such as an integer cast with no matching member. WeatherTypeCount is not
        /// checked, so a named index can still exceed the live count.
        /// </summary>
        private static void WeatherController_AssertWeatherTypeIndex(WeatherTypeIndex index, string paramName)
        {
            if (index == WeatherTypeIndex.None)
            {
                return;
            }

            if (Enum.IsDefined(typeof(WeatherTypeIndex), index))
            {
                return;
            }

            throw new ArgumentOutOfRangeException(paramName, (object)index, $"The WeatherTypeIndex is outside the bounds of the enum declaration");
        }

        /// <summary>
        /// Both setters enforce their rules, so a constructed entry never holds an undefined type
        /// or a zero multiplier; default(WeatherCycleEntry) bypasses the setters and holds zeros.
        /// </summary>
        public struct WeatherCycleEntry
        {
            private WeatherTypeIndex type;
            private byte durationMultiplier;

            public WeatherCycleEntry(WeatherTypeIndex type, byte durationMultiplier)
            {
                // A struct constructor must assign every field before it may call property
                // setters, so the fields are zeroed first and then overwritten through the
                // validating setters.
                this.type = WeatherTypeIndex.None;
                this.durationMultiplier = 0;

                Type = type;
                DurationMultiplier = durationMultiplier;
            }

            public WeatherTypeIndex Type
            {
                get => type;
                set
                {
                    WeatherController_AssertWeatherTypeIndex(value, nameof(value));
                    type = value;
                }
            }

            public byte DurationMultiplier
            {
                get => durationMultiplier;
                set
                {
                    // Byte cannot be negative, so only zero fails this check; 1 through 255 are
                    // accepted.
                    if (value < 01)
                    {
                        throw new ArgumentOutOfRangeException(nameof(value), "value must not be 0");
                    }

                    durationMultiplier = value;
                }
            }
        }
    }

    /// <summary>
    /// Thin wrapper around one per-type record: each property reads or writes through ptr at once,
    /// with no copy held, and the record's field names (PosX, ScaleZ and so on) carry the weather
    /// values.
    /// </summary>
    public unsafe class WeatherType
    {
        private int index;
        private RenderState2* ptr;

        internal WeatherType(int index, RenderState2* ptr)
        {
            this.index = index;
            this.ptr = ptr;

            // Each new wrapper is registered with EntityPool as soon as it is built.
            EntityPool.Add(this);
        }

        public WeatherTypeIndex Index => (WeatherTypeIndex)index;

        public float Sun
        {
            get => ptr->PosX;
            set => ptr->PosX = value;
        }

        /// <summary>
        /// Minimum is packed into X and maximum into Y. The setter throws ArgumentException when
        /// max is below min and accepts equal values; (2, 5) is stored, while (5, 2) throws and
        /// leaves both fields unchanged.
        /// </summary>
        public Vector2 Wind
        {
            get => new Vector2(ptr->PosY, ptr->PosZ);
            set
            {
                var min = value.X;
                var max = value.Y;
                if (max < min)
                {
                    throw new ArgumentException("Min wind must be lower than Max wind", nameof(value));
                }
                
                ptr->PosY = min;
                ptr->PosZ = max;
            }
        }

        /// <summary>
        /// Read-only here, unlike the neighbouring properties.
        /// </summary>
        public float WindHeading => ptr->ScaleX;
        
        public float Rain
        {
            get => ptr->ScaleZ;
            set => ptr->ScaleZ = value;
        }

        public float Snow
        {
            get => ptr->RotationX;
            set => ptr->RotationX = value;
        }
        
        /// <summary>
        /// Internal, so only this assembly can read or change fog density.
        /// </summary>
        internal float FogDensity
        {
            get => ptr->RotationY;
            set => ptr->RotationY = value;
        }
        
        public bool HasThunder
        {
            get => ptr->IsVisible;
            set => ptr->IsVisible = value;
        }

        public bool IsNice
        {
            get => ptr->IsSelected;
            set => ptr->IsSelected = value;
        }
    }
}
