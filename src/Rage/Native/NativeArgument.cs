/*
 * Packs one value for a native call into a single pointer-sized word and records the managed type
 * it came from, plus whether that word is an address and whether it is a string address. Integers,
 * enums, bools, bytes and float bits go in as the value itself. Typed pointers, NativePointer,
 * void* and nint go in as addresses. Handles, player indices and hashes go in as their numbers.
 * Implicit operators let callers pass these values wherever a NativeArgument is expected, and a
 * plain string is wrapped in a new NativeString first. That NativeString is kept so Dispose or
 * CleanUp can dispose it later.
 */
using System;
using System.Threading;

namespace Rage.Native;

public partial class NativeArgument : IDisposable
{
    /// <summary>
    /// The managed source type. For enums it is the enum type itself, for void* and nint it is
    /// typeof(void), and for NativeString it is typeof(string).
    /// </summary>
    private Type argumentType;

    /// <summary>
    /// Either the value widened to a word or an address, and only isPointer tells which.
    /// </summary>
    private nint nativeValue;

    /// <summary>
    /// Set only by the NativeString constructor, so that Dispose can release the string whose
    /// address sits in nativeValue.
    /// </summary>
    private NativeString nativeString;

    private bool isPointer;

    private bool isString;

    /// <summary>
    /// Managed id of the thread that ran the constructor, which every constructor sets.
    /// </summary>
    private int creationThreadId;

    internal Type ArgumentType => argumentType;

    internal bool IsPointer
    {
        get
        {
            return isPointer;
        }
        private set
        {
            isPointer = value;
        }
    }

    internal bool IsString
    {
        get
        {
            return isString;
        }
        set
        {
            isString = value;
        }
    }

    internal unsafe nint NativeValue
    {
        get
        {
            return nativeValue;
        }
        private set
        {
            nativeValue = value;
        }
    }

