/*
 * Wraps game native calls in typed static methods. Each method hands a fixed 64-bit hash literal
 * and a NativeArgument array to InvokeNative, and the non-void methods read the result back
 * through InvokeNative<T> as their declared return type. The array initializers convert plain C#
 * values and NativeString into NativeArgument, while pointers are cast to it explicitly. The
 * methods keep no state and need no call order, so what ties a wrapper to its native is only the
 * hash and each argument's position in the array. Several methods share a signature and differ
 * only in their hash, so the method name does not decide which native runs.
 */
using System;
using System.Runtime.CompilerServices;
using Rage.Native;

internal static partial class NativeFunctions
{
    /// <summary>
    /// Entries are passed by position, so the three floats must stay between the two leading longs
    /// and the trailing long. Each call allocates a new six-element array.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidLongsFloatsLong(long arg0, long arg1, float arg2, float arg3, float arg4, long arg5)
        => InvokeNative(2344713528402755814ul, new NativeArgument[] { arg0, arg1, arg2, arg3, arg4, arg5 });


    /// <summary>
    /// The bool goes third, and the native's result is read as a 64-bit long.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static long InvokeLongFromLongsBool(long arg0, long arg1, bool arg2)
        => InvokeNative<long>(11785304485072036602ul, new NativeArgument[] { arg0, arg1, arg2 });


    /// <summary>
    /// The array order differs from the parameter list: pointer arg2 is placed second and arg1
    /// third, so a call (a, b, p) reaches the native as a, p, b. Any change to the parameters must
    /// keep that array order. The int pointer is cast explicitly and must point to memory that
    /// stays valid until the call returns, such as a stack local or a fixed buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe bool InvokeBoolFromPointer(uint arg0, uint arg1, int* arg2)
        => InvokeNative<bool>(3319718231269668700ul, new NativeArgument[] { arg0, (NativeArgument)arg2, arg1 });


    /// <summary>
    /// Takes the same argument types as InvokeVoidUintsInt but uses a different hash and reads a
    /// bool result.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool InvokeBoolFromUintsInt(uint arg0, uint arg1, int arg2)
        => InvokeNative<bool>(15911966477853176983ul, new NativeArgument[] { arg0, arg1, arg2 });


    /// <summary>
    /// Unlike InvokeBoolFromPointer, the int pointer stays last, matching the parameter order.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe bool InvokeBoolFromLongsPointer(long arg0, long arg1, int* arg2)
        => InvokeNative<bool>(15858883120068610355ul, new NativeArgument[] { arg0, arg1, (NativeArgument)arg2 });


    /// <summary>
    /// Sends two uints and an int in declared order and returns no value to the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidUintsInt(uint arg0, uint arg1, int arg2)
        => InvokeNative(6904548124944461182ul, new NativeArgument[] { arg0, arg1, arg2 });


    /// <summary>
    /// Sends two uints and reads the result as a 32-bit int.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int InvokeIntFromUints(uint arg0, uint arg1)
        => InvokeNative<int>(4166428001530627777ul, new NativeArgument[] { arg0, arg1 });


    /// <summary>
    /// Sends three uints in declared order with no result read back.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidUintTriple(uint arg0, uint arg1, uint arg2)
        => InvokeNative(15665442664280656825ul, new NativeArgument[] { arg0, arg1, arg2 });


    /// <summary>
    /// Sends the uint first and the two longs after it.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidUintLongPair(uint arg0, long arg1, long arg2)
        => InvokeNative(6071771004139350467ul, new NativeArgument[] { arg0, arg1, arg2 });


    /// <summary>
    /// Has the same shape as InvokeBoolFromUintSingle, and only the hash literal tells the two
    /// apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool InvokeBoolFromUint(uint arg0)
        => InvokeNative<bool>(3955096325251305710ul, new NativeArgument[] { arg0 });


    /// <summary>
    /// Shares its signature with InvokeVoidFromUintSingle and InvokeVoidFromUintAlt, so the hash
    /// literal alone selects the native.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidFromUint(uint arg0)
        => InvokeNative(12252305655226026236ul, new NativeArgument[] { arg0 });


