/*
 * Exposes game native functions as typed static wrappers, so the rest of the program can call them
 * without invoking natives directly. Every method passes a fixed 64-bit identifier and its
 * parameters to InvokeNative. The parameters are packed into a NativeArgument array in declaration
 * order. The result is either returned as the generic type or discarded. The class holds no state,
 * so wrappers can be called in any order, and handles returned by getters such as GetPlayerHandle
 * or GetEntityOwnerHandle are plain values that can be passed back into other wrappers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;

using Rage;
using Rage.Native;

internal static partial class NativeFunctions
{
    /// <summary>
    /// Every wrapper carries the AggressiveInlining hint, which lets the JIT fold the call into its
    /// caller, so a wrapper adds little beyond building the argument array and the native dispatch
    /// itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint GetPlayerHandle()
    {
        // Parameterless natives reuse Array.Empty, a single cached zero-length array, so these
        // calls allocate nothing, unlike the wrappers that build a new array on every call.
        return InvokeNative<uint>(5923634223534172858ul, Array.Empty<NativeArgument>());
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector3 GetEntityCoords(long entity)
    {
        // The long handle converts implicitly to a NativeArgument when the array is built; a uint
        // handle from the later wrappers widens to long without loss, e.g. 4294967295 stays
        // 4294967295.
        return InvokeNative<Vector3>(13456818321258898862ul, new NativeArgument[]{
            entity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector3 GetEntityRelativeVector(long entity, long otherEntity)
    {
        // Argument order matters here: entity goes first and otherEntity second, and swapping them
        // at a call site still compiles but sends the handles to the native in reverse.
        return InvokeNative<Vector3>(9020793739271880210ul, new NativeArgument[]{
            entity, otherEntity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetEntitySpeed(long entity)
    {
        return InvokeNative<float>(14065597356113244778ul, new NativeArgument[]{
            entity
        });
    }
    /// <summary>
    /// Blip wrappers take uint handles, matching SetBlipScale, SetBlipRotation, SetBlipAlpha,
    /// IsBlipValid and RemoveBlip, so a blip handle moves between them without conversion.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetBlipScale(uint blip)
    {
        return InvokeNative<float>(14204532778782893233ul, new NativeArgument[]{
            blip
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetBlipRotation(uint blip)
    {
        return InvokeNative<float>(13117469482393839274ul, new NativeArgument[]{
            blip
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetEntityHealthFraction(long entity)
    {
        // The float comes back exactly as the native reports it; nothing here clamps it, so
        // callers see whatever range the native produces.
        return InvokeNative<float>(2693026888527434647ul, new NativeArgument[]{
            entity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetEntityPositionXY(long entity, float x, float y, float z)
    {
        // All three coordinates are forwarded, x, y then z, whatever the name suggests, so callers
        // must always supply a z value as well.
        InvokeNative(5566862829459727406ul, new NativeArgument[]{
            entity, x, y, z
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void CreateEffectAt(long entity, float x, float y, float z, long effect)
    {
        // The effect handle is sent last, after the coordinates, whereas DrawMarkerAt places its
        // second handle before the coordinates; code copied between the two must keep each layout.
        InvokeNative(9626222390276852487ul, new NativeArgument[]{
            entity, x, y, z, effect
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetEntityAlpha(long entity, float alpha)
    {
        InvokeNative(12771105691888832583ul, new NativeArgument[]{
            entity, alpha
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetBlipScale(uint blip, float scale)
    {
        InvokeNative(14376773126884446594ul, new NativeArgument[]{
            blip, scale
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetBlipRotation(uint blip, float rotation)
    {
        InvokeNative(12551654390081779822ul, new NativeArgument[]{
            blip, rotation
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetEntityMaxSpeed(long entity, float speed)
    {
        InvokeNative(8002746985627579110ul, new NativeArgument[]{
            entity, speed
        });
    }
    /// <summary>
    /// Health travels as a float, so an int at the call site converts implicitly before wrapping,
    /// e.g. 200 becomes 200f.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetEntityHealth(long entity, float health)
    {
        InvokeNative(4586000372299456044ul, new NativeArgument[]{
            entity, health
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetBlipAlpha(uint blip, float alpha)
    {
        InvokeNative(17138750295828967136ul, new NativeArgument[]{
            blip, alpha
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void DrawMarkerAt(long entity, long marker, float x, float y, float z, bool flag)
    {
        // DrawMarkerAt and DrawMarkerAtEntity send identical argument lists, entity, marker, x, y,
        // z, flag, and differ only in the identifier. Swapping one for the other at a call site
        // therefore compiles silently but reaches a different native.
        InvokeNative(18364409510355558627ul, new NativeArgument[]{
            entity, marker, x, y, z, flag
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void DrawMarkerAtEntity(long entity, long marker, float x, float y, float z, bool flag)
    {
        InvokeNative(6215178559440742620ul, new NativeArgument[]{
            entity, marker, x, y, z, flag
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void RemoveBlip(uint blip)
    {
        InvokeNative(17526522486315440094ul, new NativeArgument[]{
            blip
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void ShowTextAboveEntity(long entity, NativeString text, float duration)
    {
        // Text is taken as a NativeString rather than a managed string, so callers produce the
        // NativeString before calling; it sits between the entity handle and the duration.
        InvokeNative(7648559245709621282ul, new NativeArgument[]{
            entity, text, duration
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsEntityDead(long entity)
    {
        return InvokeNative<bool>(7720506665349145723ul, new NativeArgument[]{
            entity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetEntityInvincible(long entity, bool invincible)
    {
        InvokeNative(13685584137032321731ul, new NativeArgument[]{
            entity, invincible
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsPauseMenuActive()
    {
        // Query wrappers with no arguments depend only on game state at the moment of the call, so
        // two consecutive calls can return different results without any wrapper running in
        // between.
        return InvokeNative<bool>(12785665044532404610ul, Array.Empty<NativeArgument>());
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsScreenFadedOut()
    {
        return InvokeNative<bool>(6522783478398879352ul, Array.Empty<NativeArgument>());
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsLoadingScreenActive()
    {
        return InvokeNative<bool>(8753528501838783119ul, Array.Empty<NativeArgument>());
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsMinimapVisible()
    {
        return InvokeNative<bool>(6653025866621830517ul, Array.Empty<NativeArgument>());
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetCurrentWeather(int weather)
    {
        // The int is passed straight through with no range check, so any value, including a
        // negative one, reaches the native unchanged; SetClockHour below behaves the same way,
        // e.g. 25 is sent as 25.
        InvokeNative(15341760935224295475ul, new NativeArgument[]{
            weather
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetClockHour(int hour)
    {
        InvokeNative(9879590510830748335ul, new NativeArgument[]{
            hour
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector3 GetWaypointPosition()
    {
        return InvokeNative<Vector3>(1501657350880041783ul, Array.Empty<NativeArgument>());
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector3 GetEntityForwardVector(long entity)
    {
        return InvokeNative<Vector3>(9473152089056669883ul, new NativeArgument[]{
            entity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetGameTimeScale()
    {
        return InvokeNative<float>(7278264845348258099ul, Array.Empty<NativeArgument>());
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetGlobalFloat()
    {
        return InvokeNative<float>(8373888685549897095ul, Array.Empty<NativeArgument>());
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetTimeScale(float scale, float transition = 1f)
    {
        // When transition is omitted the call sends 1f. C# compiles default values into each call
        // site, so changing this default only affects callers after they are recompiled.
        InvokeNative(13036833585655820785ul, new NativeArgument[]{
            scale, transition
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetRainLevel()
    {
        return InvokeNative<float>(4208727876790119842ul, Array.Empty<NativeArgument>());
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetRainLevel(float level, float transition = 1f)
    {
        // Uses the same default rule as SetTimeScale: SetRainLevel(0.5f) sends 0.5 followed by 1.
        InvokeNative(7856627101237848957ul, new NativeArgument[]{
            level, transition
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void ShowNotificationWithDuration(NativeString text, float duration)
    {
        // Text comes first and duration second, with no entity handle, unlike ShowTextAboveEntity,
        // which leads with the handle.
        InvokeNative(18254747994658183119ul, new NativeArgument[]{
            text, duration
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsNotificationVisible()
    {
        return InvokeNative<bool>(102466813717061513ul, Array.Empty<NativeArgument>());
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetPauseMenuEnabled(bool enabled)
    {
        InvokeNative(1078962439376650616ul, new NativeArgument[]{
            enabled
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsBlipValid(uint blip)
    {
        return InvokeNative<bool>(8230805619690780346ul, new NativeArgument[]{
            blip
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsEntityVisible(long entity)
    {
        return InvokeNative<bool>(10802896790238288997ul, new NativeArgument[]{
            entity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsEntityOnScreen(long entity)
    {
        return InvokeNative<bool>(6944368192628204689ul, new NativeArgument[]{
            entity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsEntityInWater(long entity)
    {
        return InvokeNative<bool>(16128801213299861960ul, new NativeArgument[]{
            entity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool HasEntityClearLineOfSight(long entity, long target, bool first, bool second)
    {
        // The two booleans are forwarded positionally after both handles. Their meaning comes from
        // the native, and passing them in the other order changes the call without any compile
        // error.
        return InvokeNative<bool>(14442313745284758776ul, new NativeArgument[]{
            entity, target, first, second
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetStatFloat(uint entity, NativeString first, NativeString second)
    {
        // GetStatFloat and GetLabelFloat share the same signature and argument layout, a uint
        // followed by two NativeStrings, and differ only in the identifier they send.
        return InvokeNative<float>(3777817843249745730ul, new NativeArgument[]{
            entity, first, second
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetLabelFloat(uint entity, NativeString first, NativeString second)
    {
        return InvokeNative<float>(5817849383723590496ul, new NativeArgument[]{
            entity, first, second
        });
    }
    /// <summary>
    /// From here on, handles are typed uint instead of long. A long handle from the earlier
    /// wrappers therefore needs an explicit cast, which in the default unchecked context keeps only
    /// the low 32 bits, e.g. 4294967296 becomes 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint GetEntityModelHash(uint entity)
    {
        return InvokeNative<uint>(5242962755833553187ul, new NativeArgument[]{
            entity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector3 GetPedBoneCoords(uint ped, bool flag)
    {
        // Sends the ped handle followed by a bool, whereas GetPedBoneOffset below sends an int in
        // that second slot; the two are not interchangeable at a call site.
        return InvokeNative<Vector3>(4607031842625162586ul, new NativeArgument[]{
            ped, flag
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetVehicleSpeed(uint vehicle)
    {
        return InvokeNative<float>(16734619320245782804ul, new NativeArgument[]{
            vehicle
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int GetVehicleClass(uint vehicle)
    {
        return InvokeNative<int>(17217360309205258761ul, new NativeArgument[]{
            vehicle
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int GetVehicleSeatIndex(uint vehicle, long ped)
    {
        // The vehicle slot is a uint while the ped slot is a long, so the two handles arrive with
        // different widths; the returned int is passed back unchanged.
        return InvokeNative<int>(1573822666447981628ul, new NativeArgument[]{
            vehicle, ped
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetVehicleIntValue(uint vehicle, int value)
    {
        InvokeNative(1616366714517706933ul, new NativeArgument[]{
            vehicle, value
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float GetVehicleFuelLevel(uint vehicle)
    {
        return InvokeNative<float>(2149720059000459493ul, new NativeArgument[]{
            vehicle
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint GetEntityOwnerHandle(uint entity)
    {
        return InvokeNative<uint>(11477336068289496245ul, new NativeArgument[]{
            entity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe void GetEntityBoundingBox(uint entity, float* first, float* second, float* third, float* fourth)
    {
        // The four float pointers are placed directly in the argument array, so this wrapper only
        // compiles in an unsafe context. Callers must pass addresses of float storage that stays
        // valid and unmoved for the whole call, such as stack locals taken with the address-of
        // operator.
        InvokeNative(8878569394405243416ul, new NativeArgument[]
        {
            entity, first, second, third, fourth
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector3 GetEntityVelocity(uint entity)
    {
        return InvokeNative<Vector3>(5189785806902891689ul, new NativeArgument[]{
            entity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static Vector3 GetPedBoneOffset(uint ped, int bone)
    {
        return InvokeNative<Vector3>(4947482061849130808ul, new NativeArgument[]{
            ped, bone
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int GetEntityType(uint entity)
    {
        // The int type code is returned raw. IsEntityAPed, IsEntityAVehicle and IsEntityAnObject
        // each answer through their own native with one call, so none of them reads this value.
        return InvokeNative<int>(10001710134357738757ul, new NativeArgument[]{
            entity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsEntityAPed(uint entity)
    {
        return InvokeNative<bool>(5929769480716891198ul, new NativeArgument[]{
            entity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsEntityAVehicle(uint entity)
    {
        return InvokeNative<bool>(755240282434935612ul, new NativeArgument[]{
            entity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsEntityAnObject(uint entity)
    {
        return InvokeNative<bool>(7694118761768769374ul, new NativeArgument[]{
            entity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsVehicleEngineOn(uint vehicle)
    {
        return InvokeNative<bool>(10189615146141002062ul, new NativeArgument[]{
            vehicle
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsVehicleDoorOpen(uint vehicle)
    {
        return InvokeNative<bool>(12918091122985027735ul, new NativeArgument[]{
            vehicle
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsPedInVehicle(uint ped)
    {
        return InvokeNative<bool>(14938748105593315532ul, new NativeArgument[]{
            ped
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsPedDead(uint ped)
    {
        return InvokeNative<bool>(12782111407971274001ul, new NativeArgument[]{
            ped
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsPedArmed(uint ped)
    {
        return InvokeNative<bool>(2786199138849258315ul, new NativeArgument[]{
            ped
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsEntityAttachedTo(uint entity, uint otherEntity)
    {
        // Sends entity first and otherEntity second, both uint, so reversing them at a call site
        // asks the native about the opposite relation.
        return InvokeNative<bool>(17275370056189556520ul, new NativeArgument[]{
            entity, otherEntity
        });
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsEntityOccluded(uint entity)
    {
        // Like every query in this class, the result is not cached, so repeated calls each reach
        // the native and reflect its current answer.
        return InvokeNative<bool>(6887467227441538385ul, new NativeArgument[]{
            entity
        });
    }
}
