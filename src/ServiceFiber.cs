using System;
using System.Threading;
using Rage;

/// <summary>
/// An internal fiber of a plugin (render, events). Its code makes the handshake with the tick itself: it runs from
/// the start, reports ready by setting SecondaryYieldWaiter, then waits on PrimaryYieldWaiter for each slice.
/// </summary>
internal sealed class ServiceFiber : GameFiber
{
    internal ServiceFiber(Action codeToCall, string name)
        : base(new ThreadStart(codeToCall), name)
    {
    }
}
