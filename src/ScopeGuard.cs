using System;

/// <summary>
/// Lends the current thread the game's thread-local storage for as long as it is held, so the game's own functions
/// (its allocator, entity and task functions) can be called from a fiber. Disposing it gives the thread its own back.
/// Guards can be nested.
/// </summary>
internal sealed class ScopeGuard : IDisposable
{
    private readonly ulong savedValue;

    internal ScopeGuard()
    {
        savedValue = NativeFunctionRegistry.ReadThreadValue();
        NativeFunctionRegistry.ResetThreadValue();
    }

    public void Dispose()
    {
        NativeFunctionRegistry.SetThreadValue(savedValue);
    }
}
