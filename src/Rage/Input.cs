using System;
using System.Drawing;
using System.Windows.Forms;
using Key = System.Windows.Forms.Keys;

namespace Rage;

public static class Input
{
    private static InputManager _inputLibrary;
    private static bool _alwaysReceiveInput;

    private static KeyboardState _emptyKeyboardState;
    private static MouseState _emptyMouseState;

    static Input()
    {
        // Outside a host session, input comes through the remote plugin; in a host session it
        // comes from the engine directly.
        if (!GameEngine.IsHostSession)
        {
            _inputLibrary = RemotePlugin.Instance.Plugin.GetInput();
        }
        else
        {
            _inputLibrary = GameEngine.Input;
        }
        // These zeroed 256-byte states are returned when input is ignored, so callers never
        // receive null.
        _emptyMouseState = new MouseState(new byte[256], 0, Vector2.Zero, Vector2.Zero);
        _emptyKeyboardState = new KeyboardState(new byte[256]);
    }

    /// <summary>
    /// Sets whether this class always receives user input, instead of respecting the game's pause menus, chat, etc.
    /// </summary>
    public static bool AlwaysReceiveInput
    {
        // This setting is read by IsInputIgnoredThisTick and the mouse state getters. It does not
        // affect the GetControlAction* methods.
        get { return _alwaysReceiveInput; }
        set { _alwaysReceiveInput = value; }
    }

    /// <summary>
    /// Gets whether the user is currently using a controller or mouse and keyboard.
    /// </summary>
    public static bool IsUsingController
    {
        get { return NativeFunctions.CheckInt(0); }
    }

    /* Mouse Related */

    /// <summary>
    /// Gets or sets the mouse's position on the whole screen.
    /// </summary>
    [Obsolete("This property is temporary until other means to interact with the mouse is implemented.")]
    public static Vector2 MouseAbsolutePosition
    {
        get
        {
            Point p = Cursor.Position;
            return new Vector2(p.X, p.Y);
        }
        set
        {
            Cursor.Position = new Point((int)value.X, (int)value.Y);
        }
    }

    /// <summary>
    /// Gets or sets the mouse's position relative to the main game window.
    /// </summary>
    [Obsolete("This property is temporary until other means to interact with the mouse is implemented.")]
    public static Vector2 MouseRelativePosition
    {
        get
        {
            // Converts screen coordinates to window-client coordinates. For example, a cursor at
            // (500,300) with the client area at (100,50) gives (400,250).
            return MouseAbsolutePosition - Game.WindowClientAreaPosition;
        }
        set
        {
            MouseAbsolutePosition = value + Game.WindowClientAreaPosition;
        }
    }



    /* Keyboard Related */

    /// <summary>
    /// Gets the keyboard state for this tick.
    /// 
    /// This is not nullable, in-case any plugins are relying on access
    /// to the keyboard state. Instead, it's likely to be empty if you can't
    /// retrieve any valid inputs.
    /// 
    /// Call <see cref="IsInputIgnoredThisTick" /> to check whether retrieving
    /// the state succeeded this tick.
    /// </summary>
    public static KeyboardState KeyboardState
    {
        get
        {
            // Returns the shared empty state instead of null, as described above.
            if (IsInputIgnoredThisTick)
            {
                return _emptyKeyboardState;
            }

            return _inputLibrary.CurrentKeyboardState;
        }
    }

    /// <summary>
    /// Gets whether either of the control keys are down.
    /// 
    /// Always false if <see cref="IsInputIgnoredThisTick" /> is true.
    /// </summary>
    public static bool IsControlModifierDown
    {
        get
        {
            if (IsInputIgnoredThisTick)
            {
                return false;
            }

            // Both the left and right keys are checked, so either side counts.
            return _inputLibrary.IsKeyDown(Key.LControlKey) || _inputLibrary.IsKeyDown(Key.RControlKey);
        }
    }

