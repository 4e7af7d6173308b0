/*
 * Values start at 1, so the default zero names no game and GrandTheftAutoV is 2.
 */
namespace Rage
{
	public enum SupportedGame
	{
		RedDeadRedemption2 = 1,
		GrandTheftAutoV
	}
}
