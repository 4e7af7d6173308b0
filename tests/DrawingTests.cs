using System;
using System.Drawing;
using System.Linq;
using Rage;
using Rage.D3D.Native;
using Xunit;

[Collection("Start")]
public class DrawingTests
{
    public DrawingTests() => _ = Start.Host;

    private static D3DHook.Frame LastFrame => D3DHook.Frames.Last();

    [Fact]
    public void WhatAPluginDrawsOnFrameRenderIsPresented()
    {
        PluginHost host = GameEngine.LoadPlugin(TestPlugins.Build(@"
public static class EntryPoint
{
    public static void Main()
    {
        Game.FrameRender += (sender, e) => e.Graphics.DrawRectangle(new System.Drawing.RectangleF(10f, 20f, 30f, 40f), System.Drawing.Color.Red);
        while (true) GameFiber.Yield();
    }
}"));

        Assert.True(TestPlugins.RunUntil(() => LastFrame.Items.Any(p => p.Kind == D3DHook.PrimitiveKind.Rectangle && p.Color.ToArgb() == Color.Red.ToArgb())));
        host.UnloadDomain();
    }

    [Fact]
    public void TheHooksCardsNoticesAndNotificationsAreDrawn()
    {
        GameEngine.DisplayMessage("card text", "card title");
        GameEngine.ShowHtmlMessage("notice", "notice title", "<b>notice</b> text", 5f, Color.White);
        GameEngine.ShowMessage("overlay text");
        Start.Host.Frame();

        string[] texts = LastFrame.Items.Where(p => p.Kind == D3DHook.PrimitiveKind.Text).Select(p => p.Text).ToArray();
        Assert.Contains("card title", texts);
        Assert.Contains(texts, t => t.Contains("notice title"));
        Assert.Contains(LastFrame.Items, p => p.Kind == D3DHook.PrimitiveKind.Texture);
    }

    [Fact]
    public void TheUpdateCheckerFindsANewerVersionAndDownloadsIt()
    {
        using (var server = new UpdateServer(new Version(99, 0, 0, 0), new byte[] { 1, 2, 3 }))
        try
        {
            GameEngine.UpdateServer = server.Url;
            int cards = GameEngine.MessageCards.Count;
            ConsoleTests.Type("Command_CheckForUpdate");

            Assert.True(TestPlugins.RunUntil(() => GameEngine.MessageCards.Count > cards, realTime: true));

            NativeWindow.PressKey(System.Windows.Forms.Keys.ControlKey);
            NativeWindow.PressKey(System.Windows.Forms.Keys.F12);
            Start.Host.Frame();
            NativeWindow.ReleaseKey(System.Windows.Forms.Keys.F12);
            NativeWindow.ReleaseKey(System.Windows.Forms.Keys.ControlKey);
            Assert.True(TestPlugins.RunUntil(() => server.Downloads > 0, realTime: true));

            // The result window is drawn on the hook's GUI until Enter hides it.
            Func<bool> windowDrawn = () => LastFrame.Items.Any(p => p.Kind == D3DHook.PrimitiveKind.Text && p.Text.StartsWith("The update has been downloaded"));
            Assert.True(TestPlugins.RunUntil(windowDrawn, realTime: true));
            Start.Host.Tap(System.Windows.Forms.Keys.Return, false);
            Assert.True(TestPlugins.RunUntil(() => !windowDrawn()));
        }
        finally
        {
            GameEngine.UpdateServer = null;
        }
    }
}
