/*
 * Post is 1 and Tree is 2, so the default value zero names no member.
 */
namespace Rage
{
	public enum HitchingPostType
	{
		Post = 1,
		Tree
	}
}
