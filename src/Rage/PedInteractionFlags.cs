/*
 * Bit flags that can be combined, with None as the empty set.
 */
using System;

namespace Rage
{
	[Flags]
	public enum PedInteractionFlags : uint
	{
		None = 0U,
		AllowFreeCamera = 1U,
		NoAngleCheck = 2U
	}
}