    public NativeArgument(int e)
    {
        argumentType = typeof(int);
        // A signed int sign-extends, so -1 becomes an all-ones word.
        NativeValue = (IntPtr)e;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public NativeArgument(uint e)
    {
        argumentType = typeof(uint);
        // Going through long zero-extends, so 0xFFFFFFFF becomes 0x00000000FFFFFFFF rather than
        // -1.
        NativeValue = (IntPtr)(long)e;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public NativeArgument(long e)
    {
        argumentType = typeof(long);
        NativeValue = (IntPtr)e;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public NativeArgument(ulong e)
    {
        argumentType = typeof(ulong);
        // Reinterprets the bits through long, so values above long.MaxValue come out negative as a
        // word while keeping the same bit pattern.
        NativeValue = (IntPtr)(long)e;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public unsafe NativeArgument(int* e)
    {
        argumentType = typeof(int);
        NativeValue = (IntPtr)e;
        IsPointer = true;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public unsafe NativeArgument(uint* e)
    {
        argumentType = typeof(uint);
        NativeValue = (IntPtr)e;
        IsPointer = true;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public unsafe NativeArgument(long* e)
    {
        argumentType = typeof(long);
        NativeValue = (IntPtr)e;
        IsPointer = true;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public unsafe NativeArgument(ulong* e)
    {
        argumentType = typeof(ulong);
        NativeValue = (IntPtr)e;
        IsPointer = true;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public NativeArgument(Enum e)
    {
        // A null enum throws here, because GetType is called on it directly.
        Type type = e.GetType();
        Type enumUnderlyingType = type.GetEnumUnderlyingType();
        // Converting to the underlying type first lets Convert.ToInt64 widen any integral enum. An
        // enum backed by ulong with a value above long.MaxValue makes ToInt64 throw
        // OverflowException.
        object value = Convert.ChangeType(e, enumUnderlyingType);
        argumentType = type;
        NativeValue = (IntPtr)Convert.ToInt64(value);
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public NativeArgument(bool e)
    {
        argumentType = typeof(bool);
        // A bool is passed as the word 1 or 0.
        NativeValue = ((IntPtr)(e ? 1 : 0));
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public unsafe NativeArgument(bool* e)
    {
        argumentType = typeof(bool);
        NativeValue = (IntPtr)e;
        IsPointer = true;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public NativeArgument(byte e)
    {
        argumentType = typeof(byte);
        // A byte zero-extends, so 200 stays 200.
        NativeValue = (IntPtr)e;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public unsafe NativeArgument(byte* e)
    {
        argumentType = typeof(byte);
        NativeValue = (IntPtr)e;
        IsPointer = true;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    /// <summary>
    /// A float travels as its IEEE bits in the low four bytes of the word.
    /// </summary>
    public unsafe NativeArgument(float e)
    {
        argumentType = typeof(float);
        // The uint-to-long step zero-fills the upper bytes. For example, 1.0f has bits 0x3F800000,
        // so the word becomes 0x000000003F800000.
        NativeValue = (IntPtr)(long)(*(uint*)&e);
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public unsafe NativeArgument(float* e)
    {
        argumentType = typeof(float);
        NativeValue = (IntPtr)e;
        IsPointer = true;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public unsafe NativeArgument(NativeString e)
    {
        argumentType = typeof(string);
        nativeString = e;
        // A null NativeString gives a zero address, while the argument is still flagged as both a
        // pointer and a string.
        NativeValue = ((e != null) ? ((IntPtr)e.Value) : IntPtr.Zero);
        IsPointer = true;
        IsString = true;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public unsafe NativeArgument(NativePointer e)
    {
        argumentType = typeof(NativePointer);
        // Only the address is copied; no reference to the NativePointer object is kept.
        NativeValue = e.Address;
        IsPointer = true;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public unsafe NativeArgument(void* e)
    {
        argumentType = typeof(void);
        NativeValue = (IntPtr)e;
        IsPointer = true;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public unsafe NativeArgument(nint e)
    {
        // An nint is treated like void*, flagged as a pointer with typeof(void), even when it
        // holds a plain number.
        argumentType = typeof(void);
        NativeValue = e;
        IsPointer = true;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public NativeArgument(IHandleable e)
    {
        argumentType = typeof(IHandleable);
        // Passes the handle's numeric value rather than a pointer to the object.
        NativeValue = (IntPtr)(long)e.Handle.Value;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public NativeArgument(Player e)
    {
        argumentType = typeof(Player);
        // A player is passed by its index, not by a handle.
        NativeValue = (IntPtr)e.Index;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public NativeArgument(IHashedAsset e)
    {
        argumentType = typeof(IHashedAsset);
        // A hashed asset is passed by its hash, widened through long.
        NativeValue = (IntPtr)(long)e.Hash;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public unsafe NativeArgument(Vector3* e)
    {
        argumentType = typeof(Vector3);
        NativeValue = (IntPtr)e;
        IsPointer = true;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public NativeArgument(Model e)
    {
        argumentType = typeof(Model);
        // A model is likewise passed as its hash.
        NativeValue = (IntPtr)(long)e.Hash;
        creationThreadId = Thread.CurrentThread.ManagedThreadId;
    }

    public static implicit operator NativeArgument(int value)
    {
        return new NativeArgument(value);
    }

    public static implicit operator NativeArgument(uint value)
    {
        return new NativeArgument(value);
    }

    public static implicit operator NativeArgument(long value)
    {
        return new NativeArgument(value);
    }

    public static implicit operator NativeArgument(ulong value)
    {
        return new NativeArgument(value);
    }

    public static unsafe implicit operator NativeArgument(int* value)
    {
        return new NativeArgument(value);
    }

    public static unsafe implicit operator NativeArgument(uint* value)
    {
        return new NativeArgument(value);
    }

    public static unsafe implicit operator NativeArgument(long* value)
    {
        return new NativeArgument(value);
    }

    public static unsafe implicit operator NativeArgument(ulong* value)
    {
        return new NativeArgument(value);
    }

    public static implicit operator NativeArgument(Enum value)
    {
        return new NativeArgument(value);
    }

    public static implicit operator NativeArgument(bool value)
    {
        return new NativeArgument(value);
    }

    public static unsafe implicit operator NativeArgument(bool* value)
    {
        return new NativeArgument(value);
    }

    public static implicit operator NativeArgument(byte value)
    {
        return new NativeArgument(value);
    }

    public static unsafe implicit operator NativeArgument(byte* value)
    {
        return new NativeArgument(value);
    }

    public static implicit operator NativeArgument(float value)
    {
        return new NativeArgument(value);
    }

    public static unsafe implicit operator NativeArgument(float* value)
    {
        return new NativeArgument(value);
    }

    public static implicit operator NativeArgument(NativeString value)
    {
        return new NativeArgument(value);
    }

    public static implicit operator NativeArgument(string value)
    {
        // Each conversion creates a fresh NativeString owned by this argument. It is released only
        // when Dispose or CleanUp runs on the argument.
        return new NativeArgument(new NativeString(value));
    }

    public static unsafe implicit operator NativeArgument(void* value)
    {
        return new NativeArgument(value);
    }

    public static implicit operator NativeArgument(nint value)
    {
        return new NativeArgument(value);
    }

    public static implicit operator NativeArgument(Entity handleable)
    {
        // The cast to IHandleable selects the handle constructor, so an entity is passed as its
        // handle value.
        return new NativeArgument((IHandleable)handleable);
    }

    public static implicit operator NativeArgument(Blip handleable)
    {
        // A blip is also passed as its handle value.
        return new NativeArgument((IHandleable)handleable);
    }

    public static implicit operator NativeArgument(Player player)
    {
        // This goes through the Player constructor, so the index is used rather than any handle.
        return new NativeArgument(player);
    }

    public static unsafe implicit operator NativeArgument(Vector3* vector)
    {
        return new NativeArgument(vector);
    }

    public static implicit operator NativeArgument(Model model)
    {
        return new NativeArgument(model);
    }

    public void CleanUp()
    {
        // This is the same as Dispose.
        Dispose();
    }

    public void Dispose()
    {
        // The null check makes Dispose a no-op for arguments that never held a string. Clearing
        // the field keeps a second call from disposing the string again, but NativeValue still
        // holds the old address afterwards.
        nativeString?.Dispose();
        nativeString = null;
    }
}
