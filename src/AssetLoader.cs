using System;
using Rage;

/// <summary>
/// Waits in the calling fiber until the game has loaded an asset it was asked for, yielding a frame at a time.
/// </summary>
internal static class AssetLoader
{
    private const int Timeout = 10000;

    internal static void WaitUntilLoaded(Model model, string description) => Wait(() => model.IsLoaded, description);

    internal static void WaitUntilLoaded(WeaponAsset weapon, string description) => Wait(() => weapon.IsLoaded, description);

    /// <param name="description">What is being waited for, named in the error when the game does not finish it.</param>
    internal static void Wait(Func<bool> isLoaded, string description)
    {
        ulong start = GameEngine.GetTickCount();
        while (!isLoaded())
        {
            if (GameEngine.GetTickCount() - start > Timeout)
                throw new TimeoutException(description + " did not finish within " + Timeout / 1000 + " seconds.");
            GameFiber.Yield();
        }
    }
}
