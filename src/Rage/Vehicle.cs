using System;

namespace Rage
{
	/// <summary>
	/// Represents a vehicle: a wagon, a coach, a cart, a boat or a train car. Its seats are numbered from 0, the
	/// driver's seat.
	/// </summary>
	[Serializable]
	public class Vehicle : Entity, ITransport
	{
		/// <summary>
		/// Initializes a <see cref="Vehicle"/> instance for an existing vehicle. For internal use only.
		/// </summary>
		/// <param name="handle">Instance handle.</param>
		protected internal Vehicle(PoolHandle handle)
			: base(handle)
		{
			EntityPool.Add(this);
		}

		/// <summary>
		/// Creates a new vehicle in the world.
		/// </summary>
		/// <param name="model">The model to use for the vehicle.</param>
		/// <param name="position">The position to create the vehicle at.</param>
		/// <param name="heading">The vehicle's heading.</param>
		public Vehicle(Model model, Vector3 position, float heading)
			: base((PoolHandle)0u)
		{
			HandleValidator.EnsureModelValid(model, typeof(Vehicle), true);

			using (new AssetScope(model))
			{
				Handle = (PoolHandle)NativeFunctions.CreateProjectile(model.Hash, position.X, position.Y, position.Z, heading, true, false, false);
				EntityPool.Add(this);
				CreatedByTheCallingPlugin = true;
			}
		}

		/// <summary>Gets the number of seats of this <see cref="Vehicle"/>, the driver's seat included.</summary>
		public int Capacity
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.GetTrackCount(Handle) + 1;
			}
		}

		/// <summary>Gets the <see cref="Ped"/> on the driver's seat, or <see langword="null"/>.</summary>
		public Ped Driver { get { return GetPedOnSeat(CommonSeatIndex.DriverSeat); } }

		/// <summary>Gets the <see cref="Ped"/> on the driver's seat, or <see langword="null"/>.</summary>
		public Ped Operator { get { return Driver; } }

		/// <summary>Gets a value indicating whether a <see cref="Ped"/> is on the driver's seat.</summary>
		public bool HasOperator { get { return Driver != null; } }

		/// <summary>Blows this <see cref="Vehicle"/> up.</summary>
		public void Explode()
		{
			HandleValidator.Validate((IHandleable)this);

			NativeFunctions.SetRecordFlags(Handle, true, false);
		}

		public bool IsSeatFree(CommonSeatIndex seatIndex)
		{
			return IsSeatFree((int)seatIndex);
		}

		public bool IsSeatFree(int seatIndex)
		{
			HandleValidator.Validate((IHandleable)this);

			// The game numbers the seats one lower, the driver's seat as -1.
			return NativeFunctions.CheckItemOwned(Handle, seatIndex - 1, false);
		}

		public bool HasSeat(CommonSeatIndex seatIndex)
		{
			return HasSeat((int)seatIndex);
		}

		public bool HasSeat(int seatIndex)
		{
			HandleValidator.Validate((IHandleable)this);

			return seatIndex >= 0 && seatIndex < Capacity;
		}

		public int? GetFreePassengerSeatIndex()
		{
			HandleValidator.Validate((IHandleable)this);

			return ScriptErrors.GetFreeSeatIndex(this, false);
		}

		public int? GetFreeSeatIndex()
		{
			HandleValidator.Validate((IHandleable)this);

			return ScriptErrors.GetFreeSeatIndex(this, true);
		}

		public int? GetFreeSeatIndex(int minimumSeatIndex, int maximumSeatIndex)
		{
			HandleValidator.Validate((IHandleable)this);

			return ScriptErrors.GetFreeSeatIndex(this, minimumSeatIndex, maximumSeatIndex);
		}

		public Ped GetPedOnSeat(CommonSeatIndex seatIndex)
		{
			return GetPedOnSeat((int)seatIndex);
		}

		public Ped GetPedOnSeat(int seatIndex)
		{
			HandleValidator.Validate((IHandleable)this);

			return World.GetEntityByHandle<Ped>(NativeFunctions.GetItemCount(Handle, seatIndex - 1, false));
		}

		public Ped GetPreviousPedOnSeat(CommonSeatIndex seatIndex)
		{
			return GetPreviousPedOnSeat((int)seatIndex);
		}

		public Ped GetPreviousPedOnSeat(int seatIndex)
		{
			HandleValidator.Validate((IHandleable)this);

			return World.GetEntityByHandle<Ped>(NativeFunctions.GetItemValue(Handle, seatIndex - 1));
		}
	}
}
