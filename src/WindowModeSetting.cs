/// <summary>
/// Values are not in declaration order: fullscreen is 0, windowed 1, borderless 2.
/// </summary>
internal enum WindowModeSetting
{
    /// <summary>
    /// Window is active across the entire screen using the
    /// current screen resolution.
    /// </summary>
    kSettingWindowed_Borderless = 2,

    /// <summary>
    /// Zero, so a zero-filled setting reads as fullscreen.
    /// </summary>
    kSettingWindowed_Fullscreen = 0,

    /// <summary>
    /// Windowed mode, with window borders.
    /// </summary>
    kSettingWindowed_Windowed = 1,
}
