using System;

[Flags]
internal enum ResourceFlags : ulong
{
	Flag1 = 1UL,
	Flag2 = 2UL,
	Flag3 = 4UL,
	Flag4 = 8UL,
	Flag5 = 0x10UL,
	Flag6 = 0x20UL,
	/// <summary>
	/// What plug-ins log through Game's logging methods.
	/// </summary>
	Api = 0x40UL,
	/// <summary>
	/// This is the top bit of a 64-bit value, so the base type must be ulong.
	/// </summary>
	Flag64 = 0x8000000000000000UL
}
