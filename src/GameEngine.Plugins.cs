using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rage;

/// <summary>
/// The hook's plug-ins: each runs in its own AppDomain behind a <see cref="PluginHost"/>, which the hook ticks once a
/// frame; the host session's own fibers run in the <see cref="ScriptPlugin"/>.
/// </summary>
public static partial class GameEngine
{
    private static string pluginsPath;
    // The host session's pseudo plug-in, whose RemotePlugin steps the fibers started in this AppDomain
    private static ScriptPlugin scriptPlugin;
    // Hosts whose unload has begun; their domain goes once their exit point has run
    private static readonly List<PluginHost> unloadingPlugins = new List<PluginHost>();

    /// <summary>The plug-ins loaded from files, in load order. Changes to it hold its lock.</summary>
    internal static List<PluginHost> Plugins { get; } = new List<PluginHost>();

    /// <summary>The game's folder: the working directory of the start.</summary>
    internal static string RootDirectory => Environment.CurrentDirectory;

    /// <summary>
    /// The folder plug-ins are loaded from, and their dependencies found in: a setting of the start, set before
    /// <see cref="Start"/>; "Plugins" in the game's folder by default. Plug-in domains get the host's.
    /// </summary>
    public static string PluginsPath
    {
        get
        {
            if (pluginsPath == null)
            {
                pluginsPath = (string)AppDomain.CurrentDomain.GetData(nameof(PluginsPath)) ?? Path.Combine(RootDirectory, "Plugins");
            }
            return pluginsPath;
        }
        set => pluginsPath = Path.GetFullPath(value);
    }

    /// <summary>The hook's version: that of its assembly. Plug-ins ask for it as the API version.</summary>
    internal static Version CurrentVersion => typeof(GameEngine).Assembly.GetName().Version;

    /// <summary>The hook's version as the console shows it.</summary>
    internal static string VersionLabel => "v" + CurrentVersion;

    /// <summary>Starts the host session's pseudo plug-in, which runs the fibers started in this AppDomain.</summary>
    private static void StartScriptPlugin()
    {
        scriptPlugin = new ScriptPlugin();
        scriptPlugin.LoadPluginFromFile(typeof(GameEngine).Assembly.Location);
    }

    /// <summary>
    /// The plug-ins' part of a frame: unloads whose exit point has run are finished, then every plug-in is ticked
    /// (or reloaded, when its file changed under hot reload), then the host session's
    /// fibers.
    /// </summary>
    private static void TickPlugins()
    {
        PluginHost[] finished;
        lock (unloadingPlugins)
        {
            finished = unloadingPlugins.Where(host => host.HasFaulted).ToArray();
            unloadingPlugins.RemoveAll(finished.Contains);
        }
        foreach (PluginHost host in finished)
        {
            try
            {
                host.UnloadDomain();
            }
            catch (Exception e)
            {
                ReportPluginException(e, "UnloadDomain()", host);
            }
        }

        PluginHost[] hosts;
        lock (Plugins)
        {
            hosts = Plugins.ToArray();
        }
        foreach (PluginHost host in hosts)
        {
            try
            {
                if (!host.IsUnloading && host.IsReloadPending)
                {
                    host.Reload();
                }
                else
                {
                    host.Tick();
                }
            }
            catch (Exception e)
            {
                LogPluginException(host, e);
                ReportPluginException(e, "Tick()", host);
            }
        }

        scriptPlugin.Tick();
    }

    /// <summary>
    /// Loads the plug-in in the file into an AppDomain of its own and starts it. A plug-in that fails to load
    /// leaves no domain behind.
    /// </summary>
    internal static PluginHost LoadPlugin(string path)
    {
        PluginHost host = new PluginHost();
        host.Disposed += OnPluginDisposed;
        try
        {
            host.LoadPluginFromFile(path);
        }
        catch (Exception)
        {
            if (host.Plugin != null)
            {
                try
                {
                    host.UnloadDomain();
                }
                catch (Exception)
                {
                }
            }
            throw;
        }
        host.NotifyHostStart();
        return host;
    }

    /// <summary>
    /// Loads every plug-in in the plug-ins folder, after the loaded ones are gone: terminated, or unloaded (the
    /// caller, a fiber, then yields until they are).
    /// </summary>
    internal static void LoadAndInitializeAllPlugins(bool terminate)
    {
        if (terminate)
        {
            TerminateAllPlugins(true);
        }
        else
        {
            foreach (PluginHost host in ManagePlugins(true))
            {
                while (!host.IsUnloaded)
                {
                    GameFiber.Yield();
                }
            }
        }

        Directory.CreateDirectory(PluginsPath);
        foreach (string path in Directory.GetFiles(PluginsPath, "*.dll", SearchOption.TopDirectoryOnly))
        {
            try
            {
                LoadPlugin(path);
            }
            catch (Exception e)
            {
                Logger.Warn("Could not load " + path + ": " + e.Message);
            }
        }
    }

