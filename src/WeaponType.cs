/// <summary>
/// Backed by uint, so values above int.MaxValue, such as Bow, are stored without turning negative;
/// None is 0.
/// </summary>
internal enum WeaponType : uint {
    None = 0u,
    Bow = 3053283277u,
    Double = 3610316421u,
    FishingRod = 1622482340u,
    Heavy = 2725924767u,
    Held = 3340106041u,
    Lasso = 308416707u,
    Melee = 3566412244u,
    Pistol = 416676503u,
    Repeater = 3700405225u,
    Revolver = 3193669993u,
    Rifle = 970310034u,
    Shotgun = 860033945u,
    Sniper = 3082541095u,
    Thrown = 1548507267u,
    Unarmed = 2685387236u,
}
