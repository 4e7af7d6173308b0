using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rage;
using Xunit;

/// <summary>
/// The console's built-in commands, typed with their arguments, each read back from the game. The texts they print
/// come from hidden lookups, so only their count, or a token where a command's own code shows one, is checked.
/// </summary>
[Collection("Start")]
public class CommandTests
{
    public CommandTests() => _ = Start.Host;

    private static StandInGame Standin => StandInGame.Current;

    private static Ped Player => Game.LocalPlayer.Character;

    private static int Hours => ConsoleTests.Hours;

    private static List<string> Type(string line) => ConsoleTests.Type(line);

    private static string Token(string id) => ClassReferences.XN6ABpJa2A5PyAb0s_fCEPA(id);

    private static IEnumerable<Entity> AllEntities() => World.GetAllPeds().Concat<Entity>(World.GetAllVehicles()).Concat(World.GetAllProps());

    /// <summary>Puts the player on foot at the origin, facing north.</summary>
    private static void OnFoot()
    {
        Player.Position = Vector3.Zero;
        Player.Heading = 0f;
    }

    [Fact]
    public void TheClockIsSetToDayNightOrATimeOfDayAndTheWeatherIsSet()
    {
        Type("Command_Night");
        Assert.Equal(0, Hours);
        Type("Command_Day");
        Assert.Equal(12, Hours);
        Type("Command_SetTimeOfDay 5 6 7");
        Assert.InRange(Standin.TimeOfDay, 5 * 3600 + 6 * 60 + 7, 5 * 3600 + 7 * 60);
        Type("Command_SetTimeOfDay 9");
        Assert.Equal(9, Hours);
        Type("Command_SetWeather Snow");
        Assert.Equal(StandInNatives.Joaat("SNOW"), Standin.Weather);
    }

    [Fact]
    public void AWaitHoldsBackTheRestOfItsLineAndTooLongAWaitIsRefused()
    {
        Type("Command_Night");
        Start.Host.TypeLine("Command_Wait 400; Command_Day");
        for (int i = 0; i < 5; i++)
            Start.Host.Frame();
        Assert.Equal(0, Hours);
        Start.Host.RunUntilIdle();
        ConsoleTests.Close();
        Assert.Equal(12, Hours);

        Assert.Contains(Token("34d9df48-1f3a-4c65-a418-ef61bc5b4061"), string.Join("\n", Type("Command_Wait 15001; Command_Night")));
        Assert.Equal(0, Hours);
    }

    [Fact]
    public void ExitWithoutItsConfirmationGoesOn()
    {
        Type("Command_Exit false; Command_Day");
        Assert.Equal(12, Hours);
    }

    [Fact]
    public void TheWarpsSeatThePlayerInTheClosestOrTheLastVehicle()
    {
        OnFoot();
        var cart = new Vehicle("CART01", new Vector3(3f, 0f, 0f), 0f);
        Type("Command_WarpIntoClosestVehicle");
        Assert.Equal(cart.Handle.Value, Player.CurrentVehicle.Handle.Value);

        OnFoot();
        var driver = new Ped("A_M_M_VALTOWNFOLK_01", new Vector3(0f, 10f, 0f), 0f);
        driver.WarpIntoVehicle(cart, 0);
        Assert.Equal(2, Type("Command_WarpIntoLastVehicle").Count);
        Assert.Null(Player.CurrentVehicle);
        Type("Command_WarpIntoLastVehicle OperatorSeat true");
        Assert.Equal(Player.Handle.Value, cart.Driver.Handle.Value);
        Assert.Null(driver.CurrentVehicle);

        OnFoot();
        cart.Delete();
        driver.Delete();
    }

    [Fact]
    public void TheWarpsSeatThePlayerOnTheLastOrABondedHorseAndBondedHorsesAreBrought()
    {
        OnFoot();
        var horse = new Horse("A_C_HORSE_MORGAN_BAY", new Vector3(0f, 40f, 0f), 0f);
        Player.WarpOntoHorse(horse, 0);
        OnFoot();
        Type("Command_WarpOntoLastHorse");
        Assert.Equal(horse.Handle.Value, Player.CurrentHorse.Handle.Value);

        OnFoot();
        Assert.Equal(2, Type("Command_WarpOntoBondedHorse").Count);
        horse.BondingLevel = 2;
        Type("Command_BringBondedHorses");
        Assert.Equal(new Vector3(0f, 5f, 0f), horse.Position);
        Type("Command_WarpOntoBondedHorse 0");
        Assert.Equal(horse.Handle.Value, Player.CurrentHorse.Handle.Value);

        OnFoot();
        horse.Delete();
    }

