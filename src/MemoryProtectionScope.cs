/// <summary>
/// Lifts memory protection on size bytes at address for the object's lifetime and puts back the
/// protection saved at construction, on Dispose or else from the finalizer; wrap writes to the
/// range in a using block.
/// </summary>
internal sealed class MemoryProtectionScope : System.IDisposable
{
    private readonly nint address;

    private readonly int size;

    private readonly NativeWindow.MemoryProtection oldProtection;

    internal MemoryProtectionScope(nint address, int size)
    {
        this.address = address;
        this.size = size;
        oldProtection = MemoryUtil.Unprotect(address, size);
    }

    ~MemoryProtectionScope()
    {
        RestoreProtection();
    }

    public void Dispose()
    {
        RestoreProtection();
        System.GC.SuppressFinalize(this);
    }

    private void RestoreProtection()
    {
        MemoryUtil.Restore(address, size, oldProtection);
    }
}
