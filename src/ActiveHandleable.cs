/// <summary>
/// Concrete GameHandleBase exposing read-only CanUpdate and IsUpdating values.
/// </summary>
internal sealed class ActiveHandleable : GameHandleBase
{
    public override bool CanUpdate { get; }

    public override bool IsUpdating { get; }
}
