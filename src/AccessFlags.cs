/// <summary>
/// Uint flag set; each nonzero member is a distinct single bit, so members combine with bitwise OR.
/// </summary>
internal enum AccessFlags : uint
{
	None = 0u,
	Read = 2u,
	Write = 8u,
	Execute = 0x10u,
	Append = 0x20u,
	Shared = 0x100u,
	Temporary = 0x1000u,
	Hidden = 0x20000u,
	SystemFlag = 0x40000u,
	Archive = 0x80000u,
	Offline = 0x100000u,
}
