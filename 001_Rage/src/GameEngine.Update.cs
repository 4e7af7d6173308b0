/// <summary>
/// The hook's update checker and the start's setting of the update server it asks.
/// </summary>
public static partial class GameEngine
{
    /// <summary>The address of the update server; with none, the hook checks for no update.</summary>
    public static string UpdateServer { get; set; }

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
