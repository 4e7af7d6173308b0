/// <summary>
/// Names weapon kinds by explicit uint values that have no numeric order. Each variant, such as a
/// rusted or ancient hatchet, has its own value, so matching a whole family such as hatchets means
/// checking each member.
/// </summary>
internal enum WeaponKind : uint
{
	Arrow = 954660191u,
	Cannon = 3063376545u,
	Dynamite = 480079517u,
	Hatchet = 424030678u,
	HatchetAncient = 2842725975u,
	HatchetCleaver = 3106270258u,
	HatchetDoubleBit = 1671758975u,
	HatchetDoubleBitRusted = 3401452559u,
	HatchetHewing = 2231878135u,
	HatchetHunter = 446901936u,
	HatchetHunterRusted = 3202125494u,
	HatchetViking = 3842069371u,
	Lasso = 3939500329u,
	Molotov = 1446246869u,
	MoonshineJug = 1662813436u,
	Pistol = 1950175060u,
	Repeater = 2964851610u,
	Revolver = 1681219929u,
	Rifle = 218444191u,
	Shotgun = 2416459067u,
	ThrowingKnives = 2655703697u,
	ThrowingKnivesJavier = 4112325319u,
	ThrownItem = 3457510448u,
	Tomahawk = 1235846615u,
	TomahawkAncient = 4066198972u,
	Turret = 3123531931u,
	TwentyTwo = 2113196069u
}
