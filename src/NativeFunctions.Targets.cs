/*
 * Wraps engine native calls as typed static methods so callers can make ordinary C# calls instead
 * of building argument arrays by hand. Each method is a single expression that packs its
 * parameters, in declaration order, into a NativeArgument array. It hands that array and a fixed
 * 64-bit identifier to InvokeNative, then returns InvokeNative's result typed as bool, int, uint,
 * string or Vector3, or nothing for the void wrappers. These wrappers keep no state and require no
 * order of calls. Identifiers come in two widths: uint parameters named handle and long parameters
 * named target. Several wrappers take raw pointers, so the class is declared unsafe.
 */
using Rage;
using Rage.Native;
using System;
using System.Runtime.CompilerServices;

internal unsafe static partial class NativeFunctions {
    /// <summary>
    /// The AggressiveInlining attribute on every wrapper only asks the JIT to inline the one-line
    /// body. It is a hint, and even when it is honoured, each call still allocates its
    /// NativeArgument array. The 64-bit literal is the only thing tying a wrapper to its native, so
    /// a copied line whose literal is left unchanged calls the wrong function with the new
    /// signature.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool IsHandleValid2(uint handle) => InvokeNative<bool>(5180522170171546453, new NativeArgument[] { handle });
    /// <summary>
    /// Parameters typed long receive targets. C# widens uint to long implicitly, so passing a uint
    /// handle here compiles without a warning. The reverse, passing a long to a uint handle
    /// parameter, needs an explicit cast and can truncate: 0x1_0000_0005 cast to uint becomes 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTargetFlag(long target, bool value) => InvokeNative(12765514099411209770, new NativeArgument[] { target, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ReleaseTarget(long target) => InvokeNative(10199190270953494990, new NativeArgument[] { target });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ReleaseHandle3(uint handle) => InvokeNative(8195582117541601333, new NativeArgument[] { handle });
    /// <summary>
    /// The nine values go into the array in exact parameter order: handle, kind, x, y, z, radius,
    /// mode, amount, then name. The four adjacent floats x, y, z and radius can be swapped at a
    /// call site and still compile, so such a mistake shows up only at run time.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SpawnPositionedEffect(uint handle, int kind, float x, float y, float z, float radius, int mode, float amount, NativeString name) => InvokeNative(17225521098971257615, new NativeArgument[] { handle, kind, x, y, z, radius, mode, amount, name });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void DeleteHandle2(uint handle) => InvokeNative(10367891578892343319, new NativeArgument[] { handle });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ClearHandleState(uint handle) => InvokeNative(11273081024317505150, new NativeArgument[] { handle });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetHandleValue(uint handle, float value) => InvokeNative(4957166074485742240, new NativeArgument[] { handle, value });
    /// <summary>
    /// Returns the Vector3 that InvokeNative produces for this identifier. Both identifiers go
    /// first, the uint handle before the long target, followed by the three float components.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static Vector3 GetOffsetVector(uint handle, long target, float x, float y, float z) => InvokeNative<Vector3>(1711508347870014286, new NativeArgument[] { handle, target, x, y, z });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTargetEnabled(long target, bool value) => InvokeNative(13470842991174582308, new NativeArgument[] { target, value });
    /// <summary>
    /// ConfigureTargetPair and LinkTargets take target, other, value, but this wrapper places the
    /// bool between the two targets. The array mirrors each signature, so callers moving between
    /// these wrappers must not assume the same parameter layout.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ApplyTargetLink(long target, bool value, long other) => InvokeNative(17884882337142951235, new NativeArgument[] { target, value, other });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTargetVisible(long target, bool value) => InvokeNative(7166301455914477326, new NativeArgument[] { target, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTargetLocked(long target, bool value) => InvokeNative(7798912310599534657, new NativeArgument[] { target, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTargetActive(long target, bool value) => InvokeNative(13915023376345542876, new NativeArgument[] { target, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTargetSilent(long target, bool value) => InvokeNative(8309579803502395691, new NativeArgument[] { target, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTargetFrozen(long target, bool value) => InvokeNative(17489465739186568416, new NativeArgument[] { target, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ConfigureTargetPair(long target, long other, bool value) => InvokeNative(1807067481085428835, new NativeArgument[] { target, other, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool TestTargetPair(long target, long other, bool value) => InvokeNative<bool>(9143768600959694099, new NativeArgument[] { target, other, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetHandleIndex(uint handle, int index) => InvokeNative(855042750384164668, new NativeArgument[] { handle, index });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ConfigureHandleSlot(uint handle, bool value, int first, int second) => InvokeNative(6109067650810737022, new NativeArgument[] { handle, value, first, second });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetHandleToggle(uint handle, bool value) => InvokeNative(12083797222263021272, new NativeArgument[] { handle, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool IsHandleReady(uint handle) => InvokeNative<bool>(17526848534906706713, new NativeArgument[] { handle });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTargetMarker(long target, bool value) => InvokeNative(17113536741096813376, new NativeArgument[] { target, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTargetHighlight(long target, bool value) => InvokeNative(17201007542980421583, new NativeArgument[] { target, value });
    /// <summary>
    /// The bool-returning wrappers, like this one, hand back InvokeNative&lt;bool&gt; unchanged.
    /// Nothing here caches the answer, so each check is a fresh native call.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool IsTargetAlive(long target) => InvokeNative<bool>(18252189600478478775, new NativeArgument[] { target });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool IsTargetValid(long target) => InvokeNative<bool>(9672364137847217650, new NativeArgument[] { target });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static uint GetTargetHash(long target) => InvokeNative<uint>(1775519886837546297, new NativeArgument[] { target });
    /// <summary>
    /// The uint handle is packed before the long target. Because a uint also converts to long,
    /// swapping two handle-typed values across these positions can still compile.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static int GetHandleCount(uint handle, long target) => InvokeNative<int>(4558360841545231921, new NativeArgument[] { handle, target });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTargetScale(long target, float value) => InvokeNative(4841514138165184074, new NativeArgument[] { target, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTargetRange(long target, float value) => InvokeNative(119513419683673053, new NativeArgument[] { target, value });
    /// <summary>
    /// The result pointer is cast explicitly into the argument array, so the native receives the
    /// address rather than a value. The caller must supply a pointer to a long that stays valid and
    /// fixed for the call, such as a local's address or a field pinned with fixed. The int return
    /// is a separate value that this wrapper neither checks nor interprets.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static int ReadHandleValue(uint handle, long* result) => InvokeNative<int>(14985844084871073154, new NativeArgument[] { handle, (NativeArgument)result });
    /// <summary>
    /// Takes both a pointer and a plain value. The value is passed by value as the third argument,
    /// while result is passed as an address. As with ReadHandleValue, the int result is handed back
    /// unchecked.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static int WriteHandleValue(uint handle, long* result, long value) => InvokeNative<int>(2592092050355407467, new NativeArgument[] { handle, (NativeArgument)result, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static uint GetIndexHash(int index) => InvokeNative<uint>(4874702607714914752, new NativeArgument[] { index });
    /// <summary>
    /// The value parameter defaults to true, so LinkTargets(a, b) sends true as the third argument.
    /// C# copies a default value into each call site at compile time, so changing it affects
    /// callers only once they are rebuilt.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void LinkTargets(long target, long other, bool value=true) => InvokeNative(45540521788082230, new NativeArgument[] { target, other, value });
    /// <summary>
    /// The two bools first and second sit next to each other, so swapping them at a call site
    /// compiles silently. The uint hash is passed second, after the int index.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ConfigureIndexSlot(int index, uint hash, bool first, bool second) => InvokeNative(324692358308552430, new NativeArgument[] { index, hash, first, second });
    /// <summary>
    /// The string is whatever InvokeNative&lt;string&gt; converts the native result into. This
    /// wrapper adds no test for null or empty text, so callers that depend on either case must
    /// check the result themselves.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static string GetIndexName(int index) => InvokeNative<string>(7858190532816302584, new NativeArgument[] { index });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetIndexPair(int index, int other, bool value) => InvokeNative(4179087318742194779, new NativeArgument[] { index, other, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetIndexFlag(int index, bool value) => InvokeNative(16188138165339409775, new NativeArgument[] { index, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool IsLongMarked(long target) => InvokeNative<bool>(751735369465373403, new NativeArgument[] { target });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetIndexEnabled(int index, bool value) => InvokeNative(15787126758079550452, new NativeArgument[] { index, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool IsIndexActive(int index) => InvokeNative<bool>(4777552329540785746, new NativeArgument[] { index });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool IsTargetPending(long target) => InvokeNative<bool>(18022891105905121529, new NativeArgument[] { target });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ConfigureIndexLevel(int index, bool value, int level) => InvokeNative(10174252221492641954, new NativeArgument[] { index, value, level });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static int GetIndexLevel(int index) => InvokeNative<int>(16325078576001511725, new NativeArgument[] { index });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ClearIndex(int index) => InvokeNative(12276534250078405817, new NativeArgument[] { index });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetGlobalFlag2(bool value) => InvokeNative(4839238016204716223, new NativeArgument[] { value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTargetPersistent(long target, bool value) => InvokeNative(3658658653323582058, new NativeArgument[] { target, value });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool IsTargetOwned(long target) => InvokeNative<bool>(6815464490581856410, new NativeArgument[] { target });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTargetOwner(long target, bool value) => InvokeNative(10299065303624326052, new NativeArgument[] { target, value });
    /// <summary>
    /// TryReadTargetValue and TryReadTargetHash both pass a uint pointer and return the native bool
    /// directly. The address must point at a uint that stays fixed for the call. The bool is
    /// returned without reading that uint, so callers decide what to do with it based on the
    /// returned flag.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool TryReadTargetValue(long target, uint* result) => InvokeNative<bool>(1436051958677346249, new NativeArgument[] { target, (NativeArgument)result });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool IsTargetReady(long target) => InvokeNative<bool>(3330833943310335111, new NativeArgument[] { target });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool IsTargetPairLinked(long target, long other) => InvokeNative<bool>(4325344363702095739, new NativeArgument[] { target, other });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool TryReadTargetHash(long target, uint* result) => InvokeNative<bool>(2987514272108589712, new NativeArgument[] { target, (NativeArgument)result });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTargetOption(long target, bool value) => InvokeNative(15304824011544815636, new NativeArgument[] { target, value });
    /// <summary>
    /// Zero-argument wrappers pass Array.Empty&lt;NativeArgument&gt;(), which returns one shared
    /// empty array. These calls therefore allocate no argument array, unlike the wrappers that
    /// build a new one on every call.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static int GetSessionCount() => InvokeNative<int>(5056994522776984671, Array.Empty<NativeArgument>());
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static uint GetIndexHashValue(int index) => InvokeNative<uint>(941944490316279983, new NativeArgument[] { index });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool IsTargetLoaded(long target) => InvokeNative<bool>(5315141875575487047, new NativeArgument[] { target });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static uint GetDefaultHash() => InvokeNative<uint>(13157682470943312064, Array.Empty<NativeArgument>());
    /// <summary>
    /// GetTargetKind, GetTargetStatus, GetTargetFlags and GetTargetCode share one shape, a long in
    /// and a uint out. They differ only in the identifier literal, so the compiler cannot catch a
    /// call to the wrong one of the four.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static uint GetTargetKind(long target) => InvokeNative<uint>(6716534950534450912, new NativeArgument[] { target });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static uint GetTargetStatus(long target) => InvokeNative<uint>(16386951091587342146, new NativeArgument[] { target });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static uint GetTargetFlags(long target) => InvokeNative<uint>(15373550519145956667, new NativeArgument[] { target });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static uint GetTargetCode(long target) => InvokeNative<uint>(15819273152188223874, new NativeArgument[] { target });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static int GetActiveCount() => InvokeNative<int>(5730343094349521110, Array.Empty<NativeArgument>());
    /// <summary>
    /// Both parameters are uint, so swapping handle and hash at a call site compiles. The array
    /// order, handle then hash, is the only thing that distinguishes them.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetHandleHash(uint handle, uint hash) => InvokeNative(9234348980891588490, new NativeArgument[] { handle, hash });
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ReleaseTargetSlot(long target) => InvokeNative(2153701109743272266, new NativeArgument[] { target });
    /// <summary>
    /// Takes the int index by value and returns InvokeNative's int unchanged. The wrapper enforces
    /// no range, so a negative or out-of-range index is passed through as is.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static int GetIndexSize(int index) => InvokeNative<int>(2024482621431583541, new NativeArgument[] { index });
}
