using System.Threading;

internal static class ThreadExtensions
{
    /// <summary>
    /// Starts the thread as a background thread, so it cannot keep the game's process alive, with the parameter when
    /// one is given.
    /// </summary>
    internal static void StartSafe(this Thread thread, object parameter)
    {
        thread.IsBackground = true;
        if (parameter == null)
            thread.Start();
        else
            thread.Start(parameter);
    }
}
