// Stand-in for the hook's wrapper over user32 and kernel32 (keyboard state, key translation, windows,
// virtual memory), which have no entry points on Mono or Linux. The game has one window, the fake handle
// GameWindowHandle: it is always the foreground window, FindWindow finds it, and it is 1920x1080 at the
// screen origin with its client area filling it. The keyboard is a 256-entry table of virtual-key states
// that the host program sets with PressKey/ReleaseKey; it lives in unmanaged memory whose address is kept
// in the process environment, so every AppDomain of the process reads the same keys. Keys translate to
// text as on a US keyboard layout.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

public static unsafe class NativeWindow
{
    /// <summary>The handle of the game's window; the renderer stand-in gives the same one.</summary>
    public const long GameWindowHandle = 0x000A0A42;

    public const int ScreenWidth = 1920;

    public const int ScreenHeight = 1080;

    private const string KeyStateVariable = "STANDIN_KEY_STATE";

    private static readonly object keyStateLock = new object();

    private static byte* keyStates;

    private static readonly Dictionary<IntPtr, Dictionary<WindowLongIndex, IntPtr>> windowLongs =
        new Dictionary<IntPtr, Dictionary<WindowLongIndex, IntPtr>>();

    [Flags]
    public enum MemoryFlags : uint
    {
        Commit = 0x1000,
        Reserve = 0x2000,
        Decommit = 0x4000,
        Release = 0x8000,
    }

    [Flags]
    public enum MemoryProtection : uint
    {
        ExecuteReadWrite = 0x40,
    }

    /// <summary>Modes of the game's in-game helper; only the two the hook switches between.</summary>
    public enum NativeFlags
    {
        Normal = 0,
        Unknown5 = 5,
    }

    public enum WindowLongIndex
    {
        GWL_EXSTYLE = -20,
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WindowRect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    private static byte* KeyStates
    {
        get
        {
            if (keyStates == null)
            {
                lock (keyStateLock)
                {
                    string address = Environment.GetEnvironmentVariable(KeyStateVariable);
                    if (address == null)
                    {
                        byte* table = (byte*)Marshal.AllocHGlobal(256);
                        SetMemory(table, 0, 256);
                        Environment.SetEnvironmentVariable(KeyStateVariable, ((long)table).ToString(CultureInfo.InvariantCulture));
                        keyStates = table;
                    }
                    else
                    {
                        keyStates = (byte*)long.Parse(address, CultureInfo.InvariantCulture);
                    }
                }
            }
            return keyStates;
        }
    }

    /// <summary>Puts a key (or mouse button) down until ReleaseKey. The generic Shift, Control and Alt
    /// codes stand for the left-hand key, as a keyboard reports them.</summary>
    public static void PressKey(Keys key) => KeyStates[KeyIndex(key)] = 0x80;

    public static void ReleaseKey(Keys key) => KeyStates[KeyIndex(key)] = 0;

    private static int KeyIndex(Keys key)
    {
        switch (key & Keys.KeyCode)
        {
            case Keys.ShiftKey: return (int)Keys.LShiftKey;
            case Keys.ControlKey: return (int)Keys.LControlKey;
            case Keys.Menu: return (int)Keys.LMenu;
            default: return (int)key & 0xFF;
        }
    }

    /// <summary>The high bit is set while the key is down. The generic Shift, Control and Alt codes
    /// read as down while either of their left and right keys is.</summary>
    public static short GetAsyncKeyState(int vKey)
    {
        byte* table = KeyStates;
        int state;
        switch ((Keys)vKey)
        {
            case Keys.ShiftKey: state = table[(int)Keys.LShiftKey] | table[(int)Keys.RShiftKey]; break;
            case Keys.ControlKey: state = table[(int)Keys.LControlKey] | table[(int)Keys.RControlKey]; break;
            case Keys.Menu: state = table[(int)Keys.LMenu] | table[(int)Keys.RMenu]; break;
            default: state = vKey >= 0 && vKey < 256 ? table[vKey] : 0; break;
        }
        return (state & 0x80) != 0 ? unchecked((short)0x8000) : (short)0;
    }

    /// <summary>Translates a virtual key to the text it types with the given key states, as a US layout
    /// does: letters, digits and OEM punctuation with and without Shift, the number pad, space, Tab,
    /// Enter, Backspace and Escape; Control with a letter gives its control character. Returns the
    /// number of characters written, 0 when the key types nothing.</summary>
    public static int ToUnicode(uint wVirtKey, uint wScanCode, byte[] lpKeyState, StringBuilder pwszBuff, int cchBuff, uint wFlags)
    {
        bool shift = IsDown(lpKeyState, Keys.ShiftKey) || IsDown(lpKeyState, Keys.LShiftKey) || IsDown(lpKeyState, Keys.RShiftKey);
        bool control = IsDown(lpKeyState, Keys.ControlKey) || IsDown(lpKeyState, Keys.LControlKey) || IsDown(lpKeyState, Keys.RControlKey);
        bool alt = IsDown(lpKeyState, Keys.Menu) || IsDown(lpKeyState, Keys.LMenu) || IsDown(lpKeyState, Keys.RMenu);
        string text = control ? (alt ? "" : ControlText((Keys)wVirtKey)) : KeyText((Keys)wVirtKey, shift);
        pwszBuff.Clear();
        if (text.Length > cchBuff)
        {
            text = text.Substring(0, Math.Max(cchBuff, 0));
        }
        pwszBuff.Append(text);
        return text.Length;
    }

    private static bool IsDown(byte[] keyStates, Keys key) => (keyStates[(int)key] & 0x80) != 0;

