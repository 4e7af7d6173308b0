using System;
using System.Collections.Generic;
using System.Drawing;
using Rage;
using Rage.D3D.Native;

internal static partial class Canvas
{
	private static ulong lastRenderTime;

	/// <summary>
	/// The size of the area the draw calls place things in: 1920×1080 with virtual resolution on,
	/// otherwise the screen's.
	/// </summary>
	internal static Size Size
	{
		get
		{
			return useVirtualResolution ? new Size(1920, 1080) : ScreenSize;
		}
	}

	/// <summary>
	/// Whether the game has the input focus while it is embedded in another window, where the
	/// foreground window is not the game's; the embedding side sets it.
	/// </summary>
	internal static bool HasFocus { get; set; }

	/// <summary>
	/// The texture is stretched over the rectangle, which scales like the other draw calls; u and v
	/// pick the part of the texture, from 0 to 1.
	/// </summary>
	internal static void DrawTexture(Texture texture, RectangleF rectangle, float u1, float v1, float u2, float v2)
	{
		ScaleRectangleToScreen(ref rectangle);
		D3DHookManaged.DrawTexture(texture.Handle, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom, u1, v1, u2, v2);
	}

	/// <summary>
	/// The Present callback, once per frame. The cached screen size and window state are read anew,
	/// then each plugin renders, and the hook's own GUI, notices, message cards and notifications are
	/// drawn on top. Nothing is thrown back into the native hook: failures are logged, and a failing
	/// notification overlay is dropped so it does not fail again every frame.
	/// </summary>
	private static void OnRender()
	{
		IsBusy = true;
		try
		{
			screenSizeCached = false;
			gameWindowActiveCached = false;
			ulong now = GameEngine.GetTickCount();
			// The first frame has no previous one, so its delta is 0.
			float deltaTime = lastRenderTime == 0 ? 0f : (now - lastRenderTime) / 1000f;
			lastRenderTime = now;
			PluginHost[] plugins;
			lock (GameEngine.Plugins)
			{
				plugins = GameEngine.Plugins.ToArray();
			}
			foreach (PluginHost plugin in plugins)
			{
				plugin.Render(deltaTime);
			}
			ControlState.OnRenderTick(deltaTime);
			Game.UpdateMenus();
			GameEngine.UpdateChecker?.OnRender();
			DrawNotices(deltaTime);
			DrawMessageCards();
			try
			{
				GameEngine.Notifications?.Draw(deltaTime);
			}
			catch (Exception exception)
			{
				GameEngine.Notifications = null;
				Logger.Log(exception.ToString());
			}
		}
		catch (Exception exception)
		{
			Logger.Log(exception.ToString());
		}
		finally
		{
			IsBusy = false;
		}
	}

	private static void DrawNotices(float deltaTime)
	{
		List<NoticePanel> notices = GameEngine.Notices;
		lock (notices)
		{
			for (int i = 0; i < notices.Count; i++)
			{
				NoticePanel notice = notices[i];
				notice.UpdateExpiry(deltaTime);
				if (notice.Expired)
				{
					notices.RemoveAt(i--);
					continue;
				}
				notice.Draw(deltaTime);
			}
		}
	}

	/// <summary>
	/// Cards stack down from the top-left corner, newest last. An expired card slides back out to
	/// the left, fading as it goes, and is removed once it is out.
	/// </summary>
	private static void DrawMessageCards()
	{
		List<MessageCard> cards = GameEngine.MessageCards;
		lock (cards)
		{
			float top = 16f;
			for (int i = 0; i < cards.Count; i++)
			{
				MessageCard card = cards[i];
				if (card.IsExpired)
				{
					card.TargetX = -card.Width;
					if (card.X <= card.TargetX)
					{
						cards.RemoveAt(i--);
						continue;
					}
				}
				else
				{
					card.TargetY = top;
					top += card.Height + 8f;
				}
				card.Animate();
				card.Draw();
			}
		}
	}
}
