/*
 * Lists text colours for game messages, numbered from Default at zero in declared order.
 */
using System;

namespace Rage
{
	public enum GameMessageColor
	{
		Default,
		Red,
		Blue,
		Green,
		Yellow,
		Purple,
		Orange,
		Grey,
		GreyDark,
		Black,
		White,
		Gold,
		PureWhite,
		RedDark,
		BlueDark,
		SocialClub,
		SubtitleSpeaker,
		String
	}
}
