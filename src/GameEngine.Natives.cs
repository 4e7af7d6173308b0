using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Rage;

public static partial class GameEngine
{
    private static InputSnapshot state;
    private static IntPtr threadValue;
    private static readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

    /// <summary>
    /// The game's context. A plug-in session receives the host's on first use, so both read the same game.
    /// </summary>
    internal static InputSnapshot State
    {
        get
        {
            if (state == null && !IsHostSession)
            {
                using (var stream = new MemoryStream(RemotePlugin.Instance.Plugin.SerializeState()))
                {
                    State = (InputSnapshot)new BinaryFormatter().Deserialize(stream);
                }
            }
            return state;
        }
        private set
        {
            state = value;
            instances[typeof(InputSnapshot)] = value;
            instances[typeof(GameContext)] = value;
            instances[typeof(NativeTable)] = new NativeTable();
        }
    }

    /// <summary>The one instance of one of the hook's views of the game.</summary>
    internal static T GetInstance<T>()
    {
        if (!instances.ContainsKey(typeof(T)))
        {
            _ = State;
        }
        return (T)instances[typeof(T)];
    }

    /// <summary>The TLS pointer of the game's script thread, which natives called from other threads borrow.</summary>
    internal static IntPtr ScriptThreadTls
    {
        get
        {
            if (threadValue == IntPtr.Zero && !IsHostSession)
            {
                threadValue = RemotePlugin.Instance.Plugin.GetHostHandle() ?? IntPtr.Zero;
            }
            return threadValue;
        }
        private set => threadValue = value;
    }

    /// <summary>The game script thread the hook runs on.</summary>
    internal static NativeObject ScriptThread { get; private set; }

    /// <summary>Takes over a game script thread: the game's scheduler now ticks the hook through it.</summary>
    internal static unsafe void TakeOverScriptThread(NativeHandle* thread)
    {
        ScriptThread = new NativeScriptHooks(thread, true);
    }

    /// <summary>The script-thread bootstrap is done: the hook's parts start.</summary>
    internal static void StartComponents()
    {
        StartConsole();
        Canvas.InitializeHooks(RootDirectory, Logger.FileName);
        StartUpdateChecker();
        StartScriptPlugin();
        LoadAndInitializeAllPlugins(false);
    }

    /// <summary>The game ends the hook's script thread: the hook shuts down.</summary>
    internal static void ShutDownComponents()
    {
        IsShuttingDown = true;
        TerminateAllPlugins(true);
        HostConsole?.Shutdown();
    }
}
