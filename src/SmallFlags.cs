/*
 * Ushort enum whose only named value is Mode3, equal to 3.
 */
using System.Runtime.CompilerServices;

internal enum SmallFlags : ushort
{
	Mode3 = 3,
}
