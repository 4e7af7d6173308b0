using System;

/// <summary>
/// The game's weather: where the game keeps the address of its weather state.
/// </summary>
internal unsafe partial class GameContext
{
    private readonly IntPtr weather = StandInGame.AddressOf(GameGlobal.Weather);

    /// <summary>The game's weather state; null while the game has none.</summary>
    internal WeatherState* Wctrl => *(WeatherState**)weather;
}