    /// <summary>
    /// Gets whether the user is not interacting with the game in any
    /// way right now.
    /// 
    /// If this is true, it will prevent access to
    /// keyboard/mouse/important related methods.
    /// </summary>
    public static bool IsInputIgnoredThisTick
    {
        get
        {
            // The console check comes before AlwaysReceiveInput, so an open console blocks input
            // even when AlwaysReceiveInput is set.
            if (Game.Console.IsOpen)
            {
                return true;
            }

            // When AlwaysReceiveInput is set, open menus no longer block input. The console still
            // does.
            if (AlwaysReceiveInput)
            {
                return false;
            }

            if (ControlState.KeyboardBlocked)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Gets whether either of the control keys were just pressed;
    /// that is, were it not pressed last tick, but was pressed this
    /// tick.
    /// 
    /// Always false if <see cref="IsInputIgnoredThisTick" /> is true.
    /// </summary>
    public static bool WasControlModifierJustPressed
    {
        get
        {
            if (IsInputIgnoredThisTick)
            {
                return false;
            }

            return _inputLibrary.IsKeyJustPressed(Key.LControlKey) || _inputLibrary.IsKeyJustPressed(Key.RControlKey);
        }
    }

    /// <summary>
    /// Gets whether either of the control keys were just released;
    /// that is, were it pressed last tick, but was not pressed this
    /// tick.
    /// 
    /// Always false if <see cref="IsInputIgnoredThisTick" /> is true.
    /// </summary>
    public static bool WasControlModifierJustReleased
    {
        get
        {
            if (IsInputIgnoredThisTick)
            {
                return false;
            }

            return _inputLibrary.IsKeyJustReleased(Key.LControlKey) || _inputLibrary.IsKeyJustReleased(Key.RControlKey);
        }
    }

    /// <summary>
    /// Gets whether either of the shift keys are down.
    /// 
    /// Always false if <see cref="IsInputIgnoredThisTick" /> is true.
    /// </summary>
    public static bool IsShiftModifierDown
    {
        get
        {
            if (IsInputIgnoredThisTick)
            {
                return false;
            }

            return _inputLibrary.IsKeyDown(Key.LShiftKey) || _inputLibrary.IsKeyDown(Key.RShiftKey);
        }
    }

    /// <summary>
    /// Gets whether either of the shift keys were just pressed;
    /// that is, were it not pressed last tick, but was pressed this
    /// tick.
    /// 
    /// Always false if <see cref="IsInputIgnoredThisTick" /> is true.
    /// </summary>
    public static bool WasShiftModifierJustPressed
    {
        get
        {
            if (IsInputIgnoredThisTick)
            {
                return false;
            }

            return _inputLibrary.IsKeyJustPressed(Key.LShiftKey) || _inputLibrary.IsKeyJustPressed(Key.RShiftKey);
        }
    }

    /// <summary>
    /// Gets whether either of the shift keys were just released;
    /// that is, were it pressed last tick, but was not pressed this
    /// tick.
    /// 
    /// Always false if <see cref="IsInputIgnoredThisTick" /> is true.
    /// </summary>
    public static bool WasShiftModifierJustReleased
    {
        get
        {
            if (IsInputIgnoredThisTick)
            {
                return false;
            }

            return _inputLibrary.IsKeyJustReleased(Key.LShiftKey) || _inputLibrary.IsKeyJustReleased(Key.RShiftKey);
        }
    }

    /// <summary>
    /// Gets whether either of the alt keys are down.
    /// 
    /// Always false if <see cref="IsInputIgnoredThisTick" /> is true.
    /// </summary>
    public static bool IsAltModifierDown
    {
        get
        {
            if (IsInputIgnoredThisTick)
            {
                return false;
            }

            return _inputLibrary.IsKeyDown(Key.LMenu) || _inputLibrary.IsKeyDown(Key.RMenu);
        }
    }

    /// <summary>
    /// Gets whether either of the alt keys were just pressed;
    /// that is, were it not pressed last tick, but was pressed this
    /// tick.
    /// 
    /// Always false if <see cref="IsInputIgnoredThisTick" /> is true.
    /// </summary>
    public static bool WasAltModifierJustPressed
    {
        get
        {
            if (IsInputIgnoredThisTick)
            {
                return false;
            }

            return _inputLibrary.IsKeyJustPressed(Key.LMenu) || _inputLibrary.IsKeyJustPressed(Key.RMenu);
        }
    }

    /// <summary>
    /// Gets whether either of the alt keys were just released;
    /// that is, were it pressed last tick, but was not pressed this
    /// tick.
    /// 
    /// Always false if <see cref="IsInputIgnoredThisTick" /> is true.
    /// </summary>
    public static bool WasAltModifierJustReleased
    {
        get
        {
            if (IsInputIgnoredThisTick)
            {
                return false;
            }

            return _inputLibrary.IsKeyJustReleased(Key.LMenu) || _inputLibrary.IsKeyJustReleased(Key.RMenu);
        }
    }

    /// <summary>
    /// Returns the keyboard state for last tick,
    /// or an empty keyboard state if input is not allowed
    /// this tick.
    /// </summary>
    public static KeyboardState LastKeyboardState
    {
        get
        {
            if (IsInputIgnoredThisTick)
            {
                return _emptyKeyboardState;
            }

            // This still reflects the previous tick, but it is blanked whenever the current tick
            // ignores input. A just-pressed comparison across the two states therefore sees no
            // change.
            return _inputLibrary.PreviousKeyboardState;
        }
    }

    /// <summary>
    /// Returns the mouse state for this tick, or
    /// an empty mouse state if input is not allowed
    /// this tick.
    /// </summary>
    public static MouseState MouseState
    {
        get
        {
            // Only the button bytes are zeroed; position data stays as read. Menus that are merely
            // visible also blank buttons here, unless AlwaysReceiveInput is set.
            MouseState state = _inputLibrary.CurrentMouseState;
            if (IsInputIgnoredThisTick || (!AlwaysReceiveInput && ControlState.MouseBlocked))
            {
                // The buttons of a copy are cleared, so the input manager's own state keeps them.
                state = new MouseState((byte[])state.KeyStates.Clone(), state.MouseWheelDelta, state.AbsolutePosition, state.RelativePosition);
                for (int i = 0; i < state.KeyStates.Length; ++i)
                {
                    state.KeyStates[i] = 0;
                }
            }
            return state;
        }
    }

    /// <summary>
    /// Returns the mouse state for last tick, or
    /// an empty mouse state if input is not allowed
    /// this tick.
    /// </summary>
    public static MouseState LastMouseState
    {
        get
        {
            // This applies the same blanking rule as MouseState, judged by this tick's ignore
            // state rather than last tick's.
            MouseState state = _inputLibrary.PreviousMouseState;
            if (IsInputIgnoredThisTick || (!AlwaysReceiveInput && ControlState.MouseBlocked))
            {
                state = new MouseState((byte[])state.KeyStates.Clone(), state.MouseWheelDelta, state.AbsolutePosition, state.RelativePosition);
                for (int i = 0; i < state.KeyStates.Length; ++i)
                {
                    state.KeyStates[i] = 0;
                }
            }
            return state;
        }
    }



    /* Controller Related */

    /// <summary>
    /// Disables the specified control for one frame. The control is not readable
    /// due to this.
    /// </summary>
    /// <param name="control">The control to disable this frame.</param>
    public static void SetControlActionDisabledThisFrame(GameControl control)
    {
        SetControlActionDisabledThisFrame(control, true);
    }

    /// <summary>
    /// Disables the specified control for one frame, or enables the control this frame.
    /// </summary>
    /// <param name="control">The control to disable this frame.</param>
    /// <param name="disabled">Whether the control is disabled this frame.</param>
    public static void SetControlActionDisabledThisFrame(GameControl control, bool disabled)
    {
        // Disabling and re-enabling use different native calls. Both target control group 0.
        if (disabled)
        {
            NativeFunctions.SetHandleFlag(0L, ControlToHash(control), false);
        }
        else
        {
            NativeFunctions.SetIndexedFlag(0, ControlToHash(control), true);
        }
    }

    /// <summary>
    /// Disables every control this frame. No control is readable due to this.
    /// </summary>
    public static void SetAllControlActionsDisabledThisFrame()
    {
        SetAllControlActionsDisabledThisFrame(true);
    }

    /// <summary>
    /// Disables every control this frame, or enables every control if <paramref name="disabled" /> is false.
    /// </summary>
    /// <param name="disabled">Whether the control is disabled this frame.</param>
    public static void SetAllControlActionsDisabledThisFrame(bool disabled)
    {
        // Like the single-control overload, this acts on group 0 and lasts only for the current
        // frame.
        if (disabled)
        {
            NativeFunctions.ReleaseIndex(0);
        }
        else
        {
            NativeFunctions.ReleaseSlot(0);
        }
    }

    /// <summary>
    /// Returns the first key that is down out of the input keys.
    /// </summary>
    public static Nullable<Key> GetKeyDown(params Key[] keys)
    {
        return _inputLibrary.FirstPressedKey(keys);
    }

    /// <summary>
    /// Returns the first key that was just pressed out of the input keys.
    /// </summary>
    public static Nullable<Key> GetKeyJustPressed(params Key[] keys)
    {
        return _inputLibrary.FirstJustPressedKey(keys);
    }



    /// <inheritdoc cref="InputManager.IsKeyDown" />
    public static bool IsKeyDown(Key key)
    {
        if (IsInputIgnoredThisTick)
        {
            return false;
        }

        return _inputLibrary.IsKeyDown(key);
    }
    /// <inheritdoc cref="InputManager.IsKeyUp" />
    public static bool IsKeyUp(Key key)
    {
        // When input is ignored this returns false rather than true, so IsKeyDown and IsKeyUp can
        // both be false in the same tick.
        if (IsInputIgnoredThisTick)
        {
            return false;
        }

        return _inputLibrary.IsKeyUp(key);
    }
    /// <inheritdoc cref="InputManager.IsKeyJustPressed" />
    public static bool WasKeyJustPressed(Key key)
    {
        if (IsInputIgnoredThisTick)
        {
            return false;
        }

        return _inputLibrary.IsKeyJustPressed(key);
    }
    /// <inheritdoc cref="InputManager.IsKeyJustReleased" />
    public static bool WasKeyJustReleased(Key key)
    {
        if (IsInputIgnoredThisTick)
        {
            return false;
        }

        return _inputLibrary.IsKeyJustReleased(key);
    }

    /* Input Related */

    /// <summary>
    /// Returns the value of the specified control of the player represented as a value between -1 and 1.
    /// If the control is an on or off button instead of an analog stick it will return 1.0f when pressed or 0.0f when not pressed.
    /// </summary>
    /// <param name="control">The control.</param>
    public static float GetControlActionNormal(GameControl control, bool evenIfDisabled = false)
    {
        // Only the open console forces 0 here. Menus and AlwaysReceiveInput do not affect control
        // actions.
        if (Game.Console.IsOpen)
        {
            return 0.0f;
        }

        // With evenIfDisabled set, a different native call reads the value, so a control disabled
        // this frame still reports its value.
        if (evenIfDisabled)
        {
            return NativeFunctions.GetFloatFromIntLong(0, ControlToHash(control));
        }
        else
        {
            return NativeFunctions.QueryFloatFromIntLong(0, ControlToHash(control));
        }
    }

    /// <summary>
    /// Returns <c>true</c> if the control is being held.
    /// 
    /// Does not return true if the control is disabled for the current frame. Use <paramref name="evenIfDisabled" /> parameter to fix this.
    /// 
    /// Returns false if the game console is open.
    /// </summary>
    /// <param name="control">The control to check.</param>
    /// <param name="evenIfDisabled">Whether to check the control's state if it has been disabled via <see cref="SetControlActionDisabledThisFrame(GameControl)" />.</param>
    public static bool IsControlActionDown(GameControl control, bool evenIfDisabled = false)
    {
        // The console check applies whether or not evenIfDisabled is set.
        if (Game.Console.IsOpen)
        {
            return false;
        }

        if (evenIfDisabled)
        {
            return NativeFunctions.IsHandleInRange(0L, ControlToHash(control));
        }
        else
        {
            return NativeFunctions.AreHandlesEqual(0L, ControlToHash(control));
        }
    }

    /// <summary>
    /// Returns <c>true</c> if the control was just pressed; <c>false</c> if not pressed this frame or has been held down for some time.
    /// 
    /// Does not return true if the control is disabled for the current frame. Use <paramref name="evenIfDisabled" /> parameter to fix this.
    /// 
    /// Returns false if the game console is open.
    /// </summary>
    /// <param name="control">The control to check.</param>
    /// <param name="evenIfDisabled">Whether to check the control's state if it has been disabled via <see cref="SetControlActionDisabledThisFrame(GameControl)" />.</param>
    public static bool WasControlActionJustPressed(GameControl control, bool evenIfDisabled = false)
    {
        if (Game.Console.IsOpen)
        {
            return false;
        }

        if (evenIfDisabled)
        {
            return NativeFunctions.HasHandleAccess(0L, ControlToHash(control));
        }
        else
        {
            return NativeFunctions.IsHandleValid(0L, ControlToHash(control));
        }
    }

    /// <summary>
    /// Returns <c>true</c> if the control was just released; <c>false</c> if not released this frame or is being held down.
    /// 
    /// Does not return true if the control is disabled for the current frame. Use <paramref name="evenIfDisabled" /> parameter to fix this.
    /// 
    /// Returns false if the game console is open.
    /// </summary>
    /// <param name="control">The control to check.</param>
    /// <param name="evenIfDisabled">Whether to check the control's state if it has been disabled via <see cref="SetControlActionDisabledThisFrame(GameControl)" />.</param>
    public static bool WasControlActionJustReleased(GameControl control, bool evenIfDisabled = false)
    {
        if (Game.Console.IsOpen)
        {
            return false;
        }

        if (evenIfDisabled)
        {
            return NativeFunctions.IsHandleLinked(0L, ControlToHash(control));
        }
        else
        {
            return NativeFunctions.IsHandleOwnedBy(0L, ControlToHash(control));
        }
    }

    /// <summary>
    /// Every control action call goes through this one hash lookup, so GameControl values must be
    /// known to GameControlExtensions.
    /// </summary>
    private static uint ControlToHash(GameControl control)
    {
        return GameControlExtensions.GetControlHash(control);
    }
}
