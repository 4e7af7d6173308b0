using System;
using System.Linq;
using System.Windows.Forms;
using Rage;
using Xunit;

[Collection("Start")]
public class ApiTests
{
    public ApiTests() => _ = Start.Host;

    private static Ped Player => Game.LocalPlayer.Character;

    [Fact]
    public void BlipsAreMadeAtAPlaceOnAnEntityAndForARadiusStyledListedAndDeleted()
    {
        var ped = new Ped("A_M_M_VALTOWNFOLK_01", new Vector3(30f, 30f, 0f), 0f);
        var atPlace = new Blip(new Vector3(1f, 2f, 3f), BlipStyle.Shop) { Name = "Place", Scale = 2f };
        var onPed = new Blip(ped, BlipStyle.Shop);
        var radius = new Blip(new Vector3(5f, 5f, 0f), 20f, BlipStyle.Shop);

        Assert.Equal(new Vector3(1f, 2f, 3f), atPlace.Position);
        Assert.Equal("Place", atPlace.Name);
        Assert.Equal(2f, atPlace.Scale);
        Assert.True(atPlace.Styles.Contains(BlipStyle.Shop));
        Assert.False(atPlace.Styles.Contains(BlipStyle.Default));
        Assert.Contains(ped.GetAttachedBlips(), b => b.Handle.Value == onPed.Handle.Value);
        Assert.True(radius.Exists());

        radius.Delete();
        Assert.False(radius.Exists());
        Assert.Throws<Rage.Exceptions.InvalidHandleableException>(() => radius.ShowHeight);
    }

    [Fact]
    public void ACameraIsMadeMovedAimedAttachedAndRendered()
    {
        var camera = new Camera(true) { Position = new Vector3(1f, 2f, 30f), FieldOfView = 40f };
        camera.Rotation = new Rotator(-10f, 0f, 90f);
        Assert.Equal(new Vector3(1f, 2f, 30f), camera.Position);
        Assert.Equal(40f, camera.FieldOfView, 3);
        Assert.Equal(90f, camera.Rotation.Yaw, 2);
        Assert.True(camera.IsActive);

        camera.AttachToEntity(Player, new Vector3(0f, -5f, 2f), false);
        Assert.Equal(Player.Position.Y - 5f, camera.Position.Y, 3);

        camera.Delete();
        Assert.False(camera.IsValid);
    }

    [Fact]
    public void TasksThatPatchTheGamesCodeFailAndClearingTasksWorks()
    {
        var ped = new Ped("A_M_M_VALTOWNFOLK_01", new Vector3(60f, 0f, 0f), 0f);

        Assert.ThrowsAny<TypeInitializationException>(() => ped.Tasks.GoStraightToPosition(new Vector3(70f, 0f, 0f), 1f, 0f, 0f, -1));
        Game.CallNative(0x919BE13EED931959UL, ped, 5000);
        Assert.Equal(TaskStatus.Preparing, ped.Tasks.CurrentTaskStatus);
        ped.Tasks.ClearImmediately();
        Assert.Equal(TaskStatus.NoTask, ped.Tasks.CurrentTaskStatus);
        // A sequence that was given no tasks does nothing.
        Assert.Null(new TaskSequence(ped).Execute());
    }

    [Fact]
    public void RelationshipGroupsAndPedGroupsHoldTheirPeds()
    {
        var gang = new RelationshipGroup("TEST_GANG");
        var ped = new Ped("A_M_M_VALTOWNFOLK_01", new Vector3(0f, 90f, 0f), 0f) { RelationshipGroup = gang };
        gang.SetRelationshipWith(RelationshipGroup.Player, Relationship.Hate);

        Assert.True(RelationshipGroup.DoesRelationshipGroupExist("TEST_GANG"));
        Assert.Equal(gang, ped.RelationshipGroup);
        Assert.Equal(Relationship.Hate, (Relationship)Game.CallNative<int>("GET_RELATIONSHIP_BETWEEN_GROUPS", gang.Hash, RelationshipGroup.Player.Hash));

        var leader = new Ped("A_F_M_VALTOWNFOLK_01", new Vector3(2f, 90f, 0f), 0f);
        var group = new PedGroup(leader);
        group.AddMember(ped);
        Assert.Equal(leader.Handle.Value, group.Leader.Handle.Value);
        Assert.Contains(group.Members, m => m.Handle.Value == ped.Handle.Value);

        // A follower takes the lead of a group whose leader is gone, and the other followers stay.
        var follower = new Ped("A_M_M_VALTOWNFOLK_01", new Vector3(4f, 90f, 0f), 0f);
        group.AddMember(follower);
        leader.Delete();
        group.Leader = ped;
        Assert.Equal(ped.Handle.Value, group.Leader.Handle.Value);
        Assert.Contains(group.Members, m => m.Handle.Value == follower.Handle.Value);
    }

