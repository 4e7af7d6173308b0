internal static partial class NativeFunctions
{
    /// <summary>
    /// Every wrapper in this class has the same shape. It copies its parameters, in declaration
    /// order, into a new NativeArgument array and passes that array to InvokeNative together with a
    /// fixed 64-bit identifier. That identifier alone decides which native routine runs.
    /// AggressiveInlining asks the JIT to fold the wrapper into its caller, so each call site is
    /// left with only the array allocation and the InvokeNative call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static uint HashStringWithSeed(Rage.Native.NativeString arg0, int arg1)
    {
        // The NativeString goes in slot 0 and the int in slot 1, each turned into a NativeArgument
        // by conversion into that type. InvokeNative<uint> then reads the native's return value as
        // an unsigned 32-bit integer.
        return InvokeNative<uint>(16723644071793487432UL, new Rage.Native.NativeArgument[2] { arg0, arg1 });
    }

    /// <summary>
    /// Both parameters are long, so 64-bit handle values reach the native without truncation. The
    /// wrapper passes arg0 and arg1 in the order given and never compares, checks or reorders them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool AreHandlesEqual(long arg0, long arg1)
    {
        // InvokeNative<bool> turns the native's raw return into a bool. The wrapper adds no
        // validation or error handling of its own, so whatever InvokeNative does on failure is
        // what the caller sees.
        return InvokeNative<bool>(17555624867233159754UL, new Rage.Native.NativeArgument[2] { arg0, arg1 });
    }

    /// <summary>
    /// This wrapper and the neighbouring two-long bool queries have identical signatures and differ
    /// only in the identifier constant. A mistyped constant would therefore still compile and would
    /// call some other routine with the same argument layout.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsHandleValid(long arg0, long arg1)
    {
        return InvokeNative<bool>(6342219533232326959UL, new Rage.Native.NativeArgument[2] { arg0, arg1 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsHandleOwnedBy(long arg0, long arg1)
    {
        return InvokeNative<bool>(5834765322530865638UL, new Rage.Native.NativeArgument[2] { arg0, arg1 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsHandleInRange(long arg0, long arg1)
    {
        return InvokeNative<bool>(16309926292945926941UL, new Rage.Native.NativeArgument[2] { arg0, arg1 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool HasHandleAccess(long arg0, long arg1)
    {
        return InvokeNative<bool>(10497601588777486455UL, new Rage.Native.NativeArgument[2] { arg0, arg1 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsHandleLinked(long arg0, long arg1)
    {
        return InvokeNative<bool>(3484816125330098959UL, new Rage.Native.NativeArgument[2] { arg0, arg1 });
    }

    /// <summary>
    /// The bool travels as the third array element after the two longs. The void InvokeNative
    /// overload is used, so any value the native returns is not read.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void SetHandleFlag(long arg0, long arg1, bool arg2)
    {
        InvokeNative(18345895136465843900UL, new Rage.Native.NativeArgument[3] { arg0, arg1, arg2 });
    }

    /// <summary>
    /// arg0 is int here, while SetHandleFlag takes a long in the same position. The array element
    /// takes the C# parameter's type, so a caller holding a long must cast it down explicitly
    /// before calling.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void SetIndexedFlag(int arg0, long arg1, bool arg2)
    {
        InvokeNative(3824154378443735381UL, new Rage.Native.NativeArgument[3] { arg0, arg1, arg2 });
    }

    /// <summary>
    /// A single int is passed in a one-element array, which is still allocated again on every call
    /// because the array-creation expression runs each time.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void ReleaseIndex(int arg0)
    {
        InvokeNative(6866697718202259867UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void ReleaseSlot(int arg0)
    {
        InvokeNative(11961536079038356967UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    /// <summary>
    /// The NativeString is the only argument. How its text is laid out for the native side is
    /// decided by the NativeString type, not by this wrapper.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void PrintText(Rage.Native.NativeString arg0)
    {
        InvokeNative(7977554008792313486UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool HasName(Rage.Native.NativeString arg0)
    {
        return InvokeNative<bool>(16630842602425130737UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsNameValid(Rage.Native.NativeString arg0)
    {
        return InvokeNative<bool>(18159767552029868442UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void ClearIndex2(int arg0)
    {
        InvokeNative(14461491531900042452UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    /// <summary>
    /// The three floats are passed in order, so DrawPoint(1f, 2f, 3f) builds the array {1f, 2f,
    /// 3f}. DrawMarker and DrawLine use exactly the same three-float layout, and only the
    /// identifier tells the three calls apart.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void DrawPoint(float arg0, float arg1, float arg2)
    {
        InvokeNative(4920441483675323355UL, new Rage.Native.NativeArgument[3] { arg0, arg1, arg2 });
    }

    /// <summary>
    /// This wrapper and most of the single-handle wrappers below take a uint. IsHandleDead,
    /// IsEntityFrozen, RemoveEntity and DeleteEntity take a long, so a value taken from one group
    /// may need a cast before it can be passed to the other.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void DeleteHandle3(uint arg0)
    {
        InvokeNative(10825852671273492652UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsHandleAlive(uint arg0)
    {
        return InvokeNative<bool>(10999174976919095634UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void FreeHandle(uint arg0)
    {
        InvokeNative(16515533089562745515UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsHandleActive4(uint arg0)
    {
        return InvokeNative<bool>(3871372195910563393UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsHandleVisible2(uint arg0)
    {
        return InvokeNative<bool>(13846715278875188882UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    /// <summary>
    /// The parameter is long, unlike the uint-taking neighbours, so the native receives a 64-bit
    /// argument here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsHandleDead(long arg0)
    {
        return InvokeNative<bool>(1849511532187010366UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsHandleLocked(uint arg0)
    {
        return InvokeNative<bool>(8467160340481104597UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void DrawMarker(float arg0, float arg1, float arg2)
    {
        InvokeNative(526990946549928359UL, new Rage.Native.NativeArgument[3] { arg0, arg1, arg2 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void RemoveEntity(long arg0)
    {
        InvokeNative(10537494222108839883UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsModelLoaded(uint arg0)
    {
        return InvokeNative<bool>(2507559639599083578UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void DrawLine(float arg0, float arg1, float arg2)
    {
        InvokeNative(14489608052167256554UL, new Rage.Native.NativeArgument[3] { arg0, arg1, arg2 });
    }

    /// <summary>
    /// The resource wrappers that follow each take a single NativeString. Any order of calls
    /// between them, such as requesting before checking, is left entirely to the caller; none of
    /// them keeps state or checks another's result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void RequestResource(Rage.Native.NativeString arg0)
    {
        InvokeNative(15257422121632202486UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsResourceLoaded(Rage.Native.NativeString arg0)
    {
        return InvokeNative<bool>(15001957746457249932UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void LoadResource(Rage.Native.NativeString arg0)
    {
        InvokeNative(17756110238032734726UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void UnloadResource(Rage.Native.NativeString arg0)
    {
        InvokeNative(7972635428772450029UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool DoesResourceExist(Rage.Native.NativeString arg0)
    {
        return InvokeNative<bool>(14189161536823175600UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void PlaySound(Rage.Native.NativeString arg0)
    {
        InvokeNative(1600190916137591987UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void StopSound(Rage.Native.NativeString arg0)
    {
        InvokeNative(4734559983020792692UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void ShowSubtitle(Rage.Native.NativeString arg0)
    {
        InvokeNative(17180206544770345005UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void SetTextEnabled(Rage.Native.NativeString arg0, bool arg1)
    {
        InvokeNative(12615252212068267465UL, new Rage.Native.NativeArgument[2] { arg0, arg1 });
    }

    /// <summary>
    /// Four floats are followed by a long, and that fifth slot keeps the full 64-bit value. The
    /// bool result comes straight from InvokeNative&lt;bool&gt;.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool TestSphereHit(float arg0, float arg1, float arg2, float arg3, long arg4)
    {
        return InvokeNative<bool>(12452370149643997616UL, new Rage.Native.NativeArgument[5] { arg0, arg1, arg2, arg3, arg4 });
    }

    /// <summary>
    /// No parameters are passed, but a new zero-length NativeArgument array is still created on
    /// every call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void ClearAllTasks()
    {
        InvokeNative(13949725492155249828UL, new Rage.Native.NativeArgument[0]);
    }

    /// <summary>
    /// This query and the next take no arguments and cache nothing. Each call goes back through
    /// InvokeNative and reads a fresh result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsPlayerReady()
    {
        return InvokeNative<bool>(11824770054270229381UL, new Rage.Native.NativeArgument[0]);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsGameLoading()
    {
        return InvokeNative<bool>(123889098213268177UL, new Rage.Native.NativeArgument[0]);
    }

    /// <summary>
    /// The method is unsafe because arg4 is a raw Rage.Vector3 pointer passed on as is. The caller
    /// must point it at memory that stays fixed and valid until the call returns, such as the
    /// address of a stack local or a block pinned with fixed. The result is read back as a long.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal unsafe static long RaycastFromPoint(float arg0, float arg1, float arg2, bool arg3, Rage.Vector3* arg4, uint arg5)
    {
        return InvokeNative<long>(13122520127042066890UL, new Rage.Native.NativeArgument[6] { arg0, arg1, arg2, arg3, arg4, arg5 });
    }

    /// <summary>
    /// Ten arguments are passed: three floats, an int, a Vector3 pointer, two float pointers, a
    /// long and two floats. Each pointer carries the same rule as above: its target must stay
    /// pinned and valid for the length of the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal unsafe static uint CastShapeTest(float arg0, float arg1, float arg2, int arg3, Rage.Vector3* arg4, float* arg5, float* arg6, long arg7, float arg8, float arg9)
    {
        return InvokeNative<uint>(9280347129195875524UL, new Rage.Native.NativeArgument[10] { arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9 });
    }

    /// <summary>
    /// The explicit length 12 in the array creation must match the number of initializers, and the
    /// compiler rejects a mismatch. Adding or removing a parameter therefore means changing both
    /// the list and that count.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool WaitForHitTest(float arg0, float arg1, float arg2, float arg3, float arg4, float arg5, int arg6, Rage.Vector3* arg7, float* arg8, int arg9, float arg10, long arg11)
    {
        return InvokeNative<bool>(5012607438953308263UL, new Rage.Native.NativeArgument[12] { arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11 });
    }

    /// <summary>
    /// The wrapper returns nothing, so the Vector3 pointer is the only channel through which this
    /// call can hand data back to its caller.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal unsafe static void GetEntityCoords(uint arg0, Rage.Vector3* arg1)
    {
        InvokeNative(8084282276450675138UL, new Rage.Native.NativeArgument[2] { arg0, arg1 });
    }

    /// <summary>
    /// Four floats are passed by value and a bool comes back. No pointers are involved, so the
    /// method does not need the unsafe modifier.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsPointInArea(float arg0, float arg1, float arg2, float arg3)
    {
        return InvokeNative<bool>(17849905319598465805UL, new Rage.Native.NativeArgument[4] { arg0, arg1, arg2, arg3 });
    }

    /// <summary>
    /// Two separate uint pointers follow the three floats. Each must refer to its own valid, pinned
    /// storage for the duration of the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal unsafe static void GetScreenPosition(float arg0, float arg1, float arg2, uint* arg3, uint* arg4)
    {
        InvokeNative(3365332906397525184UL, new Rage.Native.NativeArgument[5] { arg0, arg1, arg2, arg3, arg4 });
    }

    /// <summary>
    /// Nine arguments are passed: seven floats, then a bool, then a long. The uint that
    /// InvokeNative&lt;uint&gt; returns is handed back unchanged, with no check for a zero or
    /// sentinel value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static uint CreateBlip(float arg0, float arg1, float arg2, float arg3, float arg4, float arg5, float arg6, bool arg7, long arg8)
    {
        return InvokeNative<uint>(18218688733846187866UL, new Rage.Native.NativeArgument[9] { arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8 });
    }

    /// <summary>
    /// The single uint pointer is the only argument and there is no return value, so anything the
    /// call yields can only come back through that pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal unsafe static void StoreUintResult(uint* arg0)
    {
        InvokeNative(5060245499023817742UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsVehicleDriveable(uint arg0)
    {
        return InvokeNative<bool>(1057977418382517145UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    /// <summary>
    /// The six floats are passed in declaration order, and InvokeNative&lt;float&gt; reads the
    /// result as a single-precision float.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static float ComputeDistance(float arg0, float arg1, float arg2, float arg3, float arg4, float arg5)
    {
        return InvokeNative<float>(12527145474710610327UL, new Rage.Native.NativeArgument[6] { arg0, arg1, arg2, arg3, arg4, arg5 });
    }

    /// <summary>
    /// Two uint values are followed by a bool. The wrapper does not check that arg0 and arg1 differ
    /// or are non-zero.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void SetEntityPairFlag(uint arg0, uint arg1, bool arg2)
    {
        InvokeNative(12535367907453402124UL, new Rage.Native.NativeArgument[3] { arg0, arg1, arg2 });
    }

    /// <summary>
    /// Both the bool result and the memory behind arg1 may carry information back. The caller
    /// should supply a valid uint location even if it only looks at the bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal unsafe static bool TryGetEntityData(uint arg0, uint* arg1, bool arg2)
    {
        return InvokeNative<bool>(4217590589943717204UL, new Rage.Native.NativeArgument[3] { arg0, arg1, arg2 });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsHandleFlagged(uint arg0)
    {
        return InvokeNative<bool>(10627493561550189747UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    /// <summary>
    /// The parameter is a long, and the bool result is returned without any post-processing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static bool IsEntityFrozen(long arg0)
    {
        return InvokeNative<bool>(13262153763314100041UL, new Rage.Native.NativeArgument[1] { arg0 });
    }

    /// <summary>
    /// InvokeNative&lt;short&gt; reads the return as a signed 16-bit value, so the caller gets a
    /// short rather than the int or uint used elsewhere.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static short GetShortValue(long arg0, long arg1)
    {
        return InvokeNative<short>(97480644549409105UL, new Rage.Native.NativeArgument[2] { arg0, arg1 });
    }

    /// <summary>
    /// Three longs are passed in order. Since each slot keeps a full 64-bit value, swapping any two
    /// of them silently changes their meaning for the native.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void CopyEntityData(long arg0, long arg1, long arg2)
    {
        InvokeNative(1505728147329083929UL, new Rage.Native.NativeArgument[3] { arg0, arg1, arg2 });
    }

    /// <summary>
    /// Two uints, an int and two bools are packed in that order. The uint result is passed back
    /// without checking.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static uint CreateProp(uint arg0, uint arg1, int arg2, bool arg3, bool arg4)
    {
        return InvokeNative<uint>(13767458866752540619UL, new Rage.Native.NativeArgument[5] { arg0, arg1, arg2, arg3, arg4 });
    }

    /// <summary>
    /// The parameter list repeats CreateProp's first four types and then adds a float. The return
    /// is void, so unlike CreateProp nothing comes back to the caller.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void SetPropState(uint arg0, uint arg1, int arg2, bool arg3, float arg4)
    {
        InvokeNative(12863085853907369077UL, new Rage.Native.NativeArgument[5] { arg0, arg1, arg2, arg3, arg4 });
    }

    /// <summary>
    /// A uint followed by two bools. The order of the two flags matters, because they fill slots 1
    /// and 2 by position.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void SetPedFlags(uint arg0, bool arg1, bool arg2)
    {
        InvokeNative(17464388802800305651UL, new Rage.Native.NativeArgument[3] { arg0, arg1, arg2 });
    }

    /// <summary>
    /// Two longs are passed, and the void overload ignores any return value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void SetPairValue(long arg0, long arg1)
    {
        InvokeNative(5231435679784720824UL, new Rage.Native.NativeArgument[2] { arg0, arg1 });
    }

    /// <summary>
    /// A long and a bool are passed. The wrapper calls straight through with no guard on the
    /// handle's value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void SetEntityVisible(long arg0, bool arg1)
    {
        InvokeNative(5146179700877021608UL, new Rage.Native.NativeArgument[2] { arg0, arg1 });
    }

    /// <summary>
    /// The single long is passed with the void overload. Nothing here stops the caller from using
    /// the same value again after this call returns.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    internal static void DeleteEntity(long arg0)
    {
        InvokeNative(7743116959586172608UL, new Rage.Native.NativeArgument[1] { arg0 });
    }
}
