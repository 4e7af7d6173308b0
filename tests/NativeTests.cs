using System;
using Rage;
using Rage.Native;
using Xunit;

[Collection("Start")]
public class NativeTests
{
    public NativeTests() => _ = Start.Host;

    [Fact]
    public void ArgumentsAndResultsOfEachKindRoundTripThroughTheContext()
    {
        Game.CallNative("SET_CLOCK_TIME", 13, 45, 30);
        Assert.Equal(13, Game.CallNative<int>("GET_CLOCK_HOURS"));
        Assert.Equal(45, Game.CallNative<int>(0x13D2B8ADD79640ACUL));

        Assert.Equal(StandInNatives.Joaat("sunny"), Game.CallNative<uint>("GET_HASH_KEY", "SUNNY"));
        Assert.Equal(Game.GetHashKey("SUNNY"), Game.CallNative<uint>("GET_HASH_KEY", "sunny"));

        Game.CallNative("SET_TIME_SCALE", 0.25f);
        Assert.Equal(0.25f, Game.TimeScale);
        Assert.Equal(0.25f * GameHost.FrameTime / 1000f, Game.CallNative<float>("GET_FRAME_TIME"), 5);
        Game.TimeScale = 1f;

        Game.CallNative("SET_GAME_PAUSED", true);
        Assert.True(Game.IsPaused);
        Game.CallNative("SET_GAME_PAUSED", false);
        Assert.False(Game.IsPaused);

        Assert.Equal("typed text", Game.CallNative<string>("VAR_STRING", 10, "LITERAL_STRING", "typed text"));

        Game.LocalPlayer.Character.Position = new Vector3(3f, 4f, 5f);
        Assert.Equal(new Vector3(3f, 4f, 5f), Game.CallNative<Vector3>("GET_ENTITY_COORDS", Game.LocalPlayer.Character, false));

        unsafe
        {
            float groundZ = -1f;
            Assert.True(Game.CallNative<bool>("GET_GROUND_Z_FOR_3D_COORD", 10f, 20f, 50f, &groundZ, false, false));
            Assert.Equal(0f, groundZ);
        }
    }

    [Fact]
    public void DynamicNativesResolveByName()
    {
        Game.Natives.SET_CLOCK_TIME(7, 5, 0);
        int hours = Game.Natives.GET_CLOCK_HOURS<int>();
        Assert.Equal(7, hours);
    }

    [Fact]
    public void AnUnknownNameRaisesTheRegistrysArgumentException()
    {
        Assert.Throws<ArgumentException>(() => Game.CallNative("NO_SUCH_NATIVE", 1));
        Assert.Throws<ArgumentException>(() => Game.CallNative(0x1234567812345678UL));
    }

    [Fact]
    public void TheMapLoadsFromTheShippedResource()
    {
        Assert.Equal("SET_CLOCK_TIME", NativeFunctionRegistry.GetMappedName(0x47C3B5848C3E45D8UL));
        Assert.Equal(0x47C3B5848C3E45D8UL, NativeFunctionRegistry.GetMappedHash(0x47C3B5848C3E45D8UL));
        Assert.Contains(0xD24D37CC275948CCUL, NativeFunctionRegistry.GetMappedHashes());
    }

    [Fact]
    public void ClockFadeAndFramesFollowTheGame()
    {
        uint frames = Game.FrameCount, time = Game.GameTime;
        Game.FadeScreenOut(100);
        Start.Host.Frame();
        Assert.False(Game.IsScreenFadedOut);
        for (int i = 0; i < 8; i++)
            Start.Host.Frame();
        Assert.True(Game.IsScreenFadedOut);
        Game.FadeScreenIn(0);
        Assert.True(Game.IsScreenFadedIn);
        Assert.Equal(frames + 9, Game.FrameCount);
        Assert.Equal(time + 9 * GameHost.FrameTime, Game.GameTime);
    }
}
