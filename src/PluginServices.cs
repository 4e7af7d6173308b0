using System;
using Rage;

/// <summary>
/// The hook's services to a plugin's side, called in whichever AppDomain the plugin runs; they reach its host
/// through <see cref="RemotePlugin.Instance"/> where they need it.
/// </summary>
internal static class PluginServices
{
    /// <summary>
    /// Sets whether this AppDomain's plugin is still loading, on its host: <see cref="PluginHost.IsLoaded"/> holds
    /// that state, as the plugin list and the plugin file completer read it.
    /// </summary>
    internal static void SetPluginLoading(bool loading)
    {
        RemotePlugin.Instance.Plugin.IsLoaded = loading;
    }

    /// <summary>Logs an exception the plugin threw in the hook's log, through its host.</summary>
    internal static void LogException(PluginHost plugin, Exception exception)
    {
        plugin.LogPluginException(plugin, exception);
    }

    /// <summary>Has the keyboard and mouse block states read afresh, so each tick's fibers see that tick's.</summary>
    internal static void ResetInputConsumedFlag()
    {
        ControlState.ResetBlockStates();
    }
}
