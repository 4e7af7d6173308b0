using Xunit;

[Collection("Start")]
public class StartTests
{
    [Fact]
    public void EachFrameOfTheStartAdvancesTheHooksClock()
    {
        GameHost host = Start.Host;
        ulong before = GameEngine.GetTickCount();

        for (int i = 0; i < 10; i++)
            host.Frame();

        Assert.True(GameEngine.IsHostSession);
        Assert.Equal(before + 10 * GameHost.FrameTime, GameEngine.GetTickCount());
    }
}
