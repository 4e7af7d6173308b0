using System.Threading;

/// <summary>
/// Writes the hook's log out to its file once a second while it runs. Until it is started, the log writes out every
/// line at once.
/// </summary>
internal static class Scheduler
{
    private static readonly object syncRoot = new object();
    private static Timer timer;

    internal static bool IsRunning
    {
        get { return timer != null; }
    }

    /// <summary>
    /// Starts the scheduler.
    /// </summary>
    internal static void Start()
    {
        lock (syncRoot)
        {
            if (timer == null)
                timer = new Timer(state => Logger.Flush(), null, 1000, 1000);
        }
    }

    /// <summary>
    /// Writes the log out now.
    /// </summary>
    internal static void Flush()
    {
        Logger.Flush();
    }

    /// <summary>
    /// Stops the scheduler and writes out what the log still holds.
    /// </summary>
    internal static void Stop()
    {
        lock (syncRoot)
        {
            timer?.Dispose();
            timer = null;
        }
        Logger.Flush();
    }
}
