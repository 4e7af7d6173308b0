/*
 * Each frame the console is updated and drawn in one of two ways: as a Windows Forms overlay laid
 * over the game window's client area, or drawn in game. Update reads the game's Block state and
 * the rendering setting to choose the path. It logs window-mode changes and, when the overlay is
 * open, resizes it and shows or hides it as game focus changes. DrawConsole draws the sliding
 * background texture, then either a short log preview or the full console: output lines, scroll
 * bar, prompt with selection and blinking cursor, pending messages, plugin list, build label and
 * help text. OverlayLock, RenderLock, outputLines and PendingMessages are locked around the state
 * each part shares.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.ExceptionServices;

namespace Rage
{
	public partial class GameConsole : HookMarshalByRefObject
	{
		/// <summary>
		/// Under OverlayLock, the bitmap and its Graphics are rebuilt only when the size changes,
		/// and the form is then moved to the given rectangle. If frameGraphics is null the call
		/// does nothing, so nothing is built before the graphics exist.
		/// </summary>
		private void ResizeOverlay(int x, int y, int width, int height)
		{
			lock (OverlayLock)
			{
				if (frameGraphics == null)
					return;
				if ((OverlaySize.Width != width) || (OverlaySize.Height != height))
				{
					// A new bitmap is cleared to black, and OverlaySize is taken from it for the
					// next comparison. A second call with the same 1280x720 only moves the form.
					OverlayBitmap = new Bitmap(width, height);
					OverlaySize = OverlayBitmap.Size;
					frameGraphics = System.Drawing.Graphics.FromImage(OverlayBitmap);
					frameGraphics.Clear(Color.Black);
				}

				consoleForm.Left = x;
				consoleForm.Top = y;
				consoleForm.Width = width;
				consoleForm.Height = height;
			}
		}

		/// <summary>
		/// This attribute lets the catch at the end receive corrupted-state exceptions, such as
		/// access violations from the unsafe Block read, on .NET Framework; they are written to the
		/// console instead of propagating.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		internal unsafe void Update(float frameTime)
		{
			if (IsDisposed)
				return;
			try
			{
				bool atMenu = false;

				// A null Block, as RenderingUsesForms also allows, counts as windowed.
				CommandBlock* block = GameEngine.GetInstance<GameContext>().Block;
				// atMenu is true when Block exists and its Vector value, cast to int, is nonzero.
				atMenu = block != null && (int)block->Vector.Value != 0;

				// LastGameFocused starts null, so the first frame only records the state; later
				// changes reposition the screenshot and log the new mode.
				if (LastGameFocused != null)
				{
					if (atMenu != LastGameFocused)
					{
						UpdateScreenshotPositionAndSize();
						Logger.Log("Window mode changed to " + (atMenu ? "fullscreen" : "windowed"));
					}
				}
				LastGameFocused = atMenu;

				// The path is chosen once per frame, and StartDisplay is called on every frame
				// that uses the forms overlay.
				var shouldFallback = RenderingUsesForms;

				if (shouldFallback)
					StartDisplay();

				// IsOpen is read once so both blocks below act on the same value.
				bool isOpen = IsOpen;
				if (isOpen)
				{
					NativeFunctions.ClearPrimaryState();
					NativeFunctions.SetIndexValue(0);
				}

				if (isOpen & shouldFallback)
				{
					IntPtr gameWindowHandle = GameEngine.State.FindWindow();
					NativeWindow.WindowRect clientRect;
					NativeWindow.GetClientRect(gameWindowHandle, out clientRect);
					Vector2 clientPosition = Game.WindowClientAreaPosition;
					// The form goes at the client-area position plus the client-rect offset. With
					// position (100,50) and rect (0,0,1280,720), it sits at (100,50) with size
					// 1280x720.
					ResizeOverlay((int)clientPosition.X + clientRect.Left, (int)clientPosition.Y + clientRect.Top, clientRect.Right - clientRect.Left, clientRect.Bottom - clientRect.Top);

					//Show only if game window is active
					IntPtr frgnd = NativeWindow.GetForegroundWindow();
					// The form is shown or hidden only when the foreground window changes, not
					// every frame; InvokeSafely runs the call through the form.
					if (frgnd != LastForegroundWindow)
					{
						LastForegroundWindow = frgnd;
						if (frgnd == gameWindowHandle)
						{
							FormExtensions.InvokeSafely(consoleForm, () => consoleForm.Show());
						}
						else
						{
							FormExtensions.InvokeSafely(consoleForm, HideForm);
						}
					}
				}

				// Opacity is set only on the in-game path.
				if (!shouldFallback)
				{
					SetOpacity(frameTime);
				}

				HandleInput(frameTime);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().FullName);
				Console.WriteLine(e.Message);
				Console.WriteLine(e.StackTrace);
			}
		}

		private unsafe bool RenderingUsesForms
		{
			get
			{
				// When disposed or shutting down this returns false whatever the setting, so
				// Update then skips StartDisplay.
				if (IsDisposed) return false;
				if (GameEngine.IsShuttingDown) return false;

				switch (Variable_ConsoleRenderingMethod)
				{
					// Automatic uses the same Block test as Update. A null Block counts as not at
					// the menu.
					case AimMode.Automatic:

						bool atMenu = false;
						CommandBlock* p = GameEngine.GetInstance<GameContext>().Block;
						if (p != null)
						{
							atMenu = (int)p->Vector.Value != 0;
						}

						return atMenu;
					case AimMode.AlwaysForms:
						return true;
					case AimMode.AlwaysNatives:
						return false;
					// Unknown setting values fall back to forms.
					default:
						return true;
				}
			}
		}

		private void DrawConsole(float frameTime)
		{
			NativeWindow.WindowRect windowRect;
			NativeWindow.GetWindowRect(GameEngine.State.FindWindow(), out windowRect);
			WindowSize = new Size(windowRect.Right - windowRect.Left, windowRect.Bottom - windowRect.Top);
			Vector2 mousePosition = Input.MouseRelativePosition;

			Size size;
			float width;
			float height;

			if (BackgroundTexture != null)
			{
				size = GetConsoleSize();
				width = size.Width;
				height = size.Height;
				float top = height - BackgroundTexture.Size.Height;
				// At AnimationTime 0 the texture sits at height, below the console. At
				// MaxConsoleHeight it rests with its bottom edge on height.
				top = MathHelper.Lerp(height, top, AnimationTime / MaxConsoleHeight);
				// The texture is right-aligned: x is width minus texture width.
				BackgroundTexture.DrawInGame(
					new RectangleF(width - BackgroundTexture.Size.Width, top,
					BackgroundTexture.Size.Width, BackgroundTexture.Size.Height), 0, 0, 1, 1);
			}
			else
			{
				// The first frame only loads the texture, from the plug-ins folder beside the game.
				// Drawing starts on the next frame, once BackgroundTexture is set.
				BackgroundTexture = Texture.FromFile(System.IO.Path.Combine(GameEngine.RootDirectory, "Plugins", "rph.png"));
			}

			// With the console closed and nearly collapsed (AnimationTime below 2), up to the last
			// 15 log lines are drawn at the top left when UseLogLock is set, and the method
			// returns before drawing anything else.
			if (!Opened && AnimationTime < 2f)
			{
				PreviousMousePosition = mousePosition;
				if (UseLogLock)
				{
					lock (outputLines)
					{
						float left = 8f;
						float top = 8f;
						// With 40 lines this starts at index 25; with 6 it starts at 0.
						for (int i = Math.Max(0, outputLines.Count - 15); i < outputLines.Count; i++)
						{
							string text = outputLines[i];
							RectangleF bounds = MeasureTextBounds(text, FontName, FontSize);
							DrawText(text, FontName, FontSize, new Vector2(left, top), Color.White);
							top += bounds.Height;
						}
					}
				}
				return;
			}

			float m = AnimationTime / MaxConsoleHeight;
			BuildTextureGraphics();
			lock (RenderLock)
			{
				// Autocompleter errors are printed instead of ending the frame.
				if (IsAutoCompleteEnabled && AutoCompleter != null)
				{
					try
					{
						AutoCompleter.Render(frameTime);
					}
					catch (Exception ex)
					{
						Print("ERROR: " + ex.Message);
					}
				}
			}

			size = GetConsoleSize();
			width = size.Width;
			height = size.Height;
			Color background = WithFullAlpha(m, BackgroundColor);
			// The background fills from the top down to AnimationTime, with a line on its lower
			// edge; the line is yellow on alert or warning, otherwise orange.
			DrawBox(Vector2.Zero, new Vector2(width, AnimationTime), background);
			Color line = WithFullAlpha(m, IsAlert || IsWarning ? Color.Yellow : Color.Orange);
			DrawLine(new Vector2(0, AnimationTime), new Vector2(width, AnimationTime), line);

			lock (outputLines)
			{
				HoveredLineIndex = -1;
				// startIndex is clamped to 0..Count-1. For an empty list it becomes -1, but the
				// drawn > 0 test below then skips every row.
				int startIndex = ScrollIndex;
				if (startIndex < 0)
				{
					startIndex = 0;
				}
				else if (startIndex > outputLines.Count - 1)
				{
					startIndex = outputLines.Count - 1;
				}
				float startAt = 0;
				int drawn = 0;
				int max = MaxVisibleLines;
				drawn = outputLines.Count;
				if (drawn > 0)
				{
					float defaultRowHeight = FontSize * 1.1f;
					// visible is the smaller of MaxVisibleLines and Count. Rows past the end of
					// the list draw empty strings.
					int visible = (int)Math.Min((float)max, (float)drawn);
					for (int i = 0; i < visible; i++)
					{
						Vector2 location = new Vector2(ListLeftMargin, startAt);
						// Alpha ramps up by row. With A=255 and visible=10, row 0 gives
						// 255*0.1/5+25=30, and row 5 gives 280, clamped to 255.
						int transparency = Math.Max(Math.Min((int)(ForegroundColor.A * (Math.Max(0.1f, i) / (visible / 2f))) + 25, 255), 0);

						int currentIndex = i + startIndex;
						string msg = null;
						if (currentIndex < drawn)
						{
							msg = outputLines[currentIndex];
						}
						else
						{
							msg = string.Empty;
						}
						Vector2 stringSize = MeasureTextVector(msg, FontName, FontSize);


						bool thisLineIsHovered = false;
						// HoveredLineIndex is reset each frame, and the first row whose span holds
						// the mouse Y wins.
						if (HoveredLineIndex <= -1)
						{
							thisLineIsHovered = MouseLocalPosition.Y >= location.Y && MouseLocalPosition.Y <= location.Y + stringSize.Y;
							if (thisLineIsHovered)
							{
								HoveredLineIndex = currentIndex;
							}
						}

						Color textColor = thisLineIsHovered
							? Color.FromArgb(255, 75, 200, 255)
							: Color.FromArgb(transparency, ForegroundColor.R, ForegroundColor.G, ForegroundColor.B);
						textColor = WithFullAlpha(m, textColor);

						bool isSlideIn = Opened && Math.Abs(AnimationTime - MaxConsoleHeight) > 0.05f;
						bool isSlideOut = !isSlideIn && !Opened && Math.Abs(AnimationTime - LastAnimationProgress) > 0.05f;

						// While sliding, each row moves in from the left, offset by its width plus
						// 100 pixels per row index.
						if (isSlideIn)
						{
							location.X = MathHelper.Lerp(-(stringSize.X + (100 * i)), location.X, AnimationTime / MaxConsoleHeight);
						}
						else if (isSlideOut)
						{
							location.X = MathHelper.Lerp(-(stringSize.X + (100 * i)), location.X, AnimationTime / MaxConsoleHeight);
						}

						DrawText(msg, FontName, FontSize, location, textColor);
						startAt += defaultRowHeight;
					}

					// The value is kept at 1 or more to avoid dividing by zero. With 50 lines and
					// max 20 it is 30; startIndex 15 gives 0.5; AnimationTime 300 puts the thumb
					// at 145.
					int expectedDrawSize = Math.Max(drawn - max, 1);

					//Draw scroll bar
					float percentOfScroll = (float)startIndex / expectedDrawSize;
					float textScrollBarAt = (AnimationTime - 10) * percentOfScroll;
					Color scrollbarColor = WithFullAlpha(m, Color.White);
					DrawRectangleArea(new RectangleF(width - 10, textScrollBarAt, 10, 10), scrollbarColor);
				}

				string entireCommand;
				if (InputBuffer.Length > 0)
				{
					entireCommand = InputBuffer.ToString();
				}
				else
				{
					entireCommand = string.Empty;
				}
				// The prompt sits FontSize+8 above the console's lower edge.
				Vector2 startLocation = new Vector2(10, AnimationTime - FontSize - 8);
				string startString = _commandPromptText;
				Vector2 startStringSize = MeasureTextVector(startString, FontName, FontSize);
				string writtenCommand = startString + entireCommand;
				if (SelectionStart != SelectionEnd)
				{
					// Highlight edges are the measured widths of the prompt plus the text up to
					// each selection index.
					Vector2 selectionStartSize = MeasureTextVector(writtenCommand.Substring(0, SelectionAnchor + startString.Length), FontName, FontSize);
					Vector2 selectionEndSize = MeasureTextVector(writtenCommand.Substring(0, SelectionEnd2 + startString.Length), FontName, FontSize);
					Vector2 l = startLocation;
					Vector2 e = startLocation;
					l.X += selectionStartSize.X;
					e.X += selectionEndSize.X;
					e.Y += FontSize;
					Color lineColor = WithFullAlpha(m, SelectionColor);
					DrawBox(l, e, lineColor);
				}

				Color commandBackgroundColor = WithFullAlpha(m, InputTextColor);
				RectangleF backgroundSize = new RectangleF(startLocation.X, startLocation.Y, width, height);
				DrawText(writtenCommand, FontName, FontSize, new Vector2(backgroundSize.X, backgroundSize.Y), commandBackgroundColor);

				ulong currentTimeTicks = GameEngine.GetTickCount();
				// The cursor stays lit for 500 ticks after LastBlinkTick, then shows only while
				// tick mod 500 is at most 250. CursorPosition is updated only on frames where the
				// cursor is drawn.
				if ((currentTimeTicks <= LastBlinkTick + 500) || (currentTimeTicks % 500 <= 250))
				{
					float lineWidth = 2;
					Vector2 commandBufferPosition = startLocation;
					commandBufferPosition.X += startStringSize.X;
					// Adding the prompt width and then subtracting it leaves a net offset equal to
					// the width of prompt plus text up to CursorIndex.
					commandBufferPosition.X += MeasureTextVector(writtenCommand.Substring(0, CursorIndex + startString.Length), FontName, FontSize).X - startStringSize.X;
					DrawBox(commandBufferPosition, new Vector2(commandBufferPosition.X + lineWidth, commandBufferPosition.Y + FontSize), CursorColor);
					CursorPosition = commandBufferPosition;
				}
			}

			lock (PendingMessages)
			{
				if (PendingMessages.Count > 0)
				{
					DrawPendingMessages();
				}
			}

			// The text colour is dark orange from hour 7 up to 22 and chartreuse otherwise.
			Color space = WithFullAlpha(m, TimeOfDay.TotalHours >= 7 && TimeOfDay.TotalHours < 22 ? Color.DarkOrange : Color.Chartreuse);
			Color astisk = WithFullAlpha(m, Color.Black);

			// draw header footers on top of menu background
			Vector2 printer = new Vector2(24, height - 38 - 16);
			PluginHost[] loadedPlugins = GameEngine.Plugins.Where(CachedDelegates.DelegateTargets.IsEligible).ToArray();
			int c = loadedPlugins.Length;
			if (c > 0)
			{
				for (int i = c - 1; i >= 0; i--)
				{
					PluginHost plugin = loadedPlugins[i];
					// Plugins that are unloaded, terminating or unloading are skipped and take no
					// row.
					if ((!plugin.IsUnloaded) && (!plugin.IsTerminating) && (!plugin.IsUnloading))
					{
						Attributes.PluginAttribute Attribute = plugin.Plugin.PluginAttribute;
						string pluginName = Attribute.Name;
						string pluginAuthor = Attribute.Author;
						string pluginUrl = Attribute.SupportUrl;
						// This reads "Name by Author  (url) - loadTime", and the url part is
						// dropped when SupportUrl is null.
						string tempString = string.Format("{0} by {1} {2}- {3}", pluginName, pluginAuthor, pluginUrl != null ? " (" + pluginUrl + ") " : string.Empty, plugin.LoadTime);
						// Four black copies offset by 2 pixels, drawn under the coloured text,
						// form an outline.
						DrawText(tempString, _headerFooterFontName, 14, printer + new Vector2(-2, 0), astisk);
						DrawText(tempString, _headerFooterFontName, 14, printer + new Vector2(2, 0), astisk);
						DrawText(tempString, _headerFooterFontName, 14, printer + new Vector2(0, -2), astisk);
						DrawText(tempString, _headerFooterFontName, 14, printer + new Vector2(0, 2), astisk);
						DrawText(tempString, _commandFontName, 14, printer, space);
						printer.Y -= 16;
					}
				}
				// These version lines are drawn only when at least one eligible plugin exists.
				DrawText(GameConsoleText_rphVersion, _headerFooterFontName, 14, printer + new Vector2(-2, 0), astisk);
				DrawText(GameConsoleText_rphVersion, _commandFontName, 14, printer + new Vector2(2, 0), astisk);
				DrawText(GameConsoleText_rphVersion, _commandFontName, 14, printer + new Vector2(0, -2), astisk);
				DrawText(GameConsoleText_noPluginsLoaded, _headerFooterFontName, 14, printer + new Vector2(0, 2), astisk);
				DrawText(GameConsoleText_rphVersion, _commandFontName, 14, printer, space);
			}

			Vector2 siffe = MeasureTextVector(BuildLabel, _commandFontName, 22);
			// The build label is inset FontSize/2 from the bottom-right corner and slides up from
			// height as the console opens.
			Vector2 b = new Vector2(width - (siffe.X + FontSize / 2), height - (siffe.Y + FontSize / 2));
			b.Y = MathHelper.Lerp(height, b.Y, AnimationTime / MaxConsoleHeight);

			DrawText(BuildLabel, _commandFontName, 22, b + new Vector2(-1, 0), astisk);
			DrawText(BuildLabel, _headerFooterFontName, 22, b + new Vector2(1, 0), astisk);
			DrawText(BuildLabel, _headerFooterFontName, 22, b + new Vector2(0, -1), astisk);
			DrawText(BuildLabel, _headerFooterFontName, 22, b + new Vector2(0, 1), astisk);
			DrawText(BuildLabel, _headerFooterFontName, 22, b, space);

			string spaceship = GameConsoleText_rphHelpText;
			Vector2 italy = MeasureTextVector(spaceship, _headerFooterFontName, 18);
			// The help text sits 8 pixels from the left and bottom edges.
			Vector2 texas = new Vector2(8, height - italy.Y - 8);
			DrawText(spaceship, _headerFooterFontName, 18, texas + new Vector2(-1, 0), astisk);
			DrawText(spaceship, _headerFooterFontName, 18, texas + new Vector2(1, 0), astisk);
			DrawText(spaceship, _headerFooterFontName, 18, texas + new Vector2(0, -1), astisk);
			DrawText(spaceship, _commandFontName, 18, texas + new Vector2(0, 1), astisk);
			DrawText(spaceship, _headerFooterFontName, 18, texas, space);
			// The mouse position is stored for the next frame's comparison.
			PreviousMousePosition = mousePosition;
		}

		/// <summary>
		/// This returns the colour's RGB with alpha set to 255.
		/// </summary>
		private Color WithFullAlpha(float progress, Color color)
		{
			Color c = Color.FromArgb(255, color);
			return c;
		}
	}
}
