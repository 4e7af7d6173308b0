using System;

/// <summary>
/// The game's window and what its window procedure records of the mouse wheel, which the input reads, and the
/// game's in-game helper, which the console's developer mode switches.
/// </summary>
internal unsafe partial class InputSnapshot
{
    private readonly IntPtr inGameHelper = StandInGame.AddressOf(GameGlobal.InGameHelper);
    private readonly IntPtr hasMouseWheelDelta = StandInGame.AddressOf(GameGlobal.HasMouseWheelDelta);
    private readonly IntPtr mouseWheelDelta = StandInGame.AddressOf(GameGlobal.MouseWheelDelta);

    /// <summary>The class of the game's window.</summary>
    internal string WindowClassName => "GameWindow";

    /// <summary>The title of the game's window.</summary>
    internal string WindowTitle => "Game";

    /// <summary>The game's window, found by its class and title.</summary>
    internal IntPtr FindWindow() => NativeWindow.FindWindow(WindowClassName, WindowTitle);

    /// <summary>Whether the wheel turned since the input last took the delta.</summary>
    internal bool HasMouseWheelDelta
    {
        get => *(byte*)hasMouseWheelDelta != 0;
        set => *(byte*)hasMouseWheelDelta = (byte)(value ? 1 : 0);
    }

    /// <summary>How far the wheel turned, in the window procedure's units.</summary>
    internal short MouseWheelDelta => *(short*)mouseWheelDelta;

    /// <summary>The game's in-game helper, or zero when the game has none.</summary>
    internal IntPtr InGameHelper => *(IntPtr*)inGameHelper;
}

internal unsafe partial class InputSnapshot
{
    private readonly IntPtr gameState = StandInGame.AddressOf(GameGlobal.GameState);

    /// <summary>The state of the game's start-up, as the game keeps it.</summary>
    internal int State => *(int*)gameState;
}
