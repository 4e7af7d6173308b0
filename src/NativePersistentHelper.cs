/*
 * Hands native stub addresses from NativeModule to managed callers as nint values and passes a
 * persistent byte array straight through to NativeModule. Each getter reads its address anew on
 * every access.
 */
using System;
using System.ComponentModel;

/// <summary>
/// Hides the class from editor completion lists without limiting its use.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class NativePersistentHelper
{
    /// <summary>
    /// Each property wraps one native stub address, so callers can hand it on as a function
    /// pointer.
    /// </summary>
    public static unsafe nint GenericZeroFunction
    {
        get
        {
            // nint and IntPtr share one runtime type, so returning this IntPtr needs no
            // conversion.
            IntPtr pointer = new IntPtr((void*)NativeModule.genericZeroFunc);
            return pointer;
        }
    }

    public static unsafe nint GenericNopFunction
    {
        get
        {
            IntPtr pointer = new IntPtr((void*)NativeModule.genericNopFunc);
            return pointer;
        }
    }

    public static unsafe nint GenericFalseFunction
    {
        get
        {
            IntPtr pointer = new IntPtr((void*)NativeModule.genericFalse);
            return pointer;
        }
    }

    /// <summary>
    /// No copy is made here; both reads and writes go directly to NativeModule.PersistentData.
    /// </summary>
    public static byte[] PersistentData
    {
        get => NativeModule.PersistentData;
        set => NativeModule.PersistentData = value;
    }

    public static unsafe nint GenericTrueFunction
    {
        get
        {
            IntPtr pointer = new IntPtr((void*)NativeModule.genericTrue);
            return pointer;
        }
    }
}
