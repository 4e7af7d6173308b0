/*
 * Gives plugins static game helpers that pass calls on to the engine. Input and clock properties
 * forward to Input and Game, raw native calls go through NativeFunctionRegistry by name or hash,
 * and entity helpers pass uint handles to NativeFunctions. Many helpers build on others: offset
 * positions use GetEntityPosition and GetEntityOrientation, and spawning uses Exists and
 * SetEntityPersistent. The only shared state is the static table that maps weapons to asset names.
 * TeleportEntity and LoadAndWaitForCollision yield the current GameFiber, so they block across
 * frames, while the pool scanners turn engine slot arrays into handle arrays.
 */
using Rage.Native;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Rage
{
    /// <summary>
    /// Used to temporarily expose functions that will be later remapped into real API calls.
    /// This class will be deleted once the full API is available.
    /// </summary>
    [Obsolete("You should update your plugin to use the actual API as each method becomes available. This class will be deleted in a future update.", false)]
    public static class TempApi
    {
        /// <summary/>
        public static int BuildNumber { get { return Game.BuildNumber; } }

        /// <summary/>
        public static bool IsControlDown { get { return Input.IsControlModifierDown; } }
        /// <summary/>
        public static bool WasControlJustPressed { get { return Input.WasControlModifierJustPressed; } }
        /// <summary/>
        public static bool WasControlJustReleased { get { return Input.WasControlModifierJustReleased; } }

        /// <summary/>
        public static bool IsShiftDown { get { return Input.IsShiftModifierDown; } }
        /// <summary/>
        public static bool WasShiftJustPressed { get { return Input.WasShiftModifierJustPressed; } }
        /// <summary/>
        public static bool WasShiftJustReleased { get { return Input.WasShiftModifierJustReleased; } }

        /// <summary/>
        public static bool IsAltDown { get { return Input.IsAltModifierDown; } }
        /// <summary/>
        public static bool WasAltJustPressed { get { return Input.WasAltModifierJustPressed; } }
        /// <summary/>
        public static bool WasAltJustReleased { get { return Input.WasAltModifierJustReleased; } }

        /// <summary/>
        public static uint GameTime { get { return Game.GameTime; } }
        /// <summary/>
        public static float FrameTime { get { return Game.FrameTime; } }
        /// <summary/>
        public static float TimeScale { get { return Game.TimeScale; } set { Game.TimeScale = value; } }

        /// <summary/>
        public static KeyboardState KeyboardState { get { return Input.KeyboardState; } }
        /// <summary/>
        public static KeyboardState LastKeyboardState { get { return Input.LastKeyboardState; } }
        /// <summary/>
        public static KeyboardState MouseState { get { return Input.MouseState; } }
        /// <summary/>
        public static KeyboardState LastMouseState { get { return Input.LastMouseState; } }

        /// <summary/>
        public static bool IsKeyDown(Keys key) { return Input.IsKeyDown(key); }
        /// <summary/>
        public static bool IsKeyUp(Keys key) { return Input.IsKeyUp(key); }
        /// <summary/>
        public static bool WasKeyJustPressed(Keys key) { return Input.WasKeyJustPressed(key); }
        /// <summary/>
        public static uint GetHashKey(string text) { return Game.GetHashKey(text); }
        /// <summary/>
        public static bool WasKeyJustReleased(Keys key) { return Input.WasKeyJustReleased(key); }

        /// <summary/>
        public static dynamic Natives { get { return Game.Natives; } }

        /// <summary/>
        public static void Log(string text) { Game.LogTrivial(text); }
        /// <summary/>
        [Conditional("DEBUG")]
        public static void LogDebug(string text) { }

        /// <summary/>
        public static float PlayerMoney
        {
            get
            {
                // The native returns whole hundredths, so dividing by 100f gives the float amount.
                // A reading of 1234 becomes 12.34.
                return CallNative<int>(865494595029008758ul) / 100f;
            }
            set
            {
                // Replaces the balance in two steps. The current amount is read with the same
                // native the getter uses and removed through the native TakePlayerMoney uses. The
                // new amount is then added through the one GivePlayerMoney uses.
                int cashBefore = CallNative<int>(865494595029008758ul);
                CallNative(5074369816927824506ul, typeof(void), cashBefore);

                decimal cash;
                // The float is scaled to hundredths and converted to decimal. A float too large
                // for decimal, or NaN or infinity, makes that conversion throw, and the catch puts
                // decimal.MaxValue in its place so the clamp below still applies.
                try { cash = checked((decimal)(value * 100)); }
                catch { cash = decimal.MaxValue; }

                // Only the upper bound is clamped before the cast to int. Setting 30,000,000 gives
                // 3,000,000,000 hundredths, which becomes int.MaxValue.
                if (cash > int.MaxValue)
                {
                    cash = int.MaxValue;
                }

                CallNative(13561502708646966817ul, typeof(void), (int)cash);
            }
        }

        /// <summary/>
        public static bool IsOnMission { get { return NativeFunctions.QueryGlobalFlag(); } set { NativeFunctions.SetGlobalFlag(value); } }

        /// <summary/>
        public static void GivePlayerMoney(float amount)
        {
            // Scaling to hundredths truncates toward zero: 2.5 gives 250 and 0.019 gives 1, so
            // fractions of a hundredth are dropped.
            int cash = (int)(amount * 100f);
            CallNative(13561502708646966817ul, typeof(void), cash);
        }

        /// <summary/>
        public static void TakePlayerMoney(float amount)
        {
            // Uses the same truncating scale as GivePlayerMoney, so 3.75 passes 375 hundredths to
            // the removal native.
            int cash = (int)(amount * 100f);
            CallNative(5074369816927824506ul, typeof(void), cash);
        }

        /// <summary/>
        public static float GetDistanceBetween2D(uint entity1Handle, uint entity2Handle)
        {
            // Each handle is turned into a position with GetEntityPosition, one native query per
            // entity, and the Vector3 overload then does the measuring.
            var entity1Position = GetEntityPosition(entity1Handle);
            var entity2Position = GetEntityPosition(entity2Handle);
            return GetDistanceBetween2D(entity1Position, entity2Position);
        }

        /// <summary/>
        public static float GetDistanceBetween2D(uint entityHandle, Vector3 position)
        {
            return GetDistanceBetween2D(GetEntityPosition(entityHandle), position);
        }

        /// <summary/>
        public static float GetDistanceBetween2D(Vector3 position, uint entityHandle)
        {
            var entityPosition = GetEntityPosition(entityHandle);
            return GetDistanceBetween2D(position, entityPosition);
        }

        /// <summary/>
        public static float GetDistanceBetween2D(Vector3 position1, Vector3 position2)
        {
            // All 2D overloads end here, so the planar measure depends on Vector3.DistanceTo2D
            // alone.
            return position1.DistanceTo2D(position2);
        }

        /// <summary/>
        public static float GetDistanceBetween(uint entity1Handle, uint entity2Handle)
        {
            // Uses the same resolve-then-measure pattern as the 2D overloads, and all of them end
            // in Vector3.DistanceTo.
            var entity1Position = GetEntityPosition(entity1Handle);
            var entity2Position = GetEntityPosition(entity2Handle);
            return GetDistanceBetween(entity1Position, entity2Position);
        }

        /// <summary/>
        public static float GetDistanceBetween(uint entityHandle, Vector3 position)
        {
            return GetDistanceBetween(GetEntityPosition(entityHandle), position);
        }

        /// <summary/>
        public static float GetDistanceBetween(Vector3 position, uint entityHandle)
        {
            var entityPosition = GetEntityPosition(entityHandle);
            return GetDistanceBetween(position, entityPosition);
        }

        /// <summary/>
        public static float GetDistanceBetween(Vector3 position1, Vector3 position2)
        {
            return position1.DistanceTo(position2);
        }

        /// <summary/>
        public static T CallNative<T>(string name, params NativeArgument[] arguments)
        {
            // The object result is cast to T. For a value type, the registry must return a boxed
            // value of exactly type T, or the unboxing cast throws InvalidCastException.
            return (T)CallNative(name, typeof(T), arguments);
        }

        /// <summary/>
        public static T CallNative<T>(ulong hash, params NativeArgument[] arguments)
        {
            return (T)CallNative(hash, typeof(T), arguments);
        }

        /// <summary/>
        public static object CallNative(string name, Type returnType, params NativeArgument[] arguments)
        {
            // The name form goes through the registry's name lookup. Every hash-based call in this
            // class, including the typeof(void) ones that discard their result, goes through
            // InvokeByHash below.
            return NativeFunctionRegistry.InvokeByName(name, returnType, arguments);
        }

        /// <summary/>
        public static object CallNative(ulong hash, Type returnType, params NativeArgument[] arguments)
        {
            return NativeFunctionRegistry.InvokeByHash(hash, returnType, arguments);
        }

        /// <summary/>
        public unsafe static Vector3 LoadAndWaitForCollision(Vector3 position)
        {
            // The probe writes groundZ through its address, and position.Z is set from it once the
            // loop exits.
            float groundZ;
            // Records the start time for the limit checked inside the loop. The search gives up
            // once GameTime passes this value plus 5000.
            var before = GameTime;
            while (!NativeFunctions.ProbeVectorSurface(position.X, position.Y, position.Z, &groundZ, true))
            {
                // Each failed probe raises the probe point by one unit. Starting at Z 10, after
                // three failures the next probe is at Z 13.
                position.Z += 1;

                // Timeout after a while if ground not found.
                if (GameTime > before + 5000)
                {
                    break;
                }

                // A marker is drawn at the current probe point and the fiber yields, so the game
                // runs a frame between probes instead of the loop spinning inside one frame.
                NativeFunctions.DrawMarker(position.X, position.Y, position.Z);
                GameFiber.Yield();
            }
            position.Z = groundZ;
            return position;            
        }

        /// <summary/>
        public static void TeleportEntity(uint entityHandle, Vector3 position)
        {
            // A ped that gets an existing handle from GetUintFromUint, the same call
            // GetHorsePedIsOn makes, is not moved itself. That handle is teleported instead and
            // the method returns.
            if (NativeFunctions.IsEntityAPed(entityHandle))
            {
                var mount = NativeFunctions.GetUintFromUint(entityHandle);
                if (Exists(mount))
                {
                    // The recursion ends at the first handle that is not a ped, or for which that
                    // call gives no existing handle.
                    TeleportEntity(mount, position);
                    return;
                }
            }

            // The target is snapped to ground before the move, so this method can block across
            // frames up to the search limit of LoadAndWaitForCollision.
            position = LoadAndWaitForCollision(position);
            SetEntityPosition(entityHandle, position);
        }

        /// <summary/>
        public static bool IsPedAHorse(uint pedHandle)
        {
            // Non-peds are rejected before any model lookup.
            if (!NativeFunctions.IsEntityAPed(pedHandle))
            {
                return false;
            }

            // Handles for which IsUintHidden is true also report false, and their model is never
            // read.
            if(NativeFunctions.IsUintHidden(pedHandle))
            {
                return false;
            }
            

            // The model hash comes from GetEntityOwnerHandle, the same lookup GetEntityModel uses,
            // and Model.IsHorse gives the answer.
            return (new Model(NativeFunctions.GetEntityOwnerHandle(pedHandle))).IsHorse;
        }

        /// <summary>
        /// Returns NativeFunctions.IsUintActive for the handle, with no check that it is a ped.
        /// </summary>
        public static bool IsPedOnAnyHorse(uint pedHandle)
        {
            return NativeFunctions.IsUintActive(pedHandle);
        }

        /// <summary>
        /// Returns the handle from GetUintFromUint, which TeleportEntity also uses to redirect a
        /// ped's teleport. No existence check is made here, so callers should test the result with
        /// Exists.
        /// </summary>
        public static uint GetHorsePedIsOn(uint pedHandle)
        {
            return NativeFunctions.GetUintFromUint(pedHandle);
        }

        /// <summary/>
        public static Vector3? GetWaypointPosition()
        {
            // Natives is dynamic, so IS_WAYPOINT_ACTIVE and GET_WAYPOINT_COORDS are bound at run
            // time, not compile time. The generic argument picks the type each call returns.
            if (Natives.IS_WAYPOINT_ACTIVE<bool>())
            {
                return Natives.GET_WAYPOINT_COORDS<Vector3>();
            }
            // Null means no waypoint is active, so callers must check HasValue rather than read a
            // default vector.
            return null;
        }

        /// <summary/>
        public static void ClearHelp()
        {
            // Clears help through NativeFunctions.ToggleFeatureOff, not through GameContext, which
            // DisplayHelp uses to show it.
            NativeFunctions.ToggleFeatureOff();
        }

        /// <summary/>
        public static void DisplayHelp(string text, int duration)
        {
            // Text and duration go to GameContext unchanged, and neither is validated here.
            GameEngine.GetInstance<GameContext>().ShowHelpText(text, duration);
        }

        /// <summary/>
        public static void DisplaySubtitle(string text, int duration)
        {
            GameEngine.GetInstance<GameContext>().ShowSubtitle(text, duration);
        }

        /// <summary/>
        public static void DisplayNotification(string text, int duration)
        {
            GameEngine.GetInstance<GameContext>().ShowNotification(text, duration);
        }

        /// <summary/>
        internal static void ShowHelpMessage(string text, int duration)
        {
            // An internal twin of DisplayHelp that makes the same GameContext call, for use inside
            // the library.
            GameEngine.GetInstance<GameContext>().ShowHelpText(text, duration);
        }

        /// <summary/>
        public static void SetTimeOfDay(int hours)
        {
            // Missing parts default to zero, so SetTimeOfDay(18) sets 18:00:00.
            SetTimeOfDay(hours, 0, 0);
        }

        /// <summary/>
        public static void SetTimeOfDay(int hours, int minutes)
        {
            SetTimeOfDay(hours, minutes, 0);
        }

        /// <summary/>
        public static void SetTimeOfDay(int hours, int minutes, int seconds)
        {
            // All three values pass to SET_CLOCK_TIME with no range checks.
            Natives.SET_CLOCK_TIME(hours, minutes, seconds);
        }

        /// <summary/>
        public static void SetWeather(WeatherTypeIndex weather)
        {
            // Starts at 0, so an enum value with no case below still reaches the native, carrying
            // 0 as its hash.
            uint weatherHash = 0;
            switch (weather)
            {
                case WeatherTypeIndex.HighPressure:
                    // Each case hashes the upper-case weather name with Game.GetHashKey. For
                    // example, WeatherTypeIndex.Fog hashes "FOG".
                    weatherHash = Game.GetHashKey("HIGHPRESSURE");
                    break;
                case WeatherTypeIndex.Sunny:
                    weatherHash = Game.GetHashKey("SUNNY");
                    break;
                case WeatherTypeIndex.Misty:
                    weatherHash = Game.GetHashKey("MISTY");
                    break;
                case WeatherTypeIndex.Fog:
                    weatherHash = Game.GetHashKey("FOG");
                    break;
                case WeatherTypeIndex.Clouds:
                    weatherHash = Game.GetHashKey("CLOUDS");
                    break;
                case WeatherTypeIndex.Overcast:
                    weatherHash = Game.GetHashKey("OVERCAST");
                    break;
                case WeatherTypeIndex.OvercastDark:
                    weatherHash = Game.GetHashKey("OVERCASTDARK");
                    break;
                case WeatherTypeIndex.Drizzle:
                    weatherHash = Game.GetHashKey("DRIZZLE");
                    break;
                case WeatherTypeIndex.Rain:
                    weatherHash = Game.GetHashKey("RAIN");
                    break;
                case WeatherTypeIndex.Thunder:
                    weatherHash = Game.GetHashKey("THUNDER");
                    break;
                case WeatherTypeIndex.ThunderStorm:
                    weatherHash = Game.GetHashKey("THUNDERSTORM");
                    break;
                case WeatherTypeIndex.Hurricane:
                    weatherHash = Game.GetHashKey("HURRICANE");
                    break;
                case WeatherTypeIndex.Shower:
                    weatherHash = Game.GetHashKey("SHOWER");
                    break;
                case WeatherTypeIndex.Hail:
                    weatherHash = Game.GetHashKey("HAIL");
                    break;
                case WeatherTypeIndex.Sleet:
                    weatherHash = Game.GetHashKey("SLEET");
                    break;
                case WeatherTypeIndex.SnowClearing:
                    weatherHash = Game.GetHashKey("SNOWCLEARING");
                    break;
                case WeatherTypeIndex.SnowLight:
                    weatherHash = Game.GetHashKey("SNOWLIGHT");
                    break;
                case WeatherTypeIndex.Snow:
                    weatherHash = Game.GetHashKey("SNOW");
                    break;
                case WeatherTypeIndex.Blizzard:
                    weatherHash = Game.GetHashKey("BLIZZARD");
                    break;
                case WeatherTypeIndex.GroundBlizzard:
                    weatherHash = Game.GetHashKey("GROUNDBLIZZARD");
                    break;
                case WeatherTypeIndex.Whiteout:
                    weatherHash = Game.GetHashKey("WHITEOUT");
                    break;
                case WeatherTypeIndex.SandStorm:
                    weatherHash = Game.GetHashKey("SANDSTORM");
                    break;
            }
            // On every path the native is called with the chosen hash in both of its first two
            // arguments, followed by the fixed 0f and 1.
            CallNative(6308545993921853964ul, typeof(void), weatherHash, weatherHash, 0f, 1);
        }

        /// <summary/>
        public static void SpawnExplosion(Vector3 position, float radius, bool audible, bool invisible, float cameraShakeAmount)
        {
            // The position is unpacked to floats, and the fixed 0x05 sits between position and
            // radius, so callers cannot choose it.
            NativeFunctions.InvokeVoidFloatsIntBools(position.X, position.Y, position.Z, 0x05, radius, audible, invisible, cameraShakeAmount);
        }

        /// <summary/>
        public static bool IsSpeaking(uint pedHandle)
        {
            return NativeFunctions.QueryBoolByLongH(pedHandle);
        }

        /// <summary/>
        public static bool HasSpeech(uint pedHandle, string speechName)
        {
            // Null, empty and whitespace names return false without calling the native, so only
            // non-blank names reach it.
            if(string.IsNullOrWhiteSpace(speechName))
            {
                return false;
            }
            return CallNative<bool>(5312448707695254138ul, pedHandle, speechName);
        }

        /// <summary/>
        [StructLayout(LayoutKind.Explicit, Size = 96, Pack = 1)]
        private unsafe struct SpeechParams
        {
            /// <summary>
            /// Explicit offsets fix the layout the native reads through the struct's address.
            /// Fields sit 8 bytes apart, and the bytes past ExtraFlags up to the declared 96-byte
            /// Size have no fields and stay zero from default().
            /// </summary>
            [FieldOffset(0)]
            public sbyte* SpeechName;

            [FieldOffset(8)]
            public sbyte* VoiceName;

            [FieldOffset(16)]
            public uint Variation;

            [FieldOffset(24)]
            public uint ParamsHash;

            [FieldOffset(32)]
            public uint StartTime;

            /// <summary>
            /// PlaySpeech never sets VoiceName, Variation, either flag field or ExtraFlags, so they
            /// keep their default values.
            /// </summary>
            [FieldOffset(40)]
            public FlagFactory PrimaryFlags;

            [FieldOffset(48)]
            public FlagFactory SecondaryFlags;

            [FieldOffset(56)]
            public uint ExtraFlags;
        }

        /// <summary/>
        [HandleProcessCorruptedStateExceptions]
        public static unsafe void PlaySpeech(uint pedHandle, string speechName)
        {
            // A null name throws ArgumentNullException, while HasSpeech returns false for it. An
            // empty string is not rejected here.
            if (speechName == null)
            {
                throw new ArgumentNullException("speechName");
            }

            // NativeFunctions.ApplyUintC runs on the ped before the parameter block is built.
            NativeFunctions.ApplyUintC(pedHandle);

            // default() zeroes every field, so any member not set below is 0 or null when the
            // native reads it.
            var s = default(SpeechParams);
            // The name is copied to unmanaged ANSI memory because the struct holds a raw sbyte*
            // pointer. The finally block frees it after the native returns, so the native must not
            // keep the pointer past this call.
            var lpStr = Marshal.StringToHGlobalAnsi(speechName);
            try
            {
                s.SpeechName = (sbyte*)lpStr;
                // A fixed parameters hash is passed, and StartTime is stamped with the current
                // GameTime.
                s.ParamsHash = 0xE7176FB2;
                s.StartTime = GameTime;
                // The struct is a local of this method, so the address handed to the native is
                // valid only during this call.
                NativeFunctions.QueryBoolUintNint(pedHandle, (IntPtr)(&s));
            }
            catch (AccessViolationException)
            {
                // An access violation inside the native is swallowed here. The
                // HandleProcessCorruptedStateExceptions attribute is what lets this catch see it,
                // and the finally still frees the string.
                return;
            }
            finally
            {
                Marshal.FreeHGlobal(lpStr);
                lpStr = IntPtr.Zero;
            }
        }

        /// <summary/>
        public static Model GetEntityModel(uint entityHandle)
        {
            // Uses GetEntityOwnerHandle as the model hash, the same lookup IsPedAHorse makes.
            var hash = NativeFunctions.GetEntityOwnerHandle(entityHandle);
            return new Model(hash);
        }

        /// <summary/>
        public static Vector3 GetEntityPosition(uint entityHandle)
        {
            // The position comes from NativeFunctions.GetPedBoneCoords with false as its flag.
            // Every distance and offset helper here reads positions through this method.
            return NativeFunctions.GetPedBoneCoords(entityHandle, false);
        }

        /// <summary/>
        public static void SetEntityPosition(uint entityHandle, Vector3 position)
        {
            // Coordinates pass as given, with three fixed false flags. Unlike TeleportEntity, this
            // neither snaps to ground nor redirects a ped to another handle.
            NativeFunctions.ApplyVectorFlagsShort(entityHandle, position.X, position.Y, position.Z, false, false, false);
        }

        /// <summary/>
        public static bool IsEntityDead(uint entityHandle)
        {
            return NativeFunctions.IsEntityOccluded(entityHandle);
        }

        /// <summary/>
        public static int GetEntityHealth(uint entityHandle)
        {
            return NativeFunctions.GetVehicleClass(entityHandle);
        }

        /// <summary/>
        public static void SetEntityHealth(uint entityHandle, int health)
        {
            // Writes health with SetHandleIndexPair and a trailing 0. KillEntity makes the same
            // call with a health of 0.
            NativeFunctions.SetHandleIndexPair(entityHandle, health, 0);
        }

        /// <summary/>
        public static int GetEntityMaxHealth(uint entityHandle)
        {
            return NativeFunctions.GetVehicleSeatIndex(entityHandle, 0);
        }

        /// <summary/>
        public static void SetEntityMaxHealth(uint entityHandle, int health)
        {
            NativeFunctions.SetVehicleIntValue(entityHandle, health);
        }

        /// <summary/>
        public static void KillEntity(uint entityHandle)
        {
            // Same as SetEntityHealth(entityHandle, 0).
            NativeFunctions.SetHandleIndexPair(entityHandle, 0, 0);
        }

        /// <summary/>
        public static Quaternion GetEntityOrientation(uint entityHandle)
        {
            // The native returns a vector whose X, Y and Z become the Rotator components, which is
            // then turned into a quaternion. The second argument is fixed at 0.
            var rotation = NativeFunctions.GetVectorFromLongs(entityHandle, 0);
            var rotator = new Rotator(rotation.X, rotation.Y, rotation.Z);
            return rotator.ToQuaternion();
        }

        /// <summary/>
        public static void SetEntityOrientation(uint entityHandle, Quaternion quaternion)
        {
            // Components go to the native in X, Y, Z, W order, without the Rotator step the getter
            // uses.
            NativeFunctions.SetHandleBounds(entityHandle, quaternion.X, quaternion.Y, quaternion.Z, quaternion.W);
        }

        /// <summary/>
        public static Vector3 GetEntityOffsetPositionFront(uint entityHandle, float offset)
        {
            // Local Y is forward, so this is GetEntityOffsetPosition with offset (0, offset, 0).
            // Right uses X and Up uses Z in the same way.
            return GetEntityOffsetPosition(entityHandle, new Vector3(0f, offset, 0f));
        }

        /// <summary/>
        public static Vector3 GetEntityOffsetPositionRight(uint entityHandle, float offset)
        {
            return GetEntityOffsetPosition(entityHandle, new Vector3(offset, 0f, 0f));
        }

        /// <summary/>
        public static Vector3 GetEntityOffsetPositionUp(uint entityHandle, float offset)
        {
            return GetEntityOffsetPosition(entityHandle, new Vector3(0f, 0f, offset));
        }

        /// <summary/>
        public static Vector3 GetEntityOffsetPosition(uint entityHandle, Vector3 offset)
        {
            // Position and orientation are read in two separate native queries.
            var position = GetEntityPosition(entityHandle);
            var orientation = GetEntityOrientation(entityHandle);

            Vector3 right;
            Vector3 forward;
            Vector3 up;
            orientation.GetAxes(out right, out forward, out up);

            // The offset is expressed in the entity's own axes and added to its position. With
            // offset (1, 2, 0), the result is the position plus one right axis plus two forward
            // axes.
            return position + ((right * offset.X) + (forward * offset.Y) + (up * offset.Z));
        }

        /// <summary/>
        public static Vector3 GetEntityRightVector(uint entityHandle)
        {
            // The orientation's X, Y and Z axes are treated as right, forward and up, matching
            // GetEntityOffsetPosition.
            return GetEntityOrientation(entityHandle).GetAxis(Axis.X);
        }

        /// <summary/>
        public static Vector3 GetEntityForwardVector(uint entityHandle)
        {
            return GetEntityOrientation(entityHandle).GetAxis(Axis.Y);
        }

        /// <summary/>
        public static Vector3 GetEntityUpVector(uint entityHandle)
        {
            return GetEntityOrientation(entityHandle).GetAxis(Axis.Z);
        }

        /// <summary/>
        public static void GetEntityVectors(uint entityHandle, out Vector3 right, out Vector3 forward, out Vector3 up)
        {
            // Reads the orientation once for all three axes, so this costs one native query where
            // the three separate getters would cost three.
            var orientation = GetEntityOrientation(entityHandle);
            right = orientation.GetAxis(Axis.X);
            forward = orientation.GetAxis(Axis.Y);
            up = orientation.GetAxis(Axis.Z);
        }

        /// <summary/>
        public static void SetCurrentPedWeapon(uint pedHandle, WeaponHash weaponHash, bool equip)
        {
            // The WeaponHash value is cast to uint and passed to the native with the equip flag.
            NativeFunctions.SetEntityPairFlag(pedHandle, (uint)weaponHash, equip);
        }

        /// <summary/>
        private static Dictionary<WeaponHash, string> _weaponAssetNames = new Dictionary<WeaponHash, string>()
        {
            { WeaponHash.Unarmed, "weapon_unarmed" },
            { WeaponHash.MoonshineJug, "weapon_moonshinejug" },
            { WeaponHash.MeleeLanternElectric, "weapon_melee_lantern_electric" },
            { WeaponHash.MeleeTorch, "weapon_melee_torch" },
            { WeaponHash.MeleeBrokenSword, "weapon_melee_broken_sword" },
            { WeaponHash.MeleeFishingRod, "weapon_melee_fishing_rod" },
            { WeaponHash.MeleeHatchet, "weapon_melee_hatchet" },
            { WeaponHash.MeleeCleaver, "weapon_melee_cleaver" },
            { WeaponHash.MeleeHatchetAncient, "weapon_melee_hatchet_ancient" },
            { WeaponHash.MeleeHatchetViking, "weapon_melee_hatchet_viking" },
            { WeaponHash.MeleeHatchetHewing, "weapon_melee_hatchet_hewing" },
            { WeaponHash.MeleeHatchetDoubleBit, "weapon_melee_hatchet_doublebit" },
            { WeaponHash.MeleeHatchetDoubleBitRusted, "weapon_melee_hatchet_doublebit_rusted" },
            { WeaponHash.MeleeHatchetHunter, "weapon_melee_hatchet_hunter" },
            { WeaponHash.MeleeHatchetHunterRusted, "weapon_melee_hatchet_hunter_rusted" },
            { WeaponHash.MeleeKnifeJohn, "weapon_melee_knife_john" },
            { WeaponHash.MeleeKnife, "weapon_melee_knife" },
            { WeaponHash.MeleeKnifeJawbone, "weapon_melee_knife_jawbone" },
            { WeaponHash.ThrownThrowingKnives, "weapon_thrown_throwing_knives" },
            { WeaponHash.MeleeKnifeMiner, "weapon_melee_knife_miner" },
            { WeaponHash.MeleeKnifeCivilWar, "weapon_melee_knife_civil_war" },
            { WeaponHash.MeleeKnifeBear, "weapon_melee_knife_bear" },
            { WeaponHash.MeleeKnifeVampire, "weapon_melee_knife_vampire" },
            { WeaponHash.Lasso, "weapon_lasso" },
            { WeaponHash.MeleeMachete, "weapon_melee_machete" },
            { WeaponHash.ThrownTomahawk, "weapon_thrown_tomahawk" },
            { WeaponHash.ThrownTomahawkAncient, "weapon_thrown_tomahawk_ancient" },
            { WeaponHash.PistolM1899, "weapon_pistol_m1899" },
            { WeaponHash.PistolMauser, "weapon_pistol_mauser" },
            { WeaponHash.PistolMauserDrunk, "weapon_pistol_mauser_drunk" },
            { WeaponHash.PistolSemiAuto, "weapon_pistol_semiauto" },
            { WeaponHash.PistolVolcanic, "weapon_pistol_volcanic" },
            { WeaponHash.RepeaterCarbine, "weapon_repeater_carbine" },
            { WeaponHash.RepeaterEvans, "weapon_repeater_evans" },
            { WeaponHash.RepeaterHenry, "weapon_repeater_henry" },
            { WeaponHash.RifleVarmint, "weapon_rifle_varmint" },
            { WeaponHash.RepeaterWinchester, "weapon_repeater_winchester" },
            { WeaponHash.RevolverCattleman, "weapon_revolver_cattleman" },
            { WeaponHash.RevolverCattlemanJohn, "weapon_revolver_cattleman_john" },
            { WeaponHash.RevolverCattlemanMexican, "weapon_revolver_cattleman_mexican" },
            { WeaponHash.RevolverCattlemanPig, "weapon_revolver_cattleman_pig" },
            { WeaponHash.RevolverDoubleAction, "weapon_revolver_doubleaction" },
            { WeaponHash.RevolverDoubleActionExotic, "weapon_revolver_doubleaction_exotic" },
            { WeaponHash.RevolverDoubleActionGambler, "weapon_revolver_doubleaction_gambler" },
            { WeaponHash.RevolverDoubleActionMicah, "weapon_revolver_doubleaction_micah" },
            { WeaponHash.RevolverLemat, "weapon_revolver_lemat" },
            { WeaponHash.RevolverSchofield, "weapon_revolver_schofield" },
            { WeaponHash.RevolverSchofieldGolden, "weapon_revolver_schofield_golden" },
            { WeaponHash.RevolverSchofieldCalloway, "weapon_revolver_schofield_calloway" },
            { WeaponHash.RifleBoltAction, "weapon_rifle_boltaction" },
            { WeaponHash.SniperRifleCarcano, "weapon_sniperrifle_carcano" },
            { WeaponHash.SniperRifleRollingBlock, "weapon_sniperrifle_rollingblock" },
            { WeaponHash.SniperRifleRollingBlockExotic, "weapon_sniperrifle_rollingblock_exotic" },
            { WeaponHash.RifleSpringfield, "weapon_rifle_springfield" },
            { WeaponHash.ShotgunDoubleBarrel, "weapon_shotgun_doublebarrel" },
            { WeaponHash.ShotgunDoubleBarrelExotic, "weapon_shotgun_doublebarrel_exotic" },
            { WeaponHash.ShotgunPump, "weapon_shotgun_pump" },
            { WeaponHash.ShotgunRepeating, "weapon_shotgun_repeating" },
            { WeaponHash.ShotgunSawedOff, "weapon_shotgun_sawedoff" },
            { WeaponHash.ShotgunSemiAuto, "weapon_shotgun_semiauto" },
            { WeaponHash.Bow, "weapon_bow" },
            { WeaponHash.ThrownDynamite, "weapon_thrown_dynamite" },
            { WeaponHash.ThrownMolotov, "weapon_thrown_molotov" }
        };

        /// <summary/>
        public static string GetWeaponAssetName(WeaponHash weapon)
        {
            string assetName;
            // Looks up the static asset-name table. Any WeaponHash not listed there returns null
            // rather than throwing.
            if (_weaponAssetNames.TryGetValue(weapon, out assetName))
            {
                return assetName;
            }
            return null;
        }

        /// <summary/>
        internal static bool HasWeaponAssetVariant(WeaponHash hash)
        {
            string assetName;
            // Unlisted weapons return false without any native call.
            if (!_weaponAssetNames.TryGetValue(hash, out assetName))
            {
                return false;
            }

            // The model name is the asset name with "_model" added and then hashed, so
            // "weapon_bow" becomes the hash of "weapon_bow_model". IsHandleVisible2 then gives the
            // result.
            var modelHash = Game.GetHashKey(assetName + "_model");
            return NativeFunctions.IsHandleVisible2(modelHash);
        }

        /// <summary/>
        public static void RemovePedWeapons(uint pedHandle, bool includingEquipped)
        {
            // SpawnPed makes this same call with both flags true, which equals
            // RemovePedWeapons(ped, true).
            NativeFunctions.SetPedFlags(pedHandle, true, includingEquipped);
        }

        /// <summary/>
        public static void GiveWeaponToPlayer(WeaponHash weapon, int ammoCount, bool equipNow)
        {
            // Gets the player ped again through GetPlayerPed on each call, then takes the general
            // GiveWeapon path.
            GiveWeapon(GetPlayerPed(), weapon, ammoCount, equipNow);
        }

        /// <summary/>
        public static void GiveWeapon(uint pedHandle, WeaponHash weaponHash, int ammoCount, bool equipNow)
        {
            // An AssetScope holds the weapon asset only while the native runs. The using block
            // disposes it even if the native call throws.
            using (new AssetScope(new WeaponAsset((uint)weaponHash)))
            {
                // The trailing 0f is fixed, and the ammo count and equip flag pass through
                // unchecked.
                NativeFunctions.SetPropState(pedHandle, (uint)weaponHash, ammoCount, equipNow, 0f);
            }
        }

        /// <summary/>
        public static void BlockPermanentEvents(uint pedHandle, bool value)
        {
            NativeFunctions.SetHandleLocked(pedHandle, value);
        }

        /// <summary/>
        public static unsafe void SetEntityPersistent(uint entityHandle, bool value)
        {
            // The two branches use different natives. True calls SetDualFlags with both flags on,
            // and false releases through ReleaseHandleBuffer.
            if (value)
            {
                NativeFunctions.SetDualFlags(entityHandle, true, true);
            }
            else
            {
                // The address is of this method's own copy of the handle, so anything the native
                // writes there never reaches the caller's variable.
                NativeFunctions.ReleaseHandleBuffer(&entityHandle);
            }
        }

        /// <summary/>
        public unsafe static void DeleteEntity(uint entityHandle)
        {
            // The player ped is never deleted, and the call returns silently.
            if (IsPlayerPed(entityHandle))
            {
                return;
            }

            // Uses the same address-of-parameter pattern as SetEntityPersistent(false). The
            // caller's variable still holds the old handle afterwards.
            NativeFunctions.ReleasePointerHandle(&entityHandle); 
        }

        /// <summary/>
        public static float GetEntityHeading(uint entityHandle)
        {
            return NativeFunctions.GetVehicleSpeed(entityHandle);
        }

        /// <summary/>
        public static void SetEntityHeading(uint entityHandle, float heading)
        {
            NativeFunctions.SetHandleScalar(entityHandle, heading);
        }

        /// <summary/>
        public static void WarpIntoVehicle(uint pedHandle, uint vehicleHandle, int seatIndex)
        {
            // The seat index is shifted down by one before the native, so seat 0 is passed as -1
            // and seat 1 as 0.
            NativeFunctions.SetUintUintInt(pedHandle, vehicleHandle, seatIndex - 1);
        }

        public static void WarpOntoHorse(uint pedHandle, uint horseHandle, int seatIndex)
        {
            // Applies the same minus-one seat shift as WarpIntoVehicle, with a fixed trailing 0.
            CallNative(184496637685679851ul, typeof(void), pedHandle, horseHandle, seatIndex - 1, 0);
        }

        public static void SetPedScale(uint pedHandle, float scale)
        {
            CallNative(2714822186310681912ul, typeof(void), pedHandle, scale);
        }

        /// <summary/>
        public static uint SpawnVehicle(Model model, Vector3 position, float heading, bool withHorse, bool persistent)
        {
            // Tracks whether this call loaded the model, so a model the caller had already loaded
            // stays loaded afterwards.
            var unload = false;
            if (!model.IsLoaded)
            {
                unload = true;
                model.LoadAndWait();
            }

            uint result = 0;

            try
            {
                // withHorse is inverted into the last flag, so asking for a horse passes false.
                result = NativeFunctions.CreateProjectile(model.Hash, position.X, position.Y, position.Z, heading, true, false, !withHorse);

                // Persistence is set only when the new handle exists. A failed creation returns
                // its handle with no further calls.
                if (Exists(result))
                {
                    SetEntityPersistent(result, persistent);
                }
            }
            finally
            {
                // Runs even when creation throws, so a model loaded by this call is dismissed on
                // every exit path.
                if (unload)
                {
                    model.Dismiss();
                }
            }

            // Callers should test the returned handle with Exists before using it.
            return result;
        }

        /// <summary/>
        public static uint SpawnPed(Model model, Vector3 position, float heading, bool persistent, bool blockPermanentEvents)
        {
            // Uses the same load-and-dismiss bracket as SpawnVehicle.
            var unload = false;
            if (!model.IsLoaded)
            {
                unload = true;
                model.LoadAndWait();
            }

            uint result = 0;

            try
            {
                // All three trailing flags are fixed here, while SpawnVehicle derives its last one
                // from withHorse.
                result = NativeFunctions.GetUintWithExtents(model.Hash, position.X, position.Y, position.Z, heading, true, false, false);

                if (Exists(result))
                {
                    // The new ped is set up in a fixed order: this native with true, then the
                    // optional event block, then the weapon flags, then persistence.
                    CallNative(2898480469501981438ul, typeof(void), result, true);
                    
                    //Set behavior
                    if(blockPermanentEvents)
                    {
                      BlockPermanentEvents(result, true);
                    }
                    // Runs on every created ped whatever blockPermanentEvents is, and matches
                    // RemovePedWeapons(result, true).
                    NativeFunctions.SetPedFlags(result, true, true);
                    SetEntityPersistent(result, persistent);
                }
            }
            finally
            {
                if (unload)
                {
                    model.Dismiss();
                }
            }

            return result;
        }

        /// <summary/>
        public static bool Exists(uint handle)
        {
            // Existence is decided by NativeFunctions.IsBlipValid. The spawn methods and
            // TeleportEntity use this as their validity check.
            return NativeFunctions.IsBlipValid(handle);
        }

        /// <summary/>
        public static bool IsPlayerPed(uint pedHandle)
        {
            return NativeFunctions.IsUintEnabled(pedHandle);
        }

        /// <summary/>
        public static uint GetPlayerPed()
        {
            // Passes index 0 to GetIndexHash and fetches the handle again on each call.
            return NativeFunctions.GetIndexHash(0);
        }

        /// <summary/>
        public static uint GetPedCurrentVehicle(uint pedHandle)
        {
            return NativeFunctions.GetUintWithBool(pedHandle, false);
        }

        /// <summary/>
        public unsafe static uint[] GetAllScriptAwareEntities()
        {
            // The pool is fetched from the GameContext instance, and a null pool gives an empty
            // array.
            var gfi = GameEngine.GetInstance<GameContext>();
            var toolset = (EntityPoolStruct*)gfi.GetPool(OptionKind.OptionD);
            if(toolset == null) return new uint[0];

            // The buffer is sized to the pool's Capacity, which caps how many handles can be
            // stored.
            var maxCount = toolset->Capacity;
            var handles = new uint[maxCount];
            var count = 0;

            using (new ScopeGuard())
            {
                // Walks slots up to the pool's Count and skips those marked IsFree.
                for (int i = 0; i < toolset->Count; i++)
                {
                    if (!toolset->Slots[i].IsFree)
                    {
                        // Each occupied slot is read as a FunctionTable, and its Callback pointer,
                        // not the slot item, is turned into a handle. A null Callback is skipped.
                        var x3 = (FunctionTable*)toolset->GetItem((uint)i);
                        var handlingData = x3->Callback;
                        if (handlingData != null)
                        {
                            uint handle = 0;
                            // Each handle lookup gets its own ScopeGuard, nested inside the one
                            // around the whole scan.
                            using (new ScopeGuard())
                            {
                                handle = World.GetHandleFromPointer(handlingData);
                            }

                            // Zero handles are skipped, so only nonzero handles are written to the
                            // buffer.
                            if(handle != 0)
                            {
                                handles[count++] = handle;

                                // Prevent buffer overflow (not expecting to ever find more than this).
                                if(count >= maxCount)
                                {
                                    // With a Capacity of 4, the fourth stored handle brings count
                                    // to 4 and ends the scan.
                                    break;
                                }
                            }
                        }
                    }
                }                
            }

            return handles.ToArray();
        }

        public unsafe static uint[] GetAllEntities()
        {
            var peds = GetAllPeds();
            var vehicles = GetAllVehicles();
            var props = GetAllProps();
            // Sized to the sum of the three arrays. With 3 peds, 2 vehicles and 4 props, the
            // copies start at 0, 3 and 5 for a total of 9.
            var handles = new uint[peds.Length + vehicles.Length + props.Length];

            peds.CopyTo(handles, 0);
            vehicles.CopyTo(handles, peds.Length);
            props.CopyTo(handles, peds.Length + vehicles.Length);

            return handles;
        }

        /// <summary/>
        public unsafe static uint[] GetAllProps()
        {
            // Props come from GameEngine.State rather than a GetInstance lookup, and this scan
            // runs without any ScopeGuard.
            var toolset = (EntityPoolStruct*)GameEngine.State.GetPool(OptionKind.OptionC);
            if (toolset == null) return new uint[0];

            var maxCount = toolset->Capacity;
            var handles = new uint[maxCount];
            var count = 0;

            for (int i = 0; i < toolset->Count; i++)
            {
                if (!toolset->Slots[i].IsFree)
                {
                    // The slot item itself is resolved to a handle here, with no callback
                    // indirection.
                    var entityItem = (NativeStateLayout*)toolset->GetItem((uint)i);
                    if (entityItem != null)
                    {
                        var handle = (uint)World.GetHandleFromPointer(entityItem);
                        if (handle != 0)
                        {
                            handles[count++] = handle;

                            // Prevent buffer overflow (not expecting to ever find more than this).
                            if (count >= maxCount)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return handles.ToArray();
        }

        public unsafe static uint[] GetAllVehicles()
        {
            // Vehicles come from the InputSnapshot instance's pool, with one ScopeGuard around the
            // whole scan and none for each lookup.
            var toolset = (EntityPoolStruct*)GameEngine.GetInstance<InputSnapshot>().GetPool(OptionKind.OptionB);
            if (toolset == null) return new uint[0];

            var maxCount = toolset->Capacity;
            var handles = new uint[maxCount];
            var count = 0;

            using (new ScopeGuard())
            {
                for (int i = 0; i < toolset->Count; i++)
                {
                    if (!toolset->Slots[i].IsFree)
                    {
                        var entityItem = (NativeStateLayout*)toolset->GetItem((uint)i);
                        if (entityItem != null)
                        {
                            var handle = (uint)World.GetHandleFromPointer(entityItem); 
                            if (handle != 0)
                            {
                                handles[count++] = handle;

                                // Prevent buffer overflow (not expecting to ever find more than this).
                                if (count >= maxCount)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return handles.ToArray();
        }

        public unsafe static uint[] GetAllPeds()
        {
            var gfi = GameEngine.GetInstance<GameContext>();
            // Peds use the GameContext pool, like GetAllScriptAwareEntities, but each slot item is
            // resolved directly instead of through a callback pointer.
            var toolset = (EntityPoolStruct*)gfi.GetPool(OptionKind.OptionA);
            if (toolset == null) return new uint[0];

            var maxCount = toolset->Capacity;
            var handles = new uint[maxCount];
            var count = 0;

            using (new ScopeGuard())
            {
                for (int i = 0; i < toolset->Count; i++)
                {
                    if (!toolset->Slots[i].IsFree)
                    {
                        var entityItem = (NativeStateLayout*)toolset->GetItem((uint)i);
                        if (entityItem != null)
                        {
                            uint value = 0;
                            // Each lookup has its own nested ScopeGuard, as in
                            // GetAllScriptAwareEntities.
                            using (new ScopeGuard())
                            {
                                value = World.GetHandleFromPointer(entityItem);
                            }
                            if (value != 0)
                            {
                                handles[count++] = value;

                                // Prevent buffer overflow (not expecting to ever find more than this).
                                if (count >= maxCount)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            

            return handles.ToArray();
        }

        /// <summary/>
        [Obsolete("Use TempApi.GetAllPeds() instead.", true)]
        public unsafe static uint[] GetAllPed()
        {
            // Marked obsolete with error set to true, so any call to it fails to compile. The body
            // only forwards to GetAllPeds.
            return GetAllPeds();
        }
    }
}
