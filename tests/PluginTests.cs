using System;
using System.IO;
using System.Linq;
using Rage;
using Xunit;

[Collection("Start")]
public class PluginTests
{
    public PluginTests() => _ = Start.Host;

    private const string Worker = @"
public static class EntryPoint
{
    public static void Main()
    {
        Game.LogTrivial(""worker started in "" + AppDomain.CurrentDomain.FriendlyName);
        new Ped(""A_M_M_VALTOWNFOLK_01"", new Vector3(777f, 0f, 0f), 0f);
        uint before = Game.GameTime;
        GameFiber.Sleep(500);
        Game.LogTrivial(""worker slept "" + (Game.GameTime - before));
        while (true) GameFiber.Yield();
    }
    public static void Main_OnUnload(bool isTerminating) { Game.LogTrivial(""worker exit "" + isTerminating); }
}";

    private static PluginHost Load(string path) => GameEngine.LoadPlugin(path);

    [Fact]
    public void APluginRunsInItsOwnDomainAndReachesTheGame()
    {
        PluginHost host = Load(TestPlugins.Build(Worker));

        Assert.True(TestPlugins.RunUntil(() => TestPlugins.Log.Contains("worker slept")));
        string started = TestPlugins.Log.Split('\n').First(l => l.Contains("worker started"));
        Assert.Contains("Test Plugin", started);
        Assert.DoesNotContain(AppDomain.CurrentDomain.FriendlyName, started.Split(new[] { "worker started in " }, StringSplitOptions.None)[1]);
        Assert.Contains(World.GetAllPeds(), p => p.Position.X == 777f);
        int slept = int.Parse(TestPlugins.Log.Split('\n').Last(l => l.Contains("worker slept")).Split(' ').Last());
        Assert.InRange(slept, 500, 500 + 2 * (int)GameHost.FrameTime);

        host.Unload();
        Assert.True(TestPlugins.RunUntil(() => host.IsUnloaded));
        Assert.Contains("worker exit False", TestPlugins.Log);
        Assert.DoesNotContain(host, GameEngine.Plugins);
    }

    [Fact]
    public void APluginUnloadsAndReloadsItself()
    {
        PluginHost unloader = Load(TestPlugins.Build(Worker.Replace("worker", "self-unloader").Replace("while (true) GameFiber.Yield();", "Game.UnloadCallingPlugin();")));
        Assert.True(TestPlugins.RunUntil(() => unloader.IsUnloaded));
        Assert.Contains("self-unloader exit False", TestPlugins.Log);

        string path = TestPlugins.Build(Worker.Replace("worker", "self-reloader").Replace("while (true) GameFiber.Yield();", "Game.ReloadCallingPlugin();"));
        Load(path);
        Assert.True(TestPlugins.RunUntil(() => TestPlugins.Log.Split('\n').Count(l => l.Contains("self-reloader started")) >= 2));
        GameEngine.TerminateAllPlugins(true);
    }

    [Fact]
    public void AnEntryPointNamedByTheAttributeIsUsed()
    {
        PluginHost host = Load(TestPlugins.Build(
            "namespace Named { public static class Start { public static void Go() { Game.LogTrivial(\"named entry ran\"); } } }",
            "[assembly: Plugin(\"Named\", EntryPoint = \"Named.Start.Go\")]"));

        Assert.True(TestPlugins.RunUntil(() => TestPlugins.Log.Contains("named entry ran")));
        host.UnloadDomain();
    }

    [Fact]
    public void APluginAskingForANewerApiIsRefused()
    {
        string path = TestPlugins.Build(Worker.Replace("worker", "too new"),
            "[assembly: Plugin(\"Too New\")][assembly: MinimumApiVersion(99, 0)]");

        Assert.Throws<ArgumentException>(() => Load(path));
        TestPlugins.RunUntil(() => false, 10);
        Assert.DoesNotContain("too new started", TestPlugins.Log);
        Assert.DoesNotContain(GameEngine.Plugins, p => p.PluginName == "Too New");
    }

    [Fact]
    public void AFiberThatThrowsFaultsItsPluginOnlyAndIsReported()
    {
        PluginHost faulty = Load(TestPlugins.Build(
            "public static class EntryPoint { public static void Main() { GameFiber.Yield(); throw new InvalidOperationException(\"boom from plugin\"); } }",
            "[assembly: Plugin(\"Faulty\")]"));
        PluginHost healthy = Load(TestPlugins.Build(Worker.Replace("worker", "healthy")));

        Assert.True(TestPlugins.RunUntil(() => faulty.HasFaulted));
        Assert.Contains("boom from plugin", TestPlugins.Log);
        Assert.True(TestPlugins.RunUntil(() => TestPlugins.Log.Contains("healthy slept")));
        Assert.False(healthy.HasFaulted);
        faulty.UnloadDomain();
        healthy.UnloadDomain();
    }

    [Fact]
    public void ReloadingStartsThePluginAgainAndHotReloadFollowsItsFile()
    {
        string path = TestPlugins.Build(Worker.Replace("worker", "reloaded"));
        PluginHost host = Load(path);
        host.HotReloadEnabled = true;
        TestPlugins.RunUntil(() => TestPlugins.Log.Contains("reloaded slept"));
        int starts = TestPlugins.Log.Split('\n').Count(l => l.Contains("reloaded started"));

        File.SetLastWriteTime(path, DateTime.Now.AddMinutes(1));

        Assert.True(TestPlugins.RunUntil(() => TestPlugins.Log.Split('\n').Count(l => l.Contains("reloaded started")) > starts));
        Assert.Contains("reloaded exit False", TestPlugins.Log);
        GameEngine.TerminateAllPlugins(true);
    }

    [Fact]
    public void LoadErrorsAreReported()
    {
        string notAnAssembly = Path.Combine(Path.GetTempPath(), "not-a-plugin-" + Guid.NewGuid().ToString("N") + ".dll");
        File.WriteAllText(notAnAssembly, "this is no assembly");
        Assert.Throws<BadImageFormatException>(() => Load(notAnAssembly));

        PluginHost host = Load(TestPlugins.Build(
            "public static class EntryPoint { public static void Main() { } public static void Main_OnUnload(string wrong) { Game.LogTrivial(\"wrong exit ran\"); } }",
            "[assembly: Plugin(\"Wrong Exit\")]"));
        Assert.Throws<InvalidOperationException>(() => host.LoadPluginFromFile(notAnAssembly));

        host.UnloadDomain();
        Assert.DoesNotContain("wrong exit ran", TestPlugins.Log);
        Assert.Throws<InvalidOperationException>(() => host.UnloadDomain());
    }
}
