/// <summary>
/// Numeric values follow tier order, Low 0 up to Ultra 3, then Custom 4 and Special 5; declaration
/// order is alphabetical and does not match.
/// </summary>
internal enum QualityLevel
{
    /// <summary>
    /// Indicates that a custom graphic settings are being used.
    /// </summary>
    kSettingLevel_Custom = 4,

    /// <summary>
    /// Indicate that is using high graphic settings.
    /// </summary>
    kSettingLevel_High = 2,

    /// <summary>
    /// Indicate that is using low graphic settings.
    /// </summary>
    kSettingLevel_Low = 0,

    /// <summary>
    /// Indicate that is using medium graphic settings.
    /// </summary>
    kSettingLevel_Medium = 1,

    /// <summary>
    /// Indicate that is using special graphic setting values.
    /// </summary>
    kSettingLevel_Special = 5,

    /// <summary>
    /// Indicate that is using ultra high graphic settings.
    /// </summary>
    kSettingLevel_Ultra = 3,
}
