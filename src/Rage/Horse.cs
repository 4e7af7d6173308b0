/*
 * Wraps a horse as a Ped that also acts as an ITransport, so riders and passengers can be queried
 * like vehicle occupants. Every member first validates the handle, then either calls a native
 * function directly or hands the horse to a ScriptErrors helper that computes the count, seat or
 * ped. Seat lookups taking a CommonSeatIndex cast it to int and forward to the int overload, which
 * holds the checks. Gender, saddle and hitching are written straight to the game through fixed
 * sequences of native calls.
 */
using Rage.Native;
using System;
using System.Xml.Serialization;

namespace Rage
{
	[Serializable]
	public class Horse : Ped, IEquatable<IHandleable>, ITransport, IValidatable, IHandleable
	{
		/// <summary>
		/// The getter and setter both use slot 7, so changing one without the other would make a
		/// written value unreadable through this property.
		/// </summary>
		public int BondingLevel
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);
				return NativeFunctions.Native11873989174166293984(base.Handle, 7);
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);
				NativeFunctions.Native6746724304467514597(base.Handle, 7, value);
			}
		}

		/// <summary>
		/// The count and list properties below hold no state; each read validates the handle and
		/// recomputes the value through ScriptErrors.
		/// </summary>
		public int Capacity
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);
				return ScriptErrors.GetCapacity(this);
			}
		}

		public int PassengerCapacity
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);
				return ScriptErrors.GetPassengerCapacity(this);
			}
		}

		public int PassengerCount
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);
				return ScriptErrors.GetPassengerCount(this);
			}
		}

		public int OccupantCount
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);
				return ScriptErrors.GetOccupantCount(this);
			}
		}

		public int FreePassengerSeatsCount
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);
				return ScriptErrors.GetFreePassengerSeatsCount(this);
			}
		}

		public int FreeSeatsCount
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);
				return ScriptErrors.GetFreeSeatsCount(this);
			}
		}

		public Ped[] Passengers
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);
				return ScriptErrors.GetPassengers(this);
			}
		}

		public Ped[] Occupants
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);
				return ScriptErrors.GetOccupants(this);
			}
		}

		/// <summary>
		/// Rider and the explicit ITransport.Operator both call GetOperator, so they always return
		/// the same ped.
		/// </summary>
		public Ped Rider
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);
				return ScriptErrors.GetOperator(this);
			}
		}

		Ped ITransport.Operator
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);
				return ScriptErrors.GetOperator(this);
			}
		}

		public bool HasRider
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);
				return ScriptErrors.HasOperator(this);
			}
		}

		/// <summary>
		/// Forwards to HasRider, so the handle is validated once, inside HasRider.
		/// </summary>
		bool ITransport.HasOperator => HasRider;

		/// <summary>
		/// True unless the stored float is exactly 1f, which pairs with ChangeGender writing 0f for
		/// male and 1f for female. After ChangeGender(false) it reads 1f and returns false; any
		/// other value, such as 0.5f, reads as male.
		/// </summary>
		public override bool IsMale
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);
				return !(NativeFunctions.Native18238349163695201208(base.Handle, 41611) == 1f);
			}
		}

		public Horse()
		{
		}

		public Horse(Vector3 position) : base(position)
		{
		}

		public Horse(Vector3 position, float heading) : base(position, heading)
		{
		}

		public Horse(Model model, Vector3 position) : base(model, position)
		{
		}

		public Horse(Model model, Vector3 position, float heading) : base(model, position, heading)
		{
		}

		/// <summary>
		/// Wraps an existing pool handle instead of creating a new horse, and is visible only
		/// inside the assembly and to subclasses.
		/// </summary>
		protected internal Horse(PoolHandle handle) : base(handle)
		{
		}

		/// <summary>
		/// MovePointer runs before the float at 41611 is written, and the native invoked afterwards
		/// gets 1 for male or 2 for female.
		/// </summary>
		public void ChangeGender(bool male)
		{
			HandleValidator.Validate((IHandleable)this);
			NativeFunctions.MovePointer(base.Handle, 0L);
			NativeFunctions.Native6220503693384038607(base.Handle, 41611, male ? 0f : 1f);
			NativeFunctions.InvokeBoolFromUintStringInt(base.Handle, (NativeString)"APPLY_PED_BLOOD_BY_ZONE", male ? 1 : 2);
		}

		public void SetPresetSaddle(SaddlePreset saddlePreset)
		{
			HandleValidator.Validate((IHandleable)this);
			// Rows are picked by the enum's integer value, so a SaddlePreset outside 0 to 7 throws
			// IndexOutOfRangeException at presets[presetIndex].
			uint[][] presets = new uint[8][]
			{
				new uint[7]
				{
					2993323043u,
					387812056u,
					2720716426u,
					938097951u,
					2820818129u,
					2013931142u,
					2891525644u
				},
				new uint[2]
				{
					3131565592u,
					399422490u
				},
				new uint[7]
				{
					3131565592u,
					399422490u,
					3664621002u,
					2152012837u,
					88372018u,
					4021492001u,
					1962436865u
				},
				new uint[2]
				{
					3318913005u,
					1368396134u
				},
				new uint[2]
				{
					1086046146u,
					3208109523u
				},
				new uint[4]
				{
					1775757651u,
					3426669157u,
					3088964546u,
					225524595u
				},
				new uint[2]
				{
					258948996u,
					1253305068u
				},
				new uint[1]
				{
					4215933357u
				}
			};
			int presetIndex = (int)saddlePreset;
			uint[] components = presets[presetIndex];
			int count = components.Length;
			// These six hashes are the first six entries of presets[2], and each is passed to the
			// same native with zeros before any preset component is applied.
			NativeFunctions.Native16096742804081549252(base.Handle, 3131565592u, 0L, 0L);
			NativeFunctions.Native16096742804081549252(base.Handle, 399422490u, 0L, 0L);
			NativeFunctions.Native16096742804081549252(base.Handle, 3664621002u, 0L, 0L);
			NativeFunctions.Native16096742804081549252(base.Handle, 2152012837u, 0L, 0L);
			NativeFunctions.Native16096742804081549252(base.Handle, 88372018u, 0L, 0L);
			NativeFunctions.Native16096742804081549252(base.Handle, 4021492001u, 0L, 0L);
			for (int i = 0; i < count; i++)
			{
				// Only the final component gets true. With count 4 the flags are false, false,
				// false, true; a one-entry preset gets true on its only call.
				bool isLast = i >= count - 1;
				NativeFunctions.CallEntityBoolLongs(base.Handle, components[i], isLast, 0L, 0L);
			}
		}

		public bool IsSeatFree(CommonSeatIndex seatIndex)
		{
			return IsSeatFree((int)seatIndex);
		}

		/// <summary>
		/// The seat index is validated before the free check, so a bad index fails there instead of
		/// reaching the query.
		/// </summary>
		public bool IsSeatFree(int seatIndex)
		{
			HandleValidator.Validate((IHandleable)this);
			ScriptErrors.ValidateSeatIndex(this, seatIndex);
			return ScriptErrors.IsSeatFree(this, seatIndex);
		}

		public bool HasSeat(CommonSeatIndex seatIndex)
		{
			return HasSeat((int)seatIndex);
		}

		/// <summary>
		/// Unlike IsSeatFree, the seat index is not validated here, and a horse that is not alive
		/// reports false for any seat.
		/// </summary>
		public bool HasSeat(int seatIndex)
		{
			HandleValidator.Validate((IHandleable)this);
			if (!base.IsAlive)
			{
				return false;
			}
			return ScriptErrors.HasSeat(this, seatIndex);
		}

		/// <summary>
		/// The two parameterless overloads differ only in the bool passed to
		/// ScriptErrors.GetFreeSeatIndex: false here, true in GetFreeSeatIndex().
		/// </summary>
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
			ScriptErrors.ValidateSeatIndex(this, seatIndex);
			return ScriptErrors.GetPedOnSeat(this, seatIndex);
		}

		public Ped GetPreviousPedOnSeat(CommonSeatIndex seatIndex)
		{
			return GetPreviousPedOnSeat((int)seatIndex);
		}

		public Ped GetPreviousPedOnSeat(int seatIndex)
		{
			HandleValidator.Validate((IHandleable)this);
			ScriptErrors.ValidateSeatIndex(this, seatIndex);
			return ScriptErrors.GetPreviousPedOnSeat(this, seatIndex);
		}

		/// <summary>
		/// Both handles are validated first. The two setup natives then run in order, but only the
		/// last native's result is returned.
		/// </summary>
		public bool HitchToVehicle(Vehicle vehicle, int index)
		{
			HandleValidator.Validate((IHandleable)this);
			HandleValidator.Validate((IHandleable)vehicle);
			NativeFunctions.SetEntityInt(base.Handle, 1522539835);
			NativeFunctions.CallEntityFourIntsBool(base.Handle, 0, 1, 1, 1, false);
			return NativeFunctions.Native3561462591086608656(base.Handle, vehicle.Handle, index);
		}
	}
}
