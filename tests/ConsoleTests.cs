using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rage;
using Xunit;

[Collection("Start")]
public class ConsoleTests
{
    public ConsoleTests() => _ = Start.Host;

    /// <summary>Types a line into the console as the start does and returns what the console printed.</summary>
    internal static List<string> Type(string line)
    {
        var output = new List<string>();
        Action<string> capture = output.Add;
        GameEngine.ConsoleOutput += capture;
        try
        {
            Start.Host.TypeLine(line);
            Start.Host.RunUntilIdle();
            Close();
        }
        finally
        {
            GameEngine.ConsoleOutput -= capture;
        }
        return output;
    }

    /// <summary>Closes the console, as its key does, so the game runs on.</summary>
    internal static void Close()
    {
        if (Game.Console.IsOpen)
            Start.Host.Tap(System.Windows.Forms.Keys.Oemtilde, false);
    }

    internal static string Settings => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Hook.ini"));

    internal static int Hours => StandInGame.Current.TimeOfDay / 3600;

    [Fact]
    public void TheConsoleKeyOpensAndClosesTheConsoleAndItPausesTheGameWhileOpen()
    {
        Start.Host.TypeLine("Command_Day");
        Assert.True(Game.Console.IsOpen);
        Assert.True(Game.IsPaused);
        // Slid fully open, the console's background rests on the bottom right corner of the window. It is drawn on
        // the script thread, so it is recorded before the frame's Present begins the next one.
        var size = Game.Resolution;
        var frames = Rage.D3D.Native.D3DHook.Frames;
        Assert.Contains(frames[frames.Count - 2].Items, p => p.Kind == Rage.D3D.Native.D3DHook.PrimitiveKind.Texture && p.X1 == size.Width && p.Y1 == size.Height);

        Close();

        Assert.False(Game.Console.IsOpen);
        Assert.False(Game.IsPaused);
    }

    [Fact]
    public void ALineRunsEachOfItsCommandsAndAFailingOneDoesNotStopTheRest()
    {
        // The console's art is read from the game's folder, not from a plug-ins folder the start was given.
        string pluginsPath = GameEngine.PluginsPath;
        GameEngine.PluginsPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hook-empty-plugins")).FullName;
        typeof(GameConsole).GetField("BackgroundTexture", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Game.Console, null);
        List<string> output;
        try
        {
            output = Type("Command_TeleportToPosition 1 two 3; Command_TeleportToPosition \"4\" 5 6; Command_Night");
        }
        finally
        {
            GameEngine.PluginsPath = pluginsPath;
        }

        Assert.Equal(new Vector3(4f, 5f, 0f), Game.LocalPlayer.Character.Position);
        Assert.Equal(0, Hours);
        Assert.Contains(output, l => l.Contains(Module.lz<string>(3039415479u) + "two"));
    }

    [Fact]
    public void TooFewArgumentsPrintTheirErrorAndTheConsoleGoesOn()
    {
        List<string> output = Type("Command_TeleportToPosition 1; Command_Day");

        Assert.Contains(output, l => l.Contains(Module.ma<string>(1150236428u) + "y"));
        Assert.Equal(12, Hours);
    }

    [Fact]
    public void QuotedArgumentsKeepSemicolonsAndDoubledQuotes()
    {
        Type("Command_AddAlias quoted \"Command_Wait 1; Command_GetHashKey \"\"a;b\"\"\"");

        Assert.Contains("quoted=Command_Wait 1; Command_GetHashKey \"a;b\"", Settings);
        Type("Command_RemoveAlias quoted");
    }

    [Fact]
    public void VariablesAreReadSetAndSaved()
    {
        Type("Variable_ConsoleScrollAmount 25");
        Assert.Contains(Type("Variable_ConsoleScrollAmount"), l => l.StartsWith("25"));
        Assert.Contains("Variable_ConsoleScrollAmount=25", Settings);

        Type("Variable_AlwaysShowConsoleOutput true");
        Assert.Contains("Variable_AlwaysShowConsoleOutput=True", Settings);
        Type("Variable_AlwaysShowConsoleOutput false");
    }

    [Fact]
    public void HistoryIsSavedAndReadBackAtTheNextStart()
    {
        Type("Command_Day");

        var next = new GameConsole();

        var history = (List<string>)typeof(GameConsole).GetField("PendingMessages", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(next);
        Assert.Equal("Command_Day", history.Last());
    }

    [Fact]
    public void HelpListsTheCommandsAndVariables()
    {
        List<string> output = Type("Command_Help");

        Assert.Contains(output, l => l.Contains("Command_TeleportToPosition("));
        Assert.Contains(output, l => l.Contains("Variable_TimeScale("));
        Assert.Contains(output, l => l.Contains("Command_AddAlias(System.String alias, System.String commandLine)"));
        Assert.Contains(output, l => l.Contains("Variable_ConsoleKey(System.Windows.Forms.Keys value)"));
    }

    [Fact]
    public void TheBestCompletionIsAppliedToTheWordJustTyped()
    {
        Type("Command_Nigh ");
        Assert.Equal(0, Hours);
        Type("Command_SetWeather Rai ");
        Assert.Equal(StandInNatives.Joaat("RAIN"), StandInGame.Current.Weather);
    }

    [Fact]
    public void CodeArgumentsAreCompiledAndRun()
    {
        Assert.Contains(Type("Command_Execute \"Game.Console.Print(\"\"sum \"\" + (1 + 2));\""), l => l == "sum 3");
    }

    [Fact]
    public void APluginsCommandRunsInItsOwnDomain()
    {
        PluginHost host = GameEngine.LoadPlugin(TestPlugins.Build(
            "public static class Commands { [ConsoleCommand(\"Prints where it runs.\")] public static void WhereAmI() { Game.Console.Print(\"running in \" + AppDomain.CurrentDomain.FriendlyName); } }" +
            "public static class EntryPoint { public static void Main() { while (true) GameFiber.Yield(); } }"));
        System.Threading.Thread.Sleep(1100);
        TestPlugins.RunUntil(() => false, 5);

        List<string> output = Type("WhereAmI");

        Assert.Contains(output, l => l.StartsWith("running in ") && !l.EndsWith(AppDomain.CurrentDomain.FriendlyName));
        host.UnloadDomain();
    }

    [Fact]
    public void APluginsSettingsFileIsReadWrittenAndDeleted()
    {
        string path = Path.Combine(Path.GetTempPath(), "plugin-settings-" + Guid.NewGuid().ToString("N") + ".ini");
        var ini = new InitializationFile(path);
        ini.Create();

        ini.Write("General", "Count", 3);
        ini.Write("General", "Where", new Vector3(1f, 2f, 3f));
        ini.Write("Other", "Name", "x");
        Assert.Equal(3, ini.Read("general", "COUNT", 0));
        Assert.Equal(new Vector3(1f, 2f, 3f), ini.Read("General", "Where", Vector3.Zero));
        Assert.Equal(new[] { "General", "Other" }, ini.SectionNames);
        Assert.Equal(3, ini.Read<int?>("General", "Count", null));

        // A file is written and read in the same way under a culture whose decimal separator is a comma.
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            ini.Write("General", "Where", new Vector3(1.5f, 2f, 3f));
            Assert.Equal(new Vector3(1.5f, 2f, 3f), ini.Read("General", "Where", Vector3.Zero));
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }

        ini.DeleteKey("General", "Count");
        ini.DeleteSection("Other");
        Assert.Equal(7, ini.Read("General", "Count", 7));
        Assert.Equal(new[] { "General" }, ini.SectionNames);
    }
}
