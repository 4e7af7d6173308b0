/// <summary>
/// Concrete HandleableBase exposing read-only progress, completion, update and readiness values.
/// </summary>
internal sealed class ProgressHandleable : HandleableBase
{
    public float Progress { get; }

    public bool IsCompleted { get; }

    public override bool IsUpdating { get; }

    public override bool IsReady { get; }
}