    [Fact]
    public void EnteringTheClosestVehicleReachesGameCodeAndReportsItsFailure()
    {
        OnFoot();
        var cart = new Vehicle("CART01", new Vector3(3f, 0f, 0f), 0f);

        List<string> output = Type("Command_EnterClosestVehicle; Command_Night");

        Assert.Contains(output, l => l.Contains("NativeTaskBuffer"));
        Assert.Equal(0, Hours);
        Assert.Null(Player.CurrentVehicle);
        cart.Delete();
    }

    [Fact]
    public void TheClosestEntitiesAreLabelledOnScreenUntilTurnedOff()
    {
        OnFoot();
        var ped = new Ped("A_M_M_VALTOWNFOLK_01", new Vector3(0f, 4f, 0f), 0f);
        string label = "ESPID: " + ped.Handle.Value;

        Type("Command_IdentifyEntities");
        Assert.Contains(Standin.DrawnTexts, t => t.Text.Contains(label));
        Type("Command_IdentifyEntities false");
        Assert.DoesNotContain(Standin.DrawnTexts, t => t.Text.Contains(label));
        ped.Delete();
    }

    [Fact]
    public void ThePlayerSpeaksIsGivenAWeaponAndIsHealed()
    {
        Type("Command_PlayAmbientSpeech GREET");
        Assert.Equal("GREET", Standin.SpeechOf(Player.Handle.Value));

        uint revolver = Game.GetHashKey("WEAPON_REVOLVER_CATTLEMAN");
        Type("Command_GiveWeapon RevolverCattleman");
        Assert.Contains(revolver, Standin.WeaponsOf(Player.Handle.Value));
        Assert.Equal(revolver, Standin.CurrentWeaponOf(Player.Handle.Value));
        Assert.Equal(25000, Standin.AmmoOf(Player.Handle.Value, Game.GetHashKey("AMMO_REVOLVER")));
        Assert.Equal(6, Standin.ClipOf(Player.Handle.Value, revolver));
        Player.TempRemoveAllWeapons();

        Player.Health = 20;
        Type("Command_Heal");
        Assert.Equal(Player.MaxHealth, Player.Health);
    }

    [Fact]
    public void PushAndNudgeSetTheVelocityOfWhatThePlayerControls()
    {
        OnFoot();
        Type("Command_Push 5");
        Assert.Equal(new Vector3(0f, 5f, 0f), Player.Velocity);
        Type("Command_Push 2 true");
        Assert.Equal(new Vector3(0f, 7f, 0f), Player.Velocity);

        var horse = new Horse("A_C_HORSE_MORGAN_BAY", new Vector3(0f, 40f, 0f), 0f);
        Player.WarpOntoHorse(horse, 0);
        Type("Command_Nudge");
        Assert.Equal(new Vector3(0f, 5f, 10f), horse.Velocity);

        OnFoot();
        Player.Velocity = Vector3.Zero;
        horse.Delete();
    }

    [Fact]
    public void ThePlayersModelIsChangedOrItsLooksRerolled()
    {
        Type("Command_SetPlayerModel PLAYER_THREE");
        Assert.Equal(new Model("PLAYER_THREE"), Game.LocalPlayer.Model);
        Assert.Single(Type("Command_SetPlayerModel PLAYER_THREE"));
        Type("Command_SetPlayerModel PLAYER_ZERO");
        Assert.Equal(new Model("PLAYER_ZERO"), Game.LocalPlayer.Model);
    }

    [Fact]
    public void AVehicleIsExplodedAndAHandleOfNoVehicleIsLeftAlone()
    {
        var wagon = new Vehicle("WAGON02X", new Vector3(0f, -60f, 0f), 0f);
        Type("Command_Explode " + wagon.Handle.Value);
        Assert.True(wagon.IsDead);

        Assert.Single(Type("Command_Explode 77777"));
        Type("Command_Explode " + Player.Handle.Value);
        Assert.False(Player.IsDead);
        wagon.Delete();
    }

    [Fact]
    public void CleaningTheWorldKeepsThePlayerAndPersistentEntitiesUnlessAsked()
    {
        OnFoot();
        var ped = new Ped("A_M_M_VALTOWNFOLK_01", new Vector3(0f, 10f, 0f), 0f);
        ped.IsPersistent = false;
        var cart = new Vehicle("CART01", new Vector3(5f, 10f, 0f), 0f);

        Type("Command_CleanWorld");
        Assert.False(ped.Exists());
        Assert.True(cart.Exists());

        Type("Command_CleanWorld true true true true true");
        Assert.Empty(World.GetAllVehicles());
        Assert.Equal(Player.Handle.Value, Assert.Single(World.GetAllPeds()).Handle.Value);
    }

