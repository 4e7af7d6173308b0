/*
 * Exposes native functions as typed static wrappers over the Rage.Native argument types. Each
 * wrapper puts its parameters, in declaration order, into a new NativeArgument array and passes it
 * with a fixed 64-bit native hash to the class's InvokeNative helper. It then returns that call's
 * result as the declared C# type, or returns nothing for void wrappers. The wrappers share no
 * state and need no call order of their own. Every wrapper is marked for aggressive inlining, so a
 * call site reduces to the InvokeNative call itself.
 */
using Rage;
using Rage.Native;

internal static partial class NativeFunctions
{
	/// <summary>
	/// QueryLong sends its long unchanged as the only argument and reads the result back as a long;
	/// nothing here checks the value, so 0 or a negative number reaches the native exactly as
	/// given.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static long QueryLong(long value)
	{
		// A new one-element array is allocated on each call, so calling any of these wrappers
		// every tick costs one small heap allocation per call.
		return InvokeNative<long>(10060795030760679104uL, new NativeArgument[] { value });
	}

	/// <summary>
	/// IsHandleValid3 does no local test such as handle != 0; the returned bool comes entirely from
	/// the native, including for a zero handle.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsHandleValid3(uint handle)
	{
		return InvokeNative<bool>(7950926379301386322uL, new NativeArgument[] { handle });
	}

