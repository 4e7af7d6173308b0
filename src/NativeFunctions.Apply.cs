/*
 * Forwards calls to engine native functions through InvokeNative. Every method passes a fixed
 * 64-bit hash and an array of its own parameters, kept in declared order, to InvokeNative, and the
 * hash selects the native to run; the two methods without parameters pass a shared empty array
 * instead. Methods whose names start with Query read the result back through InvokeNative<T>,
 * where T is the method's return type, and the Apply methods discard any result. No method holds
 * state or calls another, so the wrappers can be called in any order. Several methods share a
 * signature but carry different hashes, so they cannot stand in for one another.
 */
using Rage;
using Rage.Native;

internal static partial class NativeFunctions {
    /// <summary>
    /// AggressiveInlining asks the JIT to inline this one-line wrapper into its callers and does
    /// not change what reaches the native. The hash is a ulong literal; 9881490315637044464 is
    /// above long.MaxValue, so only an unsigned 64-bit type can hold it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyUintUintIntLong(uint arg1, uint arg2, int arg3, long arg4) { InvokeNative(9881490315637044464ul, new NativeArgument[] { arg1, arg2, arg3, arg4 }); }
    /// <summary>
    /// Each value enters the array through an implicit conversion to NativeArgument, so the
    /// declared C# type (long first, float second) decides which conversion applies. Changing a
    /// parameter's type therefore changes what is sent, even when the call site still compiles.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyLongFloat(long arg1, float arg2) { InvokeNative(2204559057982395077ul, new NativeArgument[] { arg1, arg2 }); }
    /// <summary>
    /// Unlike the Apply wrappers, this one reads the native's result as a float through
    /// InvokeNative&lt;float&gt; and returns it unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static float QueryFloatByLong(long arg1) { return InvokeNative<float>(9590367744336139245ul, new NativeArgument[] { arg1 }); }
    /// <summary>
    /// The array mirrors the parameter list slot for slot, so two uints come before two floats.
    /// Swapping arguments at a call site would put float values into the slots that take uints.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyUintUintFloatFloat(uint arg1, uint arg2, float arg3, float arg4) { InvokeNative(12239175179009747986ul, new NativeArgument[] { arg1, arg2, arg3, arg4 }); }
    /// <summary>
    /// ApplyFourLongs and ApplyLongQuadrant share the same four-long signature but carry different
    /// hashes. Calling one in place of the other runs a different native with the same values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyFourLongs(long arg1, long arg2, long arg3, long arg4) { InvokeNative(17394841866481616004ul, new NativeArgument[] { arg1, arg2, arg3, arg4 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyLongQuadrant(long arg1, long arg2, long arg3, long arg4) { InvokeNative(10686814165295262686ul, new NativeArgument[] { arg1, arg2, arg3, arg4 }); }
    /// <summary>
    /// Six values go out: a long, three floats, a long and then a bool, in exactly that order.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyLongFloatsLongBool(long arg1, float arg2, float arg3, float arg4, long arg5, bool arg6) { InvokeNative(8479199890695358962ul, new NativeArgument[] { arg1, arg2, arg3, arg4, arg5, arg6 }); }
    /// <summary>
    /// arg5 defaults to true. C# inserts the default at each call site, so a caller that passes
    /// only four values still sends five arguments, with true in the last slot.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyThreeLongsBoolDefaultTrue(long arg1, long arg2, long arg3, bool arg4, bool arg5 = true) { InvokeNative(9571041169460368164ul, new NativeArgument[] { arg1, arg2, arg3, arg4, arg5 }); }
    /// <summary>
    /// arg10 and arg11 default to false, but both are always placed in the array. The native
    /// therefore always receives eleven values, whether or not the caller supplies the last two.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyLongFloatsWithFlags(long arg1, float arg2, float arg3, float arg4, float arg5, float arg6, float arg7, long arg8, bool arg9, bool arg10 = false, bool arg11 = false) { InvokeNative(4117532960019646252ul, new NativeArgument[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11 }); }
    /// <summary>
    /// This is one of five single-uint wrappers: ApplyUint, ApplyUintAlt, ApplyUintB, ApplyUintC
    /// and ApplyUintD. They differ only in their hash, so the name alone decides which native runs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyUint(uint arg1) { InvokeNative(8769169158966693161ul, new NativeArgument[] { arg1 }); }
    /// <summary>
    /// arg2 is declared as NativeString, not string, and that declared type decides which
    /// NativeArgument conversion applies.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyUintStringIntBool(uint arg1, NativeString arg2, int arg3, bool arg4) { InvokeNative(1452976313881078745ul, new NativeArgument[] { arg1, arg2, arg3, arg4 }); }
    /// <summary>
    /// Nine values go out: a uint, a NativeString, four floats, an int and two bools. Neither bool
    /// has a default.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyUintStringFloatsIntBools(uint arg1, NativeString arg2, float arg3, float arg4, float arg5, float arg6, int arg7, bool arg8, bool arg9) { InvokeNative(18036631158424162055ul, new NativeArgument[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9 }); }
    /// <summary>
    /// ApplyLongFloatLong and ApplyLongFloatLongLong use different hashes. The second one is not an
    /// overload of the first with an extra trailing long.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyLongFloatLong(long arg1, float arg2, long arg3) { InvokeNative(8932948940817864904ul, new NativeArgument[] { arg1, arg2, arg3 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyLongFloatLongLong(long arg1, float arg2, long arg3, long arg4) { InvokeNative(3150884457545943564ul, new NativeArgument[] { arg1, arg2, arg3, arg4 }); }
    /// <summary>
    /// This is the first of five (long, bool) wrappers: ApplyLongBool, ApplyLongBoolAlt,
    /// ApplyLongBoolB, ApplyLongBoolC and ApplyLongBoolD. Each carries its own hash.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyLongBool(long arg1, bool arg2) { InvokeNative(7120913868208590125ul, new NativeArgument[] { arg1, arg2 }); }
    /// <summary>
    /// The uint argument goes to the native, and the result is read back as a bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool QueryBoolByUint(uint arg1) { return InvokeNative<bool>(3059318355911511788ul, new NativeArgument[] { arg1 }); }
    /// <summary>
    /// This is one of twelve long-to-bool queries, QueryBoolByLong and QueryBoolByLongA through K.
    /// They share a signature but each reads a different native, so they cannot be swapped.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool QueryBoolByLong(long arg1) { return InvokeNative<bool>(16048248660544706112ul, new NativeArgument[] { arg1 }); }
    /// <summary>
    /// ApplyString and ApplyNamedString both take one plain string but call different hashes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyString(string arg1) { InvokeNative(11775782035738541442ul, new NativeArgument[] { arg1 }); }
    /// <summary>
    /// System.Array.Empty returns a cached empty array, so this call allocates nothing for its
    /// arguments. ApplyEmpty uses the same approach for a different hash, while every other wrapper
    /// builds a new array on each call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyNoArgs() { InvokeNative(12701255580442479553ul, System.Array.Empty<NativeArgument>()); }
    /// <summary>
    /// Nine values go out: an int, a string, six floats and an int. The string here is a plain
    /// string rather than a NativeString.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyIntStringFloatsInt(int arg1, string arg2, float arg3, float arg4, float arg5, float arg6, float arg7, float arg8, int arg9) { InvokeNative(10295111106453597052ul, new NativeArgument[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9 }); }
    /// <summary>
    /// The two arguments are ints, not uints or longs, so the int conversion to NativeArgument
    /// applies to both.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyIntInt(int arg1, int arg2) { InvokeNative(2524322982776776017ul, new NativeArgument[] { arg1, arg2 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyEmpty() { InvokeNative(12648997531343132892ul, System.Array.Empty<NativeArgument>()); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyNamedString(string arg1) { InvokeNative(8604089281203999513ul, new NativeArgument[] { arg1 }); }
    /// <summary>
    /// Both trailing bools are required here, so every call sends all five values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyUintStringLongBools(uint arg1, string arg2, long arg3, bool arg4, bool arg5) { InvokeNative(13665574152449359438ul, new NativeArgument[] { arg1, arg2, arg3, arg4, arg5 }); }
    /// <summary>
    /// The long in the seventh position sits between float values; it is easy to misplace when
    /// editing the argument list.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyLongsFloats(long arg1, long arg2, float arg3, float arg4, float arg5, float arg6, long arg7, float arg8) { InvokeNative(1827035043851133678ul, new NativeArgument[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8 }); }
    /// <summary>
    /// This is the widest wrapper, with fifteen values of mixed float, bool and long types.
    /// Position alone tells them apart, so argument N at the call site always lands in slot N of
    /// the array.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyLargeMixedSetA(long arg1, float arg2, float arg3, float arg4, float arg5, float arg6, float arg7, float arg8, bool arg9, float arg10, float arg11, bool arg12, long arg13, bool arg14, long arg15) { InvokeNative(1238871098294766272ul, new NativeArgument[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15 }); }
    /// <summary>
    /// Fourteen values go out. The order of longs, floats and bools differs from
    /// ApplyLargeMixedSetA even though the two names look alike.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyLargeMixedSetB(long arg1, float arg2, float arg3, float arg4, long arg5, float arg6, bool arg7, float arg8, float arg9, bool arg10, long arg11, bool arg12, long arg13, long arg14) { InvokeNative(12871679457162276423ul, new NativeArgument[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14 }); }
    /// <summary>
    /// Twelve values go out: two longs, four floats, a bool, two floats, two bools and a long.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyMixedSetC(long arg1, long arg2, float arg3, float arg4, float arg5, float arg6, bool arg7, float arg8, float arg9, bool arg10, bool arg11, long arg12) { InvokeNative(319782179644759269ul, new NativeArgument[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12 }); }
    /// <summary>
    /// Ten values go out: three longs, a float, a bool, two floats, two bools and a long.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyMixedSetD(long arg1, long arg2, long arg3, float arg4, bool arg5, float arg6, float arg7, bool arg8, bool arg9, long arg10) { InvokeNative(10900497284191097065ul, new NativeArgument[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool QueryBoolByLongA(long arg1) { return InvokeNative<bool>(12405487600806068608ul, new NativeArgument[] { arg1 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool QueryBoolByLongB(long arg1) { return InvokeNative<bool>(16018204685783205658ul, new NativeArgument[] { arg1 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool QueryBoolByLongC(long arg1) { return InvokeNative<bool>(14206728153055832226ul, new NativeArgument[] { arg1 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool QueryBoolByLongD(long arg1) { return InvokeNative<bool>(6333283514708902248ul, new NativeArgument[] { arg1 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool QueryBoolByLongE(long arg1) { return InvokeNative<bool>(16454885448303803913ul, new NativeArgument[] { arg1 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool QueryBoolByLongF(long arg1) { return InvokeNative<bool>(8423237306564019845ul, new NativeArgument[] { arg1 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool QueryBoolByLongG(long arg1) { return InvokeNative<bool>(2201800761837236535ul, new NativeArgument[] { arg1 }); }
    /// <summary>
    /// arg2 is an nint, a pointer-sized integer whose width follows the process, unlike the fixed
    /// 64-bit longs used elsewhere. The result is read back as a bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool QueryBoolUintNint(uint arg1, nint arg2) { return InvokeNative<bool>(10233584479118828642ul, new NativeArgument[] { arg1, arg2 }); }
    /// <summary>
    /// Three NativeString values follow the uint, and a required bool comes last.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyUintStringsBool(uint arg1, NativeString arg2, NativeString arg3, NativeString arg4, bool arg5) { InvokeNative(3829013244756636440ul, new NativeArgument[] { arg1, arg2, arg3, arg4, arg5 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyLongBoolAlt(long arg1, bool arg2) { InvokeNative(16871640547856543889ul, new NativeArgument[] { arg1, arg2 }); }
    /// <summary>
    /// ApplyUintString and ApplyUintStringB share the (uint, NativeString) signature but call
    /// different hashes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyUintString(uint arg1, NativeString arg2) { InvokeNative(7818360706947881051ul, new NativeArgument[] { arg1, arg2 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyUintAlt(uint arg1) { InvokeNative(4669965713077873128ul, new NativeArgument[] { arg1 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyUintB(uint arg1) { InvokeNative(8823625181532992711ul, new NativeArgument[] { arg1 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyUintC(uint arg1) { InvokeNative(13312289524232936207ul, new NativeArgument[] { arg1 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool QueryBoolByLongH(long arg1) { return InvokeNative<bool>(8255223690533510857ul, new NativeArgument[] { arg1 }); }
    /// <summary>
    /// The int argument goes to the native, and the value InvokeNative&lt;string&gt; yields is
    /// returned as is.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static string QueryStringByInt(int arg1) { return InvokeNative<string>(12866443377061439673ul, new NativeArgument[] { arg1 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyUintStringB(uint arg1, NativeString arg2) { InvokeNative(1989465795936398022ul, new NativeArgument[] { arg1, arg2 }); }
    /// <summary>
    /// The uint argument goes to the native, and the result is read back and returned as an int.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static int QueryIntByUint(uint arg1) { return InvokeNative<int>(10189192497809277579ul, new NativeArgument[] { arg1 }); }
    /// <summary>
    /// The NativeString comes first, followed by two required bools.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyStringBools(NativeString arg1, bool arg2, bool arg3) { InvokeNative(10901238110512533054ul, new NativeArgument[] { arg1, arg2, arg3 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyUintD(uint arg1) { InvokeNative(1986128932158055094ul, new NativeArgument[] { arg1 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyLongBoolB(long arg1, bool arg2) { InvokeNative(12223926206249021672ul, new NativeArgument[] { arg1, arg2 }); }
    /// <summary>
    /// Five longs go out, one more than ApplyFourLongs, which uses an unrelated hash.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyFiveLongs(long arg1, long arg2, long arg3, long arg4, long arg5) { InvokeNative(569060033405794044ul, new NativeArgument[] { arg1, arg2, arg3, arg4, arg5 }); }
    /// <summary>
    /// This is the only wrapper that returns a uint. A NativeString and a bool go in, and
    /// InvokeNative&lt;uint&gt; reads the result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static uint QueryUintByStringBool(NativeString arg1, bool arg2) { return InvokeNative<uint>(14094047806098104639ul, new NativeArgument[] { arg1, arg2 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyLongBoolC(long arg1, bool arg2) { InvokeNative(9680778529535173353ul, new NativeArgument[] { arg1, arg2 }); }
    /// <summary>
    /// The single bool is the only argument sent.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyBool(bool arg1) { InvokeNative(10259113460775751968ul, new NativeArgument[] { arg1 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool QueryBoolByLongI(long arg1) { return InvokeNative<bool>(12081242549857203470ul, new NativeArgument[] { arg1 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyLongBoolD(long arg1, bool arg2) { InvokeNative(175562857184911236ul, new NativeArgument[] { arg1, arg2 }); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool QueryBoolByLongJ(long arg1) { return InvokeNative<bool>(16119145122951410996ul, new NativeArgument[] { arg1 }); }
    /// <summary>
    /// This is the last of the twelve long-to-bool queries, with its own hash like the rest.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool QueryBoolByLongK(long arg1) { return InvokeNative<bool>(210555333278735226ul, new NativeArgument[] { arg1 }); }
}