    [Fact]
    public void ThePlayerTeleportsToAPlaceOrTheWaypointButNotByClick()
    {
        Type("Command_TeleportToPosition 10 20 30");
        Assert.Equal(new Vector3(10f, 20f, 0f), Player.Position);

        Standin.ClearWaypoint();
        Assert.Contains(Token("225eb379-98e6-45df-bfdd-7d0918c3c87c"), Type("Command_TeleportToWaypoint"));
        Standin.SetWaypoint(30f, -40f);
        Type("Command_TeleportToWaypoint");
        Assert.Equal(new Vector3(30f, -40f, 0f), Player.Position);
        Standin.ClearWaypoint();

        // The click loop calls natives by hidden names, which name no native: it ends at once, and its clean-up
        // ends at one too, before giving back control.
        Type("Command_TeleportToClick");
        Start.Host.Tap(System.Windows.Forms.Keys.LButton, false);
        Assert.Equal(new Vector3(30f, -40f, 0f), Player.Position);
        Assert.False(Game.LocalPlayer.HasControl);
        Game.LocalPlayer.HasControl = true;
        Player.IsPositionFrozen = false;
        OnFoot();
    }

    [Fact]
    public void ClearingTasksEndsThePlayersTaskAndPutsItOffItsHorse()
    {
        OnFoot();
        var horse = new Horse("A_C_HORSE_MORGAN_BAY", new Vector3(0f, 40f, 0f), 0f);
        Player.WarpOntoHorse(horse, 0);
        Game.CallNative("TASK_STAND_STILL", Player, -1);

        Type("Command_ClearTasks");

        Assert.Null(Player.CurrentHorse);
        Assert.Equal(7, Game.CallNative<int>("GET_SCRIPT_TASK_STATUS", Player, Game.GetHashKey("SCRIPT_TASK_STAND_STILL")));
        OnFoot();
        horse.Delete();
    }

    [Fact]
    public void ModelsAreSpawnedAheadOfThePlayerOnTheGroundOrWarpedInto()
    {
        OnFoot();
        uint[] before = AllEntities().Select(e => e.Handle.Value).ToArray();

        Type("Command_Spawn CART01");
        Type("Command_Spawn P_CHAIR05X true");
        Entity[] spawned = AllEntities().Where(e => !before.Contains(e.Handle.Value)).ToArray();
        Vehicle cart = spawned.OfType<Vehicle>().Single();
        Prop chair = spawned.OfType<Prop>().Single();
        Assert.Equal(new Model("CART01"), cart.Model);
        Assert.Equal(0f, cart.Position.X, 3);
        Assert.InRange(cart.Position.Y, 7f, 57f);
        Assert.Equal(1f, cart.Position.Z, 3);
        Assert.Equal(151f, chair.Position.Z, 3);

        Type("Command_SpawnAndWarp WAGON02X");
        Assert.Equal(new Model("WAGON02X"), Player.CurrentVehicle.Model);
        Type("Command_SpawnAndWarp A_C_HORSE_ARABIAN_WHITE");
        Assert.Equal(new Model("A_C_HORSE_ARABIAN_WHITE"), Player.CurrentHorse.Model);
        Assert.Equal(2, Type("Command_SpawnAndWarp P_CHAIR05X").Count);

        OnFoot();
        foreach (Entity entity in AllEntities().Where(e => !before.Contains(e.Handle.Value)))
            entity.Delete();
    }

    [Fact]
    public void ScriptsAreListedAndKilledByNameOrAll()
    {
        Standin.CreateScriptThread("cmdtest_one");
        Standin.CreateScriptThread("cmdtest_two");
        Assert.Contains("cmdtest_one", Type("Command_ListNativeScripts"));

        Type("Command_KillNativeScripts cmdtest_one");
        List<string> listed = Type("Command_ListNativeScripts");
        Assert.DoesNotContain("cmdtest_one", listed);
        Assert.Contains("cmdtest_two", listed);

        Type("Command_KillAllNativeScripts");
        Assert.DoesNotContain("cmdtest_two", Type("Command_ListNativeScripts; Command_Day"));
        Assert.Equal(12, Hours);
    }

    [Fact]
    public void PrintInfoShowsThePlayerAndItsHorse()
    {
        OnFoot();
        var horse = new Horse("A_C_HORSE_MORGAN_BAY", new Vector3(0f, 40f, 0f), 0f);
        Player.WarpOntoHorse(horse, 0);

        string info = string.Join("\n", Type("Command_PrintInfo"));

        Assert.Contains("'" + Game.LocalPlayer.Model.Name + "'", info);
        Assert.Contains("'A_C_HORSE_MORGAN_BAY'", info);
        OnFoot();
        horse.Delete();
    }