	/// <summary>
	/// The handle-plus-float setters share one shape. A float cannot convert to uint, so swapping
	/// the two arguments fails to compile. The float is sent unclamped, so a negative or NaN value
	/// reaches the native as is.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetHandleSpeed(uint handle, float value)
	{
		InvokeNative(17482117859965365486uL, new NativeArgument[] { handle, value });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetHandleHeading(uint handle, float value)
	{
		InvokeNative(3722497735840494396uL, new NativeArgument[] { handle, value });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetHandleScale2(uint handle, float value)
	{
		InvokeNative(3293417903041420838uL, new NativeArgument[] { handle, value });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetHandleAlpha(uint handle, float value)
	{
		InvokeNative(8104574823225119956uL, new NativeArgument[] { handle, value });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetHandleHealthRatio(uint handle, float value)
	{
		InvokeNative(8802125710759352079uL, new NativeArgument[] { handle, value });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetHandleRange(uint handle, float value)
	{
		InvokeNative(8705658698331543638uL, new NativeArgument[] { handle, value });
	}

	/// <summary>
	/// IsResourceLoaded takes a long rather than a uint. A value above the uint range, such as
	/// 5000000000, is therefore passed whole instead of being narrowed.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsResourceLoaded(long resource)
	{
		return InvokeNative<bool>(8947185480862490559uL, new NativeArgument[] { resource });
	}

	/// <summary>
	/// A negative index is not rejected here; GetHashFromIndex(-1) sends {-1} and returns whatever
	/// uint the native produces.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static uint GetHashFromIndex(int index)
	{
		return InvokeNative<uint>(10391790874654546493uL, new NativeArgument[] { index });
	}

	/// <summary>
	/// LinkHandles and UnlinkHandles place the handles as {handle, other}. Both parameters are
	/// uint, so the compiler cannot catch a swapped call, and a swap changes what the native
	/// receives.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void LinkHandles(uint handle, uint other)
	{
		InvokeNative(3060223848321776590uL, new NativeArgument[] { handle, other });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void UnlinkHandles(uint handle, uint other)
	{
		InvokeNative(11471935980938408373uL, new NativeArgument[] { handle, other });
	}

	/// <summary>
	/// DeleteHandle and ReleaseHandle2 return nothing, so these wrappers give a caller no result to
	/// confirm that the handle existed or was affected.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void DeleteHandle(uint handle)
	{
		InvokeNative(10282551999567196243uL, new NativeArgument[] { handle });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ReleaseHandle2(uint handle)
	{
		InvokeNative(17110301433960623042uL, new NativeArgument[] { handle });
	}

	/// <summary>
	/// The equality test is left to the native rather than comparing the two uint values in C#, so
	/// two numerically different handles may still compare equal if the native says so.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool AreHandlesEqual(uint handle, uint other)
	{
		return InvokeNative<bool>(11218499898526077329uL, new NativeArgument[] { handle, other });
	}

	/// <summary>
	/// IsPointerNull does not test pointer == 0 locally; the long goes to the native, and the bool
	/// returned is the native's answer.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsPointerNull(long pointer)
	{
		return InvokeNative<bool>(2055568525940312952uL, new NativeArgument[] { pointer });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetHandleLimit(uint handle, float value)
	{
		InvokeNative(4684525938828829924uL, new NativeArgument[] { handle, value });
	}

	/// <summary>
	/// CopyBlock sends {source, destination} in that order. With two long parameters, a swapped
	/// call compiles silently.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void CopyBlock(long source, long destination)
	{
		InvokeNative(18016216736995505146uL, new NativeArgument[] { source, destination });
	}

	/// <summary>
	/// The flags parameter defaults to 0L. TestHandleFlags(h) therefore still sends the two-element
	/// array {h, 0L}, so the native receives two arguments whether or not flags is given.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool TestHandleFlags(uint handle, long flags = 0L)
	{
		return InvokeNative<bool>(5213464110014277518uL, new NativeArgument[] { handle, flags });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsHandleAlive2(uint handle)
	{
		return InvokeNative<bool>(12880443145480368831uL, new NativeArgument[] { handle });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsHandleVisible(uint handle)
	{
		return InvokeNative<bool>(5396719252235051482uL, new NativeArgument[] { handle });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsHandleFrozen(uint handle)
	{
		return InvokeNative<bool>(11117557767523109139uL, new NativeArgument[] { handle });
	}

	/// <summary>
	/// ComparePointers hands both longs to the native and returns its bool; no local comparison of
	/// the two addresses is made.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool ComparePointers(long pointer, long other)
	{
		return InvokeNative<bool>(5745129553015312104uL, new NativeArgument[] { pointer, other });
	}

	/// <summary>
	/// GetHandleOwner and GetHandleType return raw uint values with no mapping to an enum or a
	/// handle wrapper; any meaning is up to the caller.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static uint GetHandleOwner(uint handle)
	{
		return InvokeNative<uint>(11174149495931667663uL, new NativeArgument[] { handle });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static uint GetHandleType(uint handle)
	{
		return InvokeNative<uint>(6090739841496855597uL, new NativeArgument[] { handle });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool HasHandleFlag(uint handle)
	{
		return InvokeNative<bool>(13532437319132349570uL, new NativeArgument[] { handle });
	}

	/// <summary>
	/// The enable parameter defaults to true. TryEnableHandle(h) sends {h, true}, so false must be
	/// passed explicitly to send the other case.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool TryEnableHandle(uint handle, bool enable = true)
	{
		return InvokeNative<bool>(6980527097275419528uL, new NativeArgument[] { handle, enable });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsHandleLocked2(uint handle)
	{
		return InvokeNative<bool>(9535021680318317483uL, new NativeArgument[] { handle });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsHandleInvincible(uint handle)
	{
		return InvokeNative<bool>(11485828064771152597uL, new NativeArgument[] { handle });
	}

	/// <summary>
	/// GetHandleIntValue and GetHandleUintValue take the same single handle but use different
	/// hashes and result types. The int form can return negative values, while the uint form
	/// cannot.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static int GetHandleIntValue(uint handle)
	{
		return InvokeNative<int>(8019932013815512274uL, new NativeArgument[] { handle });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static uint GetHandleUintValue(uint handle)
	{
		return InvokeNative<uint>(9317851689464185949uL, new NativeArgument[] { handle });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void AttachHandle(uint handle, uint target)
	{
		InvokeNative(14414461841627274642uL, new NativeArgument[] { handle, target });
	}

	/// <summary>
	/// Unlike the handle-first wrappers around it, ApplyHandleOffsets puts the int index first. For
	/// example, ApplyHandleOffsets(2, a, b) sends {2, a, b}.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ApplyHandleOffsets(int index, uint first, uint second)
	{
		InvokeNative(13773674009954236333uL, new NativeArgument[] { index, first, second });
	}

	/// <summary>
	/// The NativeString and uint* are cast explicitly to NativeArgument, and the native receives
	/// the address in hash. That pointer must refer to a uint that stays in place for the call,
	/// such as a local taken with &amp; or memory inside a fixed block.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal unsafe static long ResolveNameHash(NativeString name, uint* hash)
	{
		return InvokeNative<long>(17542290357016364550uL, new NativeArgument[] { (NativeArgument)name, (NativeArgument)hash });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static uint GetHandleAttribute(uint handle)
	{
		return InvokeNative<uint>(9060627034653941508uL, new NativeArgument[] { handle });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsHandleActive3(uint handle)
	{
		return InvokeNative<bool>(14730776764986229233uL, new NativeArgument[] { handle });
	}

	/// <summary>
	/// SetPointerPair sends {first, second} as two longs, with no check that either is non-zero.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetPointerPair(long first, long second)
	{
		InvokeNative(11152451949107533993uL, new NativeArgument[] { first, second });
	}

	/// <summary>
	/// Both flag and value are addresses the native receives, and results are read from them after
	/// the call, e.g. bool f = false; int v = 0; FillHandleInfo(h, &amp;f, &amp;v);. Initialising
	/// the locals first keeps them defined if the native leaves one untouched.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal unsafe static void FillHandleInfo(uint handle, bool* flag, int* value)
	{
		InvokeNative(10225035802851711557uL, new NativeArgument[] { handle, (NativeArgument)flag, (NativeArgument)value });
	}

	/// <summary>
	/// IsPointerValid, like IsPointerNull, leaves the whole decision to the native; the long is not
	/// inspected here.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsPointerValid(long pointer)
	{
		return InvokeNative<bool>(8965272827573046206uL, new NativeArgument[] { pointer });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static uint GetHandleHash2(uint handle)
	{
		return InvokeNative<uint>(17393712323052938869uL, new NativeArgument[] { handle });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetHandleInt(uint handle, int value)
	{
		InvokeNative(14857198989786123294uL, new NativeArgument[] { handle, value });
	}

	/// <summary>
	/// SetHandlePosition sends four elements in the order {handle, x, y, z}. For example, (h, 10f,
	/// -5f, 0.5f) arrives as exactly those four values, with no rounding or range check.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetHandlePosition(uint handle, float x, float y, float z)
	{
		InvokeNative(2133937666023541014uL, new NativeArgument[] { handle, x, y, z });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void ClearHandleState2(uint handle)
	{
		InvokeNative(7195262145949807109uL, new NativeArgument[] { handle });
	}

	/// <summary>
	/// GetHandleSlot returns the native's uint as is; no sentinel value is translated into an
	/// exception or a null here.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static uint GetHandleSlot(uint handle)
	{
		return InvokeNative<uint>(17953197144696923644uL, new NativeArgument[] { handle });
	}

	/// <summary>
	/// SetPointerFlag and SetHandleFlag both send a bool second. They differ in hash and in whether
	/// the first argument is a long pointer or a uint handle, so choosing the wrong one changes
	/// both the call and the argument width.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetPointerFlag(long pointer, bool value)
	{
		InvokeNative(4449491961641677895uL, new NativeArgument[] { pointer, value });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetHandleFlag(uint handle, bool value)
	{
		InvokeNative(8819514170820492360uL, new NativeArgument[] { handle, value });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsPointerLocked(long pointer)
	{
		return InvokeNative<bool>(5885087215319473034uL, new NativeArgument[] { pointer });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void FreePointer(long pointer)
	{
		InvokeNative(5024833729465002049uL, new NativeArgument[] { pointer });
	}

	/// <summary>
	/// GetHandleOffset orders its arguments {handle, index}, which is the reverse of
	/// ApplyHandleOffsets's index-first layout, so the two calls cannot share an argument order.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static uint GetHandleOffset(uint handle, int index)
	{
		return InvokeNative<uint>(5856179815557885335uL, new NativeArgument[] { handle, index });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static uint GetHandleCount(uint handle)
	{
		return InvokeNative<uint>(6687397790089122796uL, new NativeArgument[] { handle });
	}

	/// <summary>
	/// SetPointerEnabled and SetHandleEnabled follow the same split as the flag setters: a long
	/// pointer or a uint handle, then the bool, each under its own hash.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetPointerEnabled(long pointer, bool enabled)
	{
		InvokeNative(10888921553773003503uL, new NativeArgument[] { pointer, enabled });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsHandleDead(uint handle)
	{
		return InvokeNative<bool>(11376980390135051458uL, new NativeArgument[] { handle });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsHandleSpawned(uint handle)
	{
		return InvokeNative<bool>(13845339151829380916uL, new NativeArgument[] { handle });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsPointerActive(long pointer)
	{
		return InvokeNative<bool>(13476506400098240398uL, new NativeArgument[] { pointer });
	}

	/// <summary>
	/// Both bools are passed independently. SetHandleVisibility(h, true, false) sends {h, true,
	/// false}, and the wrapper does not make either bool depend on the other.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetHandleVisibility(uint handle, bool visible, bool local)
	{
		InvokeNative(12948353830549571421uL, new NativeArgument[] { handle, visible, local });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static int GetPointerInt(long pointer)
	{
		return InvokeNative<int>(17774038143109185490uL, new NativeArgument[] { pointer });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void CopyPointerTo(long source, long destination)
	{
		InvokeNative(15827638201295126950uL, new NativeArgument[] { source, destination });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetHandleEnabled(uint handle, bool enabled)
	{
		InvokeNative(13551007203705785282uL, new NativeArgument[] { handle, enabled });
	}

	/// <summary>
	/// ComparePointerValues and SubtractPointers both return an int rather than a bool or a long.
	/// Whatever the native yields is read back as a 32-bit value.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static int ComparePointerValues(long pointer, long other)
	{
		return InvokeNative<int>(7490462606036423932uL, new NativeArgument[] { pointer, other });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static int GetHandleIntWithIndex(uint handle, int index)
	{
		return InvokeNative<int>(2834476523764480066uL, new NativeArgument[] { handle, index });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static int SubtractPointers(long pointer, long other)
	{
		return InvokeNative<int>(334205219021784294uL, new NativeArgument[] { pointer, other });
	}

	/// <summary>
	/// No check that start &lt;= end is made here. GetHandleIntRange(h, 5, 2) reaches the native as
	/// {h, 5, 2}.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static int GetHandleIntRange(uint handle, int start, int end)
	{
		return InvokeNative<int>(10336137878209981357uL, new NativeArgument[] { handle, start, end });
	}

	/// <summary>
	/// SetHandleRectangle sends five elements in the order {handle, x, y, width, height}. Width and
	/// height are ints and are not checked here, so zero or negative sizes pass through.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetHandleRectangle(uint handle, int x, int y, int width, int height)
	{
		InvokeNative(2750315038012726912uL, new NativeArgument[] { handle, x, y, width, height });
	}

	/// <summary>
	/// MovePointer, DestroyPointer and FreePointer return nothing. After such a call, the wrappers
	/// here give no way to tell whether the long still refers to anything.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void MovePointer(long source, long destination)
	{
		InvokeNative(14459167355187903528uL, new NativeArgument[] { source, destination });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void DestroyPointer(long pointer)
	{
		InvokeNative(5039218013098765667uL, new NativeArgument[] { pointer });
	}

	/// <summary>
	/// SetHandleLocked sends {handle, locked}. IsHandleLocked2 is a separate native under its own
	/// hash, so reading back through it is the caller's choice.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static void SetHandleLocked(uint handle, bool locked)
	{
		InvokeNative(11496187148832857076uL, new NativeArgument[] { handle, locked });
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool IsPointerEmpty(long pointer)
	{
		return InvokeNative<bool>(1337421676636164053uL, new NativeArgument[] { pointer });
	}

	/// <summary>
	/// TestHandleWithArgs sends seven elements in the order: handle, three longs, then three bools.
	/// For example, (h, 1, 2, 3, true, false, true) arrives as {h, 1L, 2L, 3L, true, false, true}.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	internal static bool TestHandleWithArgs(uint handle, long first, long second, long third, bool firstFlag, bool secondFlag, bool thirdFlag)
	{
		return InvokeNative<bool>(12581363652839441482uL, new NativeArgument[] { handle, first, second, third, firstFlag, secondFlag, thirdFlag });
	}
}
