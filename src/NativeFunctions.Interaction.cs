using System.Runtime.CompilerServices;
using Rage.Native;

internal static partial class NativeFunctions
{
	/// <summary>
	/// IS_PLAYER_TARGETTING_ENTITY: true while the player index has the entity locked on.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static bool IsPlayerTargeting(int player, uint entity)
	{
		return InvokeNative<bool>(8724308091205739702uL, player, entity);
	}

	/// <summary>
	/// The ten values go to the engine in this order: ped, animation group, move blend ratio,
	/// primary task weight, flags, three zeros, whether a group was given, and -1.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	internal static void StartPedInteraction(uint ped, NativeString animGroup, float moveBlendRatio,
		float primaryTaskWeight, uint flags, int first, int second, int third, bool hasAnimGroup, int last)
	{
		// Unconfirmed: 0x870708A6E147A9AD, the native of the unused ped/text/float/float task wrapper
		// InvokeEntityTextComplex; no public name for this native is known here.
		InvokeNative(9729755032794409389uL, ped, animGroup, moveBlendRatio, primaryTaskWeight, flags,
			first, second, third, hasAnimGroup, last);
	}
}
