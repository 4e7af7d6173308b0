/*
 * Thin wrappers, each making exactly one InvokeNative call with a fixed 64-bit identifier and the
 * method's own parameters. The parameters are packed in declaration order into a NativeArgument
 * array. Parameterless methods pass Array.Empty, so they allocate nothing per call, while the rest
 * build a fresh array each time. Value-returning wrappers use the generic InvokeNative<T> overload
 * and hand its result straight back without checks. The methods share no state and impose no call
 * order of their own; each carries AggressiveInlining, a hint the JIT may honour.
 */
using Rage;
using Rage.Native;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal static partial class NativeFunctions
{
    /// <summary>
    /// The array mirrors the parameter list, with the handle at index 0 and the flag at index 1.
    /// The uint and the bool each become a NativeArgument through implicit conversion, so no
    /// explicit wrapping is written.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetEntityFlag(uint entity, bool enabled)
    {
        InvokeNative(8381549255156111390UL, new NativeArgument[]
        {
            entity,
            enabled
        });
    }

    /// <summary>
    /// Same two-slot shape as SetEntityFlag, and only the constant differs. Both take a plain uint,
    /// so calling the wrong one of the two compiles fine and forwards the handle to the other
    /// identifier unnoticed.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetPedFlag(uint ped, bool enabled)
    {
        InvokeNative(6898569612438869215UL, new NativeArgument[]
        {
            ped,
            enabled
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetStateFlag(uint handle, bool enabled)
    {
        InvokeNative(13264885120101131473UL, new NativeArgument[]
        {
            handle,
            enabled
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetObjectFlag(uint obj, bool enabled)
    {
        InvokeNative(2577162348705017882UL, new NativeArgument[]
        {
            obj,
            enabled
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetPlayerFlag(uint player, bool enabled)
    {
        InvokeNative(2693527789144160276UL, new NativeArgument[]
        {
            player,
            enabled
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsEntityActive2(uint entity)
    {
        // The bool comes from InvokeNative<bool> and is returned as produced; no check on the
        // handle is made first, so 0 is forwarded as is.
        bool result = InvokeNative<bool>(12023247411461470170UL, new NativeArgument[]
        {
            entity
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void ClearScreenEffects()
    {
        // Array.Empty returns a shared zero-length array, so repeated calls to this wrapper create
        // no garbage.
        InvokeNative(12098043896530100863UL, Array.Empty<NativeArgument>());
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetScreenPosition(float x, float y)
    {
        // The floats are forwarded in x, y order with no clamping; for example (1.5f, -0.2f)
        // reaches the call unchanged.
        InvokeNative(18321547689007051516UL, new NativeArgument[]
        {
            x,
            y
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetBlipFlag(uint blip, bool enabled)
    {
        InvokeNative(1374300214002618081UL, new NativeArgument[]
        {
            blip,
            enabled
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void ResetCameraShake()
    {
        InvokeNative(8187532053442985248UL, Array.Empty<NativeArgument>());
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetInputEnabled(bool enabled)
    {
        // A single-element array; the bool is the only argument.
        InvokeNative(2210246596673425523UL, new NativeArgument[]
        {
            enabled
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetEntityFlags(uint entity, bool firstFlag, bool secondFlag)
    {
        // Three slots in the order [entity, firstFlag, secondFlag]; for example SetEntityFlags(42,
        // true, false) sends 42, true, false.
        InvokeNative(15795505796495784712UL, new NativeArgument[]
        {
            entity,
            firstFlag,
            secondFlag
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetVectorTarget(float x, float y, float z)
    {
        // Three floats in x, y, z order and no handle, unlike most wrappers here, which lead with
        // a handle.
        InvokeNative(3536513869148953370UL, new NativeArgument[]
        {
            x,
            y,
            z
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetTaskSlot(bool enabled, int slot, int value)
    {
        // Here enabled comes first, before slot and value, so SetTaskSlot(true, 2, 5) builds
        // [true, 2, 5].
        InvokeNative(10376441921594854255UL, new NativeArgument[]
        {
            enabled,
            slot,
            value
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void ReleaseAllControls()
    {
        InvokeNative(16635739991366117988UL, Array.Empty<NativeArgument>());
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetFreezeState(bool frozen)
    {
        // One bool; the same single-flag layout as SetInputEnabled, SetHudVisible and
        // SetMuteState, with only the identifier differing.
        InvokeNative(4456935334064794792UL, new NativeArgument[]
        {
            frozen
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void ClearPedTasks()
    {
        InvokeNative(7489168016550854036UL, Array.Empty<NativeArgument>());
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetHudVisible(bool visible)
    {
        InvokeNative(17933017767121566611UL, new NativeArgument[]
        {
            visible
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetWeatherType(int weatherType)
    {
        // The int is forwarded without range checks, so any value, including negatives, reaches
        // the call.
        InvokeNative(2999307995311693915UL, new NativeArgument[]
        {
            weatherType
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void RefreshMinimap()
    {
        InvokeNative(9332379123252997690UL, Array.Empty<NativeArgument>());
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetRangeLimits(float min, float max)
    {
        // Nothing checks that min is not greater than max; (10f, 2f) is forwarded in that order.
        InvokeNative(1331350670911596351UL, new NativeArgument[]
        {
            min,
            max
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void StopAllSounds()
    {
        InvokeNative(4509194413786734384UL, Array.Empty<NativeArgument>());
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetMuteState(bool muted)
    {
        InvokeNative(8383188641852199543UL, new NativeArgument[]
        {
            muted
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsPaused()
    {
        // No arguments, and a bool result returned unchanged.
        bool result = InvokeNative<bool>(12683062486377168843UL, Array.Empty<NativeArgument>());
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint CreateProjectile(uint model, float x, float y, float z, float heading, bool firstFlag, bool secondFlag, bool thirdFlag)
    {
        // Eight arguments in fixed order: model, the three coordinates, heading, then the three
        // bools. Whatever uint comes back, including 0, is handed to the caller unchanged.
        uint result = InvokeNative<uint>(12625226732244324784UL, new NativeArgument[]
        {
            model,
            x,
            y,
            z,
            heading,
            firstFlag,
            secondFlag,
            thirdFlag
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int GetModelSlot(uint model)
    {
        // The int result is passed back as is, with no translation of special values.
        int result = InvokeNative<int>(2651249327676063369UL, new NativeArgument[]
        {
            model
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int GetTrackCount(uint handle)
    {
        // Takes a uint handle and returns an int.
        int result = InvokeNative<int>(12089054235866735952UL, new NativeArgument[]
        {
            handle
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static long GetTimestamp(long handle)
    {
        // Takes and returns long rather than the uint handles used elsewhere, so a full 64-bit
        // value passes through without truncation.
        long result = InvokeNative<long>(3087559591220014500UL, new NativeArgument[]
        {
            handle
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetPriorityLevel(uint handle, int level)
    {
        InvokeNative(13142674893052018598UL, new NativeArgument[]
        {
            handle,
            level
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetLayerState(uint handle, int layer, bool enabled)
    {
        // The int layer sits between the handle and the flag: [handle, layer, enabled].
        InvokeNative(5871197926712478929UL, new NativeArgument[]
        {
            handle,
            layer,
            enabled
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool HasSlotValue(uint handle, int slot)
    {
        // Both the handle and the slot are forwarded unchecked; a negative slot is passed as is.
        bool result = InvokeNative<bool>(17775545771403546645UL, new NativeArgument[]
        {
            handle,
            slot
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetRecordFlags(long record, bool firstFlag, bool secondFlag)
    {
        // SetRecordFlags and SetRecordState have identical signatures and argument layouts, so
        // only the identifier separates them.
        InvokeNative(13434538314134409548UL, new NativeArgument[]
        {
            record,
            firstFlag,
            secondFlag
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetRecordState(long record, bool firstFlag, bool secondFlag)
    {
        InvokeNative(17410082034936983756UL, new NativeArgument[]
        {
            record,
            firstFlag,
            secondFlag
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetDoorLock(uint door, bool locked)
    {
        // SetDoorLock and IsDoorLocked use different identifiers. A value set by one is only
        // reflected by the other if the call they reach links them.
        InvokeNative(6451410762761259225UL, new NativeArgument[]
        {
            door,
            locked
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsDoorLocked(uint door)
    {
        bool result = InvokeNative<bool>(8432076543994056956UL, new NativeArgument[]
        {
            door
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetGroupCoords(uint group, int x, int y, int z)
    {
        // Coordinates here are int, not float, so callers holding floats must convert first, and
        // the fractional part is lost.
        InvokeNative(8160934221331913706UL, new NativeArgument[]
        {
            group,
            x,
            y,
            z
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void GetGroupCoords(uint group, int* x, int* y, int* z)
    {
        // Passes three int pointers instead of values. Because the method returns nothing, any
        // values produced come back through them. The pointers must address memory that stays put
        // during the call, such as stack locals or a fixed block, and the call site needs an
        // unsafe context: for example int x, y, z; GetGroupCoords(g, &x, &y, &z);.
        InvokeNative(13136141173969739602UL, new NativeArgument[]
        {
            group,
            x,
            y,
            z
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetZoneCoords(uint zone, int x, int y, int z)
    {
        // Value-taking counterpart to GetZoneCoords, with the same [handle, x, y, z] layout.
        InvokeNative(3949330575929153364UL, new NativeArgument[]
        {
            zone,
            x,
            y,
            z
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void GetZoneCoords(uint zone, int* x, int* y, int* z)
    {
        // Same pointer contract as GetGroupCoords: pass addresses of three ints that stay valid
        // for the whole call.
        InvokeNative(9478332663426216668UL, new NativeArgument[]
        {
            zone,
            x,
            y,
            z
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetCameraActive(uint camera, bool active)
    {
        InvokeNative(8492641107122760976UL, new NativeArgument[]
        {
            camera,
            active
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsCameraActive(uint camera)
    {
        bool result = InvokeNative<bool>(2792529512651097147UL, new NativeArgument[]
        {
            camera
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetSaveLock(long save, bool locked)
    {
        // The save handle is a long here, while most other handles in this file are uint.
        InvokeNative(17623225488012915581UL, new NativeArgument[]
        {
            save,
            locked
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsSaveLocked(long save)
    {
        bool result = InvokeNative<bool>(5520275388034856114UL, new NativeArgument[]
        {
            save
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool CheckItemOwned(uint owner, int item, bool flag)
    {
        // CheckItemOwned, GetItemCount and TestItemFlag share the layout [owner, item, flag] and
        // differ only in identifier and result type.
        bool result = InvokeNative<bool>(2498470473267324521UL, new NativeArgument[]
        {
            owner,
            item,
            flag
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint GetItemCount(uint owner, int item, bool flag)
    {
        // Returns uint, so the result is typed as unsigned on the C# side whatever it represents.
        uint result = InvokeNative<uint>(13493027623591629670UL, new NativeArgument[]
        {
            owner,
            item,
            flag
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint GetItemValue(uint owner, int item)
    {
        // Same as GetItemCount but without the trailing flag, so the array has two slots.
        uint result = InvokeNative<uint>(9509748267553039972UL, new NativeArgument[]
        {
            owner,
            item
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool TestItemFlag(uint owner, int item, bool flag)
    {
        bool result = InvokeNative<bool>(13414279665309277353UL, new NativeArgument[]
        {
            owner,
            item,
            flag
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetItemRatio(uint owner, int item, bool flag, float ratio)
    {
        // Four slots with the float ratio last: [owner, item, flag, ratio].
        InvokeNative(17035463926257943429UL, new NativeArgument[]
        {
            owner,
            item,
            flag,
            ratio
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetAlarmState(uint alarm, bool enabled)
    {
        InvokeNative(16977941433352285254UL, new NativeArgument[]
        {
            alarm,
            enabled
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsAlarmActive(uint alarm)
    {
        bool result = InvokeNative<bool>(7461228425533296619UL, new NativeArgument[]
        {
            alarm
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetTimerOptions(uint timer, int value, bool firstFlag, bool secondFlag)
    {
        // Four slots: [timer, value, firstFlag, secondFlag].
        InvokeNative(8963811182594345058UL, new NativeArgument[]
        {
            timer,
            value,
            firstFlag,
            secondFlag
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetTimerValue(uint timer, int value)
    {
        // SetTimerValue and the four setters below share the (uint, int) shape. Their arrays are
        // identical in form, so a mixed-up call site would compile silently.
        InvokeNative(12038498450811400297UL, new NativeArgument[]
        {
            timer,
            value
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetCounterValue(uint handle, int value)
    {
        InvokeNative(8852360316713789923UL, new NativeArgument[]
        {
            handle,
            value
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetLimitValue(uint handle, int value)
    {
        InvokeNative(6930569850916064601UL, new NativeArgument[]
        {
            handle,
            value
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetOffsetValue(uint handle, int value)
    {
        InvokeNative(11410817766430417497UL, new NativeArgument[]
        {
            handle,
            value
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetStepValue(uint handle, int value)
    {
        InvokeNative(8584567789502981762UL, new NativeArgument[]
        {
            handle,
            value
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void ResetTimer(uint timer)
    {
        // The timer handle is a uint here, while IsTimerExpired takes a long. A uint widens to
        // long implicitly in C#, so the same variable can be passed to both.
        InvokeNative(7882527888856013523UL, new NativeArgument[]
        {
            timer
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsTimerExpired(long timer)
    {
        // Takes a long and returns the bool unchanged.
        bool result = InvokeNative<bool>(4835145494804037428UL, new NativeArgument[]
        {
            timer
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetBlendRatio(uint source, uint target, float ratio)
    {
        // Order is source, then target, then ratio; no check keeps the ratio within any range.
        InvokeNative(4358713499366918996UL, new NativeArgument[]
        {
            source,
            target,
            ratio
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void ClearBlend(uint handle)
    {
        // Takes a uint, while IsBlendActive takes a long, and a uint argument converts implicitly
        // to long.
        InvokeNative(10399707500062170502UL, new NativeArgument[]
        {
            handle
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool IsBlendActive(long handle)
    {
        bool result = InvokeNative<bool>(16703635855612878604UL, new NativeArgument[]
        {
            handle
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetRangeBounds(long start, long end)
    {
        // Start goes first and end second; nothing checks their order, so (10, 5) is forwarded as
        // is.
        InvokeNative(7931960884476783901UL, new NativeArgument[]
        {
            start,
            end
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void SetRangeOffsets(long start, long end)
    {
        // Same layout as SetRangeBounds, with only the identifier differing.
        InvokeNative(10414832911214686369UL, new NativeArgument[]
        {
            start,
            end
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static long GetRangeValue(long handle)
    {
        // Long in and long out, with no conversion.
        long result = InvokeNative<long>(17373694244543164821UL, new NativeArgument[]
        {
            handle
        });
        return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint GetRangeIndex(uint handle, int index)
    {
        // The int index is not bounds-checked here, so a negative index reaches the call
        // unchanged.
        uint result = InvokeNative<uint>(624589709488827331UL, new NativeArgument[]
        {
            handle,
            index
        });
        return result;
    }
}
