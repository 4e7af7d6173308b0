using System;
using System.Collections.Generic;
using System.Linq;
using Rage;

/// <summary>
/// The seat helpers of the transports, and the errors their callers raise. A horse carries its rider on seat 0
/// and a passenger on seat 1; the seat searches serve every transport.
/// </summary>
internal static class ScriptErrors
{
    private const int HorseSeats = 2;

    internal static void ThrowArgumentException(string message)
    {
        throw new ArgumentException(message);
    }

    internal static void ValidateSeatIndex(Horse horse, int seatIndex)
    {
        if (seatIndex < 0 || seatIndex >= GetCapacity(horse))
            throw new ArgumentOutOfRangeException(nameof(seatIndex), seatIndex, "A horse has seats 0 to " + (GetCapacity(horse) - 1) + ".");
    }

    internal static int GetCapacity(Horse horse) => HorseSeats;

    internal static int GetPassengerCapacity(Horse horse) => GetCapacity(horse) - 1;

    internal static bool HasSeat(Horse horse, int seatIndex) => seatIndex >= 0 && seatIndex < GetCapacity(horse);

    internal static bool IsSeatFree(Horse horse, int seatIndex) => GetPedOnSeat(horse, seatIndex) == null;

    internal static Ped GetOperator(Horse horse) => GetPedOnSeat(horse, 0);

    internal static bool HasOperator(Horse horse) => GetOperator(horse) != null;

    /// <summary>The horse's rider, or on a passenger seat the ped on the horse other than its rider.</summary>
    internal static Ped GetPedOnSeat(Horse horse, int seatIndex)
    {
        uint rider = Game.CallNative<uint>(0xB676EFDA03DADA52, horse, false);
        if (seatIndex == 0)
            return World.GetEntityByHandle<Ped>(rider);
        return World.GetAllPeds().FirstOrDefault(ped => ped.Handle.Value != rider && NativeFunctions.GetUintFromUint(ped.Handle) == horse.Handle.Value);
    }

    /// <summary>
    /// A ped who was last on the horse and is no longer on it. The game remembers each ped's last mount, not the
    /// seat it had there, so every seat answers the same ped.
    /// </summary>
    internal static Ped GetPreviousPedOnSeat(Horse horse, int seatIndex) =>
        World.GetAllPeds().FirstOrDefault(ped => ped.LastHorse == horse && ped.CurrentHorse != horse);

    internal static Ped[] GetOccupants(ITransport transport) => GetPeds(transport, 0);

    internal static Ped[] GetPassengers(ITransport transport) => GetPeds(transport, 1);

    private static Ped[] GetPeds(ITransport transport, int firstSeat)
    {
        var peds = new List<Ped>();
        for (int seat = firstSeat; transport.HasSeat(seat); seat++)
        {
            Ped ped = transport.GetPedOnSeat(seat);
            if (ped != null)
                peds.Add(ped);
        }
        return peds.ToArray();
    }

    internal static int GetOccupantCount(Horse horse) => GetOccupants(horse).Length;

    internal static int GetPassengerCount(Horse horse) => GetPassengers(horse).Length;

    internal static int GetFreeSeatsCount(Horse horse) => GetCapacity(horse) - GetOccupantCount(horse);

    internal static int GetFreePassengerSeatsCount(Horse horse) => GetPassengerCapacity(horse) - GetPassengerCount(horse);

    /// <summary>The first free seat, the operator's seat included or not.</summary>
    internal static int? GetFreeSeatIndex(ITransport transport, bool includeOperator) =>
        GetFreeSeatIndex(transport, includeOperator ? 0 : 1, int.MaxValue);

    internal static int? GetFreeSeatIndex(ITransport transport, int minimumSeatIndex, int maximumSeatIndex)
    {
        for (int seat = Math.Max(minimumSeatIndex, 0); seat <= maximumSeatIndex && transport.HasSeat(seat); seat++)
        {
            if (transport.IsSeatFree(seat))
                return seat;
        }
        return null;
    }

    internal static void WarpPedIntoTransport(Ped ped, ITransport transport, int seatIndex)
    {
        if (transport is Vehicle vehicle)
            ped.WarpIntoVehicle(vehicle, seatIndex);
        else if (transport is Horse horse)
            ped.WarpOntoHorse(horse, seatIndex);
        else
            ThrowArgumentException("The transport is neither a vehicle nor a horse.");
    }
}
