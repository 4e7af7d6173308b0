using System;

/// <summary>
/// The hook's update checker and the start's settings of the servers the hook asks.
/// </summary>
public static partial class GameEngine
{
    /// <summary>The address of the update server; with none, the hook checks for no update.</summary>
    public static string UpdateServer { get; set; }

    /// <summary>
    /// The time server <see cref="Rage.InternetTime"/> asks, as HOST:PORT; with none, the public server it names.
    /// Plug-in domains get the host's.
    /// </summary>
    public static string TimeServer { get; set; } = (string)AppDomain.CurrentDomain.GetData(nameof(TimeServer));

    internal static UpdateCheckState UpdateChecker { get; private set; }

    internal static void StartUpdateChecker()
    {
        UpdateChecker = new UpdateCheckState();
    }

    internal static void OnUpdateFailed()
    {
        DisplayMessage("The update could not be downloaded. The hook goes on with this version.", "Update");
    }
}
