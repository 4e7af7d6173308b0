using System;
using System.Runtime.InteropServices;

/// <summary>
/// The game's code at an address, saved before a template is written over it: the bytes stay in a managed array
/// that the template's code reads while it runs (the caller pins it), and dbt puts them back.
/// </summary>
internal sealed class PinnedBuffer
{
    private readonly IntPtr address;

    internal PinnedBuffer(IntPtr address, int length)
    {
        this.address = address;
        a5PYQacLyID4VqwVEJjqUoY = new byte[length];
        Marshal.Copy(address, a5PYQacLyID4VqwVEJjqUoY, 0, length);
    }

    /// <summary>The saved bytes.</summary>
    internal byte[] a5PYQacLyID4VqwVEJjqUoY { get; }

    /// <summary>Writes the saved bytes back over the template.</summary>
    internal void dbt()
    {
        MemoryUtil.cln(address, a5PYQacLyID4VqwVEJjqUoY);
    }
}
