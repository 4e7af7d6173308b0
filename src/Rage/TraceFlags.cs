/*
 * Trace filter bits to combine; IntersectEverything sets all 32 bits of the value.
 */
namespace Rage
{
	public enum TraceFlags : uint
	{
		None = 0U,
		IntersectWorld = 1U,
		IntersectVehicles = 2U,
		IntersectPedsSimpleCollision = 4U,
		IntersectPeds = 8U,
		IntersectObjects = 16U,
		IntersectFoliage = 256U,
		IntersectEverything = 0xFFFFFFFFU
	}
}
