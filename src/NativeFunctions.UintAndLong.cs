/*
 * Thin wrappers that forward a fixed 64-bit identifier and their own parameters to InvokeNative.
 * Each method packs its parameters, in declaration order, into a NativeArgument array. It then
 * either discards the result or reads it back as bool, int, uint or long through the generic
 * overload. The shown methods hold no fields and share no state, so none of them must be called
 * before another. Parameter width (uint versus long) and position are part of each call's
 * contract, because the argument array is positional and untyped beyond NativeArgument.
 */
using System;
using System.Runtime.CompilerServices;
using Rage.Native;

internal static partial class NativeFunctions
{
	/// <summary>
	/// The AggressiveInlining hint asks the JIT to fold each of these one-line forwarders into its
	/// callers, so a call site costs little beyond the array allocation and the InvokeNative call.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetStringBool(NativeString text, bool flag)
	{
		// Both values are converted implicitly to NativeArgument; text comes first and flag
		// second, and the receiving side reads them by position, not by name.
		InvokeNative(16114705809917771221uL, new NativeArgument[] { text, flag });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool GetStringBool(NativeString text)
	{
		// The generic overload reads the call's result back as bool instead of discarding it as
		// the non-generic form does.
		return InvokeNative<bool>(91750494399812324uL, new NativeArgument[] { text });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void ProcessString(NativeString text)
	{
		// A new one-element array is allocated on every call; only the no-argument methods avoid
		// that allocation.
		InvokeNative(13703517772758820869uL, new NativeArgument[] { text });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetBoolOne(bool value)
	{
		InvokeNative(1798662448701634653uL, new NativeArgument[] { value });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool GetFlagNoArgs()
	{
		// Array.Empty returns a shared zero-length array, so a call with no arguments allocates
		// nothing for its argument list.
		return InvokeNative<bool>(2450701416357846905uL, Array.Empty<NativeArgument>());
	}

	/// <summary>
	/// The method is unsafe because two parameters are raw float pointers; callers must pass
	/// addresses that stay fixed for the whole call, such as stackalloc memory or locals taken
	/// inside a fixed block.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal unsafe static bool ProjectFloatPointers(float x, float y, float z, float* screenX, float* screenY)
	{
		// The three floats are passed by value and the two pointers by address, as five elements
		// in exactly this order.
		return InvokeNative<bool>(3812348786834502901uL, new NativeArgument[] { x, y, z, screenX, screenY });
	}

	/// <summary>
	/// SetBoolOne, SetBoolTwo and SetBoolThree have identical signatures and differ only in the
	/// identifier, so copying one body into another compiles silently but targets a different call.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetBoolTwo(bool value)
	{
		InvokeNative(1326417132894082308uL, new NativeArgument[] { value });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetBoolThree(bool value)
	{
		InvokeNative(9081669462265990368uL, new NativeArgument[] { value });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool GetStateNoArgs()
	{
		return InvokeNative<bool>(4951719587391998931uL, Array.Empty<NativeArgument>());
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetLongValue(long value)
	{
		// Because the parameter is long, any int the caller passes widens without loss, while a
		// ulong or a larger unsigned value needs an explicit cast that the caller must check.
		InvokeNative(13330284274827555877uL, new NativeArgument[] { value });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool GetNoArgBool()
	{
		return InvokeNative<bool>(1186549578762377154uL, Array.Empty<NativeArgument>());
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static uint GetUintWithCoords(uint handle, float x, float y, float z, bool flag1, bool flag2, bool flag3)
	{
		// Seven elements: handle, three coordinates, three flags; the three bools cannot be told
		// apart by type, so swapping two of them at a call site compiles but changes their
		// meaning.
		return InvokeNative<uint>(5808896370743568450uL, new NativeArgument[] { handle, x, y, z, flag1, flag2, flag3 });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetUintWithCoords(uint handle, float x, float y, float z, bool flag1, float amount, bool flag2)
	{
		// Unlike GetUintWithCoords, the fifth slot here is a bool and the sixth a float, so the
		// two seven-argument signatures are not interchangeable despite their similar shape.
		InvokeNative(17883107033543093309uL, new NativeArgument[] { handle, x, y, z, flag1, amount, flag2 });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static uint GetUintWithExtents(uint handle, float x, float y, float z, float radius, bool flag1, bool flag2, bool flag3)
	{
		// Eight elements, with radius placed between z and the three flags; a caller that omits it
		// cannot fall back on the seven-argument overload above, which uses a different
		// identifier.
		return InvokeNative<uint>(15321134921733597150uL, new NativeArgument[] { handle, x, y, z, radius, flag1, flag2, flag3 });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static uint GetUintWithFloat(uint handle, float amount, bool flag1, bool flag2)
	{
		// Four elements: handle, then amount, then two flags, read back as uint.
		return InvokeNative<uint>(17233482896622930651uL, new NativeArgument[] { handle, amount, flag1, flag2 });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool CompareLongs(long first, long second, bool flag)
	{
		// Both longs and the flag are forwarded unchanged; whatever comparison happens is done by
		// the invoked call, not in this method.
		return InvokeNative<bool>(11812460267229133275uL, new NativeArgument[] { first, second, flag });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool CheckLongFlag(long handle, bool flag)
	{
		return InvokeNative<bool>(11059360085529971211uL, new NativeArgument[] { handle, flag });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintValid(uint handle)
	{
		// The parameter's C# type selects the NativeArgument conversion; narrowing a long handle
		// to uint to call this method drops the upper 32 bits, e.g. 0x1_0000_0005 becomes 5.
		return InvokeNative<bool>(9557445016008013249uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsLongValid(long handle)
	{
		// Same shape as IsUintValid but with a 64-bit argument and its own identifier.
		return InvokeNative<bool>(15580560283690424960uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsHandleActive2(uint handle)
	{
		return InvokeNative<bool>(4150261839465480421uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintMarked(uint handle)
	{
		return InvokeNative<bool>(2643895309002103121uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintEnabled(uint handle)
	{
		return InvokeNative<bool>(1320482904327632523uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetUintFloat(uint handle, float amount)
	{
		// The float is passed as a separate element after the handle, not combined with it.
		InvokeNative(12275263158295789168uL, new NativeArgument[] { handle, amount });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintLocked(uint handle)
	{
		return InvokeNative<bool>(5629670148008661337uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintVisible(uint handle)
	{
		return InvokeNative<bool>(5983389407396798996uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintDead(uint handle)
	{
		return InvokeNative<bool>(3774412487161016737uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetLongPair(long first, long second)
	{
		// Two 64-bit values in the order first, second.
		InvokeNative(8858501697828937398uL, new NativeArgument[] { first, second });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static int GetIntFromLong2(long handle)
	{
		// The result is read as a 32-bit int, unlike GetLongFromLong, which reads a full long.
		return InvokeNative<int>(4032038155253976278uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetUintInt(uint handle, int value)
	{
		InvokeNative(14888985593447081164uL, new NativeArgument[] { handle, value });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetUintUintInt(uint first, uint second, int value)
	{
		// Two uints followed by an int; first and second share a type, so swapping them at a call
		// site compiles but changes the call.
		InvokeNative(17823854667459462717uL, new NativeArgument[] { first, second, value });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetLongBool(long handle, bool flag)
	{
		InvokeNative(13936123607432176869uL, new NativeArgument[] { handle, flag });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintReady(uint handle)
	{
		return InvokeNative<bool>(7899137457135336006uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintHidden(uint handle)
	{
		return InvokeNative<bool>(13366690418504398749uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static uint GetUintWithBool(uint handle, bool flag)
	{
		// The returned value is read as uint, the same width as the handle passed in.
		return InvokeNative<uint>(11137703836139538195uL, new NativeArgument[] { handle, flag });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void ResetLong(long handle)
	{
		InvokeNative(13514714034352281787uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintActive(uint handle)
	{
		return InvokeNative<bool>(5047347065715189086uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static uint GetUintFromUint(uint handle)
	{
		// One uint in, one uint out.
		return InvokeNative<uint>(16708666388346900568uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintSet(uint handle)
	{
		return InvokeNative<bool>(7454067524096647083uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool CompareUints(uint first, uint second)
	{
		return InvokeNative<bool>(17032445446681738162uL, new NativeArgument[] { first, second });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetUintIntTwo(uint handle, int value)
	{
		// Same signature as SetUintInt; only the identifier differs.
		InvokeNative(12234193376882508213uL, new NativeArgument[] { handle, value });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static int GetIntFromUint(uint handle)
	{
		// The result is read as a signed int even though the argument is unsigned.
		return InvokeNative<int>(4569205681148115687uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintOpen(uint handle)
	{
		return InvokeNative<bool>(143805665679202738uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintOwned(uint handle)
	{
		return InvokeNative<bool>(10685168940141536377uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintBlocked(uint handle)
	{
		return InvokeNative<bool>(14342662639574418136uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintSelected(uint handle)
	{
		return InvokeNative<bool>(3318620947760329529uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintInRange(uint handle)
	{
		return InvokeNative<bool>(18157389777550563742uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintDamaged(uint handle)
	{
		return InvokeNative<bool>(2993646556015384325uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintPaused(uint handle)
	{
		return InvokeNative<bool>(6917332199840217984uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintCollidable(uint handle)
	{
		return InvokeNative<bool>(10463136496930668956uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetLongFlagA(long handle, bool flag)
	{
		// SetLongFlagA through SetLongFlagD share this two-element shape and differ only in the
		// identifier.
		InvokeNative(6255201556019755998uL, new NativeArgument[] { handle, flag });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetLongFlagB(long handle, bool flag)
	{
		InvokeNative(15499316417087583420uL, new NativeArgument[] { handle, flag });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static int GetIntFromUintTwo(uint handle)
	{
		// Same shape as GetIntFromUint with its own identifier.
		return InvokeNative<int>(10701590112812511704uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetLongFlagC(long handle, bool flag)
	{
		InvokeNative(17146338063427094945uL, new NativeArgument[] { handle, flag });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetLongFlagD(long handle, bool flag)
	{
		InvokeNative(14406764142192015879uL, new NativeArgument[] { handle, flag });
	}

	/// <summary>
	/// result is a raw int pointer the caller owns and must keep fixed for the call; the bool
	/// return value comes back separately from anything written through that pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal unsafe static bool GetPointerCheck(uint handle, int* result)
	{
		return InvokeNative<bool>(15517540603941266588uL, new NativeArgument[] { handle, result });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void ClearLong(long handle)
	{
		// ClearLong, ResetLong and ReleaseLong all forward a single long and discard any result,
		// differing only in identifier.
		InvokeNative(10301623148778549275uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetUintFlag(uint handle, bool flag)
	{
		InvokeNative(7202820943940500141uL, new NativeArgument[] { handle, flag });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetUintIntFlag(uint handle, int value, bool flag)
	{
		// Three elements: handle, value, flag.
		InvokeNative(7400957295976475254uL, new NativeArgument[] { handle, value, flag });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsLongReady(long handle)
	{
		// The long handle is passed at full width, unlike the uint-based checks above.
		return InvokeNative<bool>(851266269252197394uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void ReleaseLong(long handle)
	{
		// The result is discarded, so the caller gets no indication from this method of whether
		// the call succeeded.
		InvokeNative(1649494491004346913uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsLongActive(long handle)
	{
		// Same shape as IsLongReady with its own identifier.
		return InvokeNative<bool>(9065336868616016384uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintLoaded(uint handle)
	{
		return InvokeNative<bool>(18127728484137885603uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintSpawned(uint handle)
	{
		return InvokeNative<bool>(14905433007184723863uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsUintControlled(uint handle)
	{
		return InvokeNative<bool>(6046306041128281635uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsLongControlled(long handle)
	{
		// The long counterpart of IsUintControlled; the two are not interchangeable because
		// argument width and identifier both differ.
		return InvokeNative<bool>(1260006042825329502uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsLongOwned(long handle)
	{
		// The long counterpart of IsUintOwned, with a 64-bit argument and its own identifier.
		return InvokeNative<bool>(4845275056676582966uL, new NativeArgument[] { handle });
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static long GetLongFromLong(long handle)
	{
		// The result is read back as a full 64-bit long, so this wrapper does not truncate the
		// returned value.
		return InvokeNative<long>(8777473353230940598uL, new NativeArgument[] { handle });
	}
}
