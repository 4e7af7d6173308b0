/// <summary>
/// Named scale settings with int values 0 to 15, each used exactly once; the declaration order
/// differs from value order, so each mode is fixed by its number and not by its place in the list.
/// </summary>
internal enum ScaleMode : int
{
    kSettingScale_Mode11o12 = 8,
    kSettingScale_Mode14o15 = 9,
    kSettingScale_Mode1o1 = 0,
    kSettingScale_Mode1o2 = 1,
    kSettingScale_Mode29o30 = 10,
    kSettingScale_Mode2o1 = 14,
    kSettingScale_Mode2o3 = 2,
    kSettingScale_Mode3o2 = 12,
    kSettingScale_Mode3o4 = 3,
    kSettingScale_Mode4o5 = 4,
    kSettingScale_Mode5o2 = 15,
    kSettingScale_Mode5o4 = 11,
    kSettingScale_Mode5o6 = 5,
    kSettingScale_Mode7o4 = 13,
    kSettingScale_Mode7o8 = 6,
    kSettingScale_Mode9o10 = 7,
}