    [Fact]
    public void HashesAndTheLoggingVerbosityAndTheUpdateCheck()
    {
        // The hash commands' format is hidden: the token holds no placeholder, so the hash is not shown.
        List<string> output = Type("Command_GetHashKey abc; Command_GetJenkinsHash abc");
        Assert.Contains(Token("a3f5b44f-b77d-456e-a008-81fcbd20abaa"), output);
        Assert.Contains(Token("bc93f7f5-1e13-4e16-a7b8-baefc87f94f6"), output);

        // A running plug-in takes the new level too.
        PluginHost plugin = GameEngine.LoadPlugin(TestPlugins.Build(
            "public static class EntryPoint { public static void Main() { for (int i = 0; ; i++) { Game.LogVerbose(\"verbose line \" + i); GameFiber.Yield(); } } }"));
        Assert.False(TestPlugins.RunUntil(() => TestPlugins.Log.Contains("verbose line"), 20));
        LoggingVerbosity verbosity = Logger.Verbosity;
        Type("Command_SetLoggingVerbosity ExtremelyVerbose");
        Assert.Equal(LoggingVerbosity.ExtremelyVerbose, Logger.Verbosity);
        Assert.True(TestPlugins.RunUntil(() => TestPlugins.Log.Contains("verbose line")));
        Type("Command_SetLoggingVerbosity " + verbosity);
        plugin.Unload();

        ulong now = GameEngine.GetTickCount();
        Type("Command_CheckForUpdate");
        Assert.True(GameEngine.UpdateChecker.NotifyPending);
        Assert.InRange(GameEngine.UpdateChecker.NextCheckTime, now + 3600000, GameEngine.GetTickCount() + 3600000);
    }

    [Fact]
    public void CodeRunsFromTheConsoleOrASnippetFileButGetsHiddenWrappingFails()
    {
        Assert.Contains(Token("adf80d77-48be-4785-ab2a-1c3223d2a563"), Type("Command_Get 1"));

        string folder = Path.Combine(GameEngine.RootDirectory, Token("8a686ade-d46d-4f5a-a2ae-bc66555e5996"));
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "three" + Token("723e38ac-1d44-42a0-a324-6eb36a3affdd")), "Game.CallNative(\"SET_CLOCK_TIME\", 3, 0, 0);");
        Type("Command_ExecuteSnippet three");
        Assert.Equal(3, Hours);
    }

    [Fact]
    public void AliasesAreNotRedefinedNorSelfReferencingAndRemovalLeavesTheirSavedLine()
    {
        Type("Command_AddAlias daytime Command_Day");
        Type("Command_AddAlias daytime Command_Night");
        Type("Command_AddAlias selfish \"selfish; Command_Day\"");
        Type("Command_Night");

        Type("daytime");
        Assert.Equal(12, Hours);
        Assert.Contains("Unknown command: selfish", Type("selfish"));

        Type("Command_RemoveAlias daytime");
        Assert.Contains("Unknown command: daytime", Type("daytime"));
        Assert.Contains("daytime=Command_Day", ConsoleTests.Settings);
    }

    [Fact]
    public void PluginsAreLoadedListedReloadedUnloadedAndTerminatedFromTheConsole()
    {
        string built = TestPlugins.Build(
            "public static class EntryPoint { public static void Main() { while (true) GameFiber.Yield(); }" +
            " public static void Main_OnUnload(bool isTerminating) { Game.LogTrivial(\"command test exit \" + isTerminating); } }",
            "[assembly: Plugin(\"Command Test\")]");
        string path = Path.Combine(GameEngine.PluginsPath, Path.GetFileName(built));
        Directory.CreateDirectory(GameEngine.PluginsPath);
        File.Copy(built, path);
        Func<PluginHost[]> loaded = () => GameEngine.Plugins.Where(p => p.PluginName == "Command Test" && !p.IsUnloaded).ToArray();
        try
        {
            Type("Command_LoadPlugin " + path);
            Assert.Single(loaded());
            Assert.Contains(Type("Command_ListPlugins"), l => l.StartsWith("Command Test"));
            Type("Command_UnloadPlugin " + Path.GetFileName(path));
            Assert.Empty(loaded());
            Type("Command_LoadPlugin " + built);
            Assert.Single(loaded());
            Type("Command_UnloadPlugin " + built);
            Assert.Empty(loaded());
            Type("Command_LoadPlugin " + path + ".missing");
            Assert.Empty(loaded());

            Type("Command_ReloadAllPlugins");
            PluginHost first = Assert.Single(loaded());
            Type("Command_ReloadPlugins");
            Assert.NotSame(first, Assert.Single(loaded()));
            Type("Command_UnloadAllPlugins");
            Assert.Empty(loaded());

            Type("Command_LoadPlugin " + path);
            Type("Command_TerminateAllPlugins");
            Assert.Empty(loaded());
            Assert.Contains("command test exit True", TestPlugins.Log);
        }
        finally
        {
            File.Delete(path);
        }
    }
}
