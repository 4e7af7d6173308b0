/*
 * Runs an in-game command console. In a host session the constructor sets up colours, font, toggle
 * key, output and history lists and aliases, then registers this object's own attribute-marked
 * methods and properties and restores stored variable values and history from the settings file.
 * In any other session, Print, Write2 and IsOpen forward to the console obtained through
 * RemotePlugin, and the constructor creates only the auto-completer cache. StartDisplay runs a
 * render thread plus a thread that hosts a borderless, topmost Windows Forms overlay sized to the
 * game window. Commands and variables share one list, and their names must be unique regardless of
 * case.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Remoting;
using System.Security.Permissions;
using System.Text;
using System.Threading;

using SlimDX.Direct3D9;

using Gwen.Control;
using Gwen.Skin;
using Gwen.Renderer;

using Rage.Native;
using Rage.ConsoleCommands;

using Forms = System.Windows.Forms;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace Rage {
	public partial class GameConsole : HookMarshalByRefObject {

		#region Constants

		/// <summary>
		/// Height of the scrolling window of completion rows that the SelectedIndex setter keeps
		/// visibleStart inside.
		/// </summary>
		private const int VisibleRowCount = 30;
		/// <summary>
		/// Cap on history entries kept by LoadCommandHistory; also the initial capacity of
		/// outputLines.
		/// </summary>
		private const int MaxHistoryLines = 1000;

		#endregion

		#region Variables

		private readonly HashSet<System.Windows.Forms.Keys> pressedKeys = new HashSet<System.Windows.Forms.Keys>();
		private object OverlayLock = new object();
		private int unsetIndex = -99999;

		// Draw State
		private System.Drawing.Color BackgroundColor;
		private System.Drawing.Color ForegroundColor;
		private System.Drawing.Color InputTextColor;
		private System.Drawing.Color CursorColor;
		private System.Drawing.Color SelectionColor;
		private string FontName;
		private float FontSize;
		private float ListLeftMargin;
		private float LastAnimationProgress;
		private float MaxConsoleHeight;
		private Forms.Keys consoleKey;
		private bool Opened;
		private float AnimationTime;
		private List<string> outputLines;
		private int ScrollIndex;
		private List<string> PendingMessages;
		private int historyIndex;
		private ulong lastInputTick;
		private StringBuilder InputBuffer;
		private Vector2 CursorPosition;
		private int SelectionStart;
		private int SelectionEnd;
		private Forms.Keys lastKey;
		private ulong lastKeyTime;
		private ulong LastBlinkTick;

		// Data
		private List<ConsoleCommand> registeredItems;
		private Dictionary<string, string> Aliases;

		private Queue<string[]> commandQueue;
		private int pendingOffset;
		private string[] completionCandidates;

		// Parent Output
		private GameFiber updateFiber;
		private ulong frameCounter;
		private System.Object RenderLock;

		// Managers
		private Rage.ConsoleCommands.ConsoleCommandAutoCompleter AutoCompleter;
		private CommandParser commandParser;

		// Auto Completion Managers
		private Dictionary<KeyValuePair<System.Type, System.Type>, Rage.ConsoleCommands.ConsoleCommandAutoCompleter> autoCompleterCache;

		// Temporary draw state
		private AutoCompletionOption[] completionOptions;
		private int selectedIndex;
		private int visibleStart;
		private bool IsAutoCompleteEnabled;

		private ConsoleCommand currentCommand;
		private ConsoleParameter currentParameter;
		private TimeSpan TimeOfDay;
		private string BuildLabel;
		private Vector2 MouseLocalPosition;
		private Vector2 PreviousMousePosition;
		private int HoveredLineIndex;
		private bool IsWarning;
		private bool IsAlert;

		private float opacity;
		private Texture OverlayTexture;
		private Texture headerTexture;
		private Texture borderTexture;
		private Texture BackgroundTexture;

		private ulong repeatDelay;
		private ulong repeatInterval;

		// States
		private bool autoOpenEnabled;
		private int maxCompletionItems;
		private bool UseLogLock;
		private bool needsRedraw;
		private bool isDisposed;
		private ulong lastRenderTick;

		private System.Drawing.Size WindowSize;
		private bool IsDisposed;
		private bool isThreadStarted;

		private Forms.Form consoleForm;
		private Forms.PictureBox displayBox;
		private Bitmap OverlayBitmap;
		private System.Drawing.Size OverlaySize;
		private System.Drawing.Graphics frameGraphics;

		private ulong lastFrameTicks;
		private System.Threading.Thread renderThread;
		private IntPtr LastForegroundWindow;
		private bool? LastGameFocused;
		private int frameRateLimit;
		private GameConsole.AimMode renderingMethod;

		private bool isInitializing;

		private GameFiber identifyFiber;

		#endregion

		#region Constructor

		/// <summary>
		/// In a non-host session only autoCompleterCache is created and the other collections stay
		/// null. In a host session the order matters: Aliases must exist before LoadSettings,
		/// registeredItems before RegisterCommands, and PendingMessages before LoadCommandHistory,
		/// which locks on it.
		/// </summary>
		internal GameConsole() {
			if(!GameEngine.IsHostSession) {
				autoCompleterCache = new Dictionary<KeyValuePair<Type, Type>, ConsoleCommandAutoCompleter>();
				return;
			} else {
				this.Opened = false;
				this.BackgroundColor = System.Drawing.Color.FromArgb(180, 0, 18, 36);
				this.ForegroundColor = System.Drawing.Color.FromArgb(255, 193, 234, 255);
				this.InputTextColor = System.Drawing.Color.FromArgb(255, 230, 242, 255);
				this.CursorColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);
				this.SelectionColor = System.Drawing.Color.FromArgb(100, 50, 150, 255);

				FontName = _commandFontName;
				this.FontSize = 16f;
				this.ListLeftMargin = 10f;
				this.consoleKey = System.Windows.Forms.Keys.Oemtilde;

				AnimationTime = 0f;

				outputLines = new List<string>(GameConsole.MaxHistoryLines);
				ScrollIndex = 0;
				PendingMessages = new List<string>();
				historyIndex = -1;

				LastAnimationProgress = 0f;
				MaxConsoleHeight = 386f;
				registeredItems = new List<ConsoleCommand>();
				this.Aliases = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
				LoadSettings();

				this.commandQueue = new Queue<string[]>();
				this.completionCandidates = null;

				updateFiber = null;

				this.frameCounter = 0uL;
				InputBuffer = new StringBuilder(500);

				// Registers this console's own attributed methods and properties with no plugin
				// host.
				this.RegisterCommands(null, this);
				this.RegisterVariables(null, this);
				// Must run after RegisterVariables, because it only assigns values to variables
				// already in registeredItems.
				this.LoadVariableValues();
				this.LoadCommandHistory();

				RenderLock = new object();
				completionOptions = new Rage.ConsoleCommands.AutoCompletionOption[0];
				commandParser = new CommandParser();
				autoCompleterCache = new Dictionary<KeyValuePair<System.Type, System.Type>, ConsoleCommandAutoCompleter>();
				repeatDelay = 500uL;
				repeatInterval = 10uL;
				HoveredLineIndex = -1;
				Variable_ConsoleTargetFrameRate = 30;
			}
		}

		/// <summary>
		/// IsDisposed is set before StopDisplay ends the message loop, so the finally block in
		/// RunDisplayLoop sees it and does not restart the overlay.
		/// </summary>
		internal void Shutdown() {
			this.IsDisposed = true;
			ControlState.OverlayRoot?.Dispose();
			StopDisplay();
		}

		private void StartDisplay() {
			if(this.isThreadStarted) {
				return;
			} else {
				this.StopDisplay();
			}
			// The flag is set before any thread starts, so a second StartDisplay call returns at
			// the check above.
			this.isThreadStarted = true;

			GameEngine.RefreshRequested += new EventHandler(this.OnRefreshRequested);

			// The render thread runs RenderLoop, and a second thread runs RunDisplayLoop, which
			// owns the form and its message loop.
			this.renderThread = new Thread(new ThreadStart(this.RenderLoop));
			this.renderThread.StartSafe(null);

			(new Thread(this.RunDisplayLoop)).StartSafe(null);
		}

		/// <summary>
		/// Clears the started flag first, aborts a live render thread, then closes and disposes the
		/// form through InvokeSafely and calls Application.Exit, so Application.Run in
		/// RunDisplayLoop returns. Any exception from that marshalled close is ignored.
		/// </summary>
		private void StopDisplay() {
			if(!this.isThreadStarted) {
				return;
			} else {
				this.isThreadStarted = false;
			}

			if(this.renderThread != null && this.renderThread.IsAlive) {
				#pragma warning disable 0612, 0618
				this.renderThread.Abort();
				#pragma warning restore 0612, 0618
				this.renderThread = null;
			}

			if(this.consoleForm != null) {
				try {
					FormExtensions.InvokeSafely(this.consoleForm, new Action(() => {
						this.consoleForm.Close();
						this.consoleForm.Dispose();
						this.consoleForm = null;
						Forms.Application.Exit();
					}));
				} catch { }
			}
		}

		/// <summary>
		/// The attribute allows the AccessViolationException catch below to receive that
		/// corrupted-state exception on .NET Framework, so a fault inside the message loop still
		/// reaches the finally block.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		private void RunDisplayLoop() {
			var handlers = new ConsoleFormHandlers();
			handlers.Owner = this;

			this.consoleForm = new ConsoleForm();
			this.consoleForm.FormBorderStyle = Forms.FormBorderStyle.None;
			this.consoleForm.ShowInTaskbar = false;
			this.consoleForm.TopMost = true;
			this.consoleForm.AllowTransparency = true;
			// Black is the transparency key and displayBox is black, so any area not drawn over
			// stays see-through above the game.
			this.consoleForm.TransparencyKey = System.Drawing.Color.Black;
			this.consoleForm.Left = 0;
			this.consoleForm.Top = 0;

			NativeWindow.WindowRect rect;
			NativeWindow.GetWindowRect(GameEngine.State.FindWindow(), out rect);

			// The form copies the game window's size from its rectangle, e.g. Left 0 and Right
			// 1920 give a width of 1920.
			this.consoleForm.Width = rect.Right - rect.Left;
			this.consoleForm.Height = rect.Bottom - rect.Top;

			// Focus is handed straight back to the game window, so clicking the overlay does not
			// take keyboard input away from the game.
			this.consoleForm.GotFocus += (e, f) => {
				NativeWindow.SetForegroundWindow(GameEngine.State.FindWindow());
			};

			this.consoleForm.FormClosing += handlers.OnFormClosing;
			this.consoleForm.KeyDown += handlers.OnKeyDown;

			this.displayBox = new Forms.PictureBox();
			this.displayBox.Dock = Forms.DockStyle.Fill;
			this.displayBox.BorderStyle = Forms.BorderStyle.None;
			this.displayBox.BackColor = System.Drawing.Color.Black;
			this.consoleForm.Controls.Add(this.displayBox);

			// The off-screen bitmap matches the form size, and frameGraphics draws into it.
			this.OverlayBitmap = new Bitmap(rect.Right - rect.Left, rect.Bottom - rect.Top);
			this.OverlaySize = this.OverlayBitmap.Size;
			this.frameGraphics = System.Drawing.Graphics.FromImage(this.OverlayBitmap);

			handlers.ShownHandler = null;
			handlers.ShownHandler = new EventHandler(handlers.OnShown);
			this.consoleForm.Shown += handlers.ShownHandler;

			try {

				// Blocks this thread until the form closes or Application.Exit is called.
				Forms.Application.Run(this.consoleForm);

			} catch(System.AccessViolationException) {

			} catch {

			} finally {
				// Once the message loop ends for any reason, the overlay is started again unless
				// the game has crashed or the console has been shut down.
				try {
					Forms.Application.Exit();
				} catch { }

				if(!GameEngine.HasCrashed && !this.IsDisposed) {
					this.StartDisplay();
				}
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// The setter clamps the value to 0..Length-1 (0 when there are no options) and scrolls
		/// visibleStart so the selection stays within VisibleRowCount rows. For example, with 50
		/// options, visibleStart 0 and value 35, 35 &gt; 29 gives visibleStart 6, showing rows
		/// 6..35. A value of -3 becomes 0.
		/// </summary>
		internal int SelectedIndex {
			get {
				return this.selectedIndex;
			}
			private set {
				if(completionOptions.Length < 1) {
					value = 0;
				} else {
					if(value < 0) {
						value = 0;
					} else if(value > (completionOptions.Length - 1)) {
						value = completionOptions.Length - 1;
					}

					if(value < visibleStart) {
						visibleStart = value;
					} else if(value > (visibleStart + GameConsole.VisibleRowCount - 1)) {
						visibleStart = value - (GameConsole.VisibleRowCount - 1);
					}
				}

				selectedIndex = value;
			}
		}

		/// <summary>
		/// In a non-host session the value comes from the remote console, not from Opened.
		/// </summary>
		public bool IsOpen {
			[MethodImpl(MethodImplOptions.NoOptimization)]
			get { 
				if(!GameEngine.IsHostSession) {
					return RemoteConsole.IsOpen;
				} else {
					return Opened;
				}
			}
		}

		/// <summary>
		/// Line height is FontSize * 1.1. With FontSize 16 and AnimationTime 386 this gives
		/// floor(386 / 17.6) - 1 = 21 - 1 = 20. When AnimationTime is 0 the result is -1.
		/// </summary>
		internal int MaxVisibleLines { 
			get {
				ConsoleInitializer.EnsureInitialized();
				float lineHeight = this.FontSize * 1.1f;
				return (int) (System.Math.Floor(AnimationTime / lineHeight) - 1);
			}
		}

		/// <summary>
		/// Setting the cursor collapses the selection to one point by writing both ends.
		/// </summary>
		internal int CursorIndex {
			get { return this.SelectionStart; }
			set {
				this.SelectionStart = value;
				this.SelectionEnd = value;
			}
		}

		/// <summary>
		/// The setter clamps the value into the history range, copies that entry into InputBuffer,
		/// moves the cursor to its end and turns auto-complete off. With 5 entries, a value of 9
		/// becomes 4. With an empty history the index becomes -1 and the buffer is left unchanged.
		/// </summary>
		internal int HistoryPosition {
			get { return historyIndex; }
			set { 
				if(PendingMessages.Count >= 1) {
					historyIndex = MathHelper.Clamp<Int32>(value, 0, PendingMessages.Count - 1);
					this.InputBuffer.Clear();
					this.InputBuffer.Append(PendingMessages[historyIndex]);
					this.CursorIndex = InputBuffer.Length;
					lastInputTick = GameEngine.GetTickCount();
					IsAutoCompleteEnabled = false;
				} else {
					historyIndex = -1;
				}
			}
		}

		/// <summary>
		/// Reads and writes SelectionEnd, while CursorIndex and SelectionEnd2 use SelectionStart.
		/// </summary>
		internal int SelectionAnchor {
			get { return this.SelectionEnd;  }
			private set { this.SelectionEnd = value; }
		}

		internal int SelectionEnd2 {
			get { return this.SelectionStart; }
			private set { this.SelectionStart = value; }
		}

		/// <summary>
		/// Holds both commands and variables, because ConsoleVariable entries go into the same
		/// list.
		/// </summary>
		internal List<ConsoleCommand> Commands {
			get { return registeredItems; }
			private set { registeredItems = value; }
		}

		/// <summary>
		/// The same case-insensitive alias dictionary that LoadSettings fills.
		/// </summary>
		internal Dictionary<string, string> SavedSettings {
			get { return Aliases; }
			private set { Aliases = value; }
		}

		#endregion

		#region Private Accessors

		/// <summary>
		/// Resolved again through RemotePlugin on every access, not cached.
		/// </summary>
		private GameConsole RemoteConsole { get { return RemotePlugin.Instance.Plugin.GetGameConsole(); } }

		#endregion

		#region Interface Methods

		/// <summary>
		/// Null throws even in a non-host session. Text is split on Environment.NewLine so each
		/// line is logged and added on its own: "a" + NewLine + "b" gives two lines, and a trailing
		/// NewLine adds an empty last line.
		/// </summary>
		public void Print(string text) {
			if(text == null) {
				throw new ArgumentNullException("text");
			}

			if(!GameEngine.IsHostSession) {
				RemoteConsole.Print(text);
				return;
			}

			if(text.Contains(System.Environment.NewLine)) {
				string[] split = text.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
				foreach(string s in split) {
					Logger.Write(ResourceFlags.Flag4, LoggingVerbosity.Trivial, s, false, null);
					AddOutputLine(s);
				}
			} else {
				Logger.Write(ResourceFlags.Flag4, LoggingVerbosity.Trivial, text, false, null);
				AddOutputLine(text);
			}
		}

		/// <summary>
		/// Same splitting and forwarding as Print, but lines are only added to the output and not
		/// written to the Logger.
		/// </summary>
		internal void Write2(String text) {
			if(text == null) {
				throw new System.ArgumentNullException("message");
			}

			if(!GameEngine.IsHostSession) {
				RemoteConsole.Write2(text);
				return;
			}

			if(text.Contains(System.Environment.NewLine)) {
				String[] split = text.Split(new String[] { System.Environment.NewLine }, StringSplitOptions.None);
				foreach(String s in split) {
					AddOutputLine(s);
				}
			} else {
				AddOutputLine(text);
			}
		}

		internal void AddCommand(PluginHost plugin, object target, MethodInfo method) {
			ConsoleInitializer.EnsureInitialized();
			ConsoleCommand newCommand = ConsoleCommand.Create(plugin, target, method);
			this.AddCommand(newCommand);
		}

		/// <summary>
		/// The name check ignores case and covers variables as well as commands, so "Help" after
		/// "help" throws and the list is left unchanged.
		/// </summary>
		internal void AddCommand(ConsoleCommand newCommand) {
			if(this.registeredItems.Any((ConsoleCommand existingCommand) => {
				if(newCommand.Name.Equals(existingCommand.Name, StringComparison.InvariantCultureIgnoreCase)) {
					return true;
				}
				return false;
			})) {
				throw new ArgumentException("Command already registered: " + newCommand.Name + ".", "newCommand");
			}
			registeredItems.Add(newCommand);
		}

		/// <summary>
		/// Considers public and non-public instance methods carrying ConsoleCommandAttribute
		/// directly (inherit is false). A duplicate name throws partway through, and methods
		/// registered before it stay registered.
		/// </summary>
		internal void RegisterCommands(PluginHost plugin, object target) {
			ConsoleInitializer.EnsureInitialized();

			if(target == null) {
				throw new ArgumentNullException("target");
			}

			var methods = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
			foreach(var method in methods) {
				var attributes = method.GetCustomAttributes(typeof(Rage.Attributes.ConsoleCommandAttribute), false);
				if(attributes.Length == 0) {
					continue;
				}

				this.AddCommand(plugin, target, method);
			}
		}

		/// <summary>
		/// Aliases ignores case, so ini keys that differ only in case trigger the warning and the
		/// first one wins. Empty or whitespace values are skipped.
		/// </summary>
		internal void LoadSettings() {
			InitializationFile ini = GameEngine.GetSettingsFile();
			foreach(var alias in ini.GetKeyNames("GameConsole.Aliases")) {
				if(this.Aliases.ContainsKey(alias)) {
					Logger.Warn("Alias " + alias + " is already defined in the .ini file.");
					continue;
				}

				string value = ini.Read<String>("GameConsole.Aliases", alias, null);
				if(!String.IsNullOrWhiteSpace(value)) {
					this.Aliases.Add(alias, value);
				}
			}
		}

		/// <summary>
		/// Uses the same filter as SaveVariable (not transient, with both getter and setter), so
		/// only properties that can round-trip are restored. A stored value wins; if the read
		/// yields null, a non-null DefaultValue is assigned instead.
		/// </summary>
		internal void LoadVariableValues() {
			InitializationFile ini = GameEngine.GetSettingsFile();
			var v = registeredItems.Where((ConsoleCommand a) => {
				return a is ConsoleVariable;
			});
			foreach(ConsoleVariable gv in v) {
				if(!gv.IsTransient && gv.Property.GetMethod != null && gv.Property.SetMethod != null) {
					object lastStored = ini.Read("GameConsole.Variables", gv.Name, gv.Property.PropertyType, gv.DefaultValue);
					if(lastStored != null) {
						gv.Property.SetValue(gv.Instance, lastStored);
					} else if(gv.DefaultValue != null) {
						gv.Property.SetValue(gv.Instance, gv.DefaultValue);
					}
				}
			}
		}

		/// <summary>
		/// Keeps only the newest MaxHistoryLines keys: with 1200 keys, start is 200 and keys
		/// 200..1199 are read. Blank entries are dropped. When the section held more than the cap,
		/// it is rewritten with keys 0..Count-1.
		/// </summary>
		internal void LoadCommandHistory() {
			lock(PendingMessages) {
				PendingMessages.Clear();
				var ini = GameEngine.GetSettingsFile();
				var keys = ini.GetKeyNames("GameConsole.History");
				int start = Math.Max(0, keys.Length - GameConsole.MaxHistoryLines);
				for(int i = start; i < keys.Length; i++) {
					var key = keys[i];
					string command = ini.Read<string>("GameConsole.History", key, null);
					if(!String.IsNullOrWhiteSpace(command)) {
						PendingMessages.Add(command);
					}
				}
				if(keys.Length > GameConsole.MaxHistoryLines) {
					ini.DeleteSection("GameConsole.History");
					for(int i = 0; i < PendingMessages.Count; i++) {
						var entry = PendingMessages[i];
						ini.Write<string>("GameConsole.History", i.ToString(), entry);
					}
				}
			}
		}

		// Replaces all ConsoleVariable values in the .ini with current values.
		internal void SaveVariables() {
			InitializationFile ini = GameEngine.GetSettingsFile();
			var variables = registeredItems.Where((ConsoleCommand a) => {
				return a is ConsoleVariable;
			});
			foreach(ConsoleVariable variable in variables) {
				SaveVariable(ini, variable);
			}
		}

		/// <summary>
		/// A null file argument means the settings file is fetched here. Transient and read-only or
		/// write-only properties are skipped, so they never reach the file.
		/// </summary>
		internal void SaveVariable(InitializationFile initializationFile , ConsoleVariable variable) {
			if(initializationFile == null) {
				initializationFile = GameEngine.GetSettingsFile();
			}

			if(variable.IsTransient) {
				return;
			}

			if(variable.Property.GetMethod == null || variable.Property.SetMethod == null) {
				return;
			}

			object value = variable.Property.GetValue(variable.Instance);
			string name = variable.Name;
			initializationFile.Write<object>("GameConsole.Variables", name, value);
		}

		internal void AddVariable(PluginHost plugin, object target, PropertyInfo property) {
			ConsoleInitializer.EnsureInitialized();

			ConsoleVariable newVar = ConsoleVariable.CreateVariable(plugin, target, property);
			this.AddVariable(newVar);
		}

		/// <summary>
		/// Shares the case-insensitive uniqueness rule with AddCommand, so a variable cannot take a
		/// command's name.
		/// </summary>
		internal void AddVariable(ConsoleVariable newVariable) {
			if(this.registeredItems.Any((ConsoleCommand existingCommand) => {
				if(newVariable.Name.Equals(existingCommand.Name, StringComparison.InvariantCultureIgnoreCase)) {
					return true;
				}
				return false;
			})) {
				throw new ArgumentException("Variable with alias " + newVariable.Name + " was already registered.", "newVariable");
			}
			registeredItems.Add(newVariable);
		}

		/// <summary>
		/// Scans public and non-public instance properties marked with ConsoleVariableAttribute. A
		/// duplicate name throws after earlier properties have been added.
		/// </summary>
		internal void RegisterVariables(PluginHost plugin, object target) {
			ConsoleInitializer.EnsureInitialized();

			if(target == null) {
				throw new ArgumentNullException("target");
			}

			var properties = target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
			foreach(var property in properties) {
				var attributes = property.GetCustomAttributes(typeof(Rage.Attributes.ConsoleVariableAttribute), false);
				if(attributes.Length == 0) {
					continue;
				}

				this.AddVariable(plugin, target, property);
			}
		}

		internal void SetOpacity(float value) {
			DrawConsole(value);
		}

		#endregion
	}
}
