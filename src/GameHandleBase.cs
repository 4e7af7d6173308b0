/*
 * Wraps a uint handle created by a game native and forwards its enabled state, text, priority and
 * attached entity to natives after validation. Initialize creates the handle, registers the
 * controls and sets the text; it must run before Activate, which reads that handle. Changing Tick
 * subscribers or AutoDelete calls RefreshFiber, which keeps one GameFiber running FiberLoop while
 * HasHandlers holds and aborts it otherwise. Each loop iteration raises Tick when IsUpdating, then
 * calls the OnUpdate hook and yields.
 */
using System;
using Rage;

internal abstract class GameHandleBase : IEquatable<IHandleable>, IDeletable, IValidatable, IHandleable
{
    /// <summary>
    /// Zero after Delete; Equals compares this raw value, so two deleted instances compare equal.
    /// </summary>
    private uint handle;
    private string text;
    private GameControl[] controls;
    private bool autoDelete;
    private GameFiber fiber;
    /// <summary>
    /// Null when no one is subscribed; HasHandlers and FiberLoop read this to decide whether to run
    /// and raise.
    /// </summary>
    private EventHandler tick;

    public abstract bool IsUpdating { get; }

    public event EventHandler Tick
    {
        add
        {
            // Every accessor calls HandleValidator.Validate on this before touching the handle or
            // the handler list.
            HandleValidator.Validate(this);
            tick += value;
            // Re-evaluated after each change so the fiber starts on the first subscriber and is
            // aborted after the last is removed.
            RefreshFiber();
        }
        remove
        {
            HandleValidator.Validate(this);
            tick -= value;
            RefreshFiber();
        }
    }

    public PoolHandle Handle
    {
        get
        {
            return (PoolHandle)handle;
        }
    }

    public bool IsValid
    {
        get
        {
            // Unlike the other accessors this skips Validate, so it can be read without that check
            // throwing.
            return Game.CallNative<bool>(3779762517737572777UL, handle);
        }
    }

    public bool AutoDelete
    {
        get
        {
            HandleValidator.Validate(this);
            return autoDelete;
        }
        set
        {
            HandleValidator.Validate(this);
            autoDelete = value;
            RefreshFiber();
        }
    }

    public virtual bool CanUpdate
    {
        get
        {
            return IsUpdating;
        }
    }

    public virtual bool NeedsUpdate
    {
        get
        {
            return IsUpdating;
        }
    }

    public bool IsEnabled
    {
        get
        {
            HandleValidator.Validate(this);
            return Game.CallNative<bool>(937010267572371240UL, handle);
        }
        set
        {
            HandleValidator.Validate(this);
            Game.CallNative(9948368908310482209UL, handle, value);
        }
    }

    public Entity AttachedEntity
    {
        set
        {
            HandleValidator.Validate(this);
            HandleValidator.Validate(value);
            // The entity is validated, converted to a value by one native, and that value is
            // passed with 0 alongside this handle.
            uint entityGroup = Game.CallNative<uint>(13228927032456772840UL, value);
            Game.CallNative(3391724688535625380UL, handle, entityGroup, 0);
        }
    }

    public int Priority
    {
        set
        {
            HandleValidator.Validate(this);
            Game.CallNative(14566036650473906825UL, handle, value);
        }
    }

    public string Text
    {
        get
        {
            HandleValidator.Validate(this);
            return text;
        }
        set
        {
            // Checked before Validate, so null throws ArgumentNullException whatever the handle
            // state.
            if (value == null)
            {
                throw new ArgumentNullException("<unreadable>");
            }
            HandleValidator.Validate(this);
            // Cached so the getter returns it without a native call.
            text = value;
            IntPtr textString = Game.CallNative<IntPtr>(18055593637008912569UL, 10, "<unreadable>", value);
            Game.CallNative(6759949783219178967UL, handle, textString);
        }
    }

    internal virtual bool HasHandlers
    {
        get
        {
            // Requires both a subscriber and that EntityExtensions.Exists still reports this
            // object; once either fails, RefreshFiber aborts the fiber.
            return tick != null && EntityExtensions.Exists(this);
        }
    }

    public void Delete()
    {
        HandleValidator.Validate(this);
        Game.CallNative(66965263061602137UL, handle);
        handle = 0u;
    }

    public bool Equals(IHandleable other)
    {
        if (other == null)
        {
            return false;
        }
        return handle == (uint)other.Handle;
    }

    protected void Initialize(string text, GameControl[] controls)
    {
        if (text == null)
        {
            throw new ArgumentNullException("<unreadable>");
        }
        if (controls == null)
        {
            throw new ArgumentNullException("<unreadable>");
        }
        // An empty array is rejected, so at least one control is registered.
        if (controls.Length < 1)
        {
            throw new ArgumentException("<unreadable>", "<unreadable>");
        }
        uint newHandle = Game.CallNative<uint>(358456065073976345UL);
        handle = newHandle;
        this.controls = controls;
        foreach (GameControl control in controls)
        {
            // Each control's hash is registered on the new handle in array order.
            Game.CallNative(13057390474340368984UL, newHandle, GameControlExtensions.GetControlHash(control));
        }
        IntPtr textString = Game.CallNative<IntPtr>(18055593637008912569UL, 10, "<unreadable>", text);
        Game.CallNative(6759949783219178967UL, newHandle, textString);
    }

    protected void Activate()
    {
        uint current = handle;
        Game.CallNative(6201024397942292543UL, current, 18, 1);
        Game.CallNative(17846118901816678585UL, current);
        Game.CallNative(8151896636996482542UL, current, true);
        IsEnabled = true;
    }

    protected void RefreshFiber()
    {
        bool hasHandlers = HasHandlers;
        bool isRunning = fiber != null && fiber.IsAlive;
        if (hasHandlers)
        {
            if (!isRunning)
            {
                // A live fiber is reused rather than started again, so at most one loop runs per
                // instance.
                fiber = GameFiber.StartNew(FiberLoop);
                return;
            }
        }
        else if (isRunning)
        {
            fiber.Abort();
            // Cleared so the next RefreshFiber with handlers starts a fresh fiber.
            fiber = null;
        }
    }

    private void FiberLoop()
    {
        while (EntityExtensions.Exists(this))
        {
            if (tick != null && IsUpdating)
            {
                tick(this, EventArgs.Empty);
                // With AutoDelete the handle is deleted right after the first raise and the loop
                // returns without calling OnUpdate or yielding.
                if (autoDelete)
                {
                    Delete();
                    return;
                }
            }
            // Runs every iteration, even when Tick was not raised.
            OnUpdate();
            GameFiber.Yield();
        }
    }

    protected virtual void OnUpdate()
    {
    }

    protected GameHandleBase()
    {
    }
}
