/*
 * Pack = 1 removes alignment gaps, so each field directly follows the previous one.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct FlagsRecord
{
    public bool IsReady;
    public bool IsActive;
    public nint Owner;
    public bool IsLocked;
    public nint Context;
}
