using System;
using System.Linq;

internal partial class InputSnapshot
{
    /// <summary>The first place in the game's module where the bytes occur; zero if they don't.</summary>
    internal IntPtr FindPattern(byte[] pattern) => MemoryUtil.FindPattern(string.Join(" ", pattern.Select(b => b.ToString("X2"))), moduleBase);
}
