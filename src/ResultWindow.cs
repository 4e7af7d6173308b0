using System.Windows.Forms;
using Gwen.Control;
using Rage;

/// <summary>
/// The hook's window that tells the user the update is downloaded and the game restarts to install it. It closes
/// when the user presses Enter.
/// </summary>
internal sealed class ResultWindow
{
	internal ResultWindow()
	{
		Window = new WindowControl(ControlState.GuiCanvas, "The update has been downloaded. Press Enter to restart and install it.");
		Window.Hide();
	}

	internal WindowControl Window { get; }

	internal void Show()
	{
		Window.Show();
		Logger.Log(((WindowControl)Window).Title);
		GameFiber.StartNew(() =>
		{
			while (!Input.IsKeyDown(Keys.Return))
			{
				GameFiber.Yield();
			}
			Window.Hide();
		});
	}
}