    /// <summary>
    /// Sends eight arguments, with the bool at index 5 between floats, and reads the result as
    /// uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint InvokeUintFromMixedEight(uint arg0, int arg1, float arg2, float arg3, float arg4, bool arg5, float arg6, long arg7)
        => InvokeNative<uint>(10755110271371022134ul, new NativeArgument[] { arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7 });


    /// <summary>
    /// Several void wrappers take two longs (this one plus the Alt, Second, Third and Fourth
    /// variants), and only their hashes differ.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidFromLongPair(long arg0, long arg1)
        => InvokeNative(12824669778194449591ul, new NativeArgument[] { arg0, arg1 });


    /// <summary>
    /// Sends a single long and reads the result as bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool InvokeBoolFromLong(long arg0)
        => InvokeNative<bool>(7345588343449861831ul, new NativeArgument[] { arg0 });


    /// <summary>
    /// Sends a uint and reads the result as a 64-bit long.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static long InvokeLongFromUint(uint arg0)
        => InvokeNative<long>(17773976481860363231ul, new NativeArgument[] { arg0 });


    /// <summary>
    /// Has the same signature as InvokeVoidFromUint and a different hash.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidFromUintSingle(uint arg0)
        => InvokeNative(9155205527417199359ul, new NativeArgument[] { arg0 });


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool InvokeBoolFromUintSingle(uint arg0)
        => InvokeNative<bool>(2941975181394786827ul, new NativeArgument[] { arg0 });


    /// <summary>
    /// Sends eight arguments in this order: three floats, an int, a float, two bools, then a float.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidFloatsIntBools(float arg0, float arg1, float arg2, int arg3, float arg4, bool arg5, bool arg6, float arg7)
        => InvokeNative(16405817240112490924ul, new NativeArgument[] { arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7 });


    /// <summary>
    /// Sends three ints in declared order.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidIntTriple(int arg0, int arg1, int arg2)
        => InvokeNative(5171176378044663256ul, new NativeArgument[] { arg0, arg1, arg2 });


    /// <summary>
    /// The no-argument wrappers pass Array.Empty, a shared zero-length array, so a call allocates
    /// no argument array. The int-returning ones differ only by hash.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int InvokeIntNoArgs()
        => InvokeNative<int>(2675767815307398015ul, Array.Empty<NativeArgument>());


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int InvokeIntNoArgsAlt()
        => InvokeNative<int>(1428407088615670002ul, Array.Empty<NativeArgument>());


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int InvokeIntNoArgsSecond()
        => InvokeNative<int>(5282326276443980912ul, Array.Empty<NativeArgument>());


    /// <summary>
    /// Sends three longs in declared order.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidLongTriple(long arg0, long arg1, long arg2)
        => InvokeNative(12724429943787777255ul, new NativeArgument[] { arg0, arg1, arg2 });


    /// <summary>
    /// Like the int versions, the three long-returning no-argument wrappers differ only by hash.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static long InvokeLongNoArgs()
        => InvokeNative<long>(4400224173958044981ul, Array.Empty<NativeArgument>());


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static long InvokeLongNoArgsAlt()
        => InvokeNative<long>(13530826567613306785ul, Array.Empty<NativeArgument>());


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static long InvokeLongNoArgsSecond()
        => InvokeNative<long>(10815244861152360215ul, Array.Empty<NativeArgument>());


    /// <summary>
    /// Reads the native's result as a float.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static float InvokeFloatNoArgs()
        => InvokeNative<float>(3110347731893794329ul, Array.Empty<NativeArgument>());


    /// <summary>
    /// Sends one float and reads nothing back.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidFromSingle(float arg0)
        => InvokeNative(13360773722244290431ul, new NativeArgument[] { arg0 });


