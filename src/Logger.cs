using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using Rage;

/// <summary>
/// The hook's log. In the hook's own AppDomain each line goes to the log file beside the start (the working
/// directory) and, when asked, to standard output. In a plugin's AppDomain the line is handed to the plugin's host,
/// which writes it into the same file. Lines above <see cref="Verbosity"/> or outside <see cref="Categories"/> are
/// dropped.
/// </summary>
internal static class Logger
{
    internal const string FileName = "Hook.log";

    private static readonly object syncRoot = new object();
    private static StreamWriter file;
    // Once the process exits or the hook's AppDomain unloads, the file is written out and closed: lines logged after
    // that, by finalizers, are dropped
    private static bool fileClosed;
    private static LoggingVerbosity verbosity = LoggingVerbosity.Trivial;
    private static ResourceFlags categories = (ResourceFlags)ulong.MaxValue;
    // A plugin's AppDomain takes the host's settings the first time it needs them, unless it was given its own
    private static bool settingsKnown;

    /// <summary>
    /// The most detailed level that is logged.
    /// </summary>
    internal static LoggingVerbosity Verbosity
    {
        get
        {
            FetchSettings();
            return verbosity;
        }
        set
        {
            FetchSettings();
            verbosity = value;
        }
    }

    /// <summary>
    /// The categories that are logged.
    /// </summary>
    internal static ResourceFlags Categories
    {
        get
        {
            FetchSettings();
            return categories;
        }
        set
        {
            FetchSettings();
            categories = value;
        }
    }

    internal static void Log(string message)
    {
        Write(ResourceFlags.Flag1, LoggingVerbosity.Trivial, message, true, null);
    }

    internal static void Log(ResourceFlags flags, string message)
    {
        Write(flags, LoggingVerbosity.Trivial, message, true, null);
    }

    internal static void Warn(string message)
    {
        Write(ResourceFlags.Flag1, LoggingVerbosity.Trivial, message, true, ConsoleColor.Yellow);
    }

    [Conditional("DEBUG")]
    internal static void WriteDebug(ResourceFlags flags, string message)
    {
        Write(flags, LoggingVerbosity.Trivial, message, true, null);
    }

    /// <summary>
    /// Logs a line.
    /// </summary>
    /// <param name="flags">The categories of the line.</param>
    /// <param name="level">The level of detail of the line.</param>
    /// <param name="message">The line.</param>
    /// <param name="writeLine">Whether the line is written to standard output as well.</param>
    /// <param name="color">The colour of the line on standard output, or null for the default.</param>
    internal static void Write(ResourceFlags flags, LoggingVerbosity level, string message, bool writeLine = true, ConsoleColor? color = null)
    {
        if (level > Verbosity || (flags & Categories) == 0)
            return;

        if (!GameEngine.IsHostSession)
        {
            RemotePlugin.Instance.Plugin.WriteLog(flags, level, message, writeLine, color);
            return;
        }

        string line = "[" + DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + "] " + message;
        lock (syncRoot)
        {
            if (file == null && !fileClosed)
            {
                file = new StreamWriter(new FileStream(Path.Combine(Environment.CurrentDirectory, FileName), FileMode.Create, FileAccess.Write, FileShare.ReadWrite), new UTF8Encoding(false));
                AppDomain.CurrentDomain.ProcessExit += CloseFile;
                AppDomain.CurrentDomain.DomainUnload += CloseFile;
            }

            file?.WriteLine(line);
            // While the scheduler runs, it writes the file out on its own
            if (!Scheduler.IsRunning)
                file?.Flush();

            if (writeLine && !fileClosed)
            {
                if (color.HasValue)
                    Console.ForegroundColor = color.Value;
                Console.WriteLine(line);
                if (color.HasValue)
                    Console.ResetColor();
            }
        }
    }

    /// <summary>
    /// Writes out what the log file holds.
    /// </summary>
    internal static void Flush()
    {
        lock (syncRoot)
        {
            file?.Flush();
        }
    }

    private static void CloseFile(object sender, EventArgs e)
    {
        lock (syncRoot)
        {
            fileClosed = true;
            file?.Dispose();
            file = null;
        }
    }

    private static void FetchSettings()
    {
        if (settingsKnown || GameEngine.IsHostSession)
            return;

        settingsKnown = true;
        RemotePlugin.Instance.Plugin.GetLoggingSettings(out verbosity, out categories);
    }
}
