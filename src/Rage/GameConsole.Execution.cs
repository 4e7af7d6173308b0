using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rage.ConsoleCommands;

namespace Rage
{
	public partial class GameConsole : HookMarshalByRefObject
	{
		private const string _commandFontName = "Consolas";
		private const string _headerFooterFontName = "Arial";
		private const string _commandPromptText = "> ";
		private const string GameConsoleText_rphVersion = "Plug-in hook";
		private const string GameConsoleText_noPluginsLoaded = "No plug-ins are loaded.";
		private const string GameConsoleText_rphHelpText = "Type a command and press Enter.";
		/// <summary>
		/// Seconds the console takes to slide fully open or fully closed.
		/// </summary>
		private const float SlideTime = 0.25f;

		internal static readonly Color WarningColor = Color.Orange;

		/// <summary>
		/// The console's input for a frame. The console key opens or closes the console, and while it is open
		/// every other key goes to the input line. The console then slides on towards open or closed, and the
		/// queued commands run.
		/// </summary>
		private void HandleInput(float frameTime)
		{
			InputManager input = GameEngine.Input;
			if (input.IsKeyJustPressed(Variable_ConsoleKey))
			{
				// The key counts as held, so PollKeyboard does not type it into the input line.
				pressedKeys.Add(Variable_ConsoleKey);
				if (IsOpen)
				{
					Close();
				}
				else
				{
					Open();
				}
			}
			else if (IsOpen)
			{
				PollKeyboard(input);
			}

			LastAnimationProgress = AnimationTime;
			float step = MaxConsoleHeight * frameTime / SlideTime;
			AnimationTime = IsOpen ? Math.Min(AnimationTime + step, MaxConsoleHeight) : Math.Max(AnimationTime - step, 0f);

			ExecuteQueuedCommands();
		}

		/// <summary>
		/// Closes the console: the forms overlay is hidden, and the game runs on at its normal speed.
		/// </summary>
		internal void Close()
		{
			Opened = false;
			CloseRenderer();
			NativeFunctions.SetPrimaryFlag(false);
			NativeFunctions.SetGlobalScalar(1f);
		}

		/// <summary>Whether every command queued so far has run to its end.</summary>
		internal bool IsIdle => commandQueue.Count == 0 && !(updateFiber != null && updateFiber.IsAlive);

		/// <summary>
		/// Runs the queued commands in order. A command that runs in a fiber holds back the ones queued after it
		/// until its fiber ends. An alias runs as the command line it stands for. A command that fails prints why,
		/// and the next one runs.
		/// </summary>
		private void ExecuteQueuedCommands()
		{
			// A finished command's fiber is let go at once: the plug-in domain it ran in may be unloaded later.
			if (updateFiber != null && !updateFiber.IsAlive)
			{
				updateFiber = null;
			}
			while (commandQueue.Count > 0 && !(updateFiber != null && updateFiber.IsAlive))
			{
				string[] command = commandQueue.Dequeue();
				if (command.Length < 1)
				{
					continue;
				}

				ConsoleCommand target = FindCommand(command[0], true);
				if (target == null && Aliases.ContainsKey(command[0]))
				{
					// The alias's commands take its place at the front of the queue.
					string[][] rest = commandQueue.ToArray();
					commandQueue.Clear();
					foreach (string[] expanded in ExpandAlias(command, new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)).Concat(rest))
					{
						commandQueue.Enqueue(expanded);
					}
					continue;
				}

				if (target == null)
				{
					Print("Unknown command: " + command[0]);
					continue;
				}

				// SubmitInput names the command that holds the queue back.
				completionCandidates = command;
				string[] arguments = command.Skip(1).ToArray();
				try
				{
					// A plug-in's command runs in a fiber in the plug-in's own domain.
					updateFiber = target.Owner != null ? target.Owner.Plugin.ExecuteConsoleCommand(target, arguments) : target.Run(arguments);
				}
				catch (Exception e)
				{
					Print(e.Message);
				}
			}
		}

		/// <summary>
		/// The commands an alias stands for, the arguments typed after the alias added to the last of them.
		/// Aliases in its command line are expanded as well; one that leads back to itself is left out, with a
		/// message.
		/// </summary>
		private List<string[]> ExpandAlias(string[] command, HashSet<string> expanding)
		{
			string commandLine;
			if (command.Length < 1 || FindCommand(command[0], true) != null || !Aliases.TryGetValue(command[0], out commandLine))
			{
				return new List<string[]> { command };
			}

			if (!expanding.Add(command[0]))
			{
				Print("The alias " + command[0] + " leads back to itself.");
				return new List<string[]>();
			}

			List<string[]> commands = ParseCommands(commandLine).ToList();
			if (commands.Count > 0)
			{
				commands[commands.Count - 1] = commands[commands.Count - 1].Concat(command.Skip(1)).ToArray();
			}

			List<string[]> result = commands.SelectMany(c => ExpandAlias(c, expanding)).ToList();
			expanding.Remove(command[0]);
			return result;
		}

