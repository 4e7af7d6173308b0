/*
 * Samples the keyboard and mouse once per Poll call and keeps current and previous snapshots, so
 * callers can tell held keys from keys that changed since the last poll. Poll reads each virtual
 * key through GetAsyncKeyState only while the game window or embedded canvas has focus. It then
 * moves the current arrays into the previous slots and raises KeyPressed or KeyReleased for each
 * key whose down bit flipped. Last, it builds a MouseState from the mouse-button entries, the
 * wheel delta taken from the shared InputSnapshot, and the cursor position. The query methods read
 * the raw byte arrays, so their results change only after the next Poll.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Rage;

[Serializable]
internal sealed class InputManager : HookMarshalByRefObject
{
    private KeyboardState currentKeyboardState;

    /// <summary>
    /// Same array as currentKeyboardState.KeyStates; the constructor and Poll keep each array in
    /// step with its state object, and the query methods read these arrays directly.
    /// </summary>
    private byte[] currentKeys;

    private KeyboardState previousKeyboardState;

    private byte[] previousKeys;

    private MouseState currentMouseState;

    private MouseState previousMouseState;

    /// <summary>
    /// Wheel movement consumed during the last Poll, or zero when the snapshot held none.
    /// </summary>
    private short mouseWheelDelta;

    /// <summary>
    /// Both snapshots start all-released, so the first Poll reports every key already held as just
    /// pressed.
    /// </summary>
    internal InputManager()
    {
        ConsoleInitializer.EnsureInitialized();
        previousKeyboardState = new KeyboardState();
        previousKeys = previousKeyboardState.KeyStates;
        currentKeyboardState = new KeyboardState();
        currentKeys = currentKeyboardState.KeyStates;
    }

    internal KeyboardState CurrentKeyboardState
    {
        get
        {
            return currentKeyboardState;
        }
        private set
        {
            currentKeyboardState = value;
        }
    }

    internal KeyboardState PreviousKeyboardState
    {
        get
        {
            return previousKeyboardState;
        }
        private set
        {
            previousKeyboardState = value;
        }
    }

    internal MouseState CurrentMouseState
    {
        get
        {
            return currentMouseState;
        }
        private set
        {
            currentMouseState = value;
        }
    }

    internal MouseState PreviousMouseState
    {
        get
        {
            return previousMouseState;
        }
        private set
        {
            previousMouseState = value;
        }
    }

    internal short MouseWheelDelta
    {
        get
        {
            return mouseWheelDelta;
        }
        private set
        {
            mouseWheelDelta = value;
        }
    }

    internal event Rage.KeyEventHandler KeyPressed;

    internal event Rage.KeyEventHandler KeyReleased;

    /// <summary>
    /// With a null or empty list, scans codes 0 to 255 in ascending order and returns the lowest
    /// held one; otherwise returns the first listed key that is held, in the caller's order.
    /// Returns null when none is down. Bit 128 of a state byte is the down flag, and each key value
    /// indexes the 256-byte array directly, so it must be below 256.
    /// </summary>
    internal Keys? FirstPressedKey(Keys[] keys)
    {
        if (keys == null || keys.Length < 1)
        {
            for (int i = 0;i < 256;i++)
            {
                if ((currentKeys[i] & 128) != 0)
                {
                    return new Keys?((Keys)i);
                }
            }
            return default;
        }
        Keys[] array = keys;
        for (int i = 0; i < array.Length; i++)
        {
            Keys key = array[i];
            if ((currentKeys[(int)key] & 128) != 0)
            {
                return new Keys?(key);
            }
        }
        return default;
    }

    /// <summary>
    /// Same search order as FirstPressedKey, but a key matches only when it is down now and was up
    /// at the previous Poll, so a held key is reported on a single poll.
    /// </summary>
    internal Keys? FirstJustPressedKey(Keys[] keys)
    {
        if (keys == null || keys.Length < 1)
        {
            for (int i = 0;i < 256;i++)
            {
                if ((currentKeys[i] & 128) != 0 && (previousKeys[i] & 128) == 0)
                {
                    return new Keys?((Keys)i);
                }
            }
            return default;
        }
        Keys[] array = keys;
        for (int i = 0; i < array.Length; i++)
        {
            int index = (int)array[i];
            if ((currentKeys[index] & 128) != 0 && (previousKeys[index] & 128) == 0)
            {
                return new Keys?((Keys)index);
            }
        }
        return default;
    }

    internal bool IsKeyJustPressed(Keys key)
    {
        int index = (int)key;
        return (currentKeys[index] & 128) != 0 && (previousKeys[index] & 128) == 0;
    }

    internal bool IsKeyDown(Keys key)
    {
        return (currentKeys[(int)key] & 128) != 0;
    }

    /// <summary>
    /// True only on the one poll where the key went from down to up.
    /// </summary>
    internal bool IsKeyJustReleased(Keys key)
    {
        int index = (int)key;
        return (currentKeys[index] & 128) == 0 && (previousKeys[index] & 128) != 0;
    }

    internal bool IsKeyUp(Keys key)
    {
        return (currentKeys[(int)key] & 128) == 0;
    }

    internal string GetKeyText(Keys key, KeyboardState keyboardState)
    {
        byte[] states = keyboardState.KeyStates;
        return GetKeyText(key, states);
    }

    /// <summary>
    /// Builds a state where only the chosen modifiers are down; 16, 17 and 18 are the generic
    /// Shift, Control and Alt virtual-key codes, and byte.MaxValue sets the down bit.
    /// </summary>
    internal string GetKeyText(Keys key, bool control, bool shift, bool alt)
    {
        byte[] states = new byte[256];
        if (shift)
        {
            states[16] = byte.MaxValue;
        }
        if (control)
        {
            states[17] = byte.MaxValue;
        }
        if (alt)
        {
            states[18] = byte.MaxValue;
        }
        return GetKeyText(key, states);
    }

    /// <summary>
    /// Translates the key with ToUnicode against the given 256-byte state array, so modifiers in
    /// that array change the character.
    /// </summary>
    internal string GetKeyText(Keys key, byte[] keyStates)
    {
        StringBuilder buffer = new StringBuilder(10);
        NativeWindow.ToUnicode((uint)key, 0u, keyStates, buffer, 10, 0u);
        string text = buffer.ToString();
        buffer.Clear();
        // A leading character below space, such as the '\r' that Enter produces or the '\b' from
        // Backspace, yields an empty string instead.
        if (text.Length > 0 && text[0] < ' ')
        {
            text = string.Empty;
        }
        return text;
    }

    public void Poll(float deltaTime)
    {
        // Left all zero when the game is not focused, so every key reads as released and keys held
        // when focus was lost raise KeyReleased.
        byte[] states = new byte[256];
        if (IsGameWindowFocused())
        {
            for (int i = 0; i <= 254; i++)
            {
                short keyState = NativeWindow.GetAsyncKeyState(i);
                // GetAsyncKeyState sets the high bit of its 16-bit result when the key is down;
                // shifting by 8 keeps that bit as 128 in the byte, so 0x8000 becomes 0x80.
                states[i] = (byte)(keyState >> 8);
            }
        }
        // The previous fields must take the old current values before the new array replaces them,
        // or the just-pressed checks would compare a state with itself.
        previousKeyboardState = currentKeyboardState;
        currentKeyboardState = new KeyboardState(states);
        previousKeys = currentKeys;
        currentKeys = states;
        // The edge scan is skipped when neither event has subscribers.
        if (this.KeyPressed != null || this.KeyReleased != null)
        {
            for (int i = 0; i < 256; i++)
            {
                bool isDown = (states[i] & 128) != 0;
                bool wasDown = (previousKeys[i] & 128) != 0;
                Keys key = (Keys)i;
                if (isDown)
                {
                    if (!wasDown)
                    {
                        this.KeyPressed?.Invoke(this, new Rage.KeyEventArgs(key, true));
                    }
                }
                else if (wasDown)
                {
                    this.KeyReleased?.Invoke(this, new Rage.KeyEventArgs(key, false));
                }
            }
        }
        InputSnapshot snapshot = GameEngine.GetInstance<InputSnapshot>();
        // The flag is cleared after reading so the same wheel movement is reported on one poll
        // only.
        if (snapshot.HasMouseWheelDelta)
        {
            snapshot.HasMouseWheelDelta = false;
            mouseWheelDelta = snapshot.MouseWheelDelta;
        }
        else
        {
            mouseWheelDelta = 0;
        }
        previousMouseState = currentMouseState;
        // Only the mouse-button codes 1, 2, 4, 5 and 6 (left, right, middle and the two extra
        // buttons) are copied, so the MouseState sees no keyboard keys.
        byte[] mouseButtons = new byte[256];
        mouseButtons[1] = states[1];
        mouseButtons[4] = states[4];
        mouseButtons[2] = states[2];
        mouseButtons[5] = states[5];
        mouseButtons[6] = states[6];
        System.Drawing.Point position = Cursor.Position;
        Vector2 absolutePosition = new Vector2(position.X, position.Y);
        string windowClassName = snapshot.WindowClassName;
        string windowTitle = snapshot.WindowTitle;
        // Converts the game window's client origin to screen coordinates; the cursor at (500, 300)
        // with the client area at (100, 50) gives a relative position of (400, 250).
        IntPtr windowHandle = NativeWindow.FindWindow(windowClassName, windowTitle);
        System.Drawing.Point clientOrigin = System.Drawing.Point.Empty;
        NativeWindow.ClientToScreen(windowHandle, ref clientOrigin);
        Vector2 relativePosition = absolutePosition - new Vector2(clientOrigin.X, clientOrigin.Y);
        currentMouseState = new MouseState(mouseButtons, mouseWheelDelta, absolutePosition, relativePosition);
    }

    /// <summary>
    /// When embedded, focus comes from the canvas; otherwise the foreground window must be the game
    /// window.
    /// </summary>
    private bool IsGameWindowFocused()
    {
        if (GameEngine.IsEmbedded)
        {
            return Canvas.HasFocus;
        }
        return (IntPtr)NativeWindow.GetForegroundWindow() == GameEngine.State.FindWindow();
    }
}
