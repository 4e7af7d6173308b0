/*
 * Translates four input flag enums into output enum values by OR-ing in one fixed output bit for
 * each input flag it recognises. Every method starts from zero and returns zero at once when no
 * input flag is set. Input bits that are not tested are dropped silently, so unknown flags never
 * reach the result. The methods share no state and can be called in any order.
 */
using System.Diagnostics.CodeAnalysis;
using Rage;
using Rage.Native;

internal static class NativeFlagExtensions
{
    /// <summary>
    /// Only AllowFreeCamera and NoAngleCheck are mapped, so for example both together yield
    /// ChannelMask.Flag64 | ChannelMask.Flag256.
    /// </summary>
    internal static ChannelMask ToPedInteractionNativeFlags(this PedInteractionFlags flags, bool main = true)
    {
        ChannelMask finalFlags = 0;
        if (flags != 0)
        {
            if ((flags & PedInteractionFlags.AllowFreeCamera) != 0)
                finalFlags |= ChannelMask.Flag64;

            if ((flags & PedInteractionFlags.NoAngleCheck) != 0)
                finalFlags |= ChannelMask.Flag256;

        }
        return finalFlags;
    }

    /// <summary>
    /// FromLeftSide and FromRightSide are not exclusive here; if both are set, both output bits are
    /// OR-ed in.
    /// </summary>
    internal static AccessFlags2 ToDismountHorseNativeFlags(this DismountHorseFlags flags, bool main = true)
    {
        AccessFlags2 finalFlags = 0;
        if (flags != 0)
        {
            if ((flags & DismountHorseFlags.EvenIfBlocked) != 0)
                finalFlags |= AccessFlags2.Bit4;

            if ((flags & DismountHorseFlags.FromLeftSide) != 0)
                finalFlags |= AccessFlags2.Bit17;

            if ((flags & DismountHorseFlags.FromRightSide) != 0)
                finalFlags |= (AccessFlags2)262144;
        }
        return finalFlags;
    }

    /// <summary>
    /// Six input flags map to six distinct output bits, so WarpIn with FromLeftSide yields
    /// (AccessFlags)16 | AccessFlags.Hidden.
    /// </summary>
    internal static AccessFlags ToEnterVehicleNativeFlags(this EnterVehicleFlags flags, bool main = true)
    {
        AccessFlags finalFlags = 0;
        if (flags != 0)
        {
            if ((flags & EnterVehicleFlags.AllowUnarmedJacking) != 0)
                finalFlags |= AccessFlags.Write;

            if ((flags & EnterVehicleFlags.WarpIn) != 0)
                finalFlags |= (AccessFlags)16;

            if ((flags & EnterVehicleFlags.LeaveDoorOpen) != 0)
                finalFlags |= AccessFlags.Shared;

            if ((flags & EnterVehicleFlags.FromLeftSide) != 0)
                finalFlags |= AccessFlags.Hidden;

            if ((flags & EnterVehicleFlags.FromRightSide) != 0)
                finalFlags |= (AccessFlags)262144;

            if ((flags & EnterVehicleFlags.DoNotEnter) != 0)
                finalFlags |= AccessFlags.Archive;
        }
        return finalFlags;
    }

    /// <summary>
    /// BailOut combined with EvenIfBlocked yields ProcessFlags.Flag4096 | ProcessFlags.Flag16 and
    /// nothing else.
    /// </summary>
    internal static ProcessFlags ToLeaveVehicleNativeFlags(this LeaveVehicleFlags flags, bool main = true)
    {
        ProcessFlags finalFlags = 0;
        if (flags != 0)
        {
            if ((flags & LeaveVehicleFlags.BailOut) != 0)
                finalFlags |= ProcessFlags.Flag4096;

            if ((flags & LeaveVehicleFlags.FromLeftSide) != 0)
                finalFlags |= ProcessFlags.Flag131072;

            if ((flags & LeaveVehicleFlags.FromRightSide) != 0)
                finalFlags |= (ProcessFlags)262144;

            if ((flags & LeaveVehicleFlags.EvenIfBlocked) != 0)
                finalFlags |= ProcessFlags.Flag16;
        }
        return finalFlags;
    }
}
