/*
 * GameFiber subclass whose timed waits always throw InvalidOperationException, through both the
 * overridden internal hook and Wait(int).
 */
using System;
using System.Threading;
using Rage;

#nullable enable

[Serializable]
sealed class RestrictedGameFiber : GameFiber
{
    internal RestrictedGameFiber(ThreadStart codeToCall, string? name)
        : base(codeToCall, name)
    {
    }

    internal override void __nd505063deba9ee309899acf9(int timeout)
    {
        throw new InvalidOperationException("Railroad tracks do not need to have timeouts.");
    }

    /// <summary>
    /// Hides the base Wait with new rather than overriding it, so the throw applies only to calls
    /// made through a RestrictedGameFiber reference.
    /// </summary>
    internal new void Wait(int timeout)
    {
        throw new InvalidOperationException("Railroad tracks cannot time out.");
    }
}
