using System;
using System.Runtime.InteropServices;
using Rage;
using Rage.Native;

internal static partial class NativeFunctionRegistry
{
    /// <summary>
    /// Calls the native at <paramref name="e"/> with the arguments <paramref name="x"/> and converts its result
    /// to <paramref name="f"/> (null for void). The one context is shared, so calls are made one at a time. The
    /// arguments are kept until CleanUpArguments frees the strings they own.
    /// </summary>
    internal unsafe static object InvokeByAddress(IntPtr e, Type f, params NativeArgument[] x)
    {
        lock (NativeFunctionRegistry.syncRoot)
        {
            NativeCallContext* context = NativeFunctionRegistry.nativeContext;
            context->Reset();
            foreach (NativeArgument argument in x)
            {
                context->Push(argument.NativeValue);
            }
            NativeFunctionRegistry.pendingArguments.AddRange(x);
            NativeFunctionRegistry.InvokeFunctionPointer(e, context);
            context->CopyVectorResults();
            return NativeFunctionRegistry.ReadResult(f, context->Return);
        }
    }

    /// <summary>
    /// Converts the return slots: a value in the first slot, with bools and 32-bit values in its low four
    /// bytes; a vector as one float in the low four bytes of each of the first three slots; text as a pointer
    /// to UTF-8.
    /// </summary>
    private unsafe static object ReadResult(Type f, ulong* slots)
    {
        if (f == typeof(void))
            return null;
        if (f == typeof(Vector3))
            return new Vector3(*(float*)&slots[0], *(float*)&slots[1], *(float*)&slots[2]);
        if (f == typeof(string))
            return slots[0] == 0 ? null : PtrToUtf8((byte*)slots[0]);
        if (f == typeof(bool))
            return (uint)slots[0] != 0;
        if (f == typeof(float))
            return *(float*)&slots[0];
        if (f == typeof(IntPtr))
            return (IntPtr)(long)slots[0];
        if (f.IsEnum)
            return Enum.ToObject(f, (long)slots[0]);
        switch (Type.GetTypeCode(f))
        {
            case TypeCode.Byte: return (byte)slots[0];
            case TypeCode.SByte: return (sbyte)slots[0];
            case TypeCode.Int16: return (short)slots[0];
            case TypeCode.UInt16: return (ushort)slots[0];
            case TypeCode.Int32: return (int)slots[0];
            case TypeCode.UInt32: return (uint)slots[0];
            case TypeCode.Int64: return (long)slots[0];
            case TypeCode.UInt64: return slots[0];
            case TypeCode.Double: return (double)*(float*)&slots[0];
        }
        throw new ArgumentException("A native can't return " + f.FullName + ".", nameof(f));
    }

    private unsafe static string PtrToUtf8(byte* text)
    {
        int length = 0;
        while (text[length] != 0)
            length++;
        return System.Text.Encoding.UTF8.GetString(text, length);
    }
}
