/*
 * Thin wrappers, each forwarding one call to InvokeNative with a fixed 64-bit identifier and an
 * array of NativeArgument values built from its parameters in declared order. Each returns the
 * result as the generic type argument asks, or nothing for the void forms. No method keeps state
 * or checks its inputs, and each call builds a fresh argument array, so validating handles and
 * ordering calls is up to the callers. Of the 64 wrappers, 52 start with a uint handle, eleven
 * take long values instead, and ComputeHandleKey takes no handle at all.
 */
using System.Runtime.CompilerServices;
using Rage.Native;

internal static partial class NativeFunctions
{
    /// <summary>
    /// AggressiveInlining is only a JIT hint: inlining can remove the call frame but not the array
    /// allocation, so a loop calling a wrapper still allocates one array per call.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandleValid(uint handle)
        => InvokeNative<bool>(13390817813353053030UL, new NativeArgument[]{ handle });

    /// <summary>
    /// The bool comes straight from the native call; nothing here rejects a zero or stale handle
    /// before it is passed on.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandleActive(uint handle)
        => InvokeNative<bool>(5019570168338364899UL, new NativeArgument[]{ handle });

    /// <summary>
    /// The array holds one element, the handle; in every wrapper, element order is the order the
    /// native receives its arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandleVisible3(uint handle)
        => InvokeNative<bool>(11571025849083470046UL, new NativeArgument[]{ handle });