    /// <summary>The plug-ins that are neither unloading nor unloaded; with unload, each is asked to unload.</summary>
    internal static PluginHost[] ManagePlugins(bool unload)
    {
        PluginHost[] hosts;
        lock (Plugins)
        {
            hosts = Plugins.Where(host => !host.IsUnloading && !host.IsUnloaded).ToArray();
        }
        if (unload)
        {
            foreach (PluginHost host in hosts)
            {
                host.Unload();
            }
        }
        return hosts;
    }

    /// <summary>
    /// Terminates every plug-in at once: its exit point is called with true and its domain unloaded. With
    /// includeUnloading, those whose unload is under way go at once as well.
    /// </summary>
    internal static void TerminateAllPlugins(bool includeUnloading)
    {
        PluginHost[] hosts;
        lock (Plugins)
        {
            hosts = Plugins.Where(host => !host.IsUnloaded && (includeUnloading || !host.IsUnloading)).ToArray();
        }
        foreach (PluginHost host in hosts)
        {
            try
            {
                host.UnloadDomain();
            }
            catch (Exception e)
            {
                ReportPluginException(e, "UnloadDomain()", host);
            }
        }
    }

    /// <summary>Asks the hook's displays to start afresh, after the plug-ins changed.</summary>
    internal static void RefreshPlugins()
    {
        RefreshRequested?.Invoke(null, EventArgs.Empty);
    }

    /// <summary>Readies a new plug-in domain: it gets the host's plug-ins folder, game program and time server.</summary>
    internal static void PrepareDomain(AppDomain domain)
    {
        domain.SetData(nameof(PluginsPath), PluginsPath);
        domain.SetData(nameof(GameExecutable), GameExecutable);
        domain.SetData(nameof(TimeServer), TimeServer);
    }

    /// <summary>A loaded plug-in starts: it joins the plug-ins the hook ticks and renders.</summary>
    internal static void AddPlugin(PluginHost host, bool isInternal, bool hotReloadEnabled)
    {
        lock (Plugins)
        {
            Plugins.Add(host);
        }
        Logger.Log("Started " + (isInternal ? "internal " : "") + "plugin " + host.PluginName + (hotReloadEnabled ? " (hot reload)" : "") + ".");
    }

    /// <summary>A plug-in begins to unload: its domain is unloaded in the tick after its exit point has run.</summary>
    internal static void OnPluginUnloading(PluginHost host)
    {
        lock (unloadingPlugins)
        {
            unloadingPlugins.Add(host);
        }
    }

    private static void OnPluginDisposed(object sender, EventArgs e)
    {
        PluginHost host = (PluginHost)sender;
        lock (Plugins)
        {
            Plugins.Remove(host);
        }
        lock (unloadingPlugins)
        {
            unloadingPlugins.Remove(host);
        }
    }

    /// <summary>Logs an exception a plug-in threw, with its stack.</summary>
    internal static void LogPluginException(PluginHost host, Exception exception)
    {
        Logger.Write(ResourceFlags.Flag1, LoggingVerbosity.Trivial, "Exception in plugin " + host?.PluginName + ": " + exception, true, ConsoleColor.Red);
    }

    /// <summary>
    /// Tells the user that a plug-in (its PluginHost or RemotePlugin) threw in the named place, in a message card
    /// that is logged as well. It works in a plug-in's domain too: the card is shown by the host.
    /// </summary>
    internal static void ReportPluginException(Exception exception, string place, object plugin)
    {
        // A RemotePlugin proxy is cast to its own type only: Mono fails casting a proxy to an unrelated class.
        RemotePlugin remote = plugin as RemotePlugin;
        PluginHost host = remote != null ? remote.Plugin : plugin as PluginHost;
        string message = "~b~~h~" + (host?.PluginName ?? "A plugin") + "~h~~s~~n~" + exception.GetType().Name + " in " + place + ": " + exception.Message;
        if (host != null)
        {
            host.LogMessage(message, "Plugin Exception", true);
        }
        else
        {
            DisplayMessage(message, "Plugin Exception", true);
        }
    }

    /// <summary>
    /// Ends the game: every plug-in is terminated, the console closed and the log written out.
    /// </summary>
    internal static void Shutdown()
    {
        ShutDownComponents();
        Environment.Exit(0);
    }

    /// <summary>
    /// A plug-in's domain crashed and the process ends: the hook shuts down with it, its log written out.
    /// </summary>
    internal static void OnPluginDomainCrashed()
    {
        HasCrashed = true;
        IsShuttingDown = true;
        Environment.Exit(1);
    }

    /// <summary>The state object the host hands to plug-in sessions.</summary>
    internal static WorldState WorldState { get; } = new WorldState();
}
