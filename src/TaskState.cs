/// <summary>
/// Lists seven int-valued task states numbered from Idle at 0 to Cancelled at 6.
/// </summary>
internal enum TaskState
    : int
{
    Idle = 0,
    Queued = 1,
    Running = 2,
    Paused = 3,
    Succeeded = 4,
    Failed = 5,
    Cancelled = 6,
}
