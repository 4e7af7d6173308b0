using System.IO;

/// <summary>
/// The hook's settings for this process.
/// </summary>
internal sealed class AppConfig
{
    private static readonly AppConfig instance = new AppConfig();

    /// <summary>
    /// The folder plugins are copied into before they are loaded: a folder of the hook's own under the system's
    /// temporary folder.
    /// </summary>
    internal readonly string PluginsCopyFolder = Path.Combine(Path.GetTempPath(), "Hook", "Plugins");

    internal static AppConfig Current()
    {
        return instance;
    }
}
