using System;
using System.IO;

/// <summary>
/// The start, as the tests share it: one game and one hook per test run, as in one game process. It runs in the
/// tests' own folder, with a plug-ins folder of its own.
/// </summary>
public static class Start
{
    private static readonly Lazy<GameHost> host = new Lazy<GameHost>(() =>
    {
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        GameEngine.PluginsPath = Path.Combine(Environment.CurrentDirectory, "TestPlugins");
        Directory.CreateDirectory(GameEngine.PluginsPath);
        return new GameHost();
    });

    public static GameHost Host => host.Value;
}