    private static string KeyText(Keys key, bool shift)
    {
        const string digits = "0123456789", shiftedDigits = ")!@#$%^&*(";
        if (key >= Keys.A && key <= Keys.Z)
            return ((char)((shift ? 'A' : 'a') + (key - Keys.A))).ToString();
        if (key >= Keys.D0 && key <= Keys.D9)
            return (shift ? shiftedDigits : digits)[key - Keys.D0].ToString();
        if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
            return digits[key - Keys.NumPad0].ToString();
        switch (key)
        {
            case Keys.Space: return " ";
            case Keys.Tab: return "\t";
            case Keys.Return: return "\r";
            case Keys.Back: return "\b";
            case Keys.Escape: return "\u001b";
            case Keys.Multiply: return "*";
            case Keys.Add: return "+";
            case Keys.Subtract: return "-";
            case Keys.Decimal: return ".";
            case Keys.Divide: return "/";
            case Keys.OemSemicolon: return shift ? ":" : ";";
            case Keys.Oemplus: return shift ? "+" : "=";
            case Keys.Oemcomma: return shift ? "<" : ",";
            case Keys.OemMinus: return shift ? "_" : "-";
            case Keys.OemPeriod: return shift ? ">" : ".";
            case Keys.OemQuestion: return shift ? "?" : "/";
            case Keys.Oemtilde: return shift ? "~" : "`";
            case Keys.OemOpenBrackets: return shift ? "{" : "[";
            case Keys.OemPipe: return shift ? "|" : "\\";
            case Keys.OemCloseBrackets: return shift ? "}" : "]";
            case Keys.OemQuotes: return shift ? "\"" : "'";
            case Keys.OemBackslash: return shift ? "|" : "\\";
            default: return "";
        }
    }

    private static string ControlText(Keys key)
    {
        if (key >= Keys.A && key <= Keys.Z)
            return ((char)(1 + (key - Keys.A))).ToString();
        switch (key)
        {
            case Keys.Space: return " ";
            case Keys.Return: return "\n";
            case Keys.Back: return "\u007f";
            case Keys.Escape: return "\u001b";
            case Keys.OemOpenBrackets: return "\u001b";
            case Keys.OemPipe: return "\u001c";
            case Keys.OemCloseBrackets: return "\u001d";
            default: return "";
        }
    }

    public static IntPtr GetForegroundWindow() => (IntPtr)GameWindowHandle;

    /// <summary>The game's window stays in front, so this succeeds for it only.</summary>
    public static bool SetForegroundWindow(IntPtr hWnd) => hWnd == (IntPtr)GameWindowHandle;

    /// <summary>The game's window is the only one there is.</summary>
    public static IntPtr FindWindow(string lpClassName, string lpWindowName) => (IntPtr)GameWindowHandle;

    public static bool GetWindowRect(IntPtr hWnd, out WindowRect lpRect) => GetClientRect(hWnd, out lpRect);

    /// <summary>The window has no frame, so its client area is the whole window.</summary>
    public static bool GetClientRect(IntPtr hWnd, out WindowRect lpRect)
    {
        lpRect = default(WindowRect);
        if (hWnd != (IntPtr)GameWindowHandle)
        {
            return false;
        }
        lpRect.Right = ScreenWidth;
        lpRect.Bottom = ScreenHeight;
        return true;
    }

    /// <summary>The client area starts at the screen origin, so points keep their coordinates.</summary>
    public static bool ClientToScreen(IntPtr hWnd, ref System.Drawing.Point lpPoint) => hWnd == (IntPtr)GameWindowHandle;

    /// <summary>Window values start at zero and keep what SetWindowLongPtr stores, per window and index.</summary>
    public static IntPtr GetWindowLongPtr(IntPtr hWnd, WindowLongIndex nIndex)
    {
        lock (windowLongs)
        {
            return windowLongs.TryGetValue(hWnd, out var values) && values.TryGetValue(nIndex, out IntPtr value) ? value : IntPtr.Zero;
        }
    }

    /// <summary>Returns the value the index held before.</summary>
    public static IntPtr SetWindowLongPtr(IntPtr hWnd, WindowLongIndex nIndex, IntPtr dwNewLong)
    {
        lock (windowLongs)
        {
            IntPtr previous = GetWindowLongPtr(hWnd, nIndex);
            if (!windowLongs.TryGetValue(hWnd, out var values))
            {
                windowLongs[hWnd] = values = new Dictionary<WindowLongIndex, IntPtr>();
            }
            values[nIndex] = dwNewLong;
            return previous;
        }
    }

    /// <summary>Sets the mode of the game's in-game helper. The stand-in game has no such helper, so
    /// nothing changes.</summary>
    public static void SetFlags(IntPtr helper, NativeFlags flags)
    {
    }

    /// <summary>Allocates zeroed memory, as committed pages come. The block is not executable here:
    /// the protection is accepted but not applied.</summary>
    public static IntPtr VirtualAlloc(IntPtr lpAddress, uint dwSize, MemoryFlags flAllocationType, MemoryProtection flProtect)
    {
        IntPtr block = Marshal.AllocHGlobal((IntPtr)dwSize);
        SetMemory((byte*)block, 0, (int)dwSize);
        return block;
    }

    /// <summary>Frees a block from VirtualAlloc when Release is among the flags; Decommit alone keeps it.</summary>
    public static bool VirtualFree(IntPtr lpAddress, uint dwSize, MemoryFlags dwFreeType)
    {
        if ((dwFreeType & MemoryFlags.Release) == 0)
        {
            return true;
        }
        Marshal.FreeHGlobal(lpAddress);
        return true;
    }

    /// <summary>memset: fills count bytes at dest with the low byte of value.</summary>
    public static void SetMemory(byte* dest, int value, int count)
    {
        for (int i = 0; i < count; i++)
        {
            dest[i] = (byte)value;
        }
    }
}
