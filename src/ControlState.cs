/*
 * Holds the plugin's in-game GUI and input-blocking state, loads a bundled assembly from an
 * embedded resource, stands in as a minimal plugin host, and runs a periodic update check with an
 * optional download. ControlState builds its Gwen canvas on the first render tick, and the
 * keyboard and mouse block flags are cached until ResetBlockStates clears them. DependencyLoader
 * registers its resolver before it loads, so requests for the bundled assembly resolve to the copy
 * it wrote. UpdateCheckState runs network work on plain threads while game fibers yield, and its
 * Update method starts a new check only when no check or download fiber is active.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Gwen.Control;
using Rage;
using Rage.Attributes;

internal static class ControlState
{
	private static bool started;

	private static object syncRoot;

	private static Rage.Graphics graphics;

	private static SlimDxRenderer overlayRoot;

	private static Gwen.Skin.TexturedBase skin;

	private static Gwen.Control.Canvas canvas;

	private static Vector2 screenSize;

	private static InputManager inputManager;

	private static byte[] previousKeyStates;

	private static ulong lastCharacterTime;

	private static ulong lastKeyTime;

	private static Keys lastKey;

	private static HashSet<Keys> pressedKeys;

	private static int keyRepeatCount;

	private static StaticFinalizer finalizer;

	private static bool schedulerRunning;

	private static bool keyboardDisabled;

	private static bool? cachedKeyboardBlocked;

	private static bool mouseDisabled;

	private static bool? cachedMouseBlocked;

	private static bool initialized;

	static ControlState()
	{
		syncRoot = new object();
		// The finalizer is given HookHandlers.ReleaseCleanup, which stops the scheduler only if
		// schedulerRunning is set.
		finalizer = new StaticFinalizer(HookHandlers.Instance.ReleaseCleanup);
	}

	internal static Gwen.Control.Canvas GuiCanvas
	{
		get
		{
			return canvas;
		}
		private set
		{
			canvas = value;
		}
	}

	internal static SlimDxRenderer OverlayRoot
	{
		get
		{
			return overlayRoot;
		}
		private set
		{
			overlayRoot = value;
		}
	}

	internal static bool KeyboardDisabled
	{
		get
		{
			return keyboardDisabled;
		}
		private set
		{
			keyboardDisabled = value;
		}
	}

	/// <summary>
	/// The result is computed once and cached; later reads return the cached value until
	/// ResetBlockStates clears it, even if mouseDisabled or the session changes.
	/// </summary>
	internal static bool MouseBlocked
	{
		get
		{
			if (cachedMouseBlocked.HasValue)
			{
				return cachedMouseBlocked.Value;
			}
			// Outside a host session, a set mouseDisabled still wins; otherwise the answer comes
			// from the remote plugin's IsDebugMode. In a host session only mouseDisabled counts.
			if (!GameEngine.IsHostSession)
			{
				if (mouseDisabled)
				{
					cachedMouseBlocked = true;
					return true;
				}
				cachedMouseBlocked = RemotePlugin.Instance.Plugin.IsDebugMode();
				return cachedMouseBlocked.Value;
			}
			if (mouseDisabled)
			{
				cachedMouseBlocked = true;
				return true;
			}
			cachedMouseBlocked = false;
			return false;
		}
	}

	/// <summary>
	/// Same caching as MouseBlocked, but outside a host session the fallback is the remote plugin's
	/// IsHostReady.
	/// </summary>
	internal static bool KeyboardBlocked
	{
		get
		{
			if (cachedKeyboardBlocked.HasValue)
			{
				return cachedKeyboardBlocked.Value;
			}
			if (!GameEngine.IsHostSession)
			{
				if (keyboardDisabled)
				{
					cachedKeyboardBlocked = true;
					return true;
				}
				cachedKeyboardBlocked = RemotePlugin.Instance.Plugin.IsHostReady();
				return cachedKeyboardBlocked.Value;
			}
			if (keyboardDisabled)
			{
				cachedKeyboardBlocked = true;
				return true;
			}
			cachedKeyboardBlocked = false;
			return false;
		}
	}

	internal static void GetBlockStates(out bool keyboard, out bool mouse)
	{
		// If either cache is empty, both flags come straight from the remote plugin's GetFlags,
		// and neither cache is filled. Only when both are cached are the cached properties used.
		if (!cachedKeyboardBlocked.HasValue || !cachedMouseBlocked.HasValue)
		{
			RemotePlugin.Instance.Plugin.GetFlags(out keyboard, out mouse);
		}
		else
		{
			keyboard = KeyboardBlocked;
			mouse = MouseBlocked;
		}
	}

	internal static void ResetBlockStates()
	{
		cachedKeyboardBlocked = null;
		cachedMouseBlocked = null;
	}

	internal static void MarkStarted()
	{
		started = true;
	}

	internal static void OnUpdateTick(float frameTime)
	{
	}

	private static void HandleCharacterInput(Keys key, byte[] keyStates, ref bool handled)
	{
		// Only the first character of the translated text goes to the canvas. The time is stamped
		// even when the key produced no text.
		string text = KeyToString(key, keyStates);
		if (!string.IsNullOrEmpty(text) && canvas.Input_Character(text.First()))
		{
			handled = true;
		}
		lastCharacterTime = GameEngine.GetTickCount();
	}

	internal static string KeyToString(Keys key, byte[] keyStates)
	{
		StringBuilder stringBuilder = new StringBuilder(10);
		// The virtual key is translated against the given keyboard state array into at most 10
		// characters; an empty result means the key produces no text.
		NativeWindow.ToUnicode((uint)key, 0u, keyStates, stringBuilder, 10, 0u);
		string result = stringBuilder.ToString();
		stringBuilder.Clear();
		return result;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private static void HandleKeyInput(Keys key, Gwen.Key gwenKey, byte[] keyStates, ref bool handled)
	{
		int index = (int)key;
		// The high bit of a key-state byte marks the key as down. For example, a current byte of
		// 0x81 against a previous byte of 0x01 gives 0x80 against 0, so a press is sent with down
		// set to true. Equal bits send nothing.
		int currentState = keyStates[index] & 0x80;
		int previousState = previousKeyStates[index] & 0x80;
		if (currentState != previousState && canvas.Input_Key(gwenKey, currentState != 0))
		{
			handled = true;
		}
	}

	internal static void OnRenderTick(float frameTime)
	{
		// The first frame this AppDomain draws makes its GUI: the renderer, the skin over its art, and the canvas
		// over the game's screen, which Game.UpdateMenus then renders each frame.
		if (!initialized)
		{
			// The flag is set first, so this runs once per AppDomain even if a later step throws.
			initialized = true;
			OverlayRoot = new SlimDxRenderer();
			overlayRoot.InitializeGraphics();
			skin = new Gwen.Skin.TexturedBase(overlayRoot, "DefaultSkin.png");
			Size resolution = Game.Resolution;
			// The canvas covers the full game resolution as read on this first frame, starting at
			// the top-left corner.
			GuiCanvas = new Gwen.Control.Canvas(skin) { Bounds = new Rectangle(Point.Empty, resolution) };
		}
	}

	[Serializable]
	private sealed class HookHandlers
	{
		[NonSerialized]
		public static Func<Base, bool> CachedFilter;

		[NonSerialized]
		public static readonly HookHandlers Instance = new HookHandlers();

		internal void ReleaseCleanup()
		{
			if (schedulerRunning)
			{
				Scheduler.Stop();
				schedulerRunning = false;
			}
		}

		/// <summary>
		/// A control blocks if it is a visible WindowControl or any Gwen modal, whatever its
		/// visibility.
		/// </summary>
		internal bool IsBlockingControl(Base control)
		{
			WindowControl window = control as WindowControl;
			return (window != null && window.IsVisible) || control is Gwen.ControlInternal.Modal;
		}
	}
}
internal class DependencyLoader : HookMarshalByRefObject
{
	private Assembly loadedAssembly;

	private Assembly secondaryAssembly;

	internal void ExtractAndLoad()
	{
		string path = null;
		// The resolver is registered before the assembly is written and loaded, so any load
		// request raised during LoadFrom can already be answered.
		AddAssemblyResolver(GetCurrentDomain(), OnAssemblyResolve);
		Stream stream = GetManifestStream(GetAssembly(GetTypeFromHandle(typeof(DependencyLoader).TypeHandle)), Module.lz<string>(1329540634u));
		byte[] array;
		try
		{
			// The buffer is sized from the stream length and filled with a single Read call.
			array = new byte[GetStreamLength(stream)];
			ReadStream(stream, array, 0, array.Length);
			path = CombinePath(GetTempDirectory(), Module.lz<string>(4039476015u));
			if (FileExists(path))
			{
				// An existing file is deleted if possible. A failed delete or write is ignored, so
				// LoadFrom then loads whatever file is already at the path.
				try
				{
					DeleteFile(path);
				}
				catch
				{
				}
			}
			try
			{
				WriteFileBytes(path, array);
			}
			catch
			{
			}
			// The result is kept in loadedAssembly, which OnAssemblyResolve returns for matching
			// names.
			loadedAssembly = LoadAssemblyFrom(path);
		}
		finally
		{
			if (stream != null)
			{
				DisposeResource(stream);
			}
		}
	}

	private static string GetTempDirectory()
	{
		string text = Path.GetTempPath();
		// The folder name ends in the current process's start time in ticks, so each game process
		// gets its own folder and repeated loads within one process reuse it.
		long ticks = Process.GetCurrentProcess().StartTime.Ticks;
		string path = Module.ly<string>(4007923504u) + ticks;
		text = Path.Combine(text, path);
		if (!Directory.Exists(text))
		{
			Directory.CreateDirectory(text);
		}
		return text;
	}

	private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
	{
		// Names with the resource prefix map to the loaded copy. This works only after
		// ExtractAndLoad has set loadedAssembly; before that, null is returned.
		if (args.Name.StartsWith(Module.lz<string>(3724835959u)))
		{
			return loadedAssembly;
		}
		// The loader's own assembly is returned only for an exact full-name match; any other name
		// gets null, leaving resolution to other handlers.
		if (args.Name == typeof(DependencyLoader).Assembly.FullName)
		{
			return typeof(DependencyLoader).Assembly;
		}
		return null;
	}

	internal static AppDomain GetCurrentDomain()
	{
		return AppDomain.CurrentDomain;
	}

	internal static void AddAssemblyResolver(AppDomain domain, ResolveEventHandler handler)
	{
		domain.AssemblyResolve += handler;
	}

	internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
	{
		return Type.GetTypeFromHandle(handle);
	}

	internal static Assembly GetAssembly(Type type)
	{
		return type.Assembly;
	}

	internal static Stream GetManifestStream(Assembly assembly, string name)
	{
		return assembly.GetManifestResourceStream(name);
	}

	internal static long GetStreamLength(Stream stream)
	{
		return stream.Length;
	}

	internal static int ReadStream(Stream stream, byte[] buffer, int offset, int count)
	{
		return stream.Read(buffer, offset, count);
	}

	internal static string CombinePath(string first, string second)
	{
		return Path.Combine(first, second);
	}

	internal static bool FileExists(string path)
	{
		return File.Exists(path);
	}

	internal static void DeleteFile(string path)
	{
		File.Delete(path);
	}

	internal static void WriteFileBytes(string path, byte[] bytes)
	{
		File.WriteAllBytes(path, bytes);
	}

	internal static Assembly LoadAssemblyFrom(string path)
	{
		return Assembly.LoadFrom(path);
	}

	internal static void DisposeResource(IDisposable resource)
	{
		resource.Dispose();
	}
}
[Serializable]
internal class ScriptPlugin : PluginHost
{
	/// <summary>
	/// This host keeps no reload, fault or pause state: the getters always return false and the
	/// setters discard the value.
	/// </summary>
	internal override bool IsReloadPending
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	internal override bool HasFaulted
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	internal override bool IsPaused
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	internal override string PluginName => Module.lw<string>(4109935199u);

	internal override void NotifyHostStart()
	{
		throw new NotSupportedException();
	}

	internal override void Unload()
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// The file name is ignored. The plugin and its RemotePlugin are linked both ways, and logging
	/// is suppressed for this host.
	/// </summary>
	internal override void LoadPluginFromFile(string fileName)
	{
		LoggingSuppressed = true;
		LoadTime = DateTime.Now;
		RemotePlugin remotePlugin = new RemotePlugin();
		remotePlugin.Plugin = this;
		Plugin = remotePlugin;
		remotePlugin.PluginAttribute = new PluginAttribute(Module.lz<string>(2926404184u))
		{
			Description = Module.ma<string>(812111380u),
			Author = Module.lw<string>(2614672284u),
			SupportUrl = Module.ma<string>(878375676u)
		};
	}

	internal override void Reload()
	{
		throw new NotSupportedException();
	}

	internal override void Tick()
	{
		ulong now = GameEngine.GetTickCount();
		// Tick counts are in milliseconds, so a previous tick of 4984 and a current tick of 5000
		// give 16 ms, passed on as 0.016 seconds.
		ulong elapsed = now - LastTickTime;
		LastTickTime = now;
		float deltaTime = (float)elapsed / 1000f;
		try
		{
			Plugin.Tick(deltaTime);
		}
		catch (Exception ex)
		{
			// A throwing plugin tick is reported and swallowed, so the next Tick still runs.
			GameEngine.ReportPluginException(ex, Module.ly<string>(1111775271u), Plugin);
		}
	}
}
internal partial class UpdateCheckState
{
	private sealed partial class UpdateDialog
	{
		public string message;

		public bool downloadSucceeded;

		public bool isWaiting;

		public Vector2 screenSize;

		public Color backdropColor;

		public UpdateCheckState owner;

		internal void OnProgress(DownloadEventArgs args, double progress)
		{
			// Only the progress value is formatted into the message; the event args are not used.
			message = string.Format(Module.lz<string>(1451365757u), progress);
		}

		internal void MarkSucceeded()
		{
			downloadSucceeded = true;
		}

		internal void DrawDialog(object sender, GraphicsEventArgs args)
		{
			float width = 512f;
			float height = 256f;
			// The 512×256 box is centred on the screen. At 1920×1080 it starts at 704, 412.
			float left = screenSize.X / 2f - width / 2f;
			float top = screenSize.Y / 2f - height / 2f;
			args.Graphics.DrawRectangle(new RectangleF(left, top, width, height), backdropColor);
			args.Graphics.DrawLine(new Vector2(left, top), new Vector2(left + width, top), Color.Orange);
			args.Graphics.DrawLine(new Vector2(left, top), new Vector2(left, top + height), Color.Orange);
			args.Graphics.DrawLine(new Vector2(left, top + height), new Vector2(left + width, top + height), Color.Orange);
			args.Graphics.DrawLine(new Vector2(left + width, top), new Vector2(left + width, top + height), Color.Orange);
			// The logo is centred horizontally, 32 pixels below the box's top edge.
			args.Graphics.DrawTexture(owner.logoTexture, left + width / 2f - (float)owner.logoTexture.Size.Width / 2f, top + 16f + 16f, owner.logoTexture.Size.Width, owner.logoTexture.Size.Height);
			RectangleF textBounds = Rage.Graphics.MeasureText(Module.ly<string>(3466523695u), Module.ma<string>(485369379u), 36f);
			args.Graphics.DrawText(Module.lw<string>(1385951369u), Module.lw<string>(328868420u), 36f, new Vector2(screenSize.X / 2f - textBounds.Width / 2f, top + textBounds.Height + 96f + 16f), Color.Orange);
			textBounds = Rage.Graphics.MeasureText(message, Module.ly<string>(2088193756u), 22f);
			// The status message is centred horizontally and sits 48 pixels above the bottom edge,
			// plus its own height.
			args.Graphics.DrawText(message, Module.ly<string>(2088193756u), 22f, new Vector2(screenSize.X / 2f - textBounds.Width / 2f, top + height - textBounds.Height - 48f), Color.Lime);
		}
	}

	[Serializable]
	private sealed class HandlerCache
	{
		[NonSerialized]
		public static readonly HandlerCache Instance = new HandlerCache();

		internal void OnDownloadEvent(DownloadEventArgs args)
		{
		}

		internal void ThrowError(Exception exception)
		{
			// Only the message carries over; the original exception type and stack trace are not
			// kept.
			throw new Exception(exception.Message);
		}
	}

	private sealed partial class VersionCheckState
	{
		public UpdateCheckState owner;

		public Version fetchedVersion;
	}

	/// <summary>
	/// Not referenced by any code shown here.
	/// </summary>
	internal const uint RetryLimit = 2u;

	private bool isChecking;

	private Version latestVersion;

	private GameFiber checkFiber;

	private ulong nextCheckTime;

	private bool notifyPending;

	private MessageCard updateCard;

	private GameFiber downloadFiber;

	private GraphicsEventArgs graphicsArgs;

	private Texture logoTexture;

	private event EventHandler<GraphicsEventArgs> FrameRender;

	internal bool IsChecking
	{
		get
		{
			return isChecking;
		}
		private set
		{
			isChecking = value;
		}
	}

	public Version LatestVersion
	{
		get
		{
			return latestVersion;
		}
		private set
		{
			latestVersion = value;
		}
	}

	public ulong NextCheckTime
	{
		get
		{
			return nextCheckTime;
		}
		set
		{
			nextCheckTime = value;
		}
	}

	public bool NotifyPending
	{
		get
		{
			return notifyPending;
		}
		set
		{
			notifyPending = value;
		}
	}

	public void Update(float deltaTime)
	{
		// Nothing happens while a check or download fiber is still active, so at most one of each
		// runs at a time.
		if (checkFiber == null && downloadFiber == null)
		{
			if (updateCard != null)
			{
				KeyboardState keyboardState = GameEngine.Input.CurrentKeyboardState;
				// Ctrl+F12 while an update card is shown opens the downloader. The card is cleared
				// first, so the key held over the next frames does not open it again.
				if (keyboardState.IsKeyDown(Keys.F12) && keyboardState.IsControlDown)
				{
					updateCard = null;
					string downloadUrl = updateInfo?.DownloadUrl;
					if (downloadUrl == null)
					{
						// Used when no update info or download URL is available.
						downloadUrl = Module.ly<string>(2650082689u);
					}
					string text = downloadUrl;
					UpdateDownloader updateDownloader = new UpdateDownloader(GameEngine.CurrentVersion, latestVersion, text);
					updateDownloader.Show();
				}
				if (updateCard != null && updateCard.IsExpired)
				{
					updateCard = null;
				}
			}
			ulong now = GameEngine.GetTickCount();
			// The next check is scheduled one hour (3,600,000 ms) ahead before the fiber starts,
			// so a failing check still waits a full hour.
			if (now >= nextCheckTime)
			{
				nextCheckTime = now + 3600000;
				checkFiber = GameFiber.StartNew(CheckForUpdate);
			}
		}
	}

	internal void StartDownload()
	{
		// Ignored while a download is already running.
		if (downloadFiber == null)
		{
			downloadFiber = GameFiber.StartNew(DownloadUpdate);
		}
	}

	private void DownloadUpdate()
	{
		UpdateDialog dialog = new UpdateDialog();
		dialog.owner = this;
		dialog.isWaiting = true;
		dialog.message = Module.ma<string>(2596667893u);
		string tempFileName = dialog.tempFileName = Path.GetTempFileName();
		dialog.downloadSucceeded = false;
		// The download runs on its own thread while this fiber keeps the game paused and yields
		// until isWaiting turns false.
		Thread thread = new Thread(dialog.Download);
		thread.Start();
		if (logoTexture == null)
		{
			logoTexture = Texture.LoadFromResource(Module.ma<string>(548580689u));
		}
		dialog.backdropColor = Color.FromArgb(180, 0, 0, 0);
		Size resolution = Game.Resolution;
		dialog.screenSize = new Vector2(resolution.Width, resolution.Height);
		EventHandler<GraphicsEventArgs> eventHandler = dialog.DrawDialog;
		this.FrameRender += eventHandler;
		Game.IsPaused = true;
		while (dialog.isWaiting)
		{
			GameFiber.Yield();
		}
		Game.IsPaused = false;
		this.FrameRender -= eventHandler;
		// The fiber reference is cleared before the outcome is handled, so Update can schedule
		// checks again on both the failure and success paths.
		downloadFiber = null;
		if (!dialog.downloadSucceeded)
		{
			if (File.Exists(tempFileName))
			{
				File.Delete(tempFileName);
			}
			GameEngine.OnUpdateFailed();
			return;
		}
		// The downloaded file overwrites the target in the current working directory; the temp
		// copy is removed afterwards.
		File.Copy(tempFileName, Path.Combine(Environment.CurrentDirectory, Module.ly<string>(1969194525u)), true);
		if (File.Exists(tempFileName))
		{
			File.Delete(tempFileName);
		}
		ResultWindow resultWindow = new ResultWindow();
		resultWindow.Show();
		// The fiber waits until the result window is closed before starting the process and
		// shutting the game down.
		while (resultWindow.Window.IsVisible)
		{
			GameFiber.Yield();
		}
		Process process = new Process
		{
			StartInfo = 
			{
				FileName = Module.lw<string>(1690860335u),
				Arguments = Module.ma<string>(3324048656u)
			}
		};
		process.Start();
		GameEngine.Shutdown();
	}

	private void CheckForUpdate()
	{
		VersionCheckState state = new VersionCheckState();
		state.owner = this;
		IsChecking = true;
		state.fetchedVersion = null;
		// The version is fetched on a separate thread; this fiber yields until IsChecking is
		// cleared.
		Thread thread = new Thread(state.FetchVersion);
		thread.Start();
		while (IsChecking)
		{
			GameFiber.Yield();
		}
		// LatestVersion is overwritten even when the fetch returned null.
		LatestVersion = state.fetchedVersion;
		if (state.fetchedVersion != (Version)null)
		{
			Version currentVersion = GameEngine.CurrentVersion;
			// A newer version shows an update card that Update watches for Ctrl+F12. Otherwise, a
			// pending notify request shows a single message and clears the flag.
			if (state.fetchedVersion > currentVersion)
			{
				string message = string.Format(Module.ly<string>(3646990298u), state.fetchedVersion, currentVersion);
				updateCard = GameEngine.DisplayMessage(message, Module.lw<string>(348051903u), true);
			}
			else if (notifyPending)
			{
				notifyPending = false;
				GameEngine.DisplayMessage(Module.lx<string>(3463534650u), Module.lw<string>(3719207250u), true);
			}
		}
		// Clearing the fiber lets Update schedule the next check once nextCheckTime is reached.
		checkFiber = null;
	}

	internal UpdateCheckState()
	{
		// The first check fires about 2000 ms after construction, not a full hour later.
		nextCheckTime = GameEngine.GetTickCount() + 2000;
		graphicsArgs = new GraphicsEventArgs(new Rage.Graphics(true));
	}
}
