using System;

/// <summary>
/// The game's display settings, whose window mode tells the console whether its forms overlay can be seen over
/// the game.
/// </summary>
internal unsafe partial class GameContext
{
    private readonly IntPtr displaySettings = StandInGame.AddressOf(GameGlobal.DisplaySettings);

    internal CommandBlock* Block => (CommandBlock*)displaySettings;
}

/// <summary>The game's screen settings: its resolution.</summary>
internal struct ScreenSettings
{
    public System.Drawing.Size Vector;
}

internal unsafe partial class GameContext
{
    private readonly IntPtr screenSettings = StandInGame.AddressOf(GameGlobal.ScreenResolution);

    internal ScreenSettings* Commands => (ScreenSettings*)screenSettings;
}
