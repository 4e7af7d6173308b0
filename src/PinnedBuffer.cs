using System;
using System.Runtime.InteropServices;

/// <summary>
/// The game's code at an address, saved before a template is written over it: the bytes stay in a managed array
/// that the template's code reads while it runs (the caller pins it), and Restore puts them back.
/// </summary>
internal sealed class PinnedBuffer
{
    private readonly IntPtr address;

    internal PinnedBuffer(IntPtr address, int length)
    {
        this.address = address;
        SavedBytes = new byte[length];
        Marshal.Copy(address, SavedBytes, 0, length);
    }

    /// <summary>The saved bytes.</summary>
    internal byte[] SavedBytes { get; }

    /// <summary>Writes the saved bytes back over the template.</summary>
    internal void Restore()
    {
        MemoryUtil.Copy(address, SavedBytes);
    }
}