    [Fact]
    public void KeysAreReadFromTheKeyboard()
    {
        NativeWindow.PressKey(Keys.F5);
        Start.Host.Frame();
        Assert.True(Input.IsKeyDown(Keys.F5));
        Assert.True(Input.WasKeyJustPressed(Keys.F5));
        Start.Host.Frame();
        Assert.False(Input.WasKeyJustPressed(Keys.F5));
        NativeWindow.ReleaseKey(Keys.F5);
        Start.Host.Frame();
        Assert.False(Input.IsKeyDown(Keys.F5));

        // The mouse states read while the console is open are blank, and the input manager's own stay as polled.
        NativeWindow.PressKey(Keys.LButton);
        Start.Host.Tap(Keys.Oemtilde, false);
        try
        {
            Assert.False(Input.MouseState.IsLeftButtonDown);
            Assert.False(Input.LastMouseState.IsLeftButtonDown);
            Assert.True(GameEngine.Input.CurrentMouseState.IsLeftButtonDown);
            Assert.True(GameEngine.Input.PreviousMouseState.IsLeftButtonDown);
        }
        finally
        {
            NativeWindow.ReleaseKey(Keys.LButton);
            ConsoleTests.Close();
        }
    }

    [Fact]
    public void ControlActionsAreReadFromTheGameUnlessDisabledThisFrame()
    {
        uint jump = GameControlExtensions.GetControlHash(GameControl.Jump);
        StandInGame.Current.SetControl(jump, 1f);
        try
        {
            Start.Host.Frame();
            Assert.True(Input.IsControlActionDown(GameControl.Jump));
            Assert.True(Input.WasControlActionJustPressed(GameControl.Jump));
            Assert.Equal(1f, Input.GetControlActionNormal(GameControl.Jump));

            Input.SetControlActionDisabledThisFrame(GameControl.Jump);
            Assert.False(Input.IsControlActionDown(GameControl.Jump));
            Assert.True(Input.IsControlActionDown(GameControl.Jump, true));
        }
        finally
        {
            StandInGame.Current.SetControl(jump, 0f);
        }
        Start.Host.Frame();
        Assert.True(Input.WasControlActionJustReleased(GameControl.Jump));
    }

    [Fact]
    public void MessagesGoToTheGamesFeed()
    {
        Game.DisplayHelp("help text");
        Game.DisplaySubtitle("subtitle text");
        Game.DisplayNotification("notification text", 3000);
        Game.DisplayNotification("toast text", "toast title", 3000, "commonmenu", "shop_box_tick");
        Game.DisplaySubtitle(new GameMessageBuilder("blue text", GameMessageColor.Blue), 3000);

        Assert.Contains(StandInGame.Current.Messages, m => m.Kind == StandInGame.FeedKind.Help && m.Text.Contains("help text"));
        Assert.Contains(StandInGame.Current.Messages, m => m.Kind == StandInGame.FeedKind.Subtitle && m.Text.Contains("subtitle text"));
        Assert.Contains(StandInGame.Current.Messages, m => m.Kind == StandInGame.FeedKind.Subtitle && m.Text.Contains("~HUD_COLOUR_BLUE~blue text"));
        Assert.Contains(StandInGame.Current.Messages, m => m.Kind == StandInGame.FeedKind.Notification && m.Text.Contains("notification text"));
        Assert.Contains(StandInGame.Current.Messages, m => m.Kind == StandInGame.FeedKind.Toast && m.Title == "toast text");
    }

