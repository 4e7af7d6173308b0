/*
 * Weather types indexed from HighPressure at 0 to SandStorm at 21, with None at -1 meaning no
 * weather type.
 */
namespace Rage
{
	public enum WeatherTypeIndex
	{
		None = -1,
		HighPressure,
		Sunny,
		Misty,
		Fog,
		Clouds,
		Overcast,
		OvercastDark,
		Drizzle,
		Rain,
		Thunder,
		ThunderStorm,
		Hurricane,
		Shower,
		Hail,
		Sleet,
		SnowClearing,
		SnowLight,
		Snow,
		Blizzard,
		GroundBlizzard,
		Whiteout,
		SandStorm
	}
}
