/// <summary>
/// Zero is DirectX 11, so a zero-filled setting reads as that API.
/// </summary>
internal enum GraphicsApiSetting
{
    /// <summary>
    /// API used to render the game is DirectX 11.
    /// </summary>
    kSettingAPI_DX11 = 0,

    /// <summary>
    /// API used to render the game is DirectX 12.
    /// </summary>
    kSettingAPI_DX12 = 1,

    /// <summary>
    /// API used to render the game is Vulkan.
    /// </summary>
    kSettingAPI_Vulkan = 2,
}
