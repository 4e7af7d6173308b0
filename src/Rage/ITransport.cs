using System;

namespace Rage
{
	/// <summary>
	/// Defines a vehicle-like object capable of transferring pedestrians from one point to another.
	/// </summary>
	public interface ITransport : IHandleable, IValidatable, IEquatable<IHandleable>
	{
		/// <summary>
		/// Gets the ped pedestrian operating the transport.
		/// </summary>
		Ped Operator { get; }

		/// <summary>
		/// Gets a value indicating whether this transport has a ped operating it.
		/// </summary>
		bool HasOperator { get; }

		/// <summary>
		/// Tests whether there is a ped in the specified seat.
		/// </summary>
		/// <param name="seatIndex">The seat index to test.</param>
		/// <returns>True is the specified seat index is empty, otherwise false.</returns>
		bool IsSeatFree(CommonSeatIndex seatIndex);

		/// <summary>
		/// Tests whether there is a ped in the specified seat.
		/// </summary>
		/// <param name="seatIndex">The seat index to test.</param>
		/// <returns>True is the specified seat index is empty, otherwise false.</returns>
		bool IsSeatFree(int seatIndex);

		/// <summary>
		/// Gets a value indicating whether the specified seat index exists.
		/// </summary>
		/// <param name="seatIndex">The seat index to query.</param>
		/// <returns>True if the specified seat index exists, otherwise false.</returns>
		bool HasSeat(CommonSeatIndex seatIndex);

		/// <summary>
		/// Gets a value indicating whether the specified seat index exists.
		/// </summary>
		/// <param name="seatIndex">The seat index to query.</param>
		/// <returns>True if the specified seat index exists, otherwise false.</returns>
		bool HasSeat(int seatIndex);

		/// <summary>
		/// Tries to get a passenger seat with no ped in it.
		/// </summary>
		/// <returns>A passenger seat with no ped in it if such a seat exists, otherwise null.</returns>
		int? GetFreePassengerSeatIndex();

		/// <summary>
		/// Tries to get a seat with no ped in it.
		/// </summary>
		/// <returns>A seat with no ped in it if such a seat exists, otherwise null.</returns>
		int? GetFreeSeatIndex();

		/// <summary>
		/// Searches for a seat between the specified minimum and maximum position that contains no pedestrian.
		/// </summary>
		/// <param name="minimumSeatIndex">The seat index to begin the search from.</param>
		/// <param name="maximumSeatIndex">The seat index to end the search at.</param>
		/// <returns>The position of the seat within the vehicle the ped is evacuating from, otherwise null.</returns>
		int? GetFreeSeatIndex(int minimumSeatIndex, int maximumSeatIndex);

		/// <summary>
		/// Gets the ped in the specified seat.
		/// </summary>
		/// <param name="seatIndex">The seat index to return the ped from.</param>
		/// <returns>The pedestrian in the specified seat index.</returns>
		Ped GetPedOnSeat(CommonSeatIndex seatIndex);

		/// <summary>
		/// Gets the ped in the specified seat.
		/// </summary>
		/// <param name="seatIndex">The seat index to return the ped from.</param>
		/// <returns>The pedestrian in the specified seat index.</returns>
		Ped GetPedOnSeat(int seatIndex);

		/// <summary>
		/// Gets the ped that was previously in the specified seat.
		/// </summary>
		/// <param name="seatIndex">The seat index to return the ped from.</param>
		/// <returns>The pedestrian that was previously in the specified seat index.</returns>
		Ped GetPreviousPedOnSeat(CommonSeatIndex seatIndex);

		/// <summary>
		/// Gets the ped that was previously in the specified seat.
		/// </summary>
		/// <param name="seatIndex">The seat index to return the ped from.</param>
		/// <returns>The pedestrian that was previously in the specified seat index.</returns>
		Ped GetPreviousPedOnSeat(int seatIndex);
	}
}