    /// <summary>
    /// The trailing digit in names like this one is part of the name and does not change how the
    /// call is made.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandleDead2(uint handle)
        => InvokeNative<bool>(15916903365363078378UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandleNetworked(uint handle)
        => InvokeNative<bool>(9182194428474387960UL, new NativeArgument[]{ handle });

    /// <summary>
    /// Same one-argument shape as IsHandleValid but a different identifier, so the two can answer
    /// differently for the same handle.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandleLocal(uint handle)
        => InvokeNative<bool>(12363314968004559403UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandleOccluded(uint handle)
        => InvokeNative<bool>(13045814370742226564UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandleStatic(uint handle)
        => InvokeNative<bool>(13804902037466111698UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandleFrozen2(uint handle)
        => InvokeNative<bool>(4168859234758687272UL, new NativeArgument[]{ handle });

    /// <summary>
    /// The name pairs with SetHandleFloatValue, but the two use different identifiers, and nothing
    /// in this class ties what one writes to what the other reads.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static float GetHandleFloatValue(uint handle)
        => InvokeNative<float>(10310917179768153643UL, new NativeArgument[]{ handle });

    /// <summary>
    /// Handle first, then value. Swapping them in the initializer would still compile because both
    /// convert to NativeArgument, so the order has to be kept by hand.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandleFloatValue(uint handle, float value)
        => InvokeNative(8778559758790880907UL, new NativeArgument[]{ handle, value });

    /// <summary>
    /// The int is passed as its own element after the handle. The bool result is whatever the
    /// native returns for that pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool HandleHasIntValue(uint handle, int value)
        => InvokeNative<bool>(4509014719907044386UL, new NativeArgument[]{ handle, value });

    /// <summary>
    /// The three bools are sent positionally as flag1, flag2, flag3. A caller that mixes them up
    /// gets no compile error, only different behavior.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandleFlags(uint handle, bool flag1, bool flag2, bool flag3)
        => InvokeNative(2636792098548582430UL, new NativeArgument[]{ handle, flag1, flag2, flag3 });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandleBoolValue(uint handle, bool value)
        => InvokeNative(9996419924669770645UL, new NativeArgument[]{ handle, value });

    /// <summary>
    /// Mixes widths: target is a long, so an int or uint passed for it widens to 64 bits before
    /// conversion, while type stays a 32-bit int.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void ApplyHandleEffect(uint handle, int type, long target, float amount)
        => InvokeNative(17491875687605866443UL, new NativeArgument[]{ handle, type, target, amount });

    /// <summary>
    /// Takes two longs and no uint handle. A uint passed for first or second widens implicitly to
    /// long.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void ApplyPairEffect(long first, long second, bool flag1, bool flag2, bool flag3)
        => InvokeNative(11937183589473234760UL, new NativeArgument[]{ first, second, flag1, flag2, flag3 });

    /// <summary>
    /// index is sent unchanged; no range check happens here, so negative or large values reach the
    /// native as given.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static float GetHandleIndexedFloat(uint handle, int index)
        => InvokeNative<float>(18320533513229773781UL, new NativeArgument[]{ handle, index });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandleIndexedFlag(uint handle, int index, bool value)
        => InvokeNative(10653754407603636709UL, new NativeArgument[]{ handle, index, value });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandleSlotFlag(uint handle, int slot, bool value)
        => InvokeNative(15336153818213079603UL, new NativeArgument[]{ handle, slot, value });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandleSelectable(uint handle)
        => InvokeNative<bool>(10000351483635981184UL, new NativeArgument[]{ handle });

    /// <summary>
    /// 64-bit counterpart in shape to IsHandleValid, with its own identifier. A uint argument
    /// compiles here by widening, which does not make the two calls equivalent.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsLongHandleValid(long handle)
        => InvokeNative<bool>(11467357866649993982UL, new NativeArgument[]{ handle });

    /// <summary>
    /// The int result is returned as the native gives it; nothing maps error codes or sentinel
    /// values here.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static int GetHandleIntValue2(uint handle)
        => InvokeNative<int>(2719216112082266466UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool HandleHasSlotValue(uint handle, int slot)
        => InvokeNative<bool>(13322071994783909159UL, new NativeArgument[]{ handle, slot });

    /// <summary>
    /// Two longs then a bool, the same order as SetLongHandlePairFlag's parameters.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetLongHandlePairFlag(long first, long second, bool value)
        => InvokeNative(3432081173349891800UL, new NativeArgument[]{ first, second, value });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandleInterior(uint handle)
        => InvokeNative<bool>(12755545563352728290UL, new NativeArgument[]{ handle });

    /// <summary>
    /// Void, so callers cannot tell from the return whether the call had any effect.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void ClearLongHandle(long handle)
        => InvokeNative(1249505568339610652UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool HandleHasIndexValue(uint handle, int index)
        => InvokeNative<bool>(15196977125611980989UL, new NativeArgument[]{ handle, index });

    /// <summary>
    /// Same argument shape as SetHandleIndexedFlag and SetHandleSlotFlag, uint, int, bool, yet each
    /// uses its own identifier.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandleIndexFlag(uint handle, int index, bool value)
        => InvokeNative(9143331738832080073UL, new NativeArgument[]{ handle, index, value });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool TestHandleIndexState(uint handle, int index)
        => InvokeNative<bool>(1324855812493050196UL, new NativeArgument[]{ handle, index });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandleStateToggle(uint handle, bool value)
        => InvokeNative(16056774613380606013UL, new NativeArgument[]{ handle, value });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandleEnabled2(uint handle, bool enabled)
        => InvokeNative(10331173284347444336UL, new NativeArgument[]{ handle, enabled });

    /// <summary>
    /// The name reads like a count, but the method only returns the native's int; callers should
    /// not assume it is non-negative.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static int GetHandleCounter(uint handle)
        => InvokeNative<int>(17925337595986853697UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool CompareHandleState(uint handle, bool state)
        => InvokeNative<bool>(5977217488152739022UL, new NativeArgument[]{ handle, state });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandleReady2(uint handle)
        => InvokeNative<bool>(2979683755510794905UL, new NativeArgument[]{ handle });

    /// <summary>
    /// Seven elements in fixed order: handle, value1 through value5, then flag. Reordering the
    /// float parameters silently changes which value goes where.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void ApplyHandleBounds(uint handle, float value1, float value2, float value3, float value4, float value5, bool flag)
        => InvokeNative(11663533030030266153UL, new NativeArgument[]{ handle, value1, value2, value3, value4, value5, flag });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static float GetHandleFloatReading(uint handle)
        => InvokeNative<float>(14149504890089024184UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandleScale(uint handle, float scale)
        => InvokeNative(5041455353683427057UL, new NativeArgument[]{ handle, scale });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static float GetHandleSpeed(uint handle)
        => InvokeNative<float>(9033565442791362676UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetLongHandleRange(long handle, float range)
        => InvokeNative(8132189641834549464UL, new NativeArgument[]{ handle, range });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool TestLongHandleFlag(long handle, bool flag)
        => InvokeNative<bool>(5486543479196481881UL, new NativeArgument[]{ handle, flag });

    /// <summary>
    /// The string comes from InvokeNative's own conversion of the native result. This wrapper adds
    /// no handling for a null or empty result.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static string GetHandleName(uint handle)
        => InvokeNative<string>(12832350468514893849UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandleLevel(uint handle, int level)
        => InvokeNative(6971396915951620534UL, new NativeArgument[]{ handle, level });

    /// <summary>
    /// Getter and setter use different identifiers; a value set through SetHandleLevel is not
    /// cached in this class.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static int GetHandleLevel(uint handle)
        => InvokeNative<int>(3150587921134411402UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool HandleMatchesLevel(uint handle, int level)
        => InvokeNative<bool>(5108614288122905073UL, new NativeArgument[]{ handle, level });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandleWeight(uint handle, float weight)
        => InvokeNative(18326476374594126794UL, new NativeArgument[]{ handle, weight });

    /// <summary>
    /// Two uint handles, then mode, then x, y, z. handle and other share a type, so passing them in
    /// the wrong order still compiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void ApplyHandlePairTransform(uint handle, uint other, int mode, float x, float y, float z)
        => InvokeNative(2999801479832552712UL, new NativeArgument[]{ handle, other, mode, x, y, z });

    /// <summary>
    /// Both arguments are 64-bit. Whether the link is symmetric is not shown here;
    /// AreLongHandlesRelated takes the pair in the same order.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void LinkLongHandles(long first, long second)
        => InvokeNative(14040934353521151704UL, new NativeArgument[]{ first, second });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsLongHandleLinked(long handle)
        => InvokeNative<bool>(15053789753048992984UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool AreLongHandlesRelated(long first, long second)
        => InvokeNative<bool>(1472107446507642836UL, new NativeArgument[]{ first, second });

    /// <summary>
    /// Returns a uint and performs no conversion or masking on it.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static uint GetHandleHash(uint handle)
        => InvokeNative<uint>(17287657456831270773UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetLongHandleScale(long handle, float scale)
        => InvokeNative(3519415630288612819UL, new NativeArgument[]{ handle, scale });

    /// <summary>
    /// Setter whose name pairs with IsHandlePersistent; the two identifiers differ, and no state is
    /// kept here between the calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandlePersistent(uint handle, bool value)
        => InvokeNative(18124618246404268283UL, new NativeArgument[]{ handle, value });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandlePersistent(uint handle)
        => InvokeNative<bool>(1339724742140375275UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetLongHandleEnabled(long handle, bool enabled)
        => InvokeNative(2463458723210797794UL, new NativeArgument[]{ handle, enabled });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandleDualFlags(uint handle, bool flag1, bool flag2)
        => InvokeNative(13102187807342558704UL, new NativeArgument[]{ handle, flag1, flag2 });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandleVisibility(uint handle, bool visible)
        => InvokeNative(10570881273414561638UL, new NativeArgument[]{ handle, visible });

    /// <summary>
    /// The only wrapper that needs unsafe, because it takes a raw pointer cast explicitly to
    /// NativeArgument. The uint it points to must stay valid and unmoved until the call returns,
    /// for example a stack local whose address is taken with &amp;, or a field pinned with fixed.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool CheckHandleOutputHash(uint handle, uint* outHash)
        => InvokeNative<bool>(2079936996953260813UL, new NativeArgument[]{ handle, (NativeArgument)outHash });

    /// <summary>
    /// All six arguments are plain values with no handle: three floats, two more floats, then a
    /// bool, returning a uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static uint ComputeHandleKey(float x, float y, float z, float value1, float value2, bool flag)
        => InvokeNative<uint>(3235067526940988064UL, new NativeArgument[]{ x, y, z, value1, value2, flag });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandleDamaged(uint handle)
        => InvokeNative<bool>(1167337338073268903UL, new NativeArgument[]{ handle });

    /// <summary>
    /// Void calls like this and ReleaseHandle4 report nothing back, so whether the handle is usable
    /// afterwards has to be checked with another call.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void ResetHandle(uint handle)
        => InvokeNative(9793062281908792497UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void ReleaseHandle4(uint handle)
        => InvokeNative(3843263829955894388UL, new NativeArgument[]{ handle });

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool IsHandleCollidable(uint handle)
        => InvokeNative<bool>(15028927856255482792UL, new NativeArgument[]{ handle });

    /// <summary>
    /// The int is returned raw; no enum mapping happens here.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static int GetHandleTypeCode(uint handle)
        => InvokeNative<int>(3743304922253930013UL, new NativeArgument[]{ handle });

    /// <summary>
    /// mode is sent as a plain int with no range check, so any value the caller passes reaches the
    /// native.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal unsafe static void SetHandleMode(uint handle, int mode)
        => InvokeNative(2245783831530643834UL, new NativeArgument[]{ handle, mode });
}
