/*
 * Adds a Ready event on top of GameHandleBase: Ready subscribers count toward HasHandlers, so they
 * can start the update fiber without any Tick subscriber, and the sealed OnUpdate raises Ready on
 * fiber iterations while IsReady is true.
 */
using System;

internal abstract class HandleableBase : GameHandleBase
{
    private EventHandler ready;

    public abstract bool IsReady { get; }

    public event EventHandler Ready
    {
        add
        {
            HandleValidator.Validate(this);
            ready += value;
            RefreshFiber();
        }
        remove
        {
            HandleValidator.Validate(this);
            ready -= value;
            RefreshFiber();
        }
    }

    public sealed override bool NeedsUpdate
    {
        get
        {
            return IsUpdating || IsReady;
        }
    }

    internal override bool HasHandlers
    {
        get
        {
            return base.HasHandlers || ready != null;
        }
    }

    protected sealed override void OnUpdate()
    {
        base.OnUpdate();
        // Ready fires on every iteration while IsReady stays true, not just once.
        if (ready != null && IsReady)
        {
            ready(this, EventArgs.Empty);
        }
    }

    protected HandleableBase()
    {
    }
}
