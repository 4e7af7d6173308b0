using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Rage.D3D.Native;

/// <summary>
/// Does the game's part for the hook: in the start's own folder, as a game runs in its folder, it creates the game
/// stand-in, starts the hook through <see cref="GameEngine"/> on a game script thread, and runs the game's frames. Each frame the game's script
/// scheduler runs that thread, which ticks the hook, then the frame is presented, which draws what the hook draws.
/// Lines of input are typed into the hook's console on the stand-in keyboard.
/// </summary>
public sealed class GameHost
{
    /// <summary>Milliseconds of game time per frame.</summary>
    public const uint FrameTime = 16;

    private const string Plain = " 1234567890-=[]\\;',./";
    private const string Shifted = "\0!@#$%^&*()_+{}|:\"<>?";
    private static readonly Keys[] PunctuationKeys =
    {
        Keys.Space, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9, Keys.D0,
        Keys.OemMinus, Keys.Oemplus, Keys.OemOpenBrackets, Keys.OemCloseBrackets, Keys.OemPipe, Keys.OemSemicolon,
        Keys.OemQuotes, Keys.Oemcomma, Keys.OemPeriod, Keys.OemQuestion,
    };

    public GameHost()
    {
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        Game = new StandInGame(FrameTime);
        GameEngine.Start(Game.CreateScriptThread(null));
    }

    public StandInGame Game { get; }

    /// <summary>One frame of the game.</summary>
    public void Frame()
    {
        Game.RunScripts();
        D3DHook.Present();
        Game.EndFrame();
    }

    /// <summary>Runs frames until the hook has run the commands queued so far, or at most the given number.</summary>
    public void RunUntilIdle(int maxFrames = 600)
    {
        for (int i = 0; i < maxFrames && !GameEngine.IsConsoleIdle; i++)
            Frame();
        Frame();
    }

    /// <summary>Types a line into the hook's console, opening it first, and presses Enter.</summary>
    public void TypeLine(string line)
    {
        if (!Rage.Game.Console.IsOpen)
            Tap(Keys.Oemtilde, false);
        foreach (char c in line)
        {
            int plain = Plain.IndexOf(c), shifted = Shifted.IndexOf(c);
            if (c >= 'a' && c <= 'z')
                Tap(Keys.A + (c - 'a'), false);
            else if (c >= 'A' && c <= 'Z')
                Tap(Keys.A + (c - 'A'), true);
            else if (plain >= 0)
                Tap(PunctuationKeys[plain], false);
            else if (shifted > 0)
                Tap(PunctuationKeys[shifted], true);
        }
        Tap(Keys.Return, false);
    }

    /// <summary>A key down for one frame and up for the next: the console takes one new key-down a frame.</summary>
    public void Tap(Keys key, bool shift)
    {
        if (shift)
            NativeWindow.PressKey(Keys.ShiftKey);
        NativeWindow.PressKey(key);
        Frame();
        NativeWindow.ReleaseKey(key);
        if (shift)
            NativeWindow.ReleaseKey(Keys.ShiftKey);
        Frame();
    }

    /// <summary>Runs frames at the game's pace, typing each line of <paramref name="input"/>, until it ends.</summary>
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
            while (lines.TryTake(out string line))
            {
                TypeLine(line);
                RunUntilIdle();
            }
            Frame();
            Thread.Sleep((int)FrameTime);
        }
    }
}
