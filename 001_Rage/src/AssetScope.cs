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
        : this(() => model.IsLoaded, model.Load, () => AssetLoader.WaitUntilLoaded(model, "Model load"), model.Dismiss)
    {
    }

    internal AssetScope(WeaponAsset weapon)
        : this(() => weapon.IsLoaded, weapon.Load, () => AssetLoader.WaitUntilLoaded(weapon, "Weapon asset load"), weapon.Dismiss)
    {
    }

    internal AssetScope(TextureAsset texture)
        : this(() => texture.IsLoaded, texture.Load, () => AssetLoader.WaitUntilLoaded(texture, "Texture dictionary load"), texture.Dismiss)
    {
    }

    private AssetScope(Func<bool> isLoaded, Action load, Action wait, Action dismiss)
    {
        if (isLoaded())
            return;
        load();
        this.dismiss = dismiss;
        if (!isLoaded())
            wait();
    }

    public void Dispose()
    {
        dismiss?.Invoke();
        dismiss = null;
    }
}