    /// <summary>
    /// Sends no arguments and reads no result.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidNoArgs()
        => InvokeNative(6800040885978927835ul, Array.Empty<NativeArgument>());


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidLongPairAlt(long arg0, long arg1)
        => InvokeNative(13115786772067832046ul, new NativeArgument[] { arg0, arg1 });


    /// <summary>
    /// Pairs with InvokeVoidUintBoolAlt, which has the same signature and a different hash.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidUintBool(uint arg0, bool arg1)
        => InvokeNative(7021274633124436204ul, new NativeArgument[] { arg0, arg1 });


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidUintBoolAlt(uint arg0, bool arg1)
        => InvokeNative(15643076920324709204ul, new NativeArgument[] { arg0, arg1 });


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidFromUintAlt(uint arg0)
        => InvokeNative(8143371989984347952ul, new NativeArgument[] { arg0 });


    /// <summary>
    /// Sends nine arguments, six floats followed by three uints, and reads the result as uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint InvokeUintFromFloatsAndUints(float arg0, float arg1, float arg2, float arg3, float arg4, float arg5, uint arg6, uint arg7, uint arg8)
        => InvokeNative<uint>(3997233671787402630ul, new NativeArgument[] { arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8 });


    /// <summary>
    /// Has the longest argument list here: nine floats then four longs. Each call allocates a
    /// 13-element array.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint InvokeUintFromNineFloatsFourLongs(float arg0, float arg1, float arg2, float arg3, float arg4, float arg5, float arg6, float arg7, float arg8, long arg9, long arg10, long arg11, long arg12)
        => InvokeNative<uint>(18322439210830667032ul, new NativeArgument[] { arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12 });


    /// <summary>
    /// Sends ten arguments, seven floats then three longs, and reads the result as uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static uint InvokeUintFromSevenFloatsThreeLongs(float arg0, float arg1, float arg2, float arg3, float arg4, float arg5, float arg6, long arg7, long arg8, long arg9)
        => InvokeNative<uint>(2906964826188852352ul, new NativeArgument[] { arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9 });


    /// <summary>
    /// The four pointers, of three element types, are each cast explicitly and placed after the
    /// uint. Each must stay valid until the call returns, and none is checked for null first.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe uint InvokeUintFromPointers(uint arg0, bool* arg1, void* arg2, void* arg3, uint* arg4)
        => InvokeNative<uint>(4433588284967978644ul, new NativeArgument[] { arg0, (NativeArgument)arg1, (NativeArgument)arg2, (NativeArgument)arg3, (NativeArgument)arg4 });


    /// <summary>
    /// The NativeString converts into the array like the plain values. Six wrappers take a uint
    /// followed by a NativeString and differ in their extra argument, return type or hash.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool InvokeBoolFromUintStringBool(uint arg0, NativeString arg1, bool arg2)
        => InvokeNative<bool>(7718763143089052529ul, new NativeArgument[] { arg0, arg1, arg2 });


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool InvokeBoolFromUintStringInt(uint arg0, NativeString arg1, int arg2)
        => InvokeNative<bool>(928773269352455696ul, new NativeArgument[] { arg0, arg1, arg2 });


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool InvokeBoolFromUintString(uint arg0, NativeString arg1)
        => InvokeNative<bool>(15766652691334493659ul, new NativeArgument[] { arg0, arg1 });


    /// <summary>
    /// Has the same inputs as the bool variants but reads the result as a 32-bit int.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int InvokeIntFromUintString(uint arg0, NativeString arg1)
        => InvokeNative<int>(11559779936061977240ul, new NativeArgument[] { arg0, arg1 });


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool InvokeBoolFromUintStringAlt(uint arg0, NativeString arg1)
        => InvokeNative<bool>(389028657215641183ul, new NativeArgument[] { arg0, arg1 });


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool InvokeBoolFromUintStringSecond(uint arg0, NativeString arg1)
        => InvokeNative<bool>(67166044987557664ul, new NativeArgument[] { arg0, arg1 });


