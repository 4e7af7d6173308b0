namespace Rage
{
	public enum VehicleLockStatus
	{
		/// <summary>
		/// The vehicle is unlocked.
		/// </summary>
		Unlocked = 1,
		CannotEnter,
		PlayerCannotEnter,
		LockedFromOutsidePlayerCannotLeave,
		CannotEnterIfDriver,
		/// <summary>
		/// The vehicle is locked.
		/// </summary>
		Locked = 7,
		LockedIndividually,
		DriversSeatOnly,
		IgnoredByPlayer
	}
}