    [Fact]
    public void GameScriptsAreStartedListedAndTerminated()
    {
        StandInGame.Current.AddScriptProgram("test_script");
        uint thread = 0;
        GameFiber fiber = GameFiber.StartNew(() => thread = Game.StartNewScript("test_script"));
        TestPlugins.RunUntil(() => !fiber.IsAlive);

        Assert.True(thread > 0);
        Assert.Contains("test_script", Game.GetLoadedScripts());
        Game.TerminateAllScriptsWithName("test_script");
        Assert.DoesNotContain("test_script", Game.GetLoadedScripts());
    }

    [Fact]
    public void MemoryIsAllocatedAndFreed()
    {
        IntPtr memory = Game.AllocateMemory(64);
        System.Runtime.InteropServices.Marshal.WriteInt64(memory, 56, 42L);
        Assert.Equal(42L, System.Runtime.InteropServices.Marshal.ReadInt64(memory, 56));
        Game.FreeMemory(memory);
    }

    [Fact]
    public void DecoratorsOfEachTypeAreKeptOnTheirEntityUntilRemoved()
    {
        var ped = new Ped("A_M_M_VALTOWNFOLK_01", new Vector3(40f, 40f, 0f), 0f);
        Decor.SetBool(ped, "flag", true);
        Decor.SetInt(ped, "count", -7);
        Decor.SetFloat(ped, "share", 2.5f);

        Assert.True(Decor.GetBool(ped, "flag"));
        Assert.Equal(-7, Decor.GetInt(ped, "count"));
        Assert.Equal(2.5f, Decor.GetFloat(ped, "share"));
        Assert.False(Decor.ExistsOn(ped, "never"));
        Assert.Equal(0, Decor.GetInt(ped, "never"));
        Assert.True(Decor.Remove(ped, "count"));
        Assert.False(Decor.ExistsOn(ped, "count"));
        ped.Delete();
    }

    [Fact]
    public void TheFrameRateAndThePersistedWeatherComeFromTheGame()
    {
        Assert.Equal(1000f / GameHost.FrameTime, Game.FrameRate, 3);

        World.Weather.SwitchAndPersist(WeatherTypeIndex.Snow);
        Start.Host.Frame();
        Assert.Equal(WeatherTypeIndex.Snow, World.Weather.PreviousType);
        World.Weather.SwitchAndPersist(WeatherTypeIndex.Rain, 0.5f);
        Assert.True(TestPlugins.RunUntil(() => World.Weather.TransitionProgress >= 1f && World.Weather.NextType == WeatherTypeIndex.Rain, 100));
        Assert.Equal(WeatherTypeIndex.Snow, World.Weather.PreviousType);
    }

    [Fact]
    public void InternetTimeIsReadFromTheTimeServerTheStartNames()
    {
        var server = new TimeServer();
        GameEngine.TimeServer = server.Address;
        try
        {
            using (server)
            {
                GameEngine.LoadPlugin(TestPlugins.Build(
                    "public static class EntryPoint { public static void Main() { Game.LogTrivial(\"internet time \" + InternetTime.GetCurrentDateTime().Ticks);" +
                    // Calls within five seconds advance the cached time by the time since the fetch, once.
                    " var start = InternetTime.LastTime; var watch = System.Diagnostics.Stopwatch.StartNew(); System.Threading.Thread.Sleep(200); InternetTime.GetCurrentDateTime(); System.Threading.Thread.Sleep(200);" +
                    " Game.LogTrivial(\"ahead by \" + (int)Math.Abs((InternetTime.GetCurrentDateTime() - start - watch.Elapsed).TotalMilliseconds / 100)); } }"));
                Assert.True(TestPlugins.RunUntil(() => TestPlugins.Log.Contains("ahead by")));
                Assert.Contains("internet time " + server.LastSent.Ticks, TestPlugins.Log);
                Assert.Contains("ahead by 0", TestPlugins.Log);
            }
            // Nothing listens there any more.
            Assert.Equal(DateTime.MinValue, InternetTime.GetCurrentDateTime());
        }
        finally
        {
            GameEngine.TimeServer = null;
        }
    }
}
