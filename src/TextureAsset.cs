/// <summary>
/// One of the game's texture dictionaries, by name: the game streams it in when asked and keeps it while it is
/// needed.
/// </summary>
internal sealed class TextureAsset
{
    internal TextureAsset(string name)
    {
        Name = name;
    }

    internal string Name { get; }

    /// <summary>HAS_STREAMED_TEXTURE_DICT_LOADED.</summary>
    internal bool IsLoaded => (bool)NativeFunctionRegistry.InvokeByHash(0x54D6900929CCF162, typeof(bool), Name);

    /// <summary>REQUEST_STREAMED_TEXTURE_DICT.</summary>
    internal void Load() => NativeFunctionRegistry.InvokeByHash(0xC1BA29DF5631B0F8, typeof(void), Name, false);

    /// <summary>SET_STREAMED_TEXTURE_DICT_AS_NO_LONGER_NEEDED.</summary>
    internal void Dismiss() => NativeFunctionRegistry.InvokeByHash(0x4ACA10A91F66F1E2, typeof(void), Name);
}