    /// <summary>
    /// Sends no arguments and reads the result as bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool InvokeBoolNoArgs()
        => InvokeNative<bool>(1211654058606673609ul, Array.Empty<NativeArgument>());


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int InvokeIntNoArgsThird()
        => InvokeNative<int>(3160758157564346030ul, Array.Empty<NativeArgument>());


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidLongPairSecond(long arg0, long arg1)
        => InvokeNative(16661672023969927234ul, new NativeArgument[] { arg0, arg1 });


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidLongPairThird(long arg0, long arg1)
        => InvokeNative(10492227417279764825ul, new NativeArgument[] { arg0, arg1 });


    /// <summary>
    /// Sends a long and then a bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidLongBool(long arg0, bool arg1)
        => InvokeNative(784761447855974321ul, new NativeArgument[] { arg0, arg1 });


    /// <summary>
    /// Sends a uint, three floats and a trailing uint, in that order.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidUintFloatsUint(uint arg0, float arg1, float arg2, float arg3, uint arg4)
        => InvokeNative(10450656824594887252ul, new NativeArgument[] { arg0, arg1, arg2, arg3, arg4 });


    /// <summary>
    /// The optional arg2 and arg3 default to zero but are still put in the array, so the native
    /// always receives four arguments. For example, InvokeVoidUintIntOptionals(5, 1) sends 5, 1, 0,
    /// 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidUintIntOptionals(uint arg0, int arg1, uint arg2 = default, long arg3 = default)
        => InvokeNative(4517671858179444245ul, new NativeArgument[] { arg0, arg1, arg2, arg3 });


    /// <summary>
    /// Sends five longs in declared order.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidLongQuint(long arg0, long arg1, long arg2, long arg3, long arg4)
        => InvokeNative(17503999823725459728ul, new NativeArgument[] { arg0, arg1, arg2, arg3, arg4 });


    /// <summary>
    /// Sends seven arguments with the long pointer last. The pointer must stay valid until the call
    /// returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static unsafe void InvokeVoidMixedPointer(uint arg0, uint arg1, int arg2, int arg3, float arg4, uint arg5, long* arg6)
        => InvokeNative(13983202585294707880ul, new NativeArgument[] { arg0, arg1, arg2, arg3, arg4, arg5, (NativeArgument)arg6 });


    /// <summary>
    /// arg3 defaults to zero and is always sent as the fourth argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidUintTripleOptional(uint arg0, uint arg1, uint arg2, long arg3 = default)
        => InvokeNative(15266022280670526978ul, new NativeArgument[] { arg0, arg1, arg2, arg3 });


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidUintPair(uint arg0, uint arg1)
        => InvokeNative(11241239185137020415ul, new NativeArgument[] { arg0, arg1 });


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidFromLong(long arg0)
        => InvokeNative(6924063218637123744ul, new NativeArgument[] { arg0 });


    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidLongPairFourth(long arg0, long arg1)
        => InvokeNative(15200147081389834667ul, new NativeArgument[] { arg0, arg1 });


    /// <summary>
    /// Sends a uint followed by three floats.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidUintFloatTriple(uint arg0, float arg1, float arg2, float arg3)
        => InvokeNative(12915805977192419386ul, new NativeArgument[] { arg0, arg1, arg2, arg3 });


    /// <summary>
    /// Sends a long and then a float.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidLongFloat(long arg0, float arg1)
        => InvokeNative(678138103285225033ul, new NativeArgument[] { arg0, arg1 });


    /// <summary>
    /// Sends nine arguments: two uints, four floats, a uint, then two floats.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidUintPairFloatsUint(uint arg0, uint arg1, float arg2, float arg3, float arg4, float arg5, uint arg6, float arg7, float arg8)
        => InvokeNative(16330802319343843239ul, new NativeArgument[] { arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8 });


    /// <summary>
    /// Starts with the same two uints as the previous wrapper but follows them with only one float
    /// and one uint.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static void InvokeVoidUintPairFloatUint(uint arg0, uint arg1, float arg2, uint arg3)
        => InvokeNative(5188501456062479616ul, new NativeArgument[] { arg0, arg1, arg2, arg3 });
}
