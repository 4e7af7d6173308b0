using System.IO;
using Rage;
using Xunit;

[Collection("Start")]
public class StartTests
{
    [Fact]
    public void EachFrameOfTheStartAdvancesTheHooksClockAndRunsItsFibers()
    {
        GameHost host = Start.Host;
        ulong before = GameEngine.GetTickCount();
        bool ran = false;
        GameFiber.StartNew(() => ran = true);

        for (int i = 0; i < 10; i++)
            host.Frame();

        Assert.True(GameEngine.IsHostSession);
        Assert.True(ran);
        Assert.Equal(before + 10 * GameHost.FrameTime, GameEngine.GetTickCount());
    }

    [Fact]
    public void TheStartTypesEachLineOfItsInputIntoTheConsole()
    {
        Start.Host.Run(new StringReader("Command_SetTimeOfDay 5\nCommand_Wait 100; Command_SetTimeOfDay 7\n"));
        ConsoleTests.Close();

        Assert.Equal(7, ConsoleTests.Hours);
    }
}
