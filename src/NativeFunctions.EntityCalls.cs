/*
 * Wraps native functions as small typed C# methods, each forwarding its arguments to one fixed
 * 64-bit native hash. Every wrapper funnels into one of two private InvokeNative helpers. These
 * read the shared RemotePlugin.Instance and skip the native call while that plugin is terminating.
 * Otherwise they pass the hash, the expected return type and the argument array to
 * NativeFunctionRegistry.InvokeByHash. Void wrappers use the non-generic helper and ignore any
 * result, while value-returning wrappers use the generic one.
 */
using System;
using System.Runtime.CompilerServices;
using Rage;
using Rage.Native;

internal static partial class NativeFunctions
{
	internal static bool IsEnabled = true;

	/// <summary>
	/// Each wrapper's parameters become NativeArgument values in the params array in the order
	/// written, so reordering parameters changes what the native receives at each position.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void CallEntityBoolLongs(uint handle, uint otherHandle, bool flag, long first, long second)
	{
		InvokeNative(15251352194024488921uL, handle, otherHandle, flag, first, second);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void CallEntityIntBool(uint handle,
		uint otherHandle, int value, bool flag)
	{
		InvokeNative(184496637685679851uL, handle, otherHandle, value, flag);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void CallEntityTwoInts(uint handle, int first, int second)
	{
		InvokeNative(14277975706614265568uL, handle, first, second);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static int QueryIntFromEntity(uint handle, int value)
	{
		return InvokeNative<int>(3923509113399057329uL, handle, value);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void CallNoArgs()
	{
		// Array.Empty supplies a shared zero-length argument array instead of letting the params
		// call allocate a new empty one on every invocation.
		InvokeNative(1193458620648027898uL, Array.Empty<NativeArgument>());
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static float ComputeFloatFromFloats(float first,
		float second, float third)
	{
		return InvokeNative<float>(13369912699682223840uL, first, second, third);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetEntityBool(uint handle, bool flag)
	{
		InvokeNative(2898480469501981438uL, handle, flag);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static Vector3 GetVectorFromLongs(long first, long second)
	{
		// While the plugin is terminating this returns default(Vector3), whose components are all
		// zero, so a skipped call looks the same as a native that returned the zero vector.
		return InvokeNative<Vector3>(12663385257975586489uL, first, second);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool CheckEntityTextFloat(uint handle, NativeString text, float value)
	{
		// During termination this yields false, the default for bool, without reaching the native.
		return InvokeNative<bool>(2562419597131114548uL, handle, text, value);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static float GetFloatFromEntityText(uint handle, NativeString text)
	{
		return InvokeNative<float>(16573089181734840788uL, handle, text);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetEntityInt(uint handle, int value)
	{
		InvokeNative(11725372817846791404uL, handle, value);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void CallEntityFourIntsBool(uint handle, int first,
		int second, int third, int fourth, bool flag)
	{
		InvokeNative(14739335899491263887uL, handle, first, second,
			third, fourth, flag);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void CallWithText(NativeString text)
	{
		InvokeNative(14487285925372368972uL, text);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static float QueryFloatFromIntLong(int value, long longValue)
	{
		return InvokeNative<float>(17022651722841437539uL, value, longValue);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static float GetFloatFromIntLong(int value, long longValue)
	{
		return InvokeNative<float>(1289816700883198844uL, value, longValue);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool CheckInt(int value)
	{
		return InvokeNative<bool>(13646641466289691776uL, value);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool CheckEntityHandle(uint handle)
	{
		return InvokeNative<bool>(15452991704315919371uL, handle);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void CallWithPlainText(string text)
	{
		// This passes a managed string directly, relying on its implicit conversion to
		// NativeArgument, unlike CallWithText, which takes a NativeString.
		InvokeNative(9185317345844083172uL, text);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void CallNoArgsAlt()
	{
		InvokeNative(1212439384324545549uL, Array.Empty<NativeArgument>());
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static int GetIntFromEntity(uint handle)
	{
		return InvokeNative<int>(9867385503644060490uL, handle);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetEntityIntValue(uint handle, int value)
	{
		InvokeNative(8442122850154317733uL, handle, value);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsEntityFlagged(uint handle)
	{
		return InvokeNative<bool>(4314394728910750741uL, handle);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsEntityActive(uint handle)
	{
		return InvokeNative<bool>(1052122397743473511uL, handle);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static uint GetUintFromEntity(uint handle)
	{
		return InvokeNative<uint>(15039681574686282519uL, handle);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetEntityText(uint handle, NativeString text)
	{
		// Both SetEntityText overloads target the same hash; this one sends a NativeString, the
		// other sends a raw nint in the same argument position.
		InvokeNative(5352729231319872684uL, handle, text);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetEntityText(uint handle, nint text)
	{
		InvokeNative(5352729231319872684uL, handle, text);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static long InvokeEntityTextComplex(uint handle, NativeString text, float firstFloat,
		float secondFloat, long firstLong, long secondLong, long thirdLong,
		bool flag, int value)
	{
		// The nine arguments are sent in parameter order, and the long result comes back as 0 when
		// the plugin is terminating.
		return InvokeNative<long>(9729755032794409389uL, handle, text, firstFloat, secondFloat, firstLong,
			secondLong, thirdLong, flag, value);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool CheckEntityPair(uint handle, uint otherHandle)
	{
		return InvokeNative<bool>(7362600660482055727uL, handle, otherHandle);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsEntityPairValid(uint handle, uint otherHandle)
	{
		return InvokeNative<bool>(12707425031382679919uL, handle, otherHandle);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static uint GetUintFromHandle(uint handle)
	{
		return InvokeNative<uint>(8447369359102768099uL, handle);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void SetEntityToggle(uint handle, bool flag)
	{
		InvokeNative(3427259734419798786uL, handle, flag);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static void InvokeNative(ulong hash, params NativeArgument[] arguments)
	{
		// Instance is read once into a local so that the null check and the IsTerminating read act
		// on the same object even if the static value changes between them.
		RemotePlugin instance = RemotePlugin.Instance;
		// A null instance does not block the call; only an existing plugin that reports
		// IsTerminating does, and then the native is silently skipped.
		if (instance != null && instance.IsTerminating)
		{
			return;
		}
		// The result is requested as long and then discarded, so wrappers built on this helper
		// return nothing to their callers.
		NativeFunctionRegistry.InvokeByHash(hash, typeof(long), arguments);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static T0 InvokeNative<T0>(ulong hash, params NativeArgument[] arguments)
	{
		RemotePlugin instance = RemotePlugin.Instance;
		if (instance != null && instance.IsTerminating)
		{
			// While terminating, callers receive the type's default: 0 for int, uint and long, 0f
			// for float, false for bool, and a zero vector for Vector3.
			return default(T0);
		}
		// typeof(T0) tells the registry which result type to produce, and the cast turns its
		// returned value back into T0 for the wrapper.
		return (T0)NativeFunctionRegistry.InvokeByHash(hash, typeof(T0), arguments);
	}
}
