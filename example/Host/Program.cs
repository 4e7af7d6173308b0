using System;
using System.IO;
using Rage.D3D.Native;

/// <summary>
/// The start. Options: --plugins DIR (the hook's plug-ins folder, "Plugins" beside the start by default),
/// --update-server URL (where the hook checks for updates; none by default), --time-server HOST:PORT (the time
/// server InternetTime asks; the public one it names by default), --screenshot FILE (the last frame, written as a
/// PNG at the end).
/// </summary>
internal static class Program
{
    private static void Main(string[] args)
    {
        string screenshot = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--plugins": GameEngine.PluginsPath = args[i + 1]; break;
                case "--update-server": GameEngine.UpdateServer = args[i + 1]; break;
                case "--time-server": GameEngine.TimeServer = args[i + 1]; break;
                case "--screenshot": screenshot = Path.GetFullPath(args[i + 1]); break;
                default: throw new ArgumentException("Unknown option " + args[i]);
            }
        }
        GameEngine.ConsoleOutput += Console.WriteLine;
        var host = new GameHost();
        host.Run(Console.In);
        if (screenshot != null)
            D3DHook.SavePng(D3DHook.Frames[D3DHook.Frames.Count - 1], screenshot);
    }
}
