/*
 * Extends the in-game console with parameter auto-completion lookup, command-line parsing into a
 * queue, drawing and text-measuring helpers, console variables and gameplay commands. Typed lines
 * go through ParseCommands and are queued on commandQueue in order, and command parameters get
 * completers from FindAutoCompleter, which reuses instances through the cache in
 * CreateAutoCompleter. Every drawing helper branches on RenderingUsesForms: with forms it draws on
 * frameGraphics in pixels, scaled from a 1920x1080 virtual resolution when Canvas asks for it;
 * otherwise it converts positions to fractions of the console size and calls game natives. Each
 * warp command follows one pattern: find a target, optionally move a non-player ped off the seat
 * and yield, then warp the player in.
 */
using Rage.Attributes;
using Rage.ConsoleCommands;
using Rage.Native;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Rage
{
#pragma warning disable IDE1006 // Naming Styles
	/// <summary>
	/// Represents the console that is available in game.
	/// </summary>
	public partial class GameConsole : HookMarshalByRefObject
	{
		/// <summary>
		/// Picks a completer in priority order: the parameter's explicit AutoCompleterType, then
		/// the enum completer, then a type in this assembly whose
		/// ConsoleCommandAutoCompleterAttribute lists the exact parameter type, and only if none
		/// does, one whose listed type is a base class of it. The enum completer is built directly
		/// and not cached. Returns null when nothing matches.
		/// </summary>
		internal ConsoleCommandAutoCompleter FindAutoCompleter(ConsoleParameter parameter)
		{
			Type parameterType = parameter.ParameterType;
			ConsoleCommandAutoCompleter autoCompleter = null;
			if (parameter.AutoCompleterType != null)
			{
				autoCompleter = CreateAutoCompleter(parameter.AutoCompleterType, parameterType);
			}
			else if (parameterType.IsEnum)
			{
				autoCompleter = new ConsoleCommandAutoCompleterEnums(parameterType);
			}
			else
			{
				Type completerType = null;
				// First pass, exact type match. The inner break only leaves the SupportedTypes
				// loop; the check below stops the scan over types at the first completer found.
				foreach (Type type in Assembly.GetExecutingAssembly().GetTypes())
				{
					ConsoleCommandAutoCompleterAttribute[] attributes = type.GetCustomAttributes(typeof(ConsoleCommandAutoCompleterAttribute), true).Cast<ConsoleCommandAutoCompleterAttribute>().ToArray();
					foreach (ConsoleCommandAutoCompleterAttribute attribute in attributes)
					{
						foreach (Type supportedType in attribute.SupportedTypes)
						{
							if (supportedType == parameterType)
							{
								completerType = type;
								break;
							}
						}
					}

					if (completerType != null)
					{
						break;
					}
				}

				if (completerType == null)
				{
					// Second pass, run only when no exact match exists, so an exact match always
					// wins over a completer registered for a base class. IsSubclassOf is false for
					// the type itself and for interfaces.
					foreach (Type type in Assembly.GetExecutingAssembly().GetTypes())
					{
						ConsoleCommandAutoCompleterAttribute[] attributes = type.GetCustomAttributes(typeof(ConsoleCommandAutoCompleterAttribute), true).Cast<ConsoleCommandAutoCompleterAttribute>().ToArray();
						foreach (ConsoleCommandAutoCompleterAttribute attribute in attributes)
						{
							foreach (Type supportedType in attribute.SupportedTypes)
							{
								if (parameterType.IsSubclassOf(supportedType))
								{
									completerType = type;
									break;
								}
							}
						}

						if (completerType != null)
						{
							break;
						}
					}
				}

				if (completerType != null)
				{
					autoCompleter = CreateAutoCompleter(completerType, parameterType);
				}
			}

			return autoCompleter;
		}

		/// <summary>
		/// Instances are cached per pair of completer type and parameter type, so one completer
		/// type used for two parameter types yields two instances. The completer needs a public or
		/// non-public constructor taking a single Type; if creation throws, the exception
		/// propagates and nothing is cached.
		/// </summary>
		internal ConsoleCommandAutoCompleter CreateAutoCompleter(Type completerType, Type parameterType)
		{
			KeyValuePair<Type, Type> key = new KeyValuePair<Type, Type>(completerType, parameterType);
			if (!autoCompleterCache.TryGetValue(key, out ConsoleCommandAutoCompleter autoCompleter))
			{
				autoCompleter = (ConsoleCommandAutoCompleter)Activator.CreateInstance(completerType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { parameterType }, CultureInfo.InvariantCulture);
				autoCompleterCache.Add(key, autoCompleter);
			}

			return autoCompleter;
		}

		/// <summary>
		/// With forms rendering, the display starts and the form is shown through InvokeSafely
		/// before the overlay is started with MaxConsoleHeight as its height.
		/// </summary>
		internal void Open()
		{
			Opened = true;
			if (RenderingUsesForms)
			{
				StartDisplay();
				FormExtensions.InvokeSafely(consoleForm, () =>
				{
					consoleForm.Show();
				});
			}

			ConsoleInitializer.EnsureInitialized();
			GameEngine.StartOverlay("console_overlay", "open", "default", 0f, MaxConsoleHeight);
			Opened = true;
			NativeFunctions.SetPrimaryFlag(true);
			NativeFunctions.SetGlobalScalar(0.01f);
			BuildLabel = GameEngine.VersionLabel;
		}

		/// <summary>
		/// Splits text into commands at semicolons outside quotes, and each command into arguments
		/// at whitespace outside quotes. For example, say "a ""b""" x; help gives ["say", "a
		/// \"b\"", "x"] and ["help"]. A quoted empty string adds no argument, a trailing semicolon
		/// adds no command, and "a;;b" yields an empty array between the two commands. Empty text
		/// yields no commands.
		/// </summary>
		private IEnumerable<string[]> ParseCommands(string text)
		{
			List<string[]> commands = new List<string[]>();
			for (int position = 0; position < text.Length; position++)
			{
				List<string> arguments = new List<string>();
				bool inQuotes = false;
				StringBuilder current = new StringBuilder();
				bool skipWhitespace = true;
				// The inner loop advances position together with i, so when it stops, position
				// rests on the semicolon or at the end, and the outer loop's increment steps past
				// the semicolon.
				for (int i = position; i < text.Length; i++, position++)
				{
					char c = text[i];
					if (skipWhitespace)
					{
						if (char.IsWhiteSpace(c))
						{
							continue;
						}

						skipWhitespace = false;
					}

					if (c == ';' && !inQuotes)
					{
						break;
					}

					// A look-ahead of one character, with '\0' past the end, is enough to tell a
					// closing quote from a doubled literal one.
					char next = i + 1 < text.Length ? text[i + 1] : '\0';
					if (c == '"')
					{
						if (inQuotes)
						{
							if (next != '"')
							{
								inQuotes = false;
								if (current.Length > 0)
								{
									arguments.Add(current.ToString());
									current.Clear();
								}

								continue;
							}

							// A doubled quote inside quotes is a literal quote.
							i++;
							position++;
							current.Append(c);
							continue;
						}

						inQuotes = true;
						continue;
					}

					// Whitespace ends the current argument and switches back to skipping, so runs
					// of spaces never produce empty arguments.
					if (!inQuotes && char.IsWhiteSpace(c))
					{
						skipWhitespace = true;
						if (current.Length > 0)
						{
							arguments.Add(current.ToString());
							current.Clear();
						}

						continue;
					}

					current.Append(c);
				}

				if (current.Length > 0)
				{
					arguments.Add(current.ToString());
					current.Clear();
				}

				commands.Add(arguments.ToArray());
			}

			return commands.ToArray();
		}

		private void EnqueueCommand(string[] command)
		{
			commandQueue.Enqueue(command);
		}

		/// <summary>
		/// Queues each parsed command in text order. Empty arrays from consecutive semicolons are
		/// queued as well.
		/// </summary>
		internal void EnqueueCommandLine(string line)
		{
			foreach (string[] command in ParseCommands(line))
			{
				EnqueueCommand(command);
			}
		}

		private void ResetSelection()
		{
			SelectedText = null;
		}

		private void ClampScroll()
		{
			float lineHeight = FontSize * 1.1f;
			int visibleLines = (int)(Math.Floor(MaxConsoleHeight / lineHeight) - 1d);
			// Keeps the last page of output in view. For example, with FontSize 20 a line is 22
			// high; if MaxConsoleHeight is 440, 19 lines are visible. With 100 lines this
			// gives 81. With 5 lines or none it gives 0.
			ScrollIndex = Math.Max(0, Math.Min(outputLines.Count - visibleLines, outputLines.Count - 1));
		}

		/// <summary>
		/// An empty path throws; a missing file only prints a message. When duplicates are not
		/// allowed, the loaded plugins are counted whose full path matches this one, ignoring case
		/// and backslashes at either end. The plugin is then loaded anyway, and unloaded again only
		/// if a match exists and its attribute prefers a single instance, because that attribute is
		/// read from the freshly loaded plugin. Any exception during loading is printed, not
		/// rethrown.
		/// </summary>
		private void LoadPlugin(string path, bool enableHotReload, bool allowDuplicate)
		{
			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentException("The path must not be empty.", nameof(path));
			}

			Print("Loading plugin " + path);
			if (!File.Exists(path))
			{
				Print("The file " + path + " does not exist.");
				return;
			}

			try
			{
				int loadedCount = 0;
				if (!allowDuplicate)
				{
					path = Path.GetFullPath(path).Trim('\\');
					foreach (PluginHost host in GameEngine.Plugins)
					{
						if (Path.GetFullPath(host.AssemblyPath).Trim('\\').Equals(path, StringComparison.InvariantCultureIgnoreCase))
						{
							loadedCount++;
						}
					}
				}

				PluginHost plugin = GameEngine.LoadPlugin(path);
				if (loadedCount > 0 && !allowDuplicate && plugin.Plugin.PluginAttribute.PrefersSingleInstance)
				{
					plugin.UnloadDomain();
					Print("The plugin " + path + " is already loaded.");
					Print("This plugin prefers a single instance.");
				}
				else
				{
					plugin.HotReloadEnabled = enableHotReload;
					Print("Loaded plugin " + plugin.PluginName + " (" + Path.GetFileName(plugin.AssemblyPath) + ").");
					if (enableHotReload)
					{
						Print("Hot reload is enabled for " + plugin.PluginName + ".");
					}
				}
			}
			catch (Exception ex)
			{
				Print("Failed to load " + path + ": " + ex.Message);
			}
		}

		/// <summary>
		/// For forms rendering, every color is made fully opaque and pure black is turned into
		/// (1,1,1), so FromArgb(128,0,0,0) becomes (255,1,1,1). Natives get the color unchanged.
		/// Applying it twice gives the same result as applying it once.
		/// </summary>
		private Color AdjustColor(Color color)
		{
			if (RenderingUsesForms)
			{
				int alpha = 255;
				int red = color.R;
				int green = color.G;
				int blue = color.B;
				if (red == 0 && green == 0 && blue == 0)
				{
					red = 1;
					green = 1;
					blue = 1;
				}

				return Color.FromArgb(alpha, red, green, blue);
			}

			return color;
		}

		/// <summary>
		/// Forms draws an outline and a fill in screen pixels. Natives take a center and a size as
		/// fractions of the console: corners (100,50) and (300,150) on a 1000x500 console become
		/// (0.1,0.1) and (0.3,0.3), giving a center of (0.2,0.2) with width and height 0.2.
		/// </summary>
		private void DrawBox(Vector2 topLeft, Vector2 bottomRight, Color color)
		{
			color = AdjustColor(color);
			if (RenderingUsesForms)
			{
				NormalizeToScreen(ref topLeft);
				NormalizeToScreen(ref bottomRight);
				frameGraphics.DrawRectangle(new Pen(color), topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
				frameGraphics.FillRectangle(new SolidBrush(color), topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
				return;
			}

			ToConsoleSpace(ref topLeft);
			ToConsoleSpace(ref bottomRight);
			float width = bottomRight.X - topLeft.X;
			float height = bottomRight.Y - topLeft.Y;
			float centerX = topLeft.X + width / 2f;
			float centerY = topLeft.Y + height / 2f;
			NativeFunctionRegistry.InvokeByHash(4206795403398567152ul, typeof(void), new NativeArgument[] { centerX, centerY, width, height, color.R, color.G, color.B, color.A });
		}

		private void DrawRectangleArea(RectangleF rectangle, Color color)
		{
			color = AdjustColor(color);
			Vector2 topLeft = new Vector2(rectangle.Left, rectangle.Top);
			Vector2 bottomRight = new Vector2(rectangle.Left + rectangle.Width, rectangle.Top + rectangle.Height);
			DrawBox(topLeft, bottomRight, color);
		}

		/// <summary>
		/// Forms draws the line directly, without the NormalizeToScreen step that DrawBox applies.
		/// Natives draw it as a box whose end corner is pushed out by one unit, so (10,20) to
		/// (110,20) becomes the box (10,20) to (111,21), one unit thick.
		/// </summary>
		private void DrawLine(Vector2 start, Vector2 end, Color color)
		{
			color = AdjustColor(color);
			if (RenderingUsesForms)
			{
				frameGraphics.DrawLine(new Pen(color), start.X, start.Y, end.X, end.Y);
				return;
			}

			end.X++;
			end.Y++;
			DrawBox(start, end, color);
		}

		/// <summary>
		/// Forms rendering reads OverlaySize while holding OverlayLock; native rendering uses
		/// WindowSize.
		/// </summary>
		private Size GetConsoleSize()
		{
			if (RenderingUsesForms)
			{
				lock (OverlayLock)
				{
					return OverlaySize;
				}
			}

			return WindowSize;
		}

		/// <summary>
		/// Sets scale and color, and centering only when requested, then builds a literal-string
		/// text value from the text and draws it at x and y. Tildes are removed first. Both ANSI
		/// strings live in unmanaged memory and are freed in the finally block even if a native
		/// call throws.
		/// </summary>
		private static void DrawTextNative(float x, float y, string text, int red, int green, int blue, int alpha, bool centered = false, float scaleX = 0.4f, float scaleY = 0.4f)
		{
			Game.CallNative(560759698880214217ul, new NativeArgument[] { scaleX, scaleY });
			Game.CallNative(5810798940245790467ul, new NativeArgument[] { red, green, blue, alpha });
			if (centered)
			{
				Game.CallNative(13848372864960272523ul, new NativeArgument[] { centered });
			}

			text = text.Replace("~", "");
			IntPtr textPointer = Marshal.StringToHGlobalAnsi(text);
			IntPtr formatPointer = Marshal.StringToHGlobalAnsi("LITERAL_STRING");
			try
			{
				long varString = Game.CallNative<long>(18055593637008912569ul, new NativeArgument[] { 10, formatPointer, textPointer });
				Game.CallNative(15533817421857667793ul, new NativeArgument[] { varString, x, y });
			}
			finally
			{
				Marshal.FreeHGlobal(textPointer);
				Marshal.FreeHGlobal(formatPointer);
			}
		}

		/// <summary>
		/// The native path converts the position to console fractions and maps pixel size to text
		/// scale by dividing by 55, so a 22 pixel font gives 0.4, the default scale of
		/// DrawTextNative.
		/// </summary>
		private void DrawText(string text, string fontFamily, float fontSize, Vector2 position, Color color)
		{
			color = AdjustColor(color);
			if (RenderingUsesForms)
			{
				frameGraphics.DrawString(text, new Font(new FontFamily(fontFamily), fontSize, GraphicsUnit.Pixel), new SolidBrush(color), position.X, position.Y);
				return;
			}

			ToConsoleSpace(ref position);
			float scale = fontSize / 55f;
			DrawTextNative(position.X, position.Y, text, color.R, color.G, color.B, color.A, false, scale, scale);
		}

		/// <summary>
		/// Places the measured size at the origin, so only Width and Height carry information.
		/// </summary>
		private RectangleF MeasureTextBounds(string text, string fontFamily, float fontSize)
		{
			Vector2 size = MeasureTextVector(text, fontFamily, fontSize);
			return new RectangleF(PointF.Empty, new SizeF(size.X, size.Y));
		}

		/// <summary>
		/// Text with whitespace at either end is wrapped in '|' characters and their width is
		/// subtracted, so edge spaces still count toward the measured width. The native branch
		/// measures the pipes in the requested family but the text in Consolas, then scales the
		/// width by 1.1: text at 110 with pipes at 5 each gives (110 - 10) * 1.1 = 110.
		/// </summary>
		private Vector2 MeasureTextVector(string text, string fontFamily, float fontSize)
		{
			if (RenderingUsesForms)
			{
				float padding = 0f;
				if (text.Length > 0)
				{
					if (char.IsWhiteSpace(text[0]) || char.IsWhiteSpace(text[text.Length - 1]))
					{
						text = "|" + text + "|";
						SizeF paddingSize = frameGraphics.MeasureString("|", new Font(new FontFamily(fontFamily), fontSize, GraphicsUnit.Pixel));
						padding = paddingSize.Width * 2f;
					}
				}

				SizeF size = frameGraphics.MeasureString(text, new Font(new FontFamily(fontFamily), fontSize, GraphicsUnit.Pixel));
				return new Vector2(size.Width - padding, size.Height);
			}

			float nativePadding = 0f;
			if (text.Length > 0)
			{
				if (char.IsWhiteSpace(text[0]) || char.IsWhiteSpace(text[text.Length - 1]))
				{
					text = "|" + text + "|";
					SizeF paddingSize = TextRenderer.MeasureText("|", new Font(new FontFamily(fontFamily), fontSize, GraphicsUnit.Pixel));
					nativePadding = paddingSize.Width * 2f;
				}
			}

			SizeF nativeSize = TextRenderer.MeasureText(text, new Font(new FontFamily("Consolas"), fontSize, GraphicsUnit.Pixel));
			return new Vector2((nativeSize.Width - nativePadding) * 1.1f, nativeSize.Height);
		}

		/// <summary>
		/// Maps a point from the 1920x1080 virtual layout to the real screen, so (960,540) on a
		/// 2560x1440 screen becomes (1280,720). Without virtual resolution the point is unchanged.
		/// </summary>
		private void NormalizeToScreen(ref Vector2 point)
		{
			if (Canvas.UseVirtualResolution)
			{
				point.X = Canvas.ScreenSize.Width * (point.X / 1920f);
				point.Y = Canvas.ScreenSize.Height * (point.Y / 1080f);
			}
		}

		/// <summary>
		/// Turns pixels into fractions of the console size, so a point on a 1000 pixel wide console
		/// at X 250 becomes 0.25. The division is in float, so a zero width or height gives
		/// infinity or NaN rather than an exception.
		/// </summary>
		private void ToConsoleSpace(ref Vector2 point)
		{
			Size size = GetConsoleSize();
			point.X = point.X / size.Width;
			point.Y = point.Y / size.Height;
		}

		/// <summary>
		/// Scales only the height from a 1080 line virtual layout, so 540 on a 1440 line screen
		/// becomes 720.
		/// </summary>
		private void ScaleHeight(ref float height)
		{
			if (Canvas.UseVirtualResolution)
			{
				height = Canvas.ScreenSize.Height * (height / 1080f);
			}
		}

		/// <summary>
		/// Same mapping as NormalizeToScreen, applied to position and size alike, so a rectangle
		/// keeps its relative place and proportions.
		/// </summary>
		private void ScaleRectangle(ref RectangleF rectangle)
		{
			if (Canvas.UseVirtualResolution)
			{
				rectangle.X = Canvas.ScreenSize.Width * (rectangle.X / 1920f);
				rectangle.Y = Canvas.ScreenSize.Height * (rectangle.Y / 1080f);
				rectangle.Width = Canvas.ScreenSize.Width * (rectangle.Width / 1920f);
				rectangle.Height = Canvas.ScreenSize.Height * (rectangle.Height / 1080f);
			}
		}

		[ConsoleVariable("Sets the target FPS of the overlay console in RDR2. Note, console rendering uses GDI, which is slow. Don't put this too high. Clamped between 2 and 60, both inclusive.", false, DefaultValue = 30)]
		#pragma warning restore IDE1006 // Naming Styles
		internal int Variable_ConsoleTargetFrameRate
		{
			get => frameRateLimit;
			// Clamps to the range 2 to 60 inclusive: 0 becomes 2, 120 becomes 60, and 45 is kept.
			set
			{
				if (value < 2)
				{
					value = 2;
				}
				else if (value > 60)
				{
					value = 60;
				}

				frameRateLimit = value;
			}
		}

		#pragma warning disable IDE1006 // Naming Styles
		/// <summary>
		/// Sets the rendering method for the console.
		/// </summary>
		[ConsoleVariable("Sets the rendering method for the console.", false, DefaultValue = AimMode.Automatic)]
#pragma warning restore IDE1006 // Naming Styles
		internal AimMode Variable_ConsoleRenderingMethod
		{
			get
			{
				return renderingMethod;
			}
			// The current renderer is closed before the new method is stored. The change is
			// announced only when isInitializing is already true; the setter then sets it itself,
			// so in this code the first assignment is silent and later ones are announced.
			set
			{
				CloseRenderer();
				if (isInitializing)
				{
					GameEngine.ShowMessage("The console rendering method has changed.");
				}
				renderingMethod = value;
				isInitializing = true;
			}
		}

		#pragma warning disable IDE1006 // Naming Styles
		/// <summary>
		/// Gets or sets the key used to toggle the console.
		/// </summary>
		[ConsoleVariable("Gets or sets the key used to toggle the console.", false, DefaultValue = Keys.Oemtilde)]
#pragma warning restore IDE1006 // Naming Styles
		internal Keys Variable_ConsoleKey
		{
			get => consoleKey;
			set => consoleKey = value;
		}

		#pragma warning disable IDE1006 // Naming Styles
		/// <summary>
		/// Gets or sets the console scroll amount.
		/// </summary>
		[ConsoleVariable("Gets or sets the console scroll amount.", false, DefaultValue = 10)]
#pragma warning restore IDE1006 // Naming Styles
		internal int Variable_ConsoleScrollAmount
		{
			get => maxCompletionItems;
			set => maxCompletionItems = value;
		}

		#pragma warning disable IDE1006 // Naming Styles
		/// <summary>
		/// Gets or sets whether the console output should be rendered even when the console is closed.
		/// </summary>
		[ConsoleVariable("Gets or sets whether the console output should be rendered even when the console is closed.", false, DefaultValue = false)]
#pragma warning restore IDE1006 // Naming Styles
		internal bool Variable_AlwaysShowConsoleOutput
		{
			get => UseLogLock;
			set => UseLogLock = value;
		}

		#pragma warning disable IDE1006 // Naming Styles
		/// <summary>
		/// Gets or sets the current time scale of the simulation.
		/// </summary>
		[ConsoleVariable("Gets or sets the current time scale of the simulation.", false, IsTransient = true, DefaultValue = 1f)]
#pragma warning restore IDE1006 // Naming Styles
		internal float Variable_TimeScale
		{
			get => Game.TimeScale;
			set => Game.TimeScale = value;
		}

		#pragma warning disable IDE1006 // Naming Styles
		/// <summary>
		/// Gets or sets whether developer mode is currently enabled.
		/// </summary>
		[ConsoleVariable("Gets or sets whether developer mode is currently enabled.", false, DefaultValue = false)]
#pragma warning restore IDE1006 // Naming Styles
		internal unsafe bool Variable_IsDeveloperModeEnabled
		{
			get => autoOpenEnabled;
			// The flag is stored first. The loaded plugins are then searched, under a lock on
			// GameEngine.Plugins, for one whose PluginSettingsAttribute name is "Developer Mode",
			// ignoring case. The window flags of InGameHelper are set only when that handle is
			// non-zero. Only on disabling is the plugin found unloaded and the plugin list
			// refreshed; the search also runs when enabling, but its result is then unused.
			set
			{
				autoOpenEnabled = value;

				// Locate the Developer Mode in-game helper instance
				PluginHost domainPlugin = null;
				lock (GameEngine.Plugins)
				{
					foreach (PluginHost d in GameEngine.Plugins.Where(e => e.IsLoaded))
					{
						if (d.Plugin.PluginAttribute is PluginSettingsAttribute attribute)
						{
							if (attribute.Name.Equals("Developer Mode", StringComparison.InvariantCultureIgnoreCase))
							{
								domainPlugin = d;
								break;
							}
						}
					}
				}

				IntPtr developerMode = IntPtr.Zero;
				developerMode = GameEngine.State.InGameHelper;
				if (developerMode != IntPtr.Zero)
				{
					NativeWindow.NativeFlags mode = value ? NativeWindow.NativeFlags.Unknown5 : NativeWindow.NativeFlags.Normal;
					NativeWindow.SetFlags(developerMode, mode);
				}

				if (!value)
				{
					domainPlugin?.Unload();
					GameEngine.RefreshPlugins();
				}
			}
		}

		/// <summary>
		/// Identifies entities in the game world.
		/// </summary>
		[ConsoleCommand("Identifies entities in the game world.", false)]
		void Command_IdentifyEntities(bool enabled = true, float maxDistance = 50f, bool peds = true, bool vehicles = true)
		{
			// Props are always excluded. Any running identify fiber is aborted first, so running
			// the command again replaces the overlay, and enabled set to false just stops it.
			EntityOverlayPainter helper = new EntityOverlayPainter
			{
				IncludePeds = peds,
				IncludeVehicles = vehicles,
				IncludeProps = false
			};

			if (identifyFiber != null && identifyFiber.IsAlive)
			{
				identifyFiber.Abort();
				identifyFiber = null;
			}

			if (!enabled)
			{
				return;
			}

			// This only warns; the fiber is still started with both types off.
			if (!helper.IncludePeds && !helper.IncludeVehicles)
			{
				Print("You really should specify at least one entity type to enumerate.");
			}

			// The distance is stored squared, so 50 becomes 2500.
			helper.MaxDistance = maxDistance * maxDistance;
			identifyFiber = GameFiber.StartNew(helper.RunOverlayLoop);
		}

		/// <summary>
		/// Tasks the player character to enter the closest vehicle on the specified seat.
		/// </summary>
		[ConsoleCommand("Tasks the player character to enter the closest vehicle on the specified seat.", false)]
		void Command_EnterClosestVehicle(CommonSeatIndex seatIndex = CommonSeatIndex.OperatorSeat)
		{
			// Looks for the closest vehicle among all vehicles and only starts the enter task; the
			// command does not wait for the player to get in.
			Ped player = Game.LocalPlayer.Character;
			Vector3 playerPosition = player.Position;
			Vehicle closestVehicle = World.GetClosest(World.GetAllVehicles(), playerPosition) as Vehicle;
			if (!closestVehicle)
			{
				Game.Console.Print("No vehicles found.");
				return;
			}

			player.Tasks.EnterVehicle(closestVehicle, -1, seatIndex, 3f, EnterVehicleFlags.AllowUnarmedJacking);
		}

		/// <summary>
		/// Warps the player into the closest vehicle.
		/// </summary>
		[ConsoleCommand("Warps the player into the closest vehicle.", true)]
		void Command_WarpIntoClosestVehicle(CommonSeatIndex seatIndex = CommonSeatIndex.OperatorSeat, bool kickExistingPed = false)
		{
			Ped player = Game.LocalPlayer.Character;
			Vector3 playerPosition = player.Position;
			Vehicle closestVehicle = World.GetClosest(World.GetAllVehicles(), playerPosition) as Vehicle;
			if (!closestVehicle)
			{
				Game.Console.Print("No vehicles found.");
				return;
			}

			// A seat held by the player is not treated as taken, and the warp goes ahead. With
			// kickExistingPed, the occupant is moved five units to its left (a negative right
			// offset), and the fiber yields once before the warp.
			if (closestVehicle)
			{
				Ped existingPed = closestVehicle.GetPedOnSeat(seatIndex);
				if (existingPed && !existingPed.IsPlayer)
				{
					if (kickExistingPed)
					{
						existingPed.Position = existingPed.GetOffsetPositionRight(-5f);
						GameFiber.Yield();
					}
					else
					{
						Print("Can't warp in, the seat " + seatIndex.ToString() + " is already taken by a ped. Use the kickExistingPed parameter to override.");
						return;
					}
				}

				player.WarpIntoVehicle(closestVehicle, seatIndex);
			}
		}

		/// <summary>
		/// Warps the player into the last vehicle
		/// </summary>
		[ConsoleCommand("Warps the player into the last vehicle", true)]
		void Command_WarpIntoLastVehicle(CommonSeatIndex seatIndex = CommonSeatIndex.OperatorSeat, bool kickExistingPed = false)
		{
			// Uses the player's last vehicle and WarpIntoTransport, with the same seat check as
			// the closest-vehicle command.
			Player player = Game.LocalPlayer;
			Vehicle toWarpIn = player.LastVehicle;
			if (toWarpIn)
			{
				Ped existingPed = toWarpIn.GetPedOnSeat(seatIndex);
				if (existingPed && !existingPed.IsPlayer)
				{
					if (kickExistingPed)
					{
						existingPed.Position = existingPed.GetOffsetPositionRight(-5f);
						GameFiber.Yield();
					}
					else
					{

						Print("Can't warp in, the seat " + seatIndex.ToString() + " is already taken by a ped. Use the kickExistingPed parameter to override.");
						return;
					}
				}

				player.Character.WarpIntoTransport(toWarpIn, seatIndex);

			}
			else
			{
				Print("No vehicle found.");
			}
		}

		/// <summary>
		/// Warps the player onto the last horse
		/// </summary>
		[ConsoleCommand("Warps the player onto the last horse", true)]
		void Command_WarpOntoLastHorse(CommonSeatIndex seatIndex = CommonSeatIndex.OperatorSeat, bool kickExistingPed = false)
		{
			Player player = Game.LocalPlayer;
			// LastHorse is checked with Exists() before use, and then goes through the same seat
			// check and warp as the vehicle commands.
			ITransport toWarpIn = player.Character.LastHorse;
			if (toWarpIn.Exists())
			{
				Ped existingPed = toWarpIn.GetPedOnSeat(seatIndex);
				if (existingPed && !existingPed.IsPlayer)
				{
					if (kickExistingPed)
					{
						existingPed.Position = existingPed.GetOffsetPositionRight(-5f);
						GameFiber.Yield();
					}
					else
					{
						Print("Can't warp in, the seat " + seatIndex.ToString() + " is already taken by a ped. Use the kickExistingPed parameter to override.");
						return;
					}
				}

				player.Character.WarpIntoTransport(toWarpIn, seatIndex);
			}
			else
			{
				Print("No horse found.");
			}
		}

		/// <summary>
		/// Brings all bonded horses to the player.
		/// </summary>
		[ConsoleCommand("Brings all bonded horses to the player.", true)]
		void Command_BringBondedHorses()
		{
			// Every ped that is a Horse with BondingLevel above zero is placed at the same spot
			// five units in front of the player, so several horses end up at one point.
			foreach (Rage.Ped ped in World.GetAllPeds().Where((Ped e) => e is Horse horse && horse.BondingLevel > 0))
			{
				ped.Position = Game.LocalPlayer.Character.GetOffsetPositionFront(5f);
			}
		}

		/// <summary>
		/// Warps the player onto the first bonded horse
		/// </summary>
		[ConsoleCommand("Warps the player onto the first bonded horse", true)]
		void Command_WarpOntoBondedHorse([ConsoleCommandParameter("The index of the bonded horse to warp onto.")]int index = 0, CommonSeatIndex seatIndex = CommonSeatIndex.OperatorSeat, bool kickExistingPed = false)
		{
			Player player = Game.LocalPlayer;
			Ped[] bondedHorses = World.GetAllPeds().Where((Ped e) => e is Horse horse && horse.BondingLevel > 0).ToArray();
			// Horses are indexed in the order World.GetAllPeds returns them; an index outside 0 to
			// count-1, including a negative one, gives null instead of throwing.
			var toWarpIn = (index >= 0 && index < bondedHorses.Length) ? bondedHorses[index] as ITransport : null;
			if (toWarpIn.Exists())
			{
				Ped existingPed = toWarpIn.GetPedOnSeat(seatIndex);
				if (existingPed && !existingPed.IsPlayer)
				{
					if (kickExistingPed)
					{
						existingPed.Position = existingPed.GetOffsetPositionRight(-5f);
						GameFiber.Yield();
					}
					else
					{
						Print("Can't warp in, the seat " + seatIndex.ToString() + " is already taken by a ped. Use the kickExistingPed parameter to override.");
						return;
					}
				}

				player.Character.WarpIntoTransport(toWarpIn, seatIndex);
			}
			else
			{
				Print("No bonded horse found.");
			}
		}
	}
}
