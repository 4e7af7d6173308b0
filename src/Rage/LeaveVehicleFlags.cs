/*
 * Bit flags that can be combined; no member uses bit values 8 or 16.
 */
using System;

namespace Rage
{
	[Flags]
	public enum LeaveVehicleFlags : uint
	{
		None = 0U,
		BailOut = 1U,
		FromLeftSide = 2U,
		FromRightSide = 4U,
		EvenIfBlocked = 32U
	}
}
