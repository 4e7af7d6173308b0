/*
 * Each method here forwards its parameters to one engine native through InvokeNative, naming the
 * native by a fixed 64-bit hash literal. Every argument is converted to NativeArgument and passed
 * in the same order as the method's parameters, so each parameter list mirrors the positional
 * signature the native expects. Methods that return a value choose the result type through
 * InvokeNative's type argument, and the unsafe ones hand the native raw addresses of memory the
 * caller owns. The wrappers keep no state and check nothing, so callers must meet any range or
 * call-order rule the natives need.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Rage;
using Rage.Native;

internal static partial class NativeFunctions
{
    /// <summary>
    /// AggressiveInlining asks the JIT to fold each wrapper into its caller, so a call costs about
    /// as much as invoking the native directly. The uint handle is cast as given, with no check
    /// that it is nonzero or still refers to anything.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool QueryFlagByHandle(uint handle) => InvokeNative<bool>(9830856524580389046UL, (NativeArgument)handle);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool QueryStateByHandle(uint handle) => InvokeNative<bool>(14965638415315453347UL, (NativeArgument)handle);

    /// <summary>
    /// The float result is read through InvokeNative&lt;float&gt;. That type argument alone decides
    /// how the return is read, so it must match the native's actual return type.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static float QueryFloatByHandle(uint handle) => InvokeNative<float>(16724957362389795278UL, (NativeArgument)handle);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool QueryActiveByHandle(uint handle) => InvokeNative<bool>(16598549118451140683UL, (NativeArgument)handle);

    /// <summary>
    /// The handle, the two NativeString values and the index go out in that order. Swapping first
    /// and second compiles fine but changes which string the native sees in each slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool QueryTextMatchByHandle(uint handle, NativeString first, NativeString second, int index) => InvokeNative<bool>(2237014829242392265UL, (NativeArgument)handle, (NativeArgument)first, (NativeArgument)second, (NativeArgument)index);

    /// <summary>
    /// Both uint values go out in parameter order. The wrapper assumes no symmetry, so
    /// CompareHandles(a, b) and CompareHandles(b, a) are separate native calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool CompareHandles(uint first, uint second) => InvokeNative<bool>(1729313755305976980UL, (NativeArgument)first, (NativeArgument)second);

    /// <summary>
    /// Identifiers are passed as 64-bit long, while the handle methods here take 32-bit uint. A
    /// value must go through the parameter type its wrapper declares.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool CompareIdentifiers(long first, long second) => InvokeNative<bool>(1099496473397398668UL, (NativeArgument)first, (NativeArgument)second);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool QueryVisibleByHandle(uint handle) => InvokeNative<bool>(5176593366545292405UL, (NativeArgument)handle);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool QueryEnabledByHandle(uint handle) => InvokeNative<bool>(16365004017189333860UL, (NativeArgument)handle);

    /// <summary>
    /// Exactly fourteen positional values reach the native: the handle, the identifier, two
    /// coordinate triples, one long option and five bools. Adding, dropping or reordering a
    /// parameter shifts every later value into the wrong slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ApplyExtendedSettings(uint handle, long identifier, float x1, float y1, float z1, float x2, float y2, float z2, long option, bool flag1, bool flag2, bool flag3, bool flag4, bool flag5) => InvokeNative(14264742704217730328UL, (NativeArgument)handle, (NativeArgument)identifier, (NativeArgument)x1, (NativeArgument)y1, (NativeArgument)z1, (NativeArgument)x2, (NativeArgument)y2, (NativeArgument)z2, (NativeArgument)option, (NativeArgument)flag1, (NativeArgument)flag2, (NativeArgument)flag3, (NativeArgument)flag4, (NativeArgument)flag5);

    /// <summary>
    /// The layout differs from ApplyExtendedSettings. Here target and index follow the handle, and
    /// option sits between flag4 and flag5 rather than before the flags. Moving a call from one
    /// method to the other needs the arguments reordered, not just renamed.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ApplyDetailedSettings(uint handle, uint target, int index, float x1, float y1, float z1, float x2, float y2, float z2, bool flag1, bool flag2, bool flag3, bool flag4, long option, bool flag5) => InvokeNative(7753999234533660383UL, (NativeArgument)handle, (NativeArgument)target, (NativeArgument)index, (NativeArgument)x1, (NativeArgument)y1, (NativeArgument)z1, (NativeArgument)x2, (NativeArgument)y2, (NativeArgument)z2, (NativeArgument)flag1, (NativeArgument)flag2, (NativeArgument)flag3, (NativeArgument)flag4, (NativeArgument)option, (NativeArgument)flag5);

    /// <summary>
    /// The count comes back as an int, so a negative value is representable and is returned as the
    /// native gives it.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static int CountMatchingText(uint handle, NativeString text) => InvokeNative<int>(18118288114022001850UL, (NativeArgument)handle, (NativeArgument)text);

    /// <summary>
    /// Only the address is passed. The caller must keep the pointed-to uint alive and unmoved for
    /// the call, for example as a stack local (uint h = ...; ReleasePointerHandle(&amp;h);) or
    /// inside a fixed block. Anything the native writes there lands in h.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static unsafe void ReleasePointerHandle(uint* handle) => InvokeNative(12555119163340016073UL, (NativeArgument)handle);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetFlagPair(long identifier, bool first, bool second) => InvokeNative(10816174385029791581UL, (NativeArgument)identifier, (NativeArgument)first, (NativeArgument)second);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetFlagByHandle(uint handle, bool value) => InvokeNative(4795391166277829702UL, (NativeArgument)handle, (NativeArgument)value);

    /// <summary>
    /// This method has the same parameter types and order as SetTextAlternate below, and only the
    /// hash differs. Calling one in place of the other still compiles, so the method name is the
    /// only guard.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTextValue(uint handle, NativeString name, NativeString group, float value) => InvokeNative(4938129207985637751UL, (NativeArgument)handle, (NativeArgument)name, (NativeArgument)group, (NativeArgument)value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetTextAlternate(uint handle, NativeString name, NativeString group, float value) => InvokeNative(2941309488218838902UL, (NativeArgument)handle, (NativeArgument)name, (NativeArgument)group, (NativeArgument)value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetDualFlags(uint handle, bool first, bool second) => InvokeNative(12498487530917625361UL, (NativeArgument)handle, (NativeArgument)first, (NativeArgument)second);

    /// <summary>
    /// Same pointer shape as ReleasePointerHandle, but with a different hash. The hash chooses the
    /// native, not the pointer, and the same lifetime rule for the pointed-to uint applies.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static unsafe void ReleaseHandleBuffer(uint* handle) => InvokeNative(13201920304224023247UL, (NativeArgument)handle);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetIdentifierFlag(long identifier, bool value) => InvokeNative(1684627360525536614UL, (NativeArgument)identifier, (NativeArgument)value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetIdentifierFlagPair(long identifier, bool first, bool second) => InvokeNative(1914599121192125055UL, (NativeArgument)identifier, (NativeArgument)first, (NativeArgument)second);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool QueryIdentifierFlag(long identifier) => InvokeNative<bool>(14767841371638916224UL, (NativeArgument)identifier);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ApplyVectorFlags(uint handle, float x, float y, float z, bool flag1, bool flag2, bool flag3, bool flag4) => InvokeNative(469568048723526251UL, (NativeArgument)handle, (NativeArgument)x, (NativeArgument)y, (NativeArgument)z, (NativeArgument)flag1, (NativeArgument)flag2, (NativeArgument)flag3, (NativeArgument)flag4);

    /// <summary>
    /// This takes three bools where ApplyVectorFlags takes four. It is a different native with its
    /// own hash, not a shorter overload that fills in a default.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ApplyVectorFlagsShort(uint handle, float x, float y, float z, bool flag1, bool flag2, bool flag3) => InvokeNative(2565419363613909893UL, (NativeArgument)handle, (NativeArgument)x, (NativeArgument)y, (NativeArgument)z, (NativeArgument)flag1, (NativeArgument)flag2, (NativeArgument)flag3);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetHandleScalar(uint handle, float value) => InvokeNative(10242646436556216334UL, (NativeArgument)handle, (NativeArgument)value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetHandleIndexPair(uint handle, int first, int second) => InvokeNative(7743618636000454307UL, (NativeArgument)handle, (NativeArgument)first, (NativeArgument)second);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetIdentifierToggle(long identifier, bool value) => InvokeNative(4071836030646819540UL, (NativeArgument)identifier, (NativeArgument)value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetHandleToggle2(uint handle, bool value) => InvokeNative(992985146056095358UL, (NativeArgument)handle, (NativeArgument)value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetIdentifierSwitch(long identifier, bool value) => InvokeNative(8786559155253806920UL, (NativeArgument)identifier, (NativeArgument)value);

    /// <summary>
    /// The four floats go out as x, y, z, w in that order after the handle.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetHandleBounds(uint handle, float x, float y, float z, float w) => InvokeNative(8624986918210506503UL, (NativeArgument)handle, (NativeArgument)x, (NativeArgument)y, (NativeArgument)z, (NativeArgument)w);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetHandleSwitch(uint handle, bool value) => InvokeNative(16869464999882091451UL, (NativeArgument)handle, (NativeArgument)value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetHandleVector(uint handle, float x, float y, float z) => InvokeNative(2060884443309461871UL, (NativeArgument)handle, (NativeArgument)x, (NativeArgument)y, (NativeArgument)z);

    /// <summary>
    /// The value is a byte, so callers holding an int must narrow it first. In an unchecked context
    /// (byte)300 gives 44, since 300 − 256 = 44, so out-of-range inputs wrap silently before they
    /// reach the native.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetHandleByteFlag(uint handle, byte value, bool flag) => InvokeNative(4945100874290747328UL, (NativeArgument)handle, (NativeArgument)value, (NativeArgument)flag);

    /// <summary>
    /// The result is read as a byte, giving a value from 0 to 255. A caller that stores it as an
    /// int sees no negative values.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static byte QueryHandleByte(uint handle) => InvokeNative<byte>(6505365780593284294UL, (NativeArgument)handle);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ReleaseHandle(uint handle) => InvokeNative(11177514605217251962UL, (NativeArgument)handle);

    /// <summary>
    /// Two 64-bit identifiers then a bool, passed in that order.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetIdentifierPairFlag(long first, long second, bool value) => InvokeNative(11907189013180015946UL, (NativeArgument)first, (NativeArgument)second, (NativeArgument)value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetGlobalScalar(float value) => InvokeNative(2107831375318018078UL, (NativeArgument)value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetGlobalFlag(bool value) => InvokeNative(14136832564121365875UL, (NativeArgument)value);

    /// <summary>
    /// No arguments are passed. The result depends only on the native's own state at the time of
    /// the call, so two calls in a row may return different values.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static bool QueryGlobalFlag() => InvokeNative<bool>(11762519102602810782UL);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static uint QueryGlobalHandle() => InvokeNative<uint>(6218213562023429539UL);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetNamedScalar(NativeString name, float value) => InvokeNative(18109050757229278655UL, (NativeArgument)name, (NativeArgument)value);

    /// <summary>
    /// Three addresses are passed: two uint and one float. For example, with uint a, b; float v;
    /// the call ReadHandlePair(&amp;a, &amp;b, &amp;v) lets the native fill all three. Each pointer
    /// must address a live variable of exactly its declared type.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static unsafe void ReadHandlePair(uint* first, uint* second, float* value) => InvokeNative(17562886828200801299UL, (NativeArgument)first, (NativeArgument)second, (NativeArgument)value);

    /// <summary>
    /// Two uint handles, then a float, then a bool. Unlike ReadHandlePair, every value here goes by
    /// value, not by address.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetHandlePairValue(uint first, uint second, float value, bool flag) => InvokeNative(6308545993921853964UL, (NativeArgument)first, (NativeArgument)second, (NativeArgument)value, (NativeArgument)flag);

    /// <summary>
    /// This call takes no arguments and returns nothing, so any effect happens on the native side
    /// and the caller gets no result to check.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ClearAll() => InvokeNative(17727907597539985560UL);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetGlobalVector(float x, float y, float z) => InvokeNative(7463648996313618812UL, (NativeArgument)x, (NativeArgument)y, (NativeArgument)z);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static uint QueryGlobalCount() => InvokeNative<uint>(11300229656120296547UL);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static float QueryGlobalScalar() => InvokeNative<float>(1568387602608814839UL);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static float QueryGlobalLevel() => InvokeNative<float>(16544436141437451803UL);

    /// <summary>
    /// There are two separate outputs: the bool return, and the float the native may write through
    /// result. The caller must supply a valid float address, for example &amp;r for a local float
    /// r.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static unsafe bool ProbeVectorSurface(float x, float y, float z, float* result, bool flag) => InvokeNative<bool>(14485449809187343659UL, (NativeArgument)x, (NativeArgument)y, (NativeArgument)z, (NativeArgument)result, (NativeArgument)flag);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetGlobalEnabled(bool value) => InvokeNative(14537467669149777783UL, (NativeArgument)value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetGlobalVisible(bool value) => InvokeNative(5339263777479621510UL, (NativeArgument)value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ResetState() => InvokeNative(5831786413828533845UL);

    /// <summary>
    /// Each pointer must address a whole Vector3, such as a local whose address is taken. The
    /// native receives the two addresses after the handle, minimum first.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static unsafe void ReadHandleExtents(uint handle, Vector3* minimum, Vector3* maximum) => InvokeNative(281707892607355002UL, (NativeArgument)handle, (NativeArgument)minimum, (NativeArgument)maximum);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetPrimaryFlag(bool value) => InvokeNative(6304215415132731153UL, (NativeArgument)value);

    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ToggleGlobal() => InvokeNative(13883001127662981965UL);

    /// <summary>
    /// Six floats in two triples are followed by four longs, ten values in all, with no handle or
    /// identifier in front.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void ApplyLongSettings(float x1, float y1, float z1, float x2, float y2, float z2, long option1, long option2, long option3, long option4) => InvokeNative(7742345298724472448UL, (NativeArgument)x1, (NativeArgument)y1, (NativeArgument)z1, (NativeArgument)x2, (NativeArgument)y2, (NativeArgument)z2, (NativeArgument)option1, (NativeArgument)option2, (NativeArgument)option3, (NativeArgument)option4);

    /// <summary>
    /// Twenty-four values go out in declaration order. result1 and result2 are long addresses in
    /// positions 22 and 23, between flag3 and flag4. Both targets must stay valid and fixed until
    /// the call returns, or the native writes into freed or moved memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static unsafe void ApplyExtendedPacket(long identifier, float value1, float value2, float value3, float value4, float value5, float value6, float value7, float value8, float value9, float value10, float value11, float value12, long option1, long option2, long option3, long option4, bool flag1, bool flag2, long option5, bool flag3, long* result1, long* result2, bool flag4) => InvokeNative(2902427857584726153UL, (NativeArgument)identifier, (NativeArgument)value1, (NativeArgument)value2, (NativeArgument)value3, (NativeArgument)value4, (NativeArgument)value5, (NativeArgument)value6, (NativeArgument)value7, (NativeArgument)value8, (NativeArgument)value9, (NativeArgument)value10, (NativeArgument)value11, (NativeArgument)value12, (NativeArgument)option1, (NativeArgument)option2, (NativeArgument)option3, (NativeArgument)option4, (NativeArgument)flag1, (NativeArgument)flag2, (NativeArgument)option5, (NativeArgument)flag3, (NativeArgument)result1, (NativeArgument)result2, (NativeArgument)flag4);

    /// <summary>
    /// Thirteen values go in: an identifier, seven floats and five longs. The result comes back as
    /// a uint, the same type the handle-taking wrappers here accept.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static uint ComputeHandleFromParams(long identifier, float value1, float value2, float value3, float value4, float value5, float value6, float value7, long option1, long option2, long option3, long option4, long option5) => InvokeNative<uint>(86958739780190155UL, (NativeArgument)identifier, (NativeArgument)value1, (NativeArgument)value2, (NativeArgument)value3, (NativeArgument)value4, (NativeArgument)value5, (NativeArgument)value6, (NativeArgument)value7, (NativeArgument)option1, (NativeArgument)option2, (NativeArgument)option3, (NativeArgument)option4, (NativeArgument)option5);

    /// <summary>
    /// Only the single 64-bit identifier is passed, and nothing is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] internal static void SetIdentifierOnly(long identifier) => InvokeNative(17720881635468301614UL, (NativeArgument)identifier);
}
