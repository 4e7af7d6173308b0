using Rage.Native;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Rage
{
    /// <summary>
    /// Provides many useful methods related to interacting with the game.
    /// </summary>
    public static partial class Game
    {
        private static int cachedBuildNumber;
        private static GameConsole consoleInstance;
        private static bool tlsActive;
        private static float frameDeltaTime;

        static Game()
        {
            // In a host session the host's console is used, so no local console is created. The
            // Console getter follows the same rule.
            if (!GameEngine.IsHostSession)
            {
                consoleInstance = new GameConsole();
            }
        }

        /// <summary>
        /// Gets the language the game is currently running in.
        /// </summary>
        public static GameLanguage Language
        {
            get
            {
                return (GameLanguage)NativeFunctions.InvokeIntNoArgsThird();
            }
        }

        internal static event EventHandler<GraphicsEventArgs> GraphicsSettingsChanged;
        internal static event EventHandler<RawGraphicsEventArgs> RawGraphicsSettingsChanged;

        /// <summary>
        /// Gets the <see cref="Player"/> instance that represents the local player.
        /// </summary>
        /// <returns>
        /// The <see cref="Player"/> instance that represents the local player.
        /// </returns>
        public static Player LocalPlayer => EntityPool.GetPlayer(0);
        /// <summary>
        /// Gets the <see cref="SupportedGame"/> which this API is running in.
        /// </summary>
        public static SupportedGame CurrentGame => SupportedGame.RedDeadRedemption2;
        /// <summary>
        /// Gets the version of this API.
        /// </summary>
        public static Version ApiVersion => GameEngine.CurrentVersion;
        /// <summary>
        /// Gets the revision build number for this game.
        /// </summary>
        /// <returns>
        /// An Int32 value indicating the revision build number for this game.
        /// </returns>
        public static int BuildNumber
        {
            get
            {
                // Zero marks "not read yet", so the file version is parsed at most once per
                // process in the normal case.
                if (cachedBuildNumber == 0)
                {
                    Version version = new Version(FileVersionInfo.GetVersionInfo(GameEngine.GameExecutable).ProductVersion.Replace("v", string.Empty).Replace("-", string.Empty));
                    cachedBuildNumber = version.Build;
                }

                return cachedBuildNumber;
            }
        }
        /// <summary>
        /// Gets the full path to this game's installed plug-ins folder.
        /// </summary>
        /// <returns>The full path to this game's installed plug-ins folder.</returns>
        public static string PluginsPath => GameEngine.PluginsPath;
        /// <summary>
        /// Gets the game's console instance.
        /// </summary>
        /// <returns>
        /// A <see cref="GameConsole"/> value representing the game's console instance.
        /// </returns>
        public static GameConsole Console
        {
            get
            {
                // Host sessions always get the host's console. Assigning consoleInstance has no
                // effect on what this returns while IsHostSession is true.
                if (GameEngine.IsHostSession)
                {
                    return GameEngine.HostConsole;
                }

                return consoleInstance;
            }
            private set
            {
                consoleInstance = value;
            }
        }
        /// <summary>
        /// Gets the number of milliseconds that have elapsed since the system started.
        /// </summary>
        /// <returns>
        /// An unsigned 64-bit integer value indicating the number of milliseconds that have elapsed since the system started.
        /// </returns>
        public static ulong TickCount => GameEngine.GetTickCount();
        /// <summary>
        /// Gets a value indicating whether the game is currently loading to the main menu.
        /// </summary>
        public static bool IsLoading => GameEngine.State.IsLoading;
        /// <summary>
        /// Gets the API's version number for the current game.
        /// </summary>
        public static Version ProductVersion => new Version(FileVersionInfo.GetVersionInfo(GameEngine.GameExecutable).ProductVersion);
        /// <summary>
        /// Gets the position of the game window, relative to the user's screen.
        /// </summary>
        public static Vector2 WindowPosition
        {
            get
            {
                InputSnapshot state = GameEngine.State;
                string className = state.WindowClassName;
                string caption = state.WindowTitle;
                NativeWindow.WindowRect rect;
                // The window is found by its class name and caption. The rectangle includes the
                // window frame, unlike WindowClientAreaPosition.
                NativeWindow.GetWindowRect(NativeWindow.FindWindow(className, caption), out rect);
                return new Vector2(rect.Left, rect.Top);
            }
        }
        /// <summary>
        /// Gets the position of the game's client area, relative to the user's screen.
        /// </summary>
        public static Vector2 WindowClientAreaPosition
        {
            get
            {
                IntPtr windowHandle = GameEngine.State.FindWindow();
                Point point = Point.Empty;
                // Converting client point (0, 0) to screen coordinates gives the top-left corner
                // of the client area.
                NativeWindow.ClientToScreen(windowHandle, ref point);
                return new Vector2(point.X, point.Y);
            }
        }
        /// <summary>
        /// Gets or sets text copied to the clipboard.
        /// </summary>
        public static string ClipboardText
        {
            // Optimization is turned off so the wait loop below reads isFinished again on every
            // pass rather than a value held in a register.
            [MethodImpl(MethodImplOptions.NoOptimization)]
            get
            {
                string text = null;
                bool isFinished = false;
                // Windows Forms clipboard calls need a single-threaded apartment thread. The work
                // therefore runs on a new STA thread whatever the caller's apartment is, and the
                // result is handed back through a captured local.
                Thread thread = new Thread(delegate ()
                {
                    text = Clipboard.GetText();
                    isFinished = true;
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();

                // Spins until the STA thread has stored the text. If Clipboard.GetText throws on
                // that thread, the flag is never set.
                while (!isFinished)
                {
                    //waiting for action to finish
                }
                return text;
            }
            [MethodImpl(MethodImplOptions.NoOptimization)]
            set
            {
                bool isFinished = false;
                // Same STA requirement as the getter. A null or empty value clears the clipboard
                // instead of being passed to SetText.
                Thread thread = new Thread(delegate ()
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        Clipboard.Clear();
                    }
                    else
                    {
                        Clipboard.SetText(value);
                    }
                    isFinished = true;
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();

                while (!isFinished)
                {
                    //waiting for action to finish
                }
            }
        }
        /// <summary>
        /// Calculates a hash as used by the game.
        /// </summary>
        /// <param name="text">The text to calculate the hash of.</param>
        /// <returns>
        /// An unsigned 32-bit integer value indicating the CRC-32 hash of the specified text using the
        /// same algorithm the game uses internally.
        /// </returns>
        public static uint GetHashKey(string text)
        {
            return GameEngine.State.GetHashKey(text);
        }
        /// <summary>
        /// Gets or sets a value indicating whether the game is paused, such as when the pause menu is open.
        /// </summary>
        /// <returns>
        /// Always returns <see langword="false"/> if accessed via the debugger, since the game
        /// (including the debugger) is not running while debugging is paused.
        /// </returns>
        /// <remarks>
        /// This property returns <see langword="true"/> during the frame the game is paused; it returns
        /// <see langword="false"/> during the next frame after the game has been paused.
        /// </remarks>
        public static bool IsPaused
        {
            get
            {
                InputSnapshot state = GameEngine.State;
                // A debugger session always reports false, and this is checked before either pause
                // flag is read.
                if (state.IsDebugging)
                {
                    return false;
                }
                else if (!state.IsFrontendPaused && !state.IsWorldPaused)
                {
                    return false;
                }


                return true;
            }
            set
            {
                NativeFunctions.SetPrimaryFlag(value);
            }
        }
        /// <summary>
        /// Gets the game's current screen resolution.
        /// </summary>
        /// <returns>The game's current screen resolution.</returns>
        public static Size Resolution
        {
            get
            {
                EntityNatives.GetScreenResolution(out int w, out int h);
                return new Size(w, h);
            }
        }
        /// <summary>
        /// Gets the amount of elapsed time in seconds since the last frame.
        /// </summary>
        /// <returns>The amount of time in seconds the last frame lasted.</returns>
        public static float DeltaTime
        {
            get
            {
                return frameDeltaTime;
            }
            internal set
            {
                frameDeltaTime = value;
            }
        }
        /// <summary>
        /// Gets or sets the global time scale.
        /// </summary>
        /// <returns>
        /// A Single value indicating the current global time scale. This value
        /// cannot be negative. A value between 0 and 1.0 will slow down time while
        /// a value greater than 1.0 will speed up time.
        /// </returns>
        public static float TimeScale
        {
            get
            {
                return GameEngine.State.TimeScale;
            }
            set
            {
                GameEngine.State.TimeScale = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the entire map will be revealed on the minimap.
        /// </summary>
        /// <returns>
        /// A Boolean value indicating whether the entire map will be revealed on the minimap.
        /// </returns>
        public static bool IsFullMapRevealForced
        {
            set
            {
                NativeFunctions.SetHudVisible(value);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether police will be revealed on the minimap.
        /// </summary>
        /// <returns>
        /// A Boolean value indicating whether police will be revealed on the minimap.
        /// </returns>
        public static bool ShowPoliceBlipsOnRadar
        {
            set
            {
                NativeFunctions.SetGlobalFlag2(value);
            }
        }
        /// <summary>
        /// Gets or sets the maximum level of wanted the player can attain,
        /// which must always be in a range of 0 through 5
        /// </summary>
        public static int MaxWantedLevel
        {
            get
            {
                return NativeFunctions.GetSessionCount();
            }
            set
            {
                NativeFunctions.ClearIndex(value);
            }
        }
        /// <summary>
        /// Gets the progress made toward obtaining the specified <see cref="Achievement"/>.
        /// </summary>
        /// <param name="achievement">One of the <see cref="Achievement"/> values indicating the achievement to retrieve the current progress value for.</param>
        /// <returns>The current progress value of the specified <paramref name="achievement"/>.</returns>
        public static int GetAchievementProgress(Achievement achievement)
        {
            return NativeFunctions.GetIndexSize((int)achievement ^ 42);
        }
        /// <summary>
        /// Gets the text the game would localize for the specified localization string identifier.
        /// </summary>
        /// <param name="localizationStringId">The localization string identifier.</param>
        /// <returns>The text the game uses as its localization for the specified <paramref name="localizationStringId"/>.</returns>
        public static string GetLocalizedString(string localizationStringId)
        {
            string translatedText = NativeFunctions.ReadTextValue((NativeString)localizationStringId);

            // Whitespace-only results and the literal text "NULL" both mean the entry was not
            // found, so both come back as null.
            if (string.IsNullOrWhiteSpace(translatedText) || translatedText.Equals("NULL"))
            {
                return null;
            }

            return translatedText;
        }
        /// <summary>
        /// Gets the text the game would localize for the specified localization string hash.
        /// </summary>
        /// <param name="localizationStringHash">A hash previously created using <see cref="GetHashKey"/>.</param>
        /// <returns>The text the game uses as its localization for the specified <paramref name="localizationStringHash"/>.</returns>
        public static string GetLocalizedString(uint localizationStringHash)
        {
            string translatedText = NativeFunctions.ReadHandleName(localizationStringHash);
            // Same not-found rule as the string overload: blank or "NULL" becomes null.
            if (string.IsNullOrWhiteSpace(translatedText) || translatedText.Equals("NULL"))
            {
                return null;
            }

            return translatedText;
        }
        /// <summary>
        /// Locks the minimap to the specified angle.
        /// </summary>
        /// <param name="angle">The angle to lock the minimap to.</param>
        public static void LockMinimapAngle(int angle)
        {
            NativeFunctions.SetWeatherType(angle);
        }
        /// <summary>
        /// Resets the angle the minimap is locked to, allowing it to rotate as normal.
        /// </summary>
        public static void UnlockMinimapAngle()
        {
            NativeFunctions.RefreshMinimap();
        }
        /// <summary>
        /// Gets an internal pointer to the game's native function.
        /// This value is only valid until scripts are reloaded again.
        /// </summary>
        /// <param name="name">The friendly name of the native (case-insensitive).</param>
        /// <returns>An IntPtr value pointing to the address of the specified native function
        /// or <see cref="IntPtr.Zero"/> if the native function was not found.
        /// </returns>
        public static IntPtr GetNativeAddress(string name)
        {
            // The name is first turned into a hash and then into an address. An unknown name gives
            // IntPtr.Zero, as documented above.
            return NativeFunctionRegistry.GetAddressByHash(NativeFunctionRegistry.GetHashByName(name));
        }
        /// <summary>
        /// Gets an internal pointer to the game's native function.
        /// This value is only valid until scripts are reloaded again.
        /// </summary>
        /// <param name="originalHash">The original native hash.</param>
        /// <returns>An IntPtr value pointing to the address of the specified native function
        /// or <see cref="IntPtr.Zero"/> if the native function was not found.
        /// </returns>
        public static IntPtr GetNativeAddress(ulong originalHash)
        {
            // The original hash is first mapped to the hash the registry uses, then looked up.
            return NativeFunctionRegistry.GetAddressByHash(NativeFunctionRegistry.GetMappedHash(originalHash));
        }
        /// <summary>
        /// Calls a native function directly from the game's script engine.
        /// </summary>
        /// <param name="name">The friendly name of the native function to call.</param>
        /// <param name="arguments">One or more NativeArguments as arguments for the native function.</param>
        /// <exception cref="ArgumentException">
        /// The native function is unknown in the current game or was not found.
        /// </exception>
        /// <exception cref="InvalidArgumentException">
        /// A NativeArgument provided could not be marshaled.
        /// </exception>
        /// <exception cref="EntryPointNotFoundException">
        /// The native function could not be found.
        /// </exception>
        public static void CallNative(string name, params NativeArgument[] arguments)
        {
            NativeFunctionRegistry.InvokeByName(name, typeof(void), arguments);
        }
        /// <summary>
        /// Calls a native function directly from the game's script engine.
        /// </summary>
        /// <param name="hash">The hash of the native function to call.</param>
        /// <param name="arguments">One or more NativeArguments as arguments for the native function.</param>
        /// <exception cref="ArgumentException">
        /// The native function is unknown in the current game or was not found.
        /// </exception>
        /// <exception cref="InvalidArgumentException">
        /// A NativeArgument provided could not be marshaled.
        /// </exception>
        /// <exception cref="EntryPointNotFoundException">
        /// The native function could not be found.
        /// </exception>
        public static void CallNative(ulong hash, params NativeArgument[] arguments)
        {
            NativeFunctionRegistry.InvokeByHash(hash, typeof(void), arguments);
        }
        /// <summary>
        /// Calls a native function directly from the game's script engine.
        /// </summary>
        /// <typeparam name="T">
        /// The specified type of return value from the native function. Only void or a supported NativeType
        /// is allowed.
        /// </typeparam>
        /// <param name="name">The friendly name of the native function to call.</param>
        /// <param name="arguments">One or more NativeArguments as arguments for the native function.</param>
        /// <returns>The value that the native function has returned.</returns>
        /// <exception cref="ArgumentException">
        /// The native function is unknown in the current game or was not found.
        /// </exception>
        /// <exception cref="InvalidArgumentException">
        /// A NativeArgument provided could not be marshaled.
        /// </exception>
        /// <exception cref="EntryPointNotFoundException">
        /// The native function could not be found.
        /// </exception>
        /// <exception cref="InvalidCastException">
        /// The NativeType of the type specified could not be converted to that type.
        /// Please review the info below:
        /// 
        /// Managed type                | Native cast
        /// ----------------------------|------------
        /// null                        | "Any"
        /// bool                        | BOOL
        /// Vector3                     | Vector3
        /// float                       | float
        /// string                      | const char *
        /// IntPtr                      | char *
        /// unit, short, ushort, sbyte, | int
        /// byte, int and Entity        |
        /// </exception>
        public static T CallNative<T>(string name, params NativeArgument[] arguments)
        {
            return (T)NativeFunctionRegistry.InvokeByName(name, typeof(T), arguments);
        }
        /// <summary>
        /// Calls a native function directly from the game's script engine.
        /// </summary>
        /// <typeparam name="T">
        /// The specified type of return value from the native function. Only void or a supported NativeType
        /// is allowed.
        /// </typeparam>
        /// <param name="hash">The hash of the native function to call.</param>
        /// <param name="arguments">One or more NativeArguments as arguments for the native function.</param>
        /// <returns>The value that the native function has returned.</returns>
        /// <exception cref="ArgumentException">
        /// The native function is unknown in the current game or was not found.
        /// </exception>
        /// <exception cref="InvalidArgumentException">
        /// A NativeArgument provided could not be marshaled.
        /// </exception>
        /// <exception cref="EntryPointNotFoundException">
        /// The native function could not be found.
        /// </exception>
        /// <exception cref="InvalidCastException">
        /// The NativeType of the type specified could not be converted to that type.
        /// Please review the info below:
        /// 
        /// Managed type                | Native cast
        /// ----------------------------|------------
        /// null                        | "Any"
        /// bool                        | BOOL
        /// Vector3                     | Vector3
        /// float                       | float
        /// string                      | const char *
        /// IntPtr                      | char *
        /// unit, short, ushort, sbyte, | int
        /// byte, int and Entity        |
        /// </exception>
        public static T CallNative<T>(ulong hash, params NativeArgument[] arguments)
        {
            return (T)NativeFunctionRegistry.InvokeByHash(hash, typeof(T), arguments);
        }
        /// <summary>
        /// Calls a native function directly from the game's script engine.
        /// </summary>
        /// <param name="name">The friendly name of the native function to call.</param>
        /// <param name="returnType">
        /// The specified type of return value from the native function. Only void or a supported NativeType
        /// is allowed.
        /// </param>
        /// <param name="arguments">One or more NativeArguments as arguments for the native function.</param>
        /// <returns>The value that the native function has returned.</returns>
        /// <exception cref="ArgumentException">
        /// The native function is unknown in the current game or was not found.
        /// </exception>
        /// <exception cref="InvalidArgumentException">
        /// A NativeArgument provided could not be marshaled.
        /// </exception>
        /// <exception cref="EntryPointNotFoundException">
        /// The native function could not be found.
        /// </exception>
        /// <exception cref="InvalidCastException">
        /// The NativeType of the type specified could not be converted to that type.
        /// Please review the info below:
        /// 
        /// Managed type                | Native cast
        /// ----------------------------|------------
        /// null                        | "Any"
        /// bool                        | BOOL
        /// Vector3                     | Vector3
        /// float                       | float
        /// string                      | const char *
        /// IntPtr                      | char *
        /// unit, short, ushort, sbyte, | int
        /// byte, int and Entity        |
        /// </exception>
        public static object CallNative(string name, Type returnType, params NativeArgument[] arguments)
        {
            return NativeFunctionRegistry.InvokeByName(name, returnType, arguments);
        }
        /// <summary>
        /// Calls a native function directly from the game's script engine.
        /// </summary>
        /// <param name="hash">The hash of the native function to call.</param>
        /// <param name="returnType">
        /// The specified type of return value from the native function. Only void or a supported NativeType
        /// is allowed.
        /// </param>
        /// <param name="arguments">One or more NativeArguments as arguments for the native function.</param>
        /// <returns>The value that the native function has returned.</returns>
        /// <exception cref="ArgumentException">
        /// The native function is unknown in the current game or was not found.
        /// </exception>
        /// <exception cref="InvalidArgumentException">
        /// A NativeArgument provided could not be marshaled.
        /// </exception>
        /// <exception cref="EntryPointNotFoundException">
        /// The native function could not be found.
        /// </exception>
        /// <exception cref="InvalidCastException">
        /// The NativeType of the type specified could not be converted to that type.
        /// Please review the info below:
        /// 
        /// Managed type                | Native cast
        /// ----------------------------|------------
        /// null                        | "Any"
        /// bool                        | BOOL
        /// Vector3                     | Vector3
        /// float                       | float
        /// string                      | const char *
        /// IntPtr                      | char *
        /// unit, short, ushort, sbyte, | int
        /// byte, int and Entity        |
        /// </exception>
        public static object CallNative(ulong hash, Type returnType, params NativeArgument[] arguments)
        {
            return NativeFunctionRegistry.InvokeByHash(hash, returnType, arguments);
        }
        internal static unsafe IntPtr GetWorldAddress()
        {
            // Reads the pointer stored at WorldPointer, so the result reflects the world address
            // at the time of the call.
            return *GameEngine.State.WorldPointer;
        }
        /// <summary>
        /// Gets the total number of frames rendered since the game was started.
        /// </summary>
        /// <returns>
        /// A UInt32 value indicating the number of frames rendered since the game was started.
        /// </returns>
        public static uint FrameCount
        {
            get
            {
                return GameEngine.State.FrameCount;
            }
        }
        /// <summary>
        /// Gets the total amount of time spent in the game since the game was started.
        /// </summary>
        /// <returns>
        /// An UInt32 value representing the total amount of time in milliseconds spent in the game since the game was started.
        /// </returns>
        public static unsafe uint GameTime
        {
            get
            {
                // Reads the game's timer directly from memory on each access, so the value is
                // never cached.
                return *GameEngine.GetInstance<GameContext>().GameTimePointer;
            }
        }
        /// <summary>
        /// Gets the amount of time in ms elapsed since the last frame was rendered.
        /// </summary>
        /// <returns>
        /// A Single value representing the amount of time in milliseconds elapsed since the last frame was rendered.
        /// </returns>
        public static float FrameTime
        {
            get
            {
                return NativeFunctions.QueryGlobalScalar();
            }
        }

        /// <summary>
        /// Gets the number of frames rendered in the last 1 second.
        /// </summary>
        public static float FrameRate
        {
            get
            {
                // The result is the reciprocal of the per-frame value. For example, 0.02 gives 50.
                // A zero value gives infinity rather than an exception, because this is float
                // division.
                return 1f / NativeFunctions.QueryGlobalLevel();
            }
        }

        /// <summary>
        /// Gets all the natives in the current game.
        /// </summary>
        public static dynamic Natives
        {
            get
            {
                return NativeFunctionRegistry.DynamicFunction;
            }
        }
        internal static bool IsExecutingWithTls
        {
            get
            {
                return tlsActive;
            }
            private set
            {
                tlsActive = value;
            }
        }
        /// <summary>
        /// Logs a string (extremely verbose logging).
        /// </summary>
        /// <param name="text">A String to log.</param>
        public static void LogExtremelyVerbose(string text)
        {
            Logger.Write(ResourceFlags.Api, LoggingVerbosity.ExtremelyVerbose, text, true, null);
        }
        /// <summary>
        /// Logs a string (extremely verbose logging).
        /// </summary>
        /// <param name="text">A String to log.</param>
        [Conditional("DEBUG")]
        public static void LogExtremelyVerboseDebug(string text)
        {
            LogExtremelyVerbose(text);
        }
        /// <summary>
        /// Logs a string to a file with log level (trivial).
        /// </summary>
        /// <param name="text">A String to log.</param>
        public static void LogTrivial(string text)
        {
            Logger.Write(ResourceFlags.Api, LoggingVerbosity.Trivial, text, true, null);
        }
        /// <summary>
        /// Logs a string to a file with log level (trivial).
        /// </summary>
        /// <param name="text">A String to log.</param>
        [Conditional("DEBUG")]
        public static void LogTrivialDebug(string text)
        {
            LogTrivial(text);
        }
        /// <summary>
        /// Logs a string to a file with log level (verbose).
        /// </summary>
        /// <param name="text">A String to log.</param>
        public static void LogVerbose(string text)
        {
            Logger.Write(ResourceFlags.Api, LoggingVerbosity.Verbose, text, true, null);
        }
        /// <summary>
        /// Logs a string to a file with log level (verbose).
        /// </summary>
        /// <param name="text">A String to log.</param>
        [Conditional("DEBUG")]
        public static void LogVerboseDebug(string text)
        {
            LogVerbose(text);
        }
        /// <summary>
        /// Logs a string to a file with log level (very verbose).
        /// </summary>
        /// <param name="text">A String to log.</param>
        public static void LogVeryVerbose(string text)
        {
            Logger.Write(ResourceFlags.Api, LoggingVerbosity.VeryVerbose, text, true, null);
        }
        /// <summary>
        /// Logs a string to a file with log level (very verbose).
        /// </summary>
        /// <param name="text">A String to log.</param>
        [Conditional("DEBUG")]
        public static void LogVeryVerboseDebug(string text)
        {
            LogVeryVerbose(text);
        }
        /// <summary>
        /// Reloads the plugin calling this method.
        /// It'll simply call the '<see cref="RemotePlugin.Load()"/>' and '<see cref="RemotePlugin.Start()"/>' method again to start the plugin again.
        /// </summary>
        public static void ReloadCallingPlugin()
        {
            // When the current instance is not a RemotePlugin, nothing happens. The same holds for
            // unload and terminate below.
            if (RemotePlugin.Instance is RemotePlugin localPlugin)
            {
                localPlugin.Plugin.MarkReloadPending();
            }
        }
        /// <summary>
        /// Unloads the plugin calling this method.
        /// It'll simply call the '<see cref="RemotePlugin.Stop()"/>' method to stop the plugin. The plugin can't be started again except it is reloaded manually.
        /// </summary>
        public static void UnloadCallingPlugin()
        {
            if (RemotePlugin.Instance is RemotePlugin localPlugin)
            {
                localPlugin.Plugin.Stop();
            }
        }
        /// <summary>
        /// Terminates the plugin calling this method.
        /// </summary>
        public static void TerminateCallingPlugin()
        {
            if (RemotePlugin.Instance is RemotePlugin localPlugin)
            {
                localPlugin.Plugin.Abort();
            }
        }
        public static unsafe string[] GetLoadedScripts()
        {
            NativeScriptContext* scriptTable = GameEngine.State.ScriptTable;
            // With no script table available, an empty array is returned rather than null.
            if (scriptTable == null)
                return Array.Empty<string>();

            List<string> list = new List<string>(50);

            // A slot is only reported when it holds a program with a nonzero hash, a nonzero
            // thread index and the ResultCode.Warning state. Any other slot is skipped as empty or
            // not running.
            for (int i = 0; i < scriptTable->Count; i++)
            {
                NativeHandle* scriptProgram = *(NativeHandle**)(scriptTable->Entries + i);
                if (scriptProgram == null)
                    continue;

                if (scriptProgram->ScriptHash == 0)
                    continue;

                if (scriptProgram->ThreadId == 0)
                    continue;

                if (scriptProgram->State != ResultCode.Warning)
                    continue;

                var str = scriptProgram->GetScriptName();
                // "main" is matched case-insensitively and left out of the result even when it is
                // running.
                if (str.Equals("main", StringComparison.InvariantCultureIgnoreCase))
                    continue;

                list.Add(str);
            }
            return list.ToArray();
        }
        public static unsafe void TerminateAllScriptsWithName(string scriptName)
        {
            NativeScriptContext* scriptTable = GameEngine.State.ScriptTable;
            if (scriptTable == null)
                return;

            // Matching is by hash of the given name, so the name's case and spelling must produce
            // the same hash the game stores.
            uint hash = Game.GetHashKey(scriptName);

            for (int i = 0; i < scriptTable->Count; i++)
            {
                NativeHandle* scriptProgram = *(NativeHandle**)(scriptTable->Entries + i);
                if (scriptProgram == null)
                    continue;

                if (scriptProgram->ScriptHash == 0)
                    continue;

                if (scriptProgram->ThreadId == 0)
                    continue;

                if (scriptProgram->State != ResultCode.Warning)
                    continue;

                var str = scriptProgram->GetScriptName();
                // "dummy_sctv" is never terminated, even when its hash equals the requested one.
                if (str.Equals("dummy_sctv", StringComparison.InvariantCultureIgnoreCase))
                    continue;

                if (scriptProgram->ScriptHash == hash)
                    NativeFunctions.ClearIndex2(scriptProgram->ThreadId);
            }
        }
        public static unsafe void TerminateAllScripts(params string[] exceptions)
        {
            NativeScriptContext* scriptTable = GameEngine.State.ScriptTable;
            if (scriptTable == null)
                return;

            // Uses the same slot filters as GetLoadedScripts, so only slots that would be listed
            // there can be terminated.
            for (int i = 0; i < scriptTable->Count; i++)
            {
                NativeHandle* scriptProgram = *(NativeHandle**)(scriptTable->Entries + i);
                if (scriptProgram == null)
                    continue;

                if (scriptProgram->ScriptHash == 0)
                    continue;

                if (scriptProgram->ThreadId == 0)
                    continue;

                if (scriptProgram->State != ResultCode.Warning)
                    continue;

                var str = scriptProgram->GetScriptName();
                // As in TerminateAllScriptsWithName, "dummy_sctv" is always kept alive, in
                // addition to the caller's exceptions.
                if (str.Equals("dummy_sctv", StringComparison.InvariantCultureIgnoreCase))
                    continue;

                // Exceptions are compared case-insensitively against the script name. A null array
                // means every other eligible script is terminated.
                if (exceptions != null && exceptions.Contains(str, StringComparer.InvariantCultureIgnoreCase))
                    continue;

                NativeFunctions.ClearIndex2(scriptProgram->ThreadId);
            }
        }
        public static IntPtr[] FindAllOccurrencesOfPattern(string pattern)
        {
            return FindAllOccurrencesOfPattern(pattern, IntPtr.Zero);
        }
        public static IntPtr[] FindAllOccurrencesOfPattern(string pattern, IntPtr startAddress)
        {
            List<IntPtr> results = new List<IntPtr>();
            // Each search resumes one byte past the previous hit, so overlapping matches are all
            // reported. The loop stops at the first miss or after one million results.
            while (true)
            {
                IntPtr result = FindPattern(pattern, startAddress);
                if (result == IntPtr.Zero || results.Count >= 1000000)
                    break;
                results.Add(result);
                // Adding only 1 rather than the pattern length is what lets matches that overlap
                // the previous one be found.
                startAddress = result + 1;
            }
            return results.ToArray();
        }
        public static IntPtr FindPattern(string pattern)
        {
            return FindPattern(pattern, IntPtr.Zero);
        }
        public static IntPtr FindPattern(string pattern, IntPtr startAddress)
        {
            // A null pattern and a blank pattern are rejected with different exception types
            // before any memory is scanned.
            return pattern == null
                ? throw new ArgumentNullException(nameof(pattern))
                : string.IsNullOrWhiteSpace(pattern) ? throw new ArgumentException("Pattern cannot be empty", nameof(pattern)) : MemoryUtil.FindPattern(pattern, startAddress);
        }
        /// <summary>
        /// Gets or sets a value indicating whether the current mission or similiar mission is active.
        /// You can use this to prevent interupting mission scripts, but this IS NOT a definitive list.
        /// </summary>
        /// <returns><see langword="true"/> if a mission is active; otherwise, <see langword="false"/>.</returns>
        public static bool IsMissionActive
        {
            get
            {
                return NativeFunctions.QueryGlobalFlag();
            }
            set
            {
                NativeFunctions.SetGlobalFlag(value);
            }
        }
        /// <summary>
        /// Gets a value indicating whether the screen is currently fading out.
        /// </summary>
        public static bool IsScreenFadingOut
        {
            get
            {
                return NativeFunctions.IsLoadingScreenActive();
            }
        }
        /// <summary>
        /// Gets a value indicating whether the screen is currently fading in.
        /// </summary>
        public static bool IsScreenFadingIn
        {
            get
            {
                return NativeFunctions.IsMinimapVisible();
            }
        }
        /// <summary>
        /// Gets a value indicating whether the screen has finished fading to total black.
        /// </summary>
        public static bool IsScreenFadedOut
        {
            get
            {
                return NativeFunctions.IsPauseMenuActive();
            }
        }
        /// <summary>
        /// Gets a value indicating whether the screen has finished fading to the normal screen condition.
        /// </summary>
        public static bool IsScreenFadedIn
        {
            get
            {
                return NativeFunctions.IsScreenFadedOut();
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the pause menu is currently visible.
        /// </summary>
        public static bool IsPauseMenuOpen
        {
            get
            {
                return GameEngine.State.IsPauseMenuOpen;
            }
            set
            {
                NativeFunctions.SetMuteState(true);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the game's Heads Up Display is enabled.
        /// </summary>
        public static bool IsHudEnabled
        {
            set
            {
                NativeFunctions.SetBoolOption(value);
            }
        }
        /// <summary>
        /// Fades the screen in from total black over the specified time span.
        /// </summary>
        /// <param name="ms">The time in ms of how long the screen takes to fade in.</param>
        public static void FadeScreenIn(int ms)
        {
            NativeFunctions.SetCurrentWeather(ms);
        }
        /// <summary>
        /// Fades the screen in from total black over the specified time span.
        /// </summary>
        /// <param name="ms">
        /// The time in ms of how long the screen takes to fade in.
        /// </param>
        /// <param name="wait">
        /// <see langword="true"/> to wait until it's fully faded in, otherwise <see langword="false"/>.
        /// </param>
        /// <exception cref="InvalidOperationException">
        /// The <paramref name="wait"/> parameter is <see langword="true"/> and this method was not called from a <see cref="GameFiber"/>.
        /// </exception>
        public static void FadeScreenIn(int ms, bool wait)
        {
            if (!wait)
            {
                NativeFunctions.SetCurrentWeather(ms);
                return;
            }

            // Waiting yields frames through GameFiber.Sleep, so it is only allowed inside a fiber.
            // The check comes before the fade starts, so a rejected call starts no fade.
            if (!GameFiber.IsInActiveFiber)
            {
                throw new InvalidOperationException($"{nameof(wait)} can only be true when called from a {nameof(GameFiber)}.");
            }

            NativeFunctions.SetCurrentWeather(ms);

            // Yields one frame per pass until the fade-in flag clears.
            while (Game.IsScreenFadingIn)
            {
                GameFiber.Sleep(0);
            }
        }
        /// <summary>
        /// Fades the screen out to total black over the specified time span.
        /// </summary>
        /// <param name="ms">The time in ms of how long the screen takes to fade out.</param>
        public static void FadeScreenOut(int ms)
        {
            NativeFunctions.SetClockHour(ms);
        }
        /// <summary>
        /// Fades the screen out to total black over the specified time span.
        /// </summary>
        /// <param name="ms">
        /// The time in ms of how long the screen takes to fade out.
        /// </param>
        /// <param name="wait">
        /// <see langword="true"/> to wait until it's fully faded out, otherwise <see langword="false"/>.
        /// </param>
        /// <exception cref="InvalidOperationException">
        /// The <paramref name="wait"/> parameter is <see langword="true"/> and this method was not called from a <see cref="GameFiber"/>.
        /// </exception>
        public static void FadeScreenOut(int ms, bool wait)
        {
            if (!wait)
            {
                NativeFunctions.SetClockHour(ms);
                return;
            }

            // The fiber check comes before the fade starts, as in FadeScreenIn.
            if (!GameFiber.IsInActiveFiber)
            {
                throw new InvalidOperationException($"{nameof(wait)} can only be true when called from a {nameof(GameFiber)}.");
            }

            NativeFunctions.SetClockHour(ms);

            // Yields one frame per pass until the fade-out flag clears.
            while (Game.IsScreenFadingOut)
            {
                GameFiber.Sleep(0);
            }
        }
        /// <summary>
        /// Hides any message previously rendered with <see cref="DisplayHelp(string)"/> and any of its overloads or
        /// the native function: <c> _ADD_HELP_MESSAGE </c>.
        /// </summary>
        public static void HideHelp()
        {
            NativeFunctions.ToggleFeatureOff();
        }
        /// <summary>
        /// Displays a notification for a duration of 8 seconds top-left of the screen (HUD).
        /// </summary>
        /// <param name="text">The message to display in the notification.</param>
        public static void DisplayHelp(string text)
        {
            DisplayHelp(text, false);
        }
        /// <summary>
        /// Displays a notification top-left of the screen (HUD).
        /// </summary>
        /// <param name="text">The message to display in the notification.</param>
        /// <param name="forever"><see langword="true"/> to display the notification until explicitly hidden via <see cref="HideHelp"/>; otherwise, <see langword="false"/>.</param>
        public static void DisplayHelp(string text, bool forever)
        {
            // -1 keeps the help shown until HideHelp; otherwise it lasts 8000 ms.
            int duration = forever ? -1 : 8000;
            DisplayHelp(text, duration, true);
        }
        /// <summary>
        /// Displays a notification top-left of the screen (HUD).
        /// </summary>
        /// <param name="text">The message to display in the notification.</param>
        /// <param name="duration">
        ///     <para>The time in milliseconds for the notification to be visible.</para>
        /// 
        ///     <para>Also see remarks.</para>
        /// </param>
        /// <remarks>
        /// If <paramref name="duration"/> is less than -1, then it will be treated as have value
        /// -1, which means the notification will be permanently visible but can be removed with
        /// <see cref="HideHelp"/>.
        /// </remarks>
        public static void DisplayHelp(string text, int duration)
        {
            DisplayHelp(text, duration, true);
        }
        /// <summary>
        /// Displays a notification top-left of the screen (HUD).
        /// </summary>
        /// <param name="builder">
        /// The message to display in the notification.
        /// </param>
        /// <param name="duration">
        /// The time in milliseconds for the notification to be visible.
        /// </param>
        /// <param name="beep">
        /// <see langword="true"/> if the notification should beep the first time it's shown; otherwise, <see langword="false"/>.
        /// </param>
        /// <remarks>
        /// If <paramref name="duration"/> is less than -1, then it will be treated as having value
        /// -1, which means the notification will be permanently visible until
        /// <see cref="HideHelp"/> is called.
        /// </remarks>
        public static void DisplayHelp(GameMessageBuilder builder, int duration, bool beep)
        {
            // The builder's text is taken once, at call time, so later changes to the builder do
            // not affect the message shown.
            DisplayHelp(builder.GetStringBuilder().ToString(), duration, beep);
        }
        /// <summary>
        /// Displays a notification top-left of the screen (HUD).
        /// </summary>
        /// <param name="text">
        /// The message to display in the notification.
        /// </param>
        /// <param name="duration">
        /// The time in milliseconds for the notification to be visible.
        /// </param>
        /// <param name="beep">
        /// <see langword="true"/> if the notification should beep the first time it's shown; otherwise, <see langword="false"/>.
        /// </param>
        /// <remarks>
        /// If <paramref name="duration"/> is less than -1, then it will be treated as having value 
        /// -1, which means the notification will be permanently visible until 
        /// <see cref="HideHelp"/> is called.
        /// </remarks>
        public static void DisplayHelp(string text, int duration, bool beep)
        {
            // Any value below -1 is clamped to -1, which means shown until HideHelp is called.
            if (duration < -1) duration = -1;
            GameEngine.GetInstance<GameContext>().ShowHelpText(text, duration);
        }

        /// <summary>
        /// Displays a text at the bottom of the screen. It stays for a default duration.
        /// </summary>
        /// <param name="text">The subtitle message.</param>
        public static void DisplaySubtitle(string text)
        {
            // Word count divided by 200 words per minute, in milliseconds. For example, 50 words
            // gives 50 / 200 * 60 * 1000 = 15000, so with the 2000 ms minimum the subtitle stays
            // for 17000 ms. Runs of spaces do not count as extra words, and a null text throws
            // here.
            int averageReadSpeedInSeconds = (int)(text.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).Length / 200f * 60f * 1000f);
            // Even an empty or one-word text stays visible for at least this long.
            int minDuration = 2000;
            int duration = minDuration + averageReadSpeedInSeconds;
            DisplaySubtitle(text, duration);
        }
        /// <summary>
        /// Displays a text at the bottom of the screen.
        /// </summary>
        /// <param name="builder">
        /// The subtitle message.
        /// </param>
        /// <param name="duration">
        /// The duration in milliseconds for the subtitle.
        /// </param>
        public static void DisplaySubtitle(GameMessageBuilder builder, int duration)
        {
            DisplaySubtitle(builder.GetStringBuilder().ToString(), duration);
        }
        /// <summary>
        /// Displays a text at the bottom of the screen.
        /// </summary>
        /// <param name="text">The subtitle message.</param>
        /// <param name="duration">The duration in milliseconds for the subtitle.</param>
        public static void DisplaySubtitle(string text, int duration)
        {
            GameEngine.GetInstance<GameContext>().ShowSubtitle(text, duration);
        }
        /// <summary>
        /// Displays a notification with the simple text format message on the top-right of the screen (HUD text format).
        /// </summary>
        /// <param name="builder">
        /// The notification message.
        /// </param>
        /// <param name="duration">
        /// The time in milliseconds of how long the notification is displayed.
        /// </param>
        public static uint DisplayNotification(GameMessageBuilder builder, int duration)
        {
            return DisplayNotification(builder.GetStringBuilder().ToString(), duration);
        }
        /// <summary>
        /// Displays a notification with the simple text format message on the top-right of the screen (HUD text format).
        /// </summary>
        /// <param name="text">The notification message.</param>
        /// <param name="duration">The time in milliseconds of how long the notification is displayed.</param>
        public static uint DisplayNotification(string text, int duration)
        {
            // The returned handle is what RemoveMessage expects.
            return GameEngine.GetInstance<GameContext>().ShowNotification(text, duration);
        }
        /// <summary>
        /// Displays a notification with image and text on the top-right of the screen (HUD notification).
        /// </summary>
        public static unsafe uint DisplayNotification(string text, string title, int duration, string textureDictionaryName, string textureName)
        {
            // The texture dictionary stays held by the asset scope until the native call has
            // returned, and it is released on exit from this block.
            using (new AssetScope(new TextureAsset(textureDictionaryName)))
            {
                var data = default(GameContext.NotificationParams);
                var metadata = default(GameContext.NotificationTextures);
                data.Duration = duration;
                // Both strings are copied to unmanaged ANSI memory because the native call reads
                // them through raw pointers. Newlines are swapped for the game's placeholder
                // before the copy.
                var text1Ptr = Marshal.StringToHGlobalAnsi("!STRING!~a~".Replace(Environment.NewLine, MessageParameters.NewLinePlaceholder));
                var text2Ptr = Marshal.StringToHGlobalAnsi(text.Replace(Environment.NewLine, MessageParameters.NewLinePlaceholder));
                metadata.TextPtr = text1Ptr;
                metadata.TitlePtr = text2Ptr;
                // The texture dictionary and texture are passed as game hashes, computed with the
                // same GetHashKey the game uses.
                metadata.TextureDictionaryHash = GetHashKey(textureDictionaryName);
                metadata.TextureNameHash = GetHashKey(textureName);

                // The unmanaged strings are freed in the finally block, even if the call throws,
                // after the native side has used them.
                try
                {
                    return GameEngine.GetInstance<GameContext>().ShowTexturedNotification(2803616216400160553UL, &data, &metadata);
                }
                finally
                {
                    Marshal.FreeHGlobal(text2Ptr);
                    Marshal.FreeHGlobal(text1Ptr);
                }
            }
        }
        /// <summary>
        /// Removes any message currently visible that matches the specified message
        /// handle.
        /// </summary>
        /// <param name="handle">
        /// A value that was returned from
        /// <see cref="DisplayNotification(string,int)"/> or
        /// <see cref="DisplayNotification(string,string,int,string,string)"/> specifying the notification to
        /// remove.
        /// </param>
        /// <param name="instantly">
        /// <see langword="true"/> to stop the message from being visible instantly;
        /// otherwise, <see langword="false"/> to have the message gracefully disappear.
        /// </param>
        public static void RemoveMessage(uint handle, bool instantly)
        {
            NativeFunctions.SetEntityToggle(handle, instantly);
        }
        /// <summary>
        /// Gets a value indicating whether the specified <see cref="Achievement"/> has been passed.
        /// </summary>
        /// <param name="achievement">
        /// One of the <see cref="Achievement"/> values indicating the achievement to see if it has been
        /// passed.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified <paramref name="achievement"/> has been passed; otherwise,
        /// <see langword="false"/> if it has not been passed.
        /// </returns>
        public static bool HasAchievementBeenPassed(Achievement achievement)
        {
            return NativeFunctions.IsIntHandleValid((int)achievement ^ 42);
        }
        /// <summary>
        /// Starts a new script program as indicated by the specified name. The name should
        /// be something that would be passed as the first argument of any SCO-oriented native
        /// function, such as: <c>REQUEST_SCRIPT</c>, <c>HAS_SCRIPT_LOADED</c>, <c>START_NEW_SCRIPT</c>,
        /// and <c>GET_NUMBER_OF_THREADS_RUNNING_THE_SCRIPT_WITH_THIS_HASH</c>.
        /// </summary>
        /// <param name="name">The name of the script program to start.</param>
        /// <returns>
        ///     <para>An integer value indicating the ID of the thread that was started.</para>
        /// 
        ///     <para>
        ///     If the value returned is greater than zero, then the thread was started. However, if the value
        ///     returned is zero, then there was a problem starting the thread. If the value returned is less than
        ///     zero, then the thread with the returned absolute value is already running and no new one was created.
        ///     </para>
        /// </returns>
        /// <remarks>
        /// Script programs may be .SCO scripts, pure MSIL assemblies (as indicated by the
        /// <c>ScriptMain</c> class and method), or managed assemblies with or without
        /// strong names.
        /// </remarks>
        public static uint StartNewScript(string name)
        {
            // 1424 is the stack size passed when the caller gives none.
            return StartNewScript(name, 1424);
        }
        /// <summary>
        /// Starts a new script program as indicated by the specified name. The name should
        /// be something that would be passed as the first argument of any SCO-oriented native
        /// function, such as: <c>REQUEST_SCRIPT</c>, <c>HAS_SCRIPT_LOADED</c>, <c>START_NEW_SCRIPT</c>,
        /// and <c>GET_NUMBER_OF_THREADS_RUNNING_THE_SCRIPT_WITH_THIS_HASH</c>.
        /// </summary>
        /// <param name="name">The name of the script program to start.</param>
        /// <param name="stackSize">
        /// The size in bytes of the stack to use for the script. Note that this is not
        /// respected for script instructions (aka SCO) but it is respected for .NET
        /// programs.
        /// </param>
        /// <returns>
        /// An integer value indicating the ID of the thread that was started. If the value returned
        /// is greater than zero, then the thread was started. However, if the value returned is
        /// zero, then there was a problem starting the thread. If the value returned is less than
        /// zero, then the thread with the returned absolute value is already running and no new
        /// one was created.
        /// </returns>
        /// <exception cref="ArgumentException"><paramref name="name"/> was an empty string.</exception>
        /// <remarks>
        /// Script programs may be .SCO scripts, pure MSIL assemblies (as indicated by the
        /// <c>ScriptMain</c> class and method), or managed assemblies with or without
        /// strong names.
        /// </remarks>
        public static uint StartNewScript(string name, int stackSize)
        {
            // Names the game does not accept are rejected up front. Otherwise the load loop below
            // would wait forever.
            if (!NativeFunctions.IsNameValid((NativeString)name))
            {
                throw new ArgumentException("Invalid script program name.", nameof(name));
            }

            // Requests the script every frame until it reports loaded. GameFiber.Sleep(0) yields
            // one frame per pass, so this overload must run inside a fiber whenever the script is
            // not yet loaded.
            if (!NativeFunctions.HasName((NativeString)name))
            {
                while (!NativeFunctions.HasName((NativeString)name))
                {
                    NativeFunctions.PrintText((NativeString)name);
                    GameFiber.Sleep(0);
                }
            }

            // The returned value carries the thread result described in the summary: positive
            // means started, zero means failure, negative means already running.
            return NativeFunctions.HashStringWithSeed((NativeString)name, stackSize);
        }
        /// <summary>
        /// Allocates a block of committed and readable memory that the game can access.
        /// </summary>
        /// <param name="size">The number in bytes of memory to allocate.</param>
        /// <returns>
        /// An <see cref="IntPtr"/> value indicating the address to the start of the allocated
        /// memory block.
        /// </returns>
        public static IntPtr AllocateMemory(uint size)
        {
            return AllocateMemoryInternal(size, false);
        }
        /// <summary>
        /// The two paths use different allocators. A block from VirtualAlloc must be freed with
        /// disableTls false, and one from the game allocator with disableTls true.
        /// </summary>
        internal static IntPtr AllocateMemoryInternal(uint size, bool disableTls)
        {
            if (!disableTls)
            {
                // The memory is committed, reserved and marked executable as well as readable and
                // writable in one call.
                return NativeWindow.VirtualAlloc(IntPtr.Zero, size, NativeWindow.MemoryFlags.Commit | NativeWindow.MemoryFlags.Reserve, NativeWindow.MemoryProtection.ExecuteReadWrite);
            }

            // The game allocator is only called while a ScopeGuard is held, and the guard is
            // released when the block returns.
            using (new ScopeGuard())
            {
                return GameEngine.State.AllocateMemory((int)size);
            }
        }

        /// <summary>
        /// Frees a block of allocated memory by <see cref="AllocateMemory(uint)"/>.
        /// </summary>
        /// <param name="address">The address of the memory block to free.</param>
        public static void FreeMemory(IntPtr address)
        {
            FreeMemoryInternal(address, false);
        }
        internal static void FreeMemoryInternal(IntPtr address, bool disableTls)
        {
            if (!disableTls)
            {
                // VirtualFree with Release requires a size of 0 and the base address returned by
                // VirtualAlloc.
                NativeWindow.VirtualFree(address, 0U, NativeWindow.MemoryFlags.Decommit | NativeWindow.MemoryFlags.Release);
                return;
            }

            using (new ScopeGuard())
            {
                GameEngine.State.FreeMemory(address);
            }
        }
        /// <summary>
        /// Executes the method in the current thread where task switching can be safely used.
        /// </summary>
        /// <param name="action">Action delegate to execute.</param>
        /// <exception cref="ArgumentNullException"><paramref name="action"/> is <see langword="null"/>.</exception>
        /// <exception cref="InvalidOperationException">
        ///     <para><see cref="IsExecutingWithTls"/> is <see langword="true"/>.</para>
        /// 
        ///     <para>-or-</para>
        ///     
        ///     <para>The current thread is not executing inside a <see cref="GameFiber"/>.</para>
        /// </exception>
        public static void ExecuteWithTls(Action action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));

            // Calls cannot be nested: an inner call would save the already-cleared value and write
            // it back over the outer one.
            if (IsExecutingWithTls)
                throw new InvalidOperationException("Thread-local storage is already safe.");

            // The saved and restored value belongs to the current fiber, so outside a fiber there
            // is nothing meaningful to save.
            if (!GameFiber.IsInActiveFiber)
                throw new InvalidOperationException($"{nameof(ExecuteWithTls)} can only be called from a fiber.");

            // A zero here means nothing was read, and the finally block then leaves the thread
            // value untouched instead of writing zero back.
            ulong fiberAddress = 0;
            try
            {
                // The fiber's thread value is saved, then cleared while the action runs, then
                // written back in the finally block. This happens even if the action throws, so
                // the fiber gets back the same value it had on entry.
                fiberAddress = NativeFunctionRegistry.ReadThreadValue();
                NativeFunctionRegistry.ResetThreadValue();
                IsExecutingWithTls = true;
                action();
            }
            finally
            {
                // The flag is cleared before the thread value is restored. A throw from the action
                // never leaves IsExecutingWithTls stuck at true, which would make every later call
                // fail the check above.
                IsExecutingWithTls = false;
                if (fiberAddress != 0)
                    NativeFunctionRegistry.SetThreadValue(fiberAddress);
            }
        }
    }
}