		/// <summary>
		/// Finds a command or variable by name, ignoring case: the console's own first, then, with
		/// includePlugins, those of the plug-ins that are not unloading or unloaded. Null if there is none.
		/// </summary>
		internal ConsoleCommand FindCommand(string name, bool includePlugins)
		{
			ConsoleCommand command = registeredItems.FirstOrDefault(c => c.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
			if (command == null && includePlugins)
			{
				List<PluginHost> plugins = GameEngine.Plugins;
				lock (plugins)
				{
					foreach (PluginHost plugin in plugins)
					{
						if (plugin.IsUnloaded || plugin.IsUnloading)
						{
							continue;
						}

						command = plugin.Plugin.ConsoleCommands.FirstOrDefault(c => c.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
						if (command != null)
						{
							break;
						}
					}
				}
			}

			return command;
		}

		/// <summary>
		/// Whether a command or variable of this name is in the console already, the console's own or a plug-in's.
		/// </summary>
		internal bool IsNameRegistered(string name)
		{
			return FindCommand(name, true) != null;
		}

		/// <summary>
		/// Whether a name cannot be an alias: it is blank, holds what the command line is split on (white space,
		/// ';' or '"'), or is the name of a command or variable.
		/// </summary>
		private bool IsInvalidAlias(string alias)
		{
			return string.IsNullOrWhiteSpace(alias) || alias.Any(c => char.IsWhiteSpace(c) || c == ';' || c == '"') || FindCommand(alias, true) != null;
		}

		/// <summary>
		/// Adds a line to the output, which then shows its end, and hands it to the start through
		/// GameEngine.ConsoleOutput.
		/// </summary>
		private void AddOutputLine(string line)
		{
			lock (outputLines)
			{
				outputLines.Add(line);
				ClampScroll();
			}

			GameEngine.WriteConsoleOutput(line);
		}

		/// <summary>
		/// Shows the history entry before the one shown, starting from the newest.
		/// </summary>
		private void ShowPreviousHistoryItem()
		{
			lock (PendingMessages)
			{
				HistoryPosition = historyIndex < 0 ? PendingMessages.Count - 1 : historyIndex - 1;
			}
		}

		/// <summary>
		/// Shows the history entry after the one shown. Past the newest entry the input line is empty again.
		/// </summary>
		private void ShowNextHistoryItem()
		{
			lock (PendingMessages)
			{
				if (historyIndex < 0)
				{
					return;
				}

				if (historyIndex < PendingMessages.Count - 1)
				{
					HistoryPosition = historyIndex + 1;
				}
				else
				{
					historyIndex = -1;
					InputBuffer.Clear();
					CursorIndex = 0;
				}
			}
		}

		/// <summary>
		/// The selection in the input line, from its lower end to its upper end, whichever way it was made.
		/// </summary>
		private void GetStartAndEndCaretPos(out int start, out int end)
		{
			start = Math.Min(SelectionStart, SelectionEnd);
			end = Math.Max(SelectionStart, SelectionEnd);
		}

		/// <summary>
		/// Draws the completion options under the console, from the first one in view: each with its description,
		/// the selected one on the selection colour.
		/// </summary>
		private void DrawPendingMessages()
		{
			AutoCompletionOption[] options = completionOptions;
			if (!IsAutoCompleteEnabled || options.Length < 1)
			{
				return;
			}

			float rowHeight = FontSize * 1.1f;
			Vector2 position = new Vector2(ListLeftMargin, AnimationTime + 4f);
			int end = Math.Min(options.Length, visibleStart + VisibleRowCount);
			for (int i = visibleStart; i < end; i++)
			{
				string text = (options[i].Text ?? options[i].Value) + "  " + options[i].Description;
				Vector2 size = MeasureTextVector(text, FontName, FontSize);
				DrawBox(position, new Vector2(position.X + size.X, position.Y + rowHeight), i == selectedIndex ? SelectionColor : BackgroundColor);
				DrawText(text, FontName, FontSize, position, ForegroundColor);
				position.Y += rowHeight;
			}
		}

		/// <summary>
		/// Closes the renderer the console draws with before the rendering method changes: the forms overlay is
		/// hidden until a method that uses it shows it again.
		/// </summary>
		private void CloseRenderer()
		{
			if (consoleForm != null)
			{
				FormExtensions.InvokeSafely(consoleForm, HideForm);
			}
		}

		/// <summary>
		/// Fits the forms overlay to the game window's client area again, after the game changed its window mode.
		/// </summary>
		private void UpdateScreenshotPositionAndSize()
		{
			NativeWindow.WindowRect clientRect;
			NativeWindow.GetClientRect(GameEngine.State.FindWindow(), out clientRect);
			Vector2 clientPosition = Game.WindowClientAreaPosition;
			ResizeOverlay((int)clientPosition.X + clientRect.Left, (int)clientPosition.Y + clientRect.Top, clientRect.Right - clientRect.Left, clientRect.Bottom - clientRect.Top);
		}

		/// <summary>
		/// Brings the frame's pointer state up to date before drawing: where the mouse is over the console, which
		/// marks the output line under it.
		/// </summary>
		private void BuildTextureGraphics()
		{
			MouseLocalPosition = Input.MouseRelativePosition;
		}
	}
}
