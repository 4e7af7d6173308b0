using System.Collections.Concurrent;
using System.IO;
using System.Threading;

/// <summary>
/// Does the game's part for the hook: it creates the game stand-in, starts the hook through
/// <see cref="GameEngine"/> and runs the game's frames, each of which ticks the hook as the game's script thread does.
/// </summary>
public sealed class GameHost
{
    /// <summary>Milliseconds of game time per frame.</summary>
    public const uint FrameTime = 16;

    public GameHost()
    {
        Game = new StandInGame(FrameTime);
        GameEngine.Start();
    }

    public StandInGame Game { get; }

    /// <summary>One frame of the game: the hook's tick, then the end of the frame.</summary>
    public void Frame()
    {
        GameEngine.IRPU0ViwVINjo88UvAXxN0U();
        Game.EndFrame();
    }

    /// <summary>Runs frames at the game's pace until <paramref name="input"/> ends.</summary>
    public void Run(TextReader input)
    {
        var lines = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = input.ReadLine()) != null)
                lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        while (!lines.IsCompleted)
        {
            while (lines.TryTake(out _))
            {
            }
            Frame();
            Thread.Sleep((int)FrameTime);
        }
    }
}
