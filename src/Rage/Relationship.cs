/*
 * Relationship levels ordered from Companion at 0 to Hate at 5.
 */
namespace Rage
{
	public enum Relationship
	{
		Companion,
		Respect,
		Like,
		Neutral,
		Dislike,
		Hate
	}
}
