using System.Runtime.InteropServices;

/// <summary>
/// One pointer to game memory holding T. PointerPair gives it the 8 bytes from offset 8, exactly
/// one pointer in a 64-bit process.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal unsafe struct af<T> where T : unmanaged
{
    public T* Pointer;
}
