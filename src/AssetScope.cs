using System;
using Rage;

/// <summary>
/// Keeps an asset of the game loaded for the length of a block: the asset is loaded on entry unless it already
/// is, and dismissed on exit only if the block loaded it.
/// </summary>
internal sealed class AssetScope : IDisposable
{
    private Action dismiss;

    internal AssetScope(Model model)
        : this(() => model.IsLoaded, model.Load, "Model load", model.Dismiss)
    {
    }

    internal AssetScope(WeaponAsset weapon)
        : this(() => weapon.IsLoaded, weapon.Load, "Weapon asset load", weapon.Dismiss)
    {
    }

    internal AssetScope(TextureAsset texture)
        : this(() => texture.IsLoaded, texture.Load, "Texture dictionary load", texture.Dismiss)
    {
    }

    /// <param name="description">What is being loaded, named in the error when the game does not finish it.</param>
    private AssetScope(Func<bool> isLoaded, Action load, string description, Action dismiss)
    {
        if (isLoaded())
            return;
        load();
        this.dismiss = dismiss;
        AssetLoader.Wait(isLoaded, description);
    }

    public void Dispose()
    {
        dismiss?.Invoke();
        dismiss = null;
    }
}
