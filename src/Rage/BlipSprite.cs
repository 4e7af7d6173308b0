using System.ComponentModel;

namespace Rage
{
	/// <summary>
	/// A collection of blip sprite hash values.
	/// </summary>
	public enum BlipSprite : uint
	{

		/// <summary>
		/// Adversary (Large)
		/// </summary>
		AdversaryLarge = 4114779133,

		/// <summary>
		/// Adversary (Medium)
		/// </summary>
		AdversaryMedium = 2246230818,

		/// <summary>
		/// Adversary (Small)
		/// </summary>
		AdversarySmall = 1001245999,

		/// <summary>
		/// Bounty Hunter
		/// </summary>
		AmbientBountyHunter = 3433748020,

		/// <summary>
		/// Bounty Target
		/// </summary>
		[Description("Bounty Target")]
		AmbientBountyTarget = 1481032477,

		/// <summary>
		/// Chore
		/// </summary>
		AmbientChore = 1321928545,

		/// <summary>
		/// Wagon
		/// </summary>
		[Description("Wagon")]
		AmbientCoach = 1012165077,

		/// <summary>
		/// Corpse
		/// </summary>
		[Description("Corpse")]
		AmbientCorpse = 3178758339,

		/// <summary>
		/// Crate
		/// </summary>
		AmbientCrate = 3868828039,

		/// <summary>
		/// Death
		/// </summary>
		AmbientDeath = 350569997,

		/// <summary>
		/// Delivery
		/// </summary>
		AmbientDelivery = 3702898463,

		/// <summary>
		/// Eyewitness
		/// </summary>
		[Description("Eyewitness")]
		AmbientEyewitness = 2276605664,

		/// <summary>
		/// Gang Leader
		/// </summary>
		[Description("Gang Leader")]
		AmbientGangLeader = 2805802784,

		/// <summary>
		/// Herd
		/// </summary>
		[Description("Herd")]
		AmbientHerd = 423351566,

		/// <summary>
		/// Straggler
		/// </summary>
		[Description("Straggler")]
		AmbientHerdStraggler = 2315820454,

		/// <summary>
		/// Higher
		/// </summary>
		AmbientHigher = 3374394926,

		/// <summary>
		/// Hitching Post
		/// </summary>
		AmbientHitchingPost = 1220803671,

		/// <summary>
		/// Horse
		/// </summary>
		[Description("Horse")]
		AmbientHorse = 3651079211,

		/// <summary>
		/// Wanted
		/// </summary>
		AmbientHotTarget = 2937340653,

		/// <summary>
		/// Object
		/// </summary>
		AmbientHunter = 2259995031,

		/// <summary>
		/// 'Wanted' Player
		/// </summary>
		AmbientKing = 233295963,

		/// <summary>
		/// Lawman
		/// </summary>
		[Description("Lawman")]
		AmbientLaw = 2698209189,

		/// <summary>
		/// Loan Shark
		/// </summary>
		AmbientLoanShark = 1838354131,

		/// <summary>
		/// Lower
		/// </summary>
		AmbientLower = 2451328233,

		/// <summary>
		/// Marked for Death
		/// </summary>
		AmbientMarkedForDeath = 1366733613,

		/// <summary>
		/// New Activity
		/// </summary>
		AmbientNew = 419258445,

		/// <summary>
		/// Newspaper Seller
		/// </summary>
		[Description("Newspaper Seller")]
		AmbientNewspaper = 587827268,

		/// <summary>
		/// NPC
		/// </summary>
		AmbientNpc = 305281166,

		/// <summary>
		/// NPC Higher
		/// </summary>
		AmbientNpcHigher = 978474677,

		/// <summary>
		/// NPC Lower
		/// </summary>
		AmbientNpcLower = 4227438919,

		/// <summary>
		/// NPC (Downed)
		/// </summary>
		AmbientPedDowned = 1453767378,

		/// <summary>
		/// NPC (Medium)
		/// </summary>
		AmbientPedMedium = 2944203873,

		/// <summary>
		/// NPC (Medium Higher)
		/// </summary>
		AmbientPedMediumHigher = 1386031480,

		/// <summary>
		/// NPC (Medium Lower)
		/// </summary>
		AmbientPedMediumLower = 1995891146,

		/// <summary>
		/// NPC (Small)
		/// </summary>
		AmbientPedSmall = 692310,

		/// <summary>
		/// Deputy
		/// </summary>
		AmbientPosseDeputy = 1116438174,

		/// <summary>
		/// Deputy (Lower)
		/// </summary>
		AmbientPosseDeputyLower = 2478303213,

		/// <summary>
		/// Posse Leader
		/// </summary>
		AmbientPosseLeader = 1974270787,

		/// <summary>
		/// Posse Leader (Lower)
		/// </summary>
		AmbientPosseLeaderLower = 3427044042,

		/// <summary>
		/// Wilderness Outfitters
		/// </summary>
		[Description("Wilderness Outfitters")]
		AmbientQuartermaster = 249721687,

		/// <summary>
		/// Riverboat
		/// </summary>
		[Description("Riverboat")]
		AmbientRiverboat = 2033397166,

		/// <summary>
		/// Companion
		/// </summary>
		[Description("Companion")]
		AmbientSecret = 675509286,

		/// <summary>
		/// Sheriff
		/// </summary>
		AmbientSheriff = 3601322299,

		/// <summary>
		/// Telegraph Office
		/// </summary>
		[Description("Telegraph Office")]
		AmbientTelegraph = 503049244,

		/// <summary>
		/// Show
		/// </summary>
		[Description("Show")]
		AmbientTheatre = 3877026853,

		/// <summary>
		/// Donate to Camp
		/// </summary>
		[Description("Donate to Camp")]
		AmbientTithing = 2340305092,

		/// <summary>
		/// Tracking
		/// </summary>
		AmbientTracking = 2714453272,

		/// <summary>
		/// Train
		/// </summary>
		[Description("Train")]
		AmbientTrain = 4044460928,

		/// <summary>
		/// Tugboat
		/// </summary>
		AmbientTugboat = 3276802423,

		/// <summary>
		/// Warp
		/// </summary>
		AmbientWarp = 784218150,

		/// <summary>
		/// Ammunition: Bullets
		/// </summary>
		AmmoBullets = 1445158214,

		/// <summary>
		/// Moonshine Shack
		/// </summary>
		[Description("Moonshine Shack")]
		BusinessMoonshine = 1961764827,

		/// <summary>
		/// Camp Request
		/// </summary>
		CampRequest = 3251111813,

		/// <summary>
		/// Campfire (Full)
		/// </summary>
		CampfireFull = 773587962,

		/// <summary>
		/// Appleseed Timber Co.
		/// </summary>
		[Description("Appleseed Timber Co.")]
		EventAppleseed = 1904459580,

		/// <summary>
		/// Castor's Ridge
		/// </summary>
		[Description("Castor's Ridge")]
		EventCastor = 2305242038,

		/// <summary>
		/// Central Union Railroad
		/// </summary>
		[Description("Central Union Railroad Camp")]
		EventRailroadCamp = 3807335300,

		/// <summary>
		/// Fort Riggs
		/// </summary>
		[Description("Fort Riggs")]
		EventRiggsCamp = 2350572198,

		/// <summary>
		/// Fence Building
		/// </summary>
		[Description("Fence Building")]
		FenceBuilding = 3115737973,

		/// <summary>
		/// Grub
		/// </summary>
		Grub = 935247438,

		/// <summary>
		/// Hire Camp Follower
		/// </summary>
		[Description("Hire Camp Follower")]
		HireCampFollower = 1202244626,

		/// <summary>
		/// Horse: Higher
		/// </summary>
		HorseHigher = 600220762,

		/// <summary>
		/// Horse: Lower
		/// </summary>
		HorseLower = 2131881492,

		/// <summary>
		/// Horse Owned
		/// </summary>
		HorseOwned = 2579777717,

		/// <summary>
		/// Horse Active
		/// </summary>
		HorseOwnedActive = 1210165179,

		/// <summary>
		/// Hitched Horse
		/// </summary>
		HorseOwnedHitched = 4250057404,

		/// <summary>
		/// Teleport Horse
		/// </summary>
		HorseTempHitched = 444737100,

		/// <summary>
		/// Location: Higher
		/// </summary>
		LocationHigher = 3392265860,

		/// <summary>
		/// Location Lower
		/// </summary>
		LocationLower = 3862900184,

		/// <summary>
		/// 21, Blackjack
		/// </summary>
		[Description("Blackjack")]
		MinigameBlackjack = 595820042,

		/// <summary>
		/// Dominoes
		/// </summary>
		[Description("Dominoes")]
		MinigameDominoes = 2644501891,

		/// <summary>
		/// All Threes
		/// </summary>
		[Description("Dominoes: All Threes")]
		MinigameDominoesAll3s = 2713906148,

		/// <summary>
		/// All Fives
		/// </summary>
		[Description("Dominoes: All Fives")]
		MinigameDominoesAll5s = 4246248414,

		/// <summary>
		/// Draw
		/// </summary>
		[Description("Dominoes: Draw")]
		MinigameDominoesDraw = 3915858674,

		/// <summary>
		/// Drinking
		/// </summary>
		[Description("Drinking")]
		MinigameDrinking = 1242464081,

		/// <summary>
		/// Fishing
		/// </summary>
		[Description("Fishing")]
		MinigameFishing = 2719371534,

		/// <summary>
		/// Five Finger Fillet
		/// </summary>
		[Description("Five Finger Fillet")]
		MinigameFiveFingerFillet = 1974815632,

		/// <summary>
		/// Burnout
		/// </summary>
		[Description("FFF: Burnout")]
		MinigameFiveFingerFilletBurnout = 1015604260,

		/// <summary>
		/// Guts
		/// </summary>
		[Description("FFF: Guts")]
		MinigameFiveFingerFilletGuts = 126262516,

		/// <summary>
		/// Poker
		/// </summary>
		[Description("Poker")]
		MinigamePoker = 1243830185,

		/// <summary>
		/// Bounty
		/// </summary>
		[Description("Bounty Hunting")]
		MissionBounty = 3387763020,

		/// <summary>
		/// Moonshine Still
		/// </summary>
		[Description("Moonshine Still")]
		MoonshineStill = 553094466,

		/// <summary>
		/// Moonshine Vat
		/// </summary>
		MoonshineVat = 1391579593,

		/// <summary>
		/// Attack Target
		/// </summary>
		MultiplayerAttackTarget = 639638961,

		/// <summary>
		/// Protect HVT
		/// </summary>
		MultiplayerBountyDead = 2296908337,

		/// <summary>
		/// Butcher Table
		/// </summary>
		MultiplayerButcherTable = 1369919445,

		/// <summary>
		/// Cash Checkpoint
		/// </summary>
		MultiplayerCashCheckpoint = 2727036709,

		/// <summary>
		/// Coach Escort
		/// </summary>
		MultiplayerCoachEscort = 1045919449,

		/// <summary>
		/// Coach Intercept
		/// </summary>
		MultiplayerCoachIntercept = 2923963567,

		/// <summary>
		/// Coach Recover
		/// </summary>
		MultiplayerCoachRecover = 3302369160,

		/// <summary>
		/// Coach Smuggle
		/// </summary>
		MultiplayerCoachSmuggle = 2547192293,

		/// <summary>
		/// Map
		/// </summary>
		MultiplayerCollectorMap = 2119977580,

		/// <summary>
		/// Defend Target
		/// </summary>
		MultiplayerDefendTarget = 1293773224,

		/// <summary>
		/// Target
		/// </summary>
		MultiplayerDeliverTarget = 1865251988,

		/// <summary>
		/// BH3, Elimination Large
		/// </summary>
		MultiplayerEliminationLarge = 354734005,

		/// <summary>
		/// Elimination Medium
		/// </summary>
		MultiplayerEliminationMedium = 2376640328,

		/// <summary>
		/// Elimination Small
		/// </summary>
		MultiplayerEliminationSmall = 2061284948,

		/// <summary>
		/// Featured Contract
		/// </summary>
		MultiplayerFeatured = 1331927252,

		/// <summary>
		/// Animal Protection
		/// </summary>
		MultiplayerGameAnimalProtection = 263099185,

		/// <summary>
		/// Hill Control
		/// </summary>
		MultiplayerGameHill = 2113496404,

		/// <summary>
		/// Magnificent 4
		/// </summary>
		MultiplayerGameMagnificentFour = 3415165288,

		/// <summary>
		/// Multitarget Elimination
		/// </summary>
		MultiplayerGameMultiTarget = 615597833,

		/// <summary>
		/// Race: Canoe
		/// </summary>
		MultiplayerGameRaceCanoe = 2005921736,

		/// <summary>
		/// Race: Horse
		/// </summary>
		MultiplayerGameRaceHorse = 564457427,

		/// <summary>
		/// Runaway Train
		/// </summary>
		MultiplayerGameRunawayTrain = 1258184551,

		/// <summary>
		/// Time Trial
		/// </summary>
		MultiplayerGameTimeTrial = 3105517245,

		/// <summary>
		/// Treasure Hunt
		/// </summary>
		MultiplayerGameTreasureHunt = 1735233562,

		/// <summary>
		/// VIP
		/// </summary>
		[Description("VIP")]
		MultiplayerGameVip = 3539201532,

		/// <summary>
		/// Gun for Hire
		/// </summary>
		MultiplayerGunForHire = 2388775751,

		/// <summary>
		/// Gun Rush
		/// </summary>
		MultiplayerGunRush = 3406912529,

		/// <summary>
		/// Team Elimination
		/// </summary>
		MultiplayerGunRushTeam = 383510239,

		/// <summary>
		/// Exclusive (Large)
		/// </summary>
		MultiplayerJobExclusive = 1155982873,

		/// <summary>
		/// Exclusive (Large)
		/// </summary>
		MultiplayerJobExclusiveLarge = 201164399,

		/// <summary>
		/// Exclusive (Small)
		/// </summary>
		MultiplayerJobExclusiveSmall = 3481428858,

		/// <summary>
		/// Location A
		/// </summary>
		MultiplayerLocationA = 3783400459,

		/// <summary>
		/// Location B
		/// </summary>
		MultiplayerLocationB = 133359852,

		/// <summary>
		/// Location C
		/// </summary>
		MultiplayerLocationC = 4130850166,

		/// <summary>
		/// Location D
		/// </summary>
		MultiplayerLocationD = 3160592845,

		/// <summary>
		/// Location E
		/// </summary>
		MultiplayerLocationE = 2899915450,

		/// <summary>
		/// Location F
		/// </summary>
		MultiplayerLocationF = 1664261990,

		/// <summary>
		/// Location G
		/// </summary>
		MultiplayerLocationG = 3514498045,

		/// <summary>
		/// Location H
		/// </summary>
		MultiplayerLocationH = 3593602427,

		/// <summary>
		/// Location I
		/// </summary>
		MultiplayerLocationI = 1147888108,

		/// <summary>
		/// Location J
		/// </summary>
		MultiplayerLocationJ = 4190424224,

		/// <summary>
		/// Location K
		/// </summary>
		MultiplayerLocationK = 3942002435,

		/// <summary>
		/// Location L
		/// </summary>
		MultiplayerLocationL = 2973252488,

		/// <summary>
		/// Location M
		/// </summary>
		MultiplayerLocationM = 2661750374,

		/// <summary>
		/// Location N
		/// </summary>
		MultiplayerLocationN = 3302810321,

		/// <summary>
		/// Location O
		/// </summary>
		MultiplayerLocationO = 3308970881,

		/// <summary>
		/// Location P
		/// </summary>
		MultiplayerLocationP = 3263815199,

		/// <summary>
		/// Location Q
		/// </summary>
		MultiplayerLocationQ = 1763355466,

		/// <summary>
		/// Location R
		/// </summary>
		MultiplayerLocationR = 1406173366,

		/// <summary>
		/// Location S
		/// </summary>
		MultiplayerLocationS = 2306862100,

		/// <summary>
		/// Location T
		/// </summary>
		MultiplayerLocationT = 2017085833,

		/// <summary>
		/// Location U
		/// </summary>
		MultiplayerLocationU = 1055774449,

		/// <summary>
		/// Location V
		/// </summary>
		MultiplayerLocationV = 748106308,

		/// <summary>
		/// Location W
		/// </summary>
		MultiplayerLocationW = 1118985838,

		/// <summary>
		/// Location X
		/// </summary>
		MultiplayerLocationX = 820034251,

		/// <summary>
		/// Location Y
		/// </summary>
		MultiplayerLocationY = 3559784807,

		/// <summary>
		/// Location Z
		/// </summary>
		MultiplayerLocationZ = 1368652849,

		/// <summary>
		/// Braithwaite's Mansion
		/// </summary>
		MultiplayerMissionBraithwaite = 2121165562,

		/// <summary>
		/// Bronte Ranch
		/// </summary>
		MultiplayerMissionBronte = 2728643589,

		/// <summary>
		/// Clay & Jethro
		/// </summary>
		MultiplayerMissionClay = 221316808,

		/// <summary>
		/// Horley Ranch
		/// </summary>
		MultiplayerMissionHorley = 2816075622,

		/// <summary>
		/// Mary & Jesse
		/// </summary>
		MultiplayerMissionJesse = 1153710309,

		/// <summary>
		/// Old Man Jones
		/// </summary>
		MultiplayerMissionOldManJones = 2632024613,

		/// <summary>
		/// Revenge, Vengeance, Defend, & HVT Escape
		/// </summary>
		MultiplayerMissionRevenge = 2902773597,

		/// <summary>
		/// Robbery, Ambush, Enclosure, & Expedite
		/// </summary>
		MultiplayerMissionRobbery = 4234246900,

		/// <summary>
		/// Samson's Farm
		/// </summary>
		MultiplayerMissionSamsonFinch = 2188387124,

		/// <summary>
		/// Seven Oaks Silver Mine
		/// </summary>
		MultiplayerMissionSeven = 4072199511,

		/// <summary>
		/// Darkwater Chase
		/// </summary>
		MultiplayerMissionTbd = 3057151117,

		/// <summary>
		/// Lockbox
		/// </summary>
		[Description("Lockbox")]
		MultiplayerOrderedItem = 2638435735,

		/// <summary>
		/// Canoe
		/// </summary>
		[Description("Canoe")]
		MultiplayerPlayerCanoe = 872714642,

		/// <summary>
		/// Coach
		/// </summary>
		[Description("Coach")]
		MultiplayerPlayerCoach = 3622574740,

		/// <summary>
		/// Horse
		/// </summary>
		[Description("Horse")]
		MultiplayerPlayerHorse = 1409014553,

		/// <summary>
		/// Vardo
		/// </summary>
		MultiplayerPlayerWagon = 1612913921,

		/// <summary>
		/// Vardo
		/// </summary>
		MultiplayerPlayerWagonHitched = 3058514683,

		/// <summary>
		/// Adversary
		/// </summary>
		MultiplayerPlaylistAdversary = 214435071,

		/// <summary>
		/// Capture
		/// </summary>
		MultiplayerPlaylistCapture = 331074463,

		/// <summary>
		/// Exclusive
		/// </summary>
		MultiplayerPlaylistExclusive = 1181380553,

		/// <summary>
		/// Free-for-all
		/// </summary>
		MultiplayerPlaylistFreeforall = 3269750478,

		/// <summary>
		/// Objective
		/// </summary>
		MultiplayerPlaylistObjective = 4176095555,

		/// <summary>
		/// PVE
		/// </summary>
		MultiplayerPlaylistPve = 1271582977,

		/// <summary>
		/// Race
		/// </summary>
		MultiplayerPlaylistRaces = 1896900580,

		/// <summary>
		/// Series 12
		/// </summary>
		MultiplayerPlaylistSeries12 = 1454572348,

		/// <summary>
		/// Series 4
		/// </summary>
		MultiplayerPlaylistSeries4 = 4142016414,

		/// <summary>
		/// Series 8
		/// </summary>
		MultiplayerPlaylistSeries8 = 3472938972,

		/// <summary>
		/// Team-based
		/// </summary>
		MultiplayerPlaylistTeamgame = 1183081869,

		/// <summary>
		/// Predator Mask
		/// </summary>
		MultiplayerPredatorHuntMask = 3724998508,

		/// <summary>
		/// Moonshiner Store
		/// </summary>
		[Description("Moonshiner Store")]
		MultiplayerRoleMoonshiner = 2265818649,

		/// <summary>
		/// Rustling
		/// </summary>
		MultiplayerRustling = 90287351,

		/// <summary>
		/// Shootout
		/// </summary>
		MultiplayerShootout = 1788902664,

		/// <summary>
		/// Spawnpoint
		/// </summary>
		MultiplayerSpawnpoint = 2781334601,

		/// <summary>
		/// Spawnpoint
		/// </summary>
		MultiplayerSpawnpointArrow = 2061546582,

		/// <summary>
		/// Supplies
		/// </summary>
		MultiplayerSupplies = 3310774833,

		/// <summary>
		/// 1 Supply
		/// </summary>
		[Description("1 Supply")]
		MultiplayerSuppliesBase1 = 758724208,

		/// <summary>
		/// 10 Supplies Base 10
		/// </summary>
		MultiplayerSuppliesBase10 = 2963676569,

		/// <summary>
		/// 11 Supplies Base 11
		/// </summary>
		MultiplayerSuppliesBase11 = 1662157427,

		/// <summary>
		/// 12 Supplies Base 12
		/// </summary>
		MultiplayerSuppliesBase12 = 2491770200,

		/// <summary>
		/// 13 Supplies Base 13
		/// </summary>
		MultiplayerSuppliesBase13 = 1513484578,

		/// <summary>
		/// 14 Supplies Base 14
		/// </summary>
		MultiplayerSuppliesBase14 = 747574741,

		/// <summary>
		/// 15 Supplies Base 15
		/// </summary>
		MultiplayerSuppliesBase15 = 111659527,

		/// <summary>
		/// 16 Supplies Base 16
		/// </summary>
		MultiplayerSuppliesBase16 = 420638428,

		/// <summary>
		/// 2 Supplies
		/// </summary>
		[Description("2 Supplies")]
		MultiplayerSuppliesBase2 = 460296925,

		/// <summary>
		/// 3 Supplies
		/// </summary>
		[Description("3 Supplies")]
		MultiplayerSuppliesBase3 = 1180166317,

		/// <summary>
		/// 4 Supplies
		/// </summary>
		[Description("4 Supplies")]
		MultiplayerSuppliesBase4 = 880919809,

		/// <summary>
		/// 5 Supplies
		/// </summary>
		[Description("5 Supplies")]
		MultiplayerSuppliesBase5 = 3828589670,

		/// <summary>
		/// 6 Supplies
		/// </summary>
		[Description("6 Supplies")]
		MultiplayerSuppliesBase6 = 3527803019,

		/// <summary>
		/// 7 Supplies
		/// </summary>
		[Description("7 Supplies")]
		MultiplayerSuppliesBase7 = 22830775,

		/// <summary>
		/// 8 Supplies
		/// </summary>
		[Description("8 Supplies")]
		MultiplayerSuppliesBase8 = 2946054962,

		/// <summary>
		/// 9 Supplies
		/// </summary>
		[Description("9 Supplies")]
		MultiplayerSuppliesBase9 = 4100572358,

		/// <summary>
		/// Supplies Outline
		/// </summary>
		MultiplayerSuppliesOutline = 3996586277,

		/// <summary>
		/// Trader Introduction
		/// </summary>
		MultiplayerTraderIntroduction = 3370433486,

		/// <summary>
		/// Madam Nazar
		/// </summary>
		[Description("Madam Nazar")]
		MultiplayerTravellingSaleswoman = 2748161655,

		/// <summary>
		/// Wreckage Mission, Destroy Vardo
		/// </summary>
		MultiplayerWreckage = 1106719664,

		/// <summary>
		/// Ned Kelly Exclusive Outfit
		/// </summary>
		NedKellyOutfit = 1862205446,

		/// <summary>
		/// Objective
		/// </summary>
		[Description("Objective")]
		Objective = 3724256939,

		/// <summary>
		/// Bill Williamson
		/// </summary>
		OverlayBill = 68100707,

		/// <summary>
		/// Charles Smith
		/// </summary>
		OverlayCharles = 3620674808,

		/// <summary>
		/// Flag
		/// </summary>
		OverlayFlag = 4250910094,

		/// <summary>
		/// Hosea Matthews
		/// </summary>
		OverlayHosea = 3309194610,

		/// <summary>
		/// Javier Escuella
		/// </summary>
		OverlayJavier = 495452413,

		/// <summary>
		/// John Marston
		/// </summary>
		OverlayJohn = 2530839039,

		/// <summary>
		/// Karen's Ledger
		/// </summary>
		OverlayKaren = 3011007647,

		/// <summary>
		/// Kieran the Cat
		/// </summary>
		OverlayKieran = 577712810,

		/// <summary>
		/// Lenny's Hustles
		/// </summary>
		OverlayLenny = 2803660506,

		/// <summary>
		/// Loanshark
		/// </summary>
		OverlayLoanshark = 2581583787,

		/// <summary>
		/// Micah Bell
		/// </summary>
		OverlayMicah = 809358939,

		/// <summary>
		/// Zenith Party
		/// </summary>
		OverlayParty = 1097265030,

		/// <summary>
		/// Mr. Pearson
		/// </summary>
		OverlayPearson = 1083384676,

		/// <summary>
		/// Wedding Ring
		/// </summary>
		OverlayRing = 4110274470,

		/// <summary>
		/// Saddle
		/// </summary>
		OverlaySaddle = 4023381047,

		/// <summary>
		/// Sean MacGuire
		/// </summary>
		OverlaySean = 3638666209,

		/// <summary>
		/// Leopold Strauss
		/// </summary>
		OverlayStrauss = 1737923688,

		/// <summary>
		/// Tilly Downes
		/// </summary>
		OverlayTilly = 2009192597,

		/// <summary>
		/// Uncle
		/// </summary>
		OverlayUncle = 2588014393,

		/// <summary>
		/// Cigarette Cards 1
		/// </summary>
		OverlayWhite1 = 3484961679,

		/// <summary>
		/// Cigarette Cards 10
		/// </summary>
		OverlayWhite10 = 938123158,

		/// <summary>
		/// Cigarette Cards 11
		/// </summary>
		OverlayWhite11 = 634911601,

		/// <summary>
		/// Cigarette Cards 12
		/// </summary>
		OverlayWhite12 = 1517642923,

		/// <summary>
		/// Cigarette Cards 13
		/// </summary>
		OverlayWhite13 = 1213710448,

		/// <summary>
		/// Cigarette Cards 14
		/// </summary>
		OverlayWhite14 = 928784077,

		/// <summary>
		/// Cigarette Cards 15
		/// </summary>
		OverlayWhite15 = 623540842,

		/// <summary>
		/// Cigarette Cards 16
		/// </summary>
		OverlayWhite16 = 1510859824,

		/// <summary>
		/// Cigarette Cards 2
		/// </summary>
		OverlayWhite2 = 3782340354,

		/// <summary>
		/// Cigarette Cards 3
		/// </summary>
		OverlayWhite3 = 3026818290,

		/// <summary>
		/// Cigarette Cards 4
		/// </summary>
		OverlayWhite4 = 3325016190,

		/// <summary>
		/// Cigarette Cards 5
		/// </summary>
		OverlayWhite5 = 1222000069,

		/// <summary>
		/// Cigarette Cards 6
		/// </summary>
		OverlayWhite6 = 446619991,

		/// <summary>
		/// Cigarette Cards 7
		/// </summary>
		OverlayWhite7 = 3983083244,

		/// <summary>
		/// Cigarette Cards 8
		/// </summary>
		OverlayWhite8 = 4288359248,

		/// <summary>
		/// Cigarette Cards 9
		/// </summary>
		OverlayWhite9 = 2180919320,

		/// <summary>
		/// Photo Studio
		/// </summary>
		[Description("Photo Studio")]
		PhotoStudio = 1364029453,

		/// <summary>
		/// Player (Coach)
		/// </summary>
		PlayerCoach = 3933578321,

		/// <summary>
		/// Player (Light)
		/// </summary>
		PlayerExtra = 3725222131,

		/// <summary>
		/// Post Office
		/// </summary>
		[Description("Post Office")]
		PostOffice = 1861010125,

		/// <summary>
		/// Post Office
		/// </summary>
		[Description("Post Office")]
		PostOfficeRec = 1475382911,

		/// <summary>
		/// Wanted Poster
		/// </summary>
		[Description("Bounty Poster")]
		ProcBountyPoster = 2658135183,

		/// <summary>
		/// Locked Property
		/// </summary>
		[Description("Locked Property")]
		ProcHomeLocked = 2796270583,

		/// <summary>
		/// Marked for Death
		/// </summary>
		[Description("Debtor")]
		ProcLoanshark = 3297845726,

		/// <summary>
		/// Moonshine Jar
		/// </summary>
		ProductMoonshine = 1654787099,

		/// <summary>
		/// Radius Search
		/// </summary>
		RadiusSearch = 150441873,

		/// <summary>
		/// Random Character Mission
		/// </summary>
		[Description("Stranger")]
		Rc = 2472469568,

		/// <summary>
		/// Algernon Wasp
		/// </summary>
		[Description("Algernon Wasp")]
		RcAlgernonWasp = 2107943776,

		/// <summary>
		/// Jim Calloway, A Quiet Day
		/// </summary>
		[Description("Jim 'Boy' Calloway")]
		RcCalloway = 2550568639,

		/// <summary>
		/// Charlotte Balfour
		/// </summary>
		[Description("Charlotte Balfour")]
		RcCharlotteBalfour = 2618134126,

		/// <summary>
		/// Emmet Granger
		/// </summary>
		[Description("Emmet Granger")]
		RcGunslinger1 = 858349040,

		/// <summary>
		/// Flaco Hernandez
		/// </summary>
		[Description("Flaco Hernandez")]
		RcGunslinger2 = 479604938,

		/// <summary>
		/// Billy Midnight
		/// </summary>
		[Description("Billy Midnight")]
		RcGunslinger3 = 240424007,

		/// <summary>
		/// Black Belle
		/// </summary>
		[Description("Black Belle")]
		RcGunslinger5 = 1813565390,

		/// <summary>
		/// Jeremy Gill Invitation
		/// </summary>
		[Description("Jeremy Gill")]
		RcJeremyGill = 4021770686,

		/// <summary>
		/// Obediah Hinton
		/// </summary>
		[Description("Obediah Hinton")]
		RcObediahHinton = 415367144,

		/// <summary>
		/// Caravan Camp
		/// </summary>
		[Description("Caravan Camp")]
		RegionCaravan = 2688646296,

		/// <summary>
		/// Gang Hideout
		/// </summary>
		[Description("Gang Hideout")]
		RegionHideout = 3865995214,

		/// <summary>
		/// Hunting Ground
		/// </summary>
		[Description("Hunting Ground")]
		RegionHunting = 500148876,

		/// <summary>
		/// Bank Robbery
		/// </summary>
		RobberyBank = 623155783,

		/// <summary>
		/// Coach Robbery
		/// </summary>
		RobberyCoach = 3565525758,

		/// <summary>
		/// Robbable Home
		/// </summary>
		[Description("Home Robbery")]
		RobberyHome = 444204045,

		/// <summary>
		/// Saddle Bag
		/// </summary>
		[Description("Saddle Bag")]
		Saddle = 2967856663,

		/// <summary>
		/// Abe the Stablehand
		/// </summary>
		[Description("Abe the Stablehand")]
		ScmAbeStablehand = 469700298,

		/// <summary>
		/// Abigail Roberts
		/// </summary>
		[Description("Abigail Roberts")]
		ScmAbigail = 2134645637,

		/// <summary>
		/// Albert Cakes
		/// </summary>
		[Description("Albert Cakes")]
		ScmAlbertCakes = 2125693359,

		/// <summary>
		/// Andreas Colon
		/// </summary>
		[Description("Senor Andreas Colon")]
		ScmAndreas = 4225982005,

		/// <summary>
		/// Ansel Atherton
		/// </summary>
		[Description("Ansel Atherton")]
		ScmAnselAtherton = 4100746561,

		/// <summary>
		/// Sister Calderón
		/// </summary>
		[Description("Sister Calderón")]
		ScmCalderon = 3485833564,

		/// <summary>
		/// Charles Smith
		/// </summary>
		[Description("Charles Smith")]
		ScmCharles = 2875097964,

		/// <summary>
		/// David Geddes
		/// </summary>
		[Description("David Geddes")]
		ScmDavidGeddes = 2579673562,

		/// <summary>
		/// Brother Dorkins
		/// </summary>
		[Description("Brother Dorkins")]
		ScmDorkins = 332378857,

		/// <summary>
		/// Eagle Flies
		/// </summary>
		[Description("Eagle Flies")]
		ScmEagleFlies = 1079956634,

		/// <summary>
		/// Francis Sinclair
		/// </summary>
		[Description("Francis Sinclair")]
		ScmFrances = 3513416020,

		/// <summary>
		/// Mary-Beth Gaskill
		/// </summary>
		[Description("Mary-Beth")]
		ScmMarybeth = 611792857,

		/// <summary>
		/// Molly O'Shea
		/// </summary>
		[Description("Molly O'Shea")]
		ScmMollyOshea = 1306049414,

		/// <summary>
		/// Mr. Pearson
		/// </summary>
		[Description("Mr. Pearson")]
		ScmPearson = 3595467358,

		/// <summary>
		/// Penelope Braithwaite
		/// </summary>
		[Description("Penelope Braithwaite")]
		ScmPenelope = 3784902629,

		/// <summary>
		/// Reverend Swanson
		/// </summary>
		[Description("Reverend Swanson")]
		ScmReverend = 3619367274,

		/// <summary>
		/// Leopold Strauss
		/// </summary>
		[Description("Leopold Strauss")]
		ScmStrauss = 2145479193,

		/// <summary>
		/// Tom Dickens
		/// </summary>
		[Description("Tom Dickens")]
		ScmTomDickens = 2998983882,

		/// <summary>
		/// Josiah Trelawny
		/// </summary>
		[Description("Josiah Trelawny")]
		ScmTrelawney = 3143489307,

		/// <summary>
		/// Animal Trapper
		/// </summary>
		[Description("Trapper")]
		ShopAnimalTrapper = 2888093246,

		/// <summary>
		/// Barber
		/// </summary>
		[Description("Barber")]
		ShopBarber = 2204494572,

		/// <summary>
		/// Blacksmith
		/// </summary>
		[Description("Blacksmith")]
		ShopBlacksmith = 3535996525,

		/// <summary>
		/// Butcher
		/// </summary>
		[Description("Butcher")]
		ShopButcher = 2629548347,

		/// <summary>
		/// Wagon Fence
		/// </summary>
		[Description("Wagon Fence")]
		ShopCoachFencing = 2305660748,

		/// <summary>
		/// Doctor
		/// </summary>
		[Description("Doctor")]
		ShopDoctor = 2555280553,

		/// <summary>
		/// Gunsmith
		/// </summary>
		[Description("Gunsmith")]
		ShopGunsmith = 4149098929,

		/// <summary>
		/// Honor Shop
		/// </summary>
		ShopHonorOverlay = 2648825775,

		/// <summary>
		/// Horse Fence
		/// </summary>
		[Description("Horse Fence")]
		ShopHorseFencing = 2838757490,

		/// <summary>
		/// Horse Shop
		/// </summary>
		[Description("Stable")]
		ShopHorseSaddle = 469827317,

		/// <summary>
		/// Market
		/// </summary>
		[Description("Market")]
		ShopMarketStall = 819673798,

		/// <summary>
		/// Shady Store
		/// </summary>
		[Description("Fence")]
		ShopShadyStore = 531267562,

		/// <summary>
		/// Tackle Shop
		/// </summary>
		[Description("Bait Shop")]
		ShopTackle = 3442726182,

		/// <summary>
		/// Tailor
		/// </summary>
		[Description("Tailor")]
		ShopTailor = 1195729388,

		/// <summary>
		/// Trainer
		/// </summary>
		[Description("Stable")]
		ShopTrainer = 1542275196,

		/// <summary>
		/// Wardrobe
		/// </summary>
		[Description("Wardrobe")]
		ShopWardrobe = 1496995379,

		/// <summary>
		/// Event
		/// </summary>
		SpecialSeries1 = 778811758,

		/// <summary>
		/// Event
		/// </summary>
		SpecialSeries2 = 338003170,

		/// <summary>
		/// Add Feed
		/// </summary>
		[Description("Feeding Animals")]
		SummerFeed = 669307703,

		/// <summary>
		/// Added Guarding
		/// </summary>
		[Description("Ranching")]
		SummerGuard = 2559063568,

		/// <summary>
		/// Horse Duties
		/// </summary>
		[Description("Cleaning Stalls")]
		SummerHorse = 552659337,

		/// <summary>
		/// Ammunition
		/// </summary>
		[Description("Ammunition")]
		SuppliesAmmo = 1576459965,

		/// <summary>
		/// Provisions
		/// </summary>
		[Description("Provisions")]
		SuppliesFood = 2442903824,

		/// <summary>
		/// Health Supplies
		/// </summary>
		[Description("Health Supplies")]
		SuppliesHealth = 3599598875,

		/// <summary>
		/// Hunters Sought Poster
		/// </summary>
		[Description("Hunters Sought Poster")]
		Taxidermist = 2561431565,

		/// <summary>
		/// Wanted Poster
		/// </summary>
		[Description("Wanted Poster")]
		WantedPoster = 2547141333,

		/// <summary>
		/// Cannon
		/// </summary>
		WeaponCannon = 3931450584,

		/// <summary>
		/// Dynamite
		/// </summary>
		WeaponDynamite = 1125369187,

		/// <summary>
		/// Weapons: Gatling
		/// </summary>
		[Description("Gatling Gun")]
		WeaponGatling = 2120954438,

		/// <summary>
		/// Weapons: Handgun
		/// </summary>
		WeaponHandgun = 3242599956,

		/// <summary>
		/// Weapons: Longarm
		/// </summary>
		WeaponLongarm = 3299281044,

		/// <summary>
		/// Weapons: Melee
		/// </summary>
		WeaponMelee = 501323084,

		/// <summary>
		/// Molotov
		/// </summary>
		WeaponMolotov = 526225529,

		/// <summary>
		/// Weapons: Shotgun
		/// </summary>
		WeaponShotgun = 2498284820,

		/// <summary>
		/// Weapons: Sniper
		/// </summary>
		WeaponSniper = 2660390085,

		/// <summary>
		/// Weapons: Thrown
		/// </summary>
		WeaponThrowable = 1482572802,

		/// <summary>
		/// Throwing Knife
		/// </summary>
		WeaponThrowingKnife = 908365526,

		/// <summary>
		/// Tomahawk
		/// </summary>
		WeaponTomahawk = 1480984695,

		/// <summary>
		/// Torch
		/// </summary>
		WeaponTorch = 2119944996,

		/// <summary>
		/// Bounty Hunter: Higher
		/// </summary>
		AmbientBountyHunterHigher = 3759665072,

		/// <summary>
		/// Bounty Hunter: Lower
		/// </summary>
		AmbientBountyHunterLower = 28148096,

		/// <summary>
		/// Bounty Hunter: Wagon
		/// </summary>
		AmbientBountyHunterWagon = 3787345706,

		/// <summary>
		/// Taxi Coach
		/// </summary>
		[Description("Taxi Coach")]
		AmbientCoachTaxi = 305594522,

		/// <summary>
		/// Companion
		/// </summary>
		AmbientCompanion = 4109568128,

		/// <summary>
		/// Companion Higher
		/// </summary>
		AmbientCompanionHigher = 54149631,

		/// <summary>
		/// Companion Lower
		/// </summary>
		AmbientCompanionLower = 2323937822,

		/// <summary>
		/// NPC (Small) Higher
		/// </summary>
		AmbientPedSmallHigher = 195811413,

		/// <summary>
		/// NPC (Small) Lower
		/// </summary>
		AmbientPedSmallLower = 511626456,

		/// <summary>
		/// Plant
		/// </summary>
		[Description("Plant")]
		AmbientPlant = 887172927,

		/// <summary>
		/// Plant
		/// </summary>
		AmbientPlantNew = 3328475492,

		/// <summary>
		/// Deputy, Higher
		/// </summary>
		AmbientPosseDeputyHigher = 3547862680,

		/// <summary>
		/// Posse Leader, Higher
		/// </summary>
		AmbientPosseLeaderHigher = 1493420112,

		/// <summary>
		/// VIP Camp Member
		/// </summary>
		AmbientVip = 3191832071,

		/// <summary>
		/// Coach
		/// </summary>
		[Description("Wagon")]
		AmbientWagon = 874255393,

		/// <summary>
		/// Ammunition: Arrows
		/// </summary>
		AmmoArrow = 573732443,

		/// <summary>
		/// Animal Carcass
		/// </summary>
		[Description("Animal Carcass")]
		Animal = 2648705299,

		/// <summary>
		/// Dead Animal
		/// </summary>
		AnimalDead = 1340161527,

		/// <summary>
		/// Animal Quality
		/// </summary>
		AnimalQuality01 = 1996684768,

		/// <summary>
		/// Animal Quality
		/// </summary>
		AnimalQuality02 = 4123884407,

		/// <summary>
		/// Animal Quality
		/// </summary>
		AnimalQuality03 = 3814676123,

		/// <summary>
		/// Animal Skin
		/// </summary>
		[Description("Animal Skin")]
		AnimalSkin = 218395012,
		/// <summary>
		/// This member has no summary and no Description attribute, so code that reads the
		/// DescriptionAttribute label finds none here and has to fall back to the member name or
		/// skip it. Its value is the game's hash for the sprite, so it must not be renumbered or
		/// replaced with a sequential index, because the game would receive a different icon or
		/// none at all. Enum.GetName and ToString return "AppConnected", because the value appears
		/// only once in the shown members.
		/// </summary>
		AppConnected = 1173759417,

		/// <summary>
		/// Directional Edge Arrow
		/// </summary>
		AreaEdgeDirectional = 4052947006,

		/// <summary>
		/// Attention
		/// </summary>
		Attention = 3520279055,

		/// <summary>
		/// Capture
		/// </summary>
		BagCapture = 1151744703,

		/// <summary>
		/// CTF, Defend
		/// </summary>
		BagDefend = 1264416627,

		/// <summary>
		/// Ball
		/// </summary>
		[Description("Ball")]
		Ball = 1433472988,

		/// <summary>
		/// Loan Shark: Due
		/// </summary>
		BankDebt = 1869246576,

		/// <summary>
		/// Bath House
		/// </summary>
		[Description("Bath House")]
		BathHouse = 3990326831,

		/// <summary>
		/// Bolt
		/// </summary>
		[Description("Bolt")]
		Bolt = 3276269792,

		/// <summary>
		/// Ambarino
		/// </summary>
		BountyAmbarino = 3759542568,

		/// <summary>
		/// Bayou Nwa
		/// </summary>
		BountyBayouNwa = 1071904869,

		/// <summary>
		/// Big Valley
		/// </summary>
		BountyBluewaterMarsh = 1829226310,

		/// <summary>
		/// New Hanover
		/// </summary>
		BountyEastside = 4261398293,

		/// <summary>
		/// Guarma
		/// </summary>
		BountyGuarma = 4043477662,

		/// <summary>
		/// Lemoyne
		/// </summary>
		BountyLemoyne = 1637296682,

		/// <summary>
		/// Lower West Elizabeth
		/// </summary>
		BountyLowerWestElizabeth = 1174629026,

		/// <summary>
		/// New Austin
		/// </summary>
		BountyNewAustin = 3877373592,

		/// <summary>
		/// New Hanover
		/// </summary>
		BountyNewHanover = 94175086,

		/// <summary>
		/// Nuevo Paraiso
		/// </summary>
		BountyNuevoParaiso = 1598344858,

		/// <summary>
		/// Roanoke Ridge
		/// </summary>
		BountyRoanokeRidge = 1578608159,

		/// <summary>
		/// Upper West Elizabeth
		/// </summary>
		BountyUpperWestElizabeth = 936748990,

		/// <summary>
		/// West Elizabeth
		/// </summary>
		BountyWestElizabeth = 1256350382,

		/// <summary>
		/// Caravan Camp
		/// </summary>
		[Description("Caravan Camp")]
		Camp = 327180499,

		/// <summary>
		/// Tent
		/// </summary>
		CampTent = 3384962850,

		/// <summary>
		/// Campfire
		/// </summary>
		Campfire = 1754365229,

		/// <summary>
		/// Canoe
		/// </summary>
		Canoe = 62421675,

		/// <summary>
		/// Arthur Morgan Cash
		/// </summary>
		CashArthur = 1420154945,

		/// <summary>
		/// Cash Bag
		/// </summary>
		[Description("Cash Bag")]
		CashBag = 688589278,

		/// <summary>
		/// Loot Container
		/// </summary>
		Chest = 3156103112,

		/// <summary>
		/// Code Area
		/// </summary>
		CodeArea = 975388678,

		/// <summary>
		/// Code Area Solid
		/// </summary>
		CodeAreaSolid = 2059816441,

		/// <summary>
		/// Player
		/// </summary>
		[Description("Arthur Morgan")]
		CodeCenter = 3536528039,

		/// <summary>
		/// Player Glow
		/// </summary>
		CodeCenterGlow = 3318494858,

		/// <summary>
		/// Player Glow
		/// </summary>
		CodeCenterGlowAlpha = 3194611177,

		/// <summary>
		/// Player On Horse
		/// </summary>
		CodeCenterOnHorse = 648067515,

		/// <summary>
		/// Indicator
		/// </summary>
		CodeLevel = 1150085916,

		/// <summary>
		/// Radius Indicator
		/// </summary>
		CodeLevelArea = 1850833111,

		/// <summary>
		/// Radius
		/// </summary>
		CodeRadius = 3706505256,

		/// <summary>
		/// Radius
		/// </summary>
		CodeRadiusOutline = 3726657089,

		/// <summary>
		/// Radius, Small Dotted Line
		/// </summary>
		CodeWantedRadius = 3143637550,

		/// <summary>
		/// Waypoint
		/// </summary>
		[Description("Waypoint")]
		CodeWaypoint = 960467426,

		/// <summary>
		/// Area
		/// </summary>
		DeadeyeCross = 1754506823,

		/// <summary>
		/// Player Choice
		/// </summary>
		Decision = 4052582540,

		/// <summary>
		/// Player Ray
		/// </summary>
		DirectionPointer = 51988200,

		/// <summary>
		/// Bayou Nwa
		/// </summary>
		DistrictBayounwa = 1631371008,

		/// <summary>
		/// Big Valley
		/// </summary>
		DistrictBigValley = 493517555,

		/// <summary>
		/// Bluewater Marsh
		/// </summary>
		DistrictBluewaterMarsh = 979667313,

		/// <summary>
		/// Cholla Springs
		/// </summary>
		DistrictChollaSprings = 4173249976,

		/// <summary>
		/// Cumberland Forest
		/// </summary>
		DistrictCumberlandForest = 2031090339,

		/// <summary>
		/// Diez Coronas
		/// </summary>
		DistrictDiezCoronas = 1998454048,

		/// <summary>
		/// Gaptooth Ridge
		/// </summary>
		DistrictGaptoothRidge = 2053968525,

		/// <summary>
		/// Great Plains
		/// </summary>
		DistrictGreatPlains = 85770793,

		/// <summary>
		/// Grizzlies East
		/// </summary>
		DistrictGrizzliesEast = 1824672258,

		/// <summary>
		/// Grizzlies West
		/// </summary>
		DistrictGrizzliesWest = 1681612852,

		/// <summary>
		/// Heartlands
		/// </summary>
		DistrictHeartlands = 2981878219,

		/// <summary>
		/// Hennigans Stead
		/// </summary>
		DistrictHennigansStead = 2648238336,

		/// <summary>
		/// Perdido
		/// </summary>
		DistrictPerdido = 2045785625,

		/// <summary>
		/// Punta Orgullo
		/// </summary>
		DistrictPuntaOrgullo = 308370776,

		/// <summary>
		/// Rio Bravo
		/// </summary>
		DistrictRioBravo = 2102940802,

		/// <summary>
		/// Roanoke Ridge
		/// </summary>
		DistrictRoanokeRidge = 941717671,

		/// <summary>
		/// Scarlett Meadows
		/// </summary>
		DistrictScarlettMeadows = 3436798429,

		/// <summary>
		/// Tall Trees
		/// </summary>
		DistrictTallTrees = 1032509443,

		/// <summary>
		/// Give Food
		/// </summary>
		[Description("Donate Food")]
		DonateFood = 3058949211,

		/// <summary>
		/// For Sale
		/// </summary>
		ForSale = 2911930870,

		/// <summary>
		/// Gang Savings
		/// </summary>
		GangSavings = 571063529,

		/// <summary>
		/// Overlay
		/// </summary>
		GangSavingsSpecial = 1350383321,

		/// <summary>
		/// Unspent Gold
		/// </summary>
		Gold = 3005584237,

		/// <summary>
		/// Gunslinger Exclusive
		/// </summary>
		Gunslinger = 3331050581,

		/// <summary>
		/// Hat
		/// </summary>
		[Description("Hat")]
		Hat = 990667866,

		/// <summary>
		/// Health, Composure
		/// </summary>
		Health = 1451797164,

		/// <summary>
		/// Bad Honor
		/// </summary>
		HonorBad = 1322310532,

		/// <summary>
		/// Good Honor
		/// </summary>
		HonorGood = 2186504140,

		/// <summary>
		/// Horse Owned Bonding 0
		/// </summary>
		HorseOwnedBonding0 = 4077577857,

		/// <summary>
		/// Horse Owned Bonding 1
		/// </summary>
		HorseOwnedBonding1 = 13992470,

		/// <summary>
		/// Horse Owned Bonding 2
		/// </summary>
		HorseOwnedBonding2 = 396341162,

		/// <summary>
		/// Horse Owned Bonding 3
		/// </summary>
		HorseOwnedBonding3 = 623069873,

		/// <summary>
		/// Horse Owned Bonding 4
		/// </summary>
		HorseOwnedBonding4 = 3657544807,

		/// <summary>
		/// Teleport Horse
		/// </summary>
		HorseTemp = 3653569915,

		/// <summary>
		/// Teleport Horse Bonding 0
		/// </summary>
		HorseTempBonding0 = 937553910,

		/// <summary>
		/// Teleport Horse Bonding 1
		/// </summary>
		HorseTempBonding1 = 489732756,

		/// <summary>
		/// Teleport Horse Bonding 2
		/// </summary>
		HorseTempBonding2 = 195204984,

		/// <summary>
		/// Teleport Horse Bonding 3
		/// </summary>
		HorseTempBonding3 = 4191548383,

		/// <summary>
		/// Teleport Horse Bonding 4
		/// </summary>
		HorseTempBonding4 = 3479281403,

		/// <summary>
		/// Horseshoe 0
		/// </summary>
		Horseshoe0 = 1887082874,

		/// <summary>
		/// Horseshoe 1
		/// </summary>
		Horseshoe1 = 2100933368,

		/// <summary>
		/// Horseshoe 2
		/// </summary>
		Horseshoe2 = 1166328735,

		/// <summary>
		/// Horseshoe 3
		/// </summary>
		Horseshoe3 = 1463641872,

		/// <summary>
		/// Horseshoe 4
		/// </summary>
		Horseshoe4 = 687278724,

		/// <summary>
		/// Hotel
		/// </summary>
		[Description("Hotel")]
		HotelBed = 4083410444,

		/// <summary>
		/// Exclusive Job
		/// </summary>
		Job = 3308171906,

		/// <summary>
		/// Job Board
		/// </summary>
		JobBoard = 4022751080,

		/// <summary>
		/// Normal Overlay
		/// </summary>
		Locked = 1255312268,

		/// <summary>
		/// Lockout Ambarino
		/// </summary>
		LockoutAmbarino = 3938337961,

		/// <summary>
		/// Lockout Big Valley
		/// </summary>
		LockoutBayouNwa = 41395032,

		/// <summary>
		/// Lockout Bayou Nwa
		/// </summary>
		LockoutBluewaterMarsh = 2177513276,

		/// <summary>
		/// Lockout Bluewater Marsh
		/// </summary>
		LockoutEastside = 1324823835,

		/// <summary>
		/// Lockout Guarma
		/// </summary>
		LockoutGuarma = 163619456,

		/// <summary>
		/// Lockout Lemoyne
		/// </summary>
		LockoutLemoyne = 2587356289,

		/// <summary>
		/// Lockout Lower West Elizabeth
		/// </summary>
		LockoutLowerWestElizabeth = 1917942612,

		/// <summary>
		/// Lockout New Austin
		/// </summary>
		LockoutNewAustin = 3674955220,

		/// <summary>
		/// Lockout New Hanover
		/// </summary>
		LockoutNewHanover = 3643734438,

		/// <summary>
		/// Lockout Nuevo Paraiso
		/// </summary>
		LockoutNuevoParaiso = 1730392049,

		/// <summary>
		/// Lockout Roanoke Ridge
		/// </summary>
		LockoutRoanokeRidge = 130249190,

		/// <summary>
		/// Lockout Upper West Elizabeth
		/// </summary>
		LockoutUpperWestElizabeth = 4152542627,

		/// <summary>
		/// Lockout West Elizabeth
		/// </summary>
		LockoutWestElizabeth = 515389696,

		/// <summary>
		/// Area: Beau Gray's Reckoning
		/// </summary>
		MissionAreaBeau = 2817572828,

		/// <summary>
		/// Area: The Law and the Outlaw
		/// </summary>
		MissionAreaBill = 455154152,

		/// <summary>
		/// Area: Camp Bounty
		/// </summary>
		MissionAreaBounty = 2125146709,

		/// <summary>
		/// Area: Blood Money, Murfee Brown
		/// </summary>
		MissionAreaBronte = 3592428551,

		/// <summary>
		/// Area: A Doubtful Cure
		/// </summary>
		MissionAreaDavidGeddes = 1403865185,

		/// <summary>
		/// Area: Archer Mountain & Echo Ridge
		/// </summary>
		MissionAreaDutch = 1729623738,

		/// <summary>
		/// Area: Absalom's Bounty
		/// </summary>
		MissionAreaEagleFlies = 508736310,

		/// <summary>
		/// Area: The Plague Rider
		/// </summary>
		MissionAreaEdith = 3808557590,

		/// <summary>
		/// Area: Last Man Standing
		/// </summary>
		MissionAreaGrays = 1876890949,

		/// <summary>
		/// Area: Blood on the Risers
		/// </summary>
		MissionAreaGunslinger1 = 2445572378,

		/// <summary>
		/// Area: The Price of Progress
		/// </summary>
		MissionAreaGunslinger2 = 1665113105,

		/// <summary>
		/// Area: A Written Word
		/// </summary>
		MissionAreaHenri = 1048219592,

		/// <summary>
		/// Area: Camp Duties
		/// </summary>
		MissionAreaHosea = 783937097,

		/// <summary>
		/// Area: The Spanish Lady
		/// </summary>
		MissionAreaJavier = 495717394,

		/// <summary>
		/// Area: Bounty Hunter
		/// </summary>
		MissionAreaJohn = 231806605,

		/// <summary>
		/// Area: Lady Grey
		/// </summary>
		MissionAreaKitty = 1003036114,

		/// <summary>
		/// Area: A New Lease on Death
		/// </summary>
		MissionAreaLeon = 3608346153,

		/// <summary>
		/// Area: A Fading Light
		/// </summary>
		MissionAreaLightning = 1084717321,

		/// <summary>
		/// Area: The Act Men Do
		/// </summary>
		MissionAreaLoanshark = 3260660399,

		/// <summary>
		/// Area: Blood on the Saw
		/// </summary>
		MissionAreaMary = 3369721879,

		/// <summary>
		/// Area: Friendly Competition
		/// </summary>
		MissionAreaMicah = 3317229473,

		/// <summary>
		/// Area: In the Valley Below
		/// </summary>
		MissionAreaRains = 1255014523,

		/// <summary>
		/// Area: Red Dead Rendezvous
		/// </summary>
		MissionAreaRc = 2296067457,

		/// <summary>
		/// Area: A Bloody Reunion
		/// </summary>
		MissionAreaReverend = 4130816125,

		/// <summary>
		/// Area: The People vs. Lemoyne
		/// </summary>
		MissionAreaSadie = 1631595563,

		/// <summary>
		/// Area: Money Lending
		/// </summary>
		MissionAreaStrauss = 3573729135,

		/// <summary>
		/// Area: Weakest Link
		/// </summary>
		MissionAreaTrelawney = 3049136707,

		/// <summary>
		/// Arthur Morgan
		/// </summary>
		[Description("Abigail Roberts")]
		MissionArthur = 1967305578,

		/// <summary>
		/// Background
		/// </summary>
		MissionBg = 4169688860,

		/// <summary>
		/// Bill Williamson
		/// </summary>
		[Description("Bill Williamson")]
		MissionBill = 944812202,

		/// <summary>
		/// Camp
		/// </summary>
		MissionCamp = 3169856807,

		/// <summary>
		/// Dutch van der Linde
		/// </summary>
		[Description("Dutch van der Linde")]
		MissionDutch = 4188413086,

		/// <summary>
		/// Story, Higher
		/// </summary>
		MissionHigher = 1605798866,

		/// <summary>
		/// Hosea Matthews
		/// </summary>
		[Description("Hosea Matthews")]
		MissionHosea = 2570665750,

		/// <summary>
		/// John Marston
		/// </summary>
		[Description("John Marston")]
		MissionJohn = 3407086637,

		/// <summary>
		/// Story, Lower
		/// </summary>
		MissionLower = 3455906020,

		/// <summary>
		/// Micah Bell
		/// </summary>
		[Description("Micah Bell")]
		MissionMicah = 1267381595,

		/// <summary>
		/// Moonshine
		/// </summary>
		Moonshine = 3902501571,

		/// <summary>
		/// Loot
		/// </summary>
		MultiplayerBag = 1595806706,

		/// <summary>
		/// Team Base
		/// </summary>
		[Description("Team Base")]
		MultiplayerBase = 2270332230,

		/// <summary>
		/// Base (1)
		/// </summary>
		MultiplayerBase1 = 1497579885,

		/// <summary>
		/// Base (10)
		/// </summary>
		MultiplayerBase10 = 3272928328,

		/// <summary>
		/// Base (11)
		/// </summary>
		MultiplayerBase11 = 3839406007,

		/// <summary>
		/// Base (12)
		/// </summary>
		MultiplayerBase12 = 3590951449,

		/// <summary>
		/// Base (13)
		/// </summary>
		MultiplayerBase13 = 1198322910,

		/// <summary>
		/// Base (14)
		/// </summary>
		MultiplayerBase14 = 982965042,

		/// <summary>
		/// Base (15)
		/// </summary>
		MultiplayerBase15 = 230719878,

		/// <summary>
		/// Base (16)
		/// </summary>
		MultiplayerBase16 = 2130961427,

		/// <summary>
		/// Base (2)
		/// </summary>
		MultiplayerBase2 = 1788208146,

		/// <summary>
		/// Base (3)
		/// </summary>
		MultiplayerBase3 = 2145259174,

		/// <summary>
		/// Base (4)
		/// </summary>
		MultiplayerBase4 = 2392697893,

		/// <summary>
		/// Base (5)
		/// </summary>
		MultiplayerBase5 = 3028744183,

		/// <summary>
		/// Base (6)-
		/// </summary>
		MultiplayerBase6 = 3325827937,

		/// <summary>
		/// Base (7)
		/// </summary>
		MultiplayerBase7 = 3623468764,

		/// <summary>
		/// Base (8)
		/// </summary>
		MultiplayerBase8 = 3663315868,

		/// <summary>
		/// Base (9)
		/// </summary>
		MultiplayerBase9 = 3788591751,

		/// <summary>
		/// Base (A)
		/// </summary>
		MultiplayerBaseA = 2553855803,

		/// <summary>
		/// Base (A)
		/// </summary>
		MultiplayerBaseAAlways = 4137514781,

		/// <summary>
		/// Base (A)
		/// </summary>
		MultiplayerBaseAlways = 2383049918,

		/// <summary>
		/// Base (B)
		/// </summary>
		MultiplayerBaseB = 2264734916,

		/// <summary>
		/// Base (B)
		/// </summary>
		MultiplayerBaseBAlways = 465334675,

		/// <summary>
		/// Base (C)
		/// </summary>
		MultiplayerBaseC = 2898061379,

		/// <summary>
		/// Base (C)
		/// </summary>
		MultiplayerBaseCAlways = 541351120,

		/// <summary>
		/// Base (D)
		/// </summary>
		MultiplayerBaseD = 2601764081,

		/// <summary>
		/// Base (D)
		/// </summary>
		MultiplayerBaseDAlways = 1137503741,

		/// <summary>
		/// Base (E)
		/// </summary>
		MultiplayerBaseE = 3476434229,

		/// <summary>
		/// Base (E)
		/// </summary>
		MultiplayerBaseEAlways = 203101142,

		/// <summary>
		/// Base (F)
		/// </summary>
		MultiplayerBaseF = 3177744794,

		/// <summary>
		/// Base (F)
		/// </summary>
		MultiplayerBaseFAlways = 2260740799,

		/// <summary>
		/// Base (G)
		/// </summary>
		MultiplayerBaseG = 60954128,

		/// <summary>
		/// Base (G)
		/// </summary>
		MultiplayerBaseGAlways = 532556185,

		/// <summary>
		/// Base (H)
		/// </summary>
		MultiplayerBaseH = 4059919043,

		/// <summary>
		/// Base (H)
		/// </summary>
		MultiplayerBaseHAlways = 3967474376,

		/// <summary>
		/// Base (I)
		/// </summary>
		MultiplayerBaseI = 2123729925,

		/// <summary>
		/// Base (I)
		/// </summary>
		MultiplayerBaseIAlways = 2236654032,

		/// <summary>
		/// Base (J)
		/// </summary>
		MultiplayerBaseJ = 1834871186,

		/// <summary>
		/// Base (J)
		/// </summary>
		MultiplayerBaseJAlways = 1405314249,

		/// <summary>
		/// Beast Mode
		/// </summary>
		MultiplayerBeast = 3209734952,

		/// <summary>
		/// Bounty Hunter Introduction
		/// </summary>
		MultiplayerBountyHunterIntroduction = 1047294027,

		/// <summary>
		/// Deadeye
		/// </summary>
		MultiplayerDeadeye = 2173279106,

		/// <summary>
		/// Flag
		/// </summary>
		MultiplayerFlag = 2699499947,

		/// <summary>
		/// Braithwaite Mansion - Unavailable Mission
		/// </summary>
		MultiplayerMissionAreaBraithwaite = 2049287916,

		/// <summary>
		/// Bronte Ranch - Unavailable Mission
		/// </summary>
		MultiplayerMissionAreaBronte = 4173355228,

		/// <summary>
		/// Clay & Jethro - Unavailable Mission
		/// </summary>
		MultiplayerMissionAreaClay = 1825710119,

		/// <summary>
		/// Decision Mission Area
		/// </summary>
		MultiplayerMissionAreaDecision = 305683062,

		/// <summary>
		/// Gunslinger
		/// </summary>
		MultiplayerMissionAreaGunslinger = 1819223122,

		/// <summary>
		/// Horley Ranch - Unavailable Mission
		/// </summary>
		MultiplayerMissionAreaHorley = 1122538779,

		/// <summary>
		/// Mary & Jesse - Unavailable Mission
		/// </summary>
		MultiplayerMissionAreaJesse = 1206833715,

		/// <summary>
		/// Unavailable Mission: Jeb Stuart Haversham
		/// </summary>
		MultiplayerMissionAreaMarshallTomDavies = 415905033,

		/// <summary>
		/// Old Man Jones - Unavailable Mission
		/// </summary>
		MultiplayerMissionAreaOldManJones = 3622683506,

		/// <summary>
		/// Outlaw
		/// </summary>
		MultiplayerMissionAreaOutlaw = 1702671897,

		/// <summary>
		/// Revenge, Vengeance, Defend, & HVT Escape - Unavailable Mission
		/// </summary>
		MultiplayerMissionAreaRevenge = 3808449229,

		/// <summary>
		/// Robbery, Ambush, Enclosure, & Expedite - Unavailable Mission
		/// </summary>
		MultiplayerMissionAreaRobbery = 3557309328,

		/// <summary>
		/// Samson's Farm - Unavailable Mission
		/// </summary>
		MultiplayerMissionAreaSamsonFinch = 1052244457,

		/// <summary>
		/// Seven Oaks Silver Mine - Unavailable Mission
		/// </summary>
		MultiplayerMissionAreaSeven = 999921768,

		/// <summary>
		/// Jeb Stuart Haversham
		/// </summary>
		MultiplayerMissionMarshallTomDavies = 3554337979,

		/// <summary>
		/// Pick Up
		/// </summary>
		MultiplayerPickup = 1109348405,

		/// <summary>
		/// Unique Playlists
		/// </summary>
		MultiplayerPlaylistAdversarySpecial = 3213161421,

		/// <summary>
		/// Defensive
		/// </summary>
		MultiplayerPlaystyleDefensive = 4028349831,

		/// <summary>
		/// Offensive
		/// </summary>
		MultiplayerPlaystyleOffensive = 202506373,

		/// <summary>
		/// Bounty Hunter (Ilo)
		/// </summary>
		MultiplayerRoleBountyHunterIlo = 3140514879,

		/// <summary>
		/// Collector (Ilo)
		/// </summary>
		MultiplayerRoleCollectorIlo = 187984275,

		/// <summary>
		/// Trader (Ilo)
		/// </summary>
		MultiplayerRoleTraderIlo = 2613303933,

		/// <summary>
		/// Bounty Hunter Lockout
		/// </summary>
		MultiplayerRolesBountyHunterLock = 1377250401,

		/// <summary>
		/// Collector Lockout
		/// </summary>
		MultiplayerRolesCollectorLock = 3758591012,

		/// <summary>
		/// Moonshiners Lockout
		/// </summary>
		MultiplayerRolesMoonshinerLock = 2317048724,

		/// <summary>
		/// Trader Lockout
		/// </summary>
		MultiplayerRolesTraderLock = 327336537,

		/// <summary>
		/// Rockstar Deal Server Mission Gamemode: Round-Up
		/// </summary>
		MultiplayerRoundup = 2832692630,

		/// <summary>
		/// Torch
		/// </summary>
		MultiplayerTorch = 1000514759,

		/// <summary>
		/// UGC Location A
		/// </summary>
		MultiplayerUgc = 2107754879,

		/// <summary>
		/// Weapon
		/// </summary>
		[Description("Weapon")]
		MultiplayerWeapon = 1284671500,

		/// <summary>
		/// MVP
		/// </summary>
		MostValuablePlayer = 1334667386,

		/// <summary>
		/// Nominated
		/// </summary>
		Nominated = 334932010,

		/// <summary>
		/// NPC Search
		/// </summary>
		NpcSearch = 2031478856,
		/// <summary>
		/// Despite its name, this member is not the enum's default. default(BlipSprite) and an
		/// unset field are 0, and no member shown has the value 0, so a zero sprite prints as "0"
		/// rather than "Null". A check like "sprite == BlipSprite.Null" does not catch an
		/// uninitialised value, and comparing against 0 does not catch this member. Like every
		/// other entry it is a 32-bit hash, here 3415668749, which is above int.MaxValue
		/// (2147483647). The enum's uint base type is what lets this literal compile without a
		/// cast. Converting it to int wraps it to a negative number, 3415668749 - 4294967296 =
		/// -879298547, so any native call taking a signed int gets that bit pattern, not a
		/// sign-extended value.
		/// </summary>
		Null = 3415668749,

		/// <summary>
		/// Objective, Higher
		/// </summary>
		ObjectiveHigher = 4257215480,

		/// <summary>
		/// Objective, Lower
		/// </summary>
		ObjectiveLower = 2521873947,

		/// <summary>
		/// Objective, Minor
		/// </summary>
		ObjectiveMinor = 1192138201,

		/// <summary>
		/// Objective, Minor Higher
		/// </summary>
		ObjectiveMinorHigher = 1832817104,

		/// <summary>
		/// Objective, Minor Lower
		/// </summary>
		ObjectiveMinorLower = 3435826528,

		/// <summary>
		/// Calling
		/// </summary>
		OnCall = 418664122,

		/// <summary>
		/// Hold Your Horses
		/// </summary>
		Outlaw = 1095891419,

		/// <summary>
		/// Aguasdulces Farm
		/// </summary>
		OutlineAguasdulcesFarm = 1146202067,

		/// <summary>
		/// Aguasdulces Ruins
		/// </summary>
		OutlineAguasdulcesRuins = 258078246,

		/// <summary>
		/// Aguasdulces Villa
		/// </summary>
		OutlineAguasdulcesVilla = 2749742241,

		/// <summary>
		/// Annesburg
		/// </summary>
		OutlineAnnesburg = 4017641549,

		/// <summary>
		/// Blackwater
		/// </summary>
		OutlineBlackwater = 563962449,

		/// <summary>
		/// Braithwaite Manor
		/// </summary>
		OutlineBraithwaiteManor = 3852127513,

		/// <summary>
		/// Butcher Creek
		/// </summary>
		OutlineButcherCreek = 3504726820,

		/// <summary>
		/// Caliga Hall
		/// </summary>
		OutlineCaligaHall = 2685715555,

		/// <summary>
		/// Cornwall
		/// </summary>
		OutlineCornwall = 1719141801,

		/// <summary>
		/// Emerald Ranch
		/// </summary>
		OutlineEmeraldRanch = 3696055486,

		/// <summary>
		/// Lagras
		/// </summary>
		OutlineLagras = 3341555469,

		/// <summary>
		/// Manicato
		/// </summary>
		OutlineManicato = 3883719093,

		/// <summary>
		/// Manzanita Post
		/// </summary>
		OutlineManzanitaPost = 3538211805,

		/// <summary>
		/// Fort Wallace
		/// </summary>
		OutlineOldFortWallace = 3223336465,

		/// <summary>
		/// Rhodes
		/// </summary>
		OutlineRhodes = 1393279617,

		/// <summary>
		/// Saint Denis
		/// </summary>
		OutlineSaintDenis = 993369742,

		/// <summary>
		/// Sisika
		/// </summary>
		OutlineSisika = 3678682146,

		/// <summary>
		/// Strawberry
		/// </summary>
		OutlineStrawberry = 211247081,

		/// <summary>
		/// Valentine
		/// </summary>
		OutlineValentine = 142739515,

		/// <summary>
		/// Van Horn
		/// </summary>
		OutlineVanHorn = 4200769383,

		/// <summary>
		/// Wapiti
		/// </summary>
		OutlineWapiti = 411758023,

		/// <summary>
		/// Overlay
		/// </summary>
		Overlay1 = 480724882,

		/// <summary>
		/// Overlay
		/// </summary>
		Overlay2 = 3994020448,

		/// <summary>
		/// Overlay
		/// </summary>
		Overlay3 = 7900981,

		/// <summary>
		/// Overlay
		/// </summary>
		Overlay4 = 1675187701,

		/// <summary>
		/// Overlay
		/// </summary>
		Overlay5 = 1846307419,

		/// <summary>
		/// Overlay
		/// </summary>
		Overlay6 = 1194564778,

		/// <summary>
		/// Ped Overlay Horse Revive
		/// </summary>
		OverlayHorseRevive = 1079384949,

		/// <summary>
		/// Ped Overlay Revive
		/// </summary>
		OverlayRevive = 2368504393,

		/// <summary>
		/// NPC Headshot
		/// </summary>
		Ped1 = 1257411558,

		/// <summary>
		/// NPC Headshot 10
		/// </summary>
		Ped10 = 2735725142,

		/// <summary>
		/// NPC Headshot 11
		/// </summary>
		Ped11 = 3031924133,

		/// <summary>
		/// NPC Headshot 12
		/// </summary>
		Ped12 = 1069847489,

		/// <summary>
		/// NPC Headshot 13
		/// </summary>
		Ped13 = 1368078158,

		/// <summary>
		/// NPC Headshot 14
		/// </summary>
		Ped14 = 1508919320,

		/// <summary>
		/// NPC Headshot 15
		/// </summary>
		Ped15 = 1875669968,

		/// <summary>
		/// NPC Headshot 16
		/// </summary>
		Ped16 = 4136698199,

		/// <summary>
		/// NPC Headshot 17
		/// </summary>
		Ped17 = 139568344,

		/// <summary>
		/// NPC Headshot 18
		/// </summary>
		Ped18 = 405554317,

		/// <summary>
		/// NPC Headshot 19
		/// </summary>
		Ped19 = 710240479,

		/// <summary>
		/// NPC Headshot 2
		/// </summary>
		Ped2 = 994636947,

		/// <summary>
		/// NPC Headshot 20
		/// </summary>
		Ped20 = 3472994581,

		/// <summary>
		/// NPC Headshot 21
		/// </summary>
		Ped21 = 3234010264,

		/// <summary>
		/// NPC Headshot 22
		/// </summary>
		Ped22 = 2026276004,

		/// <summary>
		/// NPC Headshot 23
		/// </summary>
		Ped23 = 2869750064,

		/// <summary>
		/// NPC Headshot 24
		/// </summary>
		Ped24 = 1671092813,

		/// <summary>
		/// NPC Headshot 25
		/// </summary>
		Ped25 = 2515058408,

		/// <summary>
		/// NPC Headshot 26
		/// </summary>
		Ped26 = 1105008338,

		/// <summary>
		/// NPC Headshot 27
		/// </summary>
		Ped27 = 1947695942,

		/// <summary>
		/// NPC Headshot 28
		/// </summary>
		Ped28 = 778399711,

		/// <summary>
		/// NPC Headshot 29
		/// </summary>
		Ped29 = 1317187613,

		/// <summary>
		/// NPC Headshot 3
		/// </summary>
		Ped3 = 228563269,

		/// <summary>
		/// NPC Headshot 30
		/// </summary>
		Ped30 = 2404064989,

		/// <summary>
		/// NPC Headshot 31
		/// </summary>
		Ped31 = 2021257531,

		/// <summary>
		/// NPC Headshot 32
		/// </summary>
		Ped32 = 1808226262,

		/// <summary>
		/// NPC Headshot 4
		/// </summary>
		Ped4 = 4293197264,

		/// <summary>
		/// NPC Headshot 5
		/// </summary>
		Ped5 = 3557729828,

		/// <summary>
		/// NPC Headshot 6
		/// </summary>
		Ped6 = 3326118536,

		/// <summary>
		/// NPC Headshot 7
		/// </summary>
		Ped7 = 3095654159,

		/// <summary>
		/// NPC Headshot 8
		/// </summary>
		Ped8 = 2838286433,

		/// <summary>
		/// NPC Headshot 9
		/// </summary>
		Ped9 = 2606838986,

		/// <summary>
		/// Plant
		/// </summary>
		Plant = 3619315363,

		/// <summary>
		/// Player
		/// </summary>
		[Description("Player")]
		Player = 3771046242,

		/// <summary>
		/// Marker
		/// </summary>
		[Description("Marker")]
		Poi = 2255188926,

		/// <summary>
		/// Predator
		/// </summary>
		Predator = 3084821908,

		/// <summary>
		/// Bank
		/// </summary>
		[Description("Bank")]
		ProcBank = 2166912879,

		/// <summary>
		/// Stagecoach
		/// </summary>
		[Description("Stagecoach")]
		ProcCoach = 2931448043,

		/// <summary>
		/// Bed
		/// </summary>
		[Description("Bed")]
		ProcHome = 1586273744,

		/// <summary>
		/// Track
		/// </summary>
		ProcTrack = 421058601,

		/// <summary>
		/// Hold Aim
		/// </summary>
		QuickWeaponSelect = 3718816128,

		/// <summary>
		/// Edge Arrow
		/// </summary>
		RadarEdgeArrow = 3618867787,

		/// <summary>
		/// Edge Arrow
		/// </summary>
		RadarEdgePointer = 3101989575,

		/// <summary>
		/// Albert Mason, The Hanging Judge
		/// </summary>
		[Description("Albert Mason")]
		RcAlbert = 3035278534,

		/// <summary>
		/// Charles Châtenay: Art of the Deal
		/// </summary>
		[Description("Charles Châtenay")]
		RcArt = 3860554910,

		/// <summary>
		/// Chain Gang, Robbin's Gift
		/// </summary>
		[Description("Chain Gang")]
		RcChainGang = 3672015831,

		/// <summary>
		/// Crackpot, Marco's Cure
		/// </summary>
		[Description("Marco Dragic")]
		RcCrackpot = 877823184,

		/// <summary>
		/// Deborah MacGuiness: The Stranger
		/// </summary>
		[Description("Deborah MacGuiness")]
		RcDeborah = 1162303770,

		/// <summary>
		/// Doctor Brown
		/// </summary>
		[Description("Doctor's Opinion")]
		RcDoctor = 692944755,

		/// <summary>
		/// Henri Lemieux: Bolt of Lightning
		/// </summary>
		[Description("Henri Lemieux")]
		RcHenri = 3954465717,

		/// <summary>
		/// William, Dr. Maggie Chattan
		/// </summary>
		[Description("William")]
		RcHerbalist = 3118922022,

		/// <summary>
		/// Ms. L Hobbs
		/// </summary>
		[Description("Ms. L Hobbs")]
		RcHobbs = 1986498931,

		/// <summary>
		/// Margaret, Lady Olsen
		/// </summary>
		[Description("Margaret")]
		RcKitty = 1970061205,

		/// <summary>
		/// Professor, Wishing Star
		/// </summary>
		[Description("Professor")]
		RcLightning = 2332486680,

		/// <summary>
		/// Magnifico
		/// </summary>
		[Description("Magnifico")]
		RcOddFellows = 825960713,

		/// <summary>
		/// Little Ol' Jake
		/// </summary>
		[Description("Oh Brother")]
		RcOhBrother = 3014697411,

		/// <summary>
		/// Mary Linton
		/// </summary>
		[Description("Mary Linton")]
		RcOldFlame = 1429600911,

		/// <summary>
		/// Jeremiah Compson, The Social Contract
		/// </summary>
		[Description("Jeremiah Compson")]
		RcSlaveCatcher = 194953189,

		/// <summary>
		/// Ms. Sinclair
		/// </summary>
		[Description("Hamish Sinclair")]
		RcWarVeteran = 1770336866,

		/// <summary>
		/// Aguasdulces Farm
		/// </summary>
		RegionAguasdulcesFarm = 1698039522,

		/// <summary>
		/// Aguasdulces Ruins
		/// </summary>
		RegionAguasdulcesRuins = 998164906,

		/// <summary>
		/// Aguasdulces Villa
		/// </summary>
		RegionAguasdulcesVilla = 2764064160,

		/// <summary>
		/// Ambarino
		/// </summary>
		RegionAmbarino = 573085202,

		/// <summary>
		/// Annesburg
		/// </summary>
		RegionAnnesburg = 1998743958,

		/// <summary>
		/// Blackwater
		/// </summary>
		RegionBlackwater = 1849938206,

		/// <summary>
		/// Braithwaite Manor
		/// </summary>
		RegionBraithwaiteManor = 3598385408,

		/// <summary>
		/// Butcher Creek
		/// </summary>
		RegionButcherCreek = 2226877443,

		/// <summary>
		/// Caliga Hall
		/// </summary>
		RegionCaligaHall = 1536328163,

		/// <summary>
		/// Cornwall
		/// </summary>
		RegionCornwall = 320704709,

		/// <summary>
		/// New Hanover
		/// </summary>
		RegionEastside = 1789841134,

		/// <summary>
		/// Emerald Ranch
		/// </summary>
		RegionEmeraldRanch = 360530366,

		/// <summary>
		/// Guarma
		/// </summary>
		RegionGuarma = 1464892701,

		/// <summary>
		/// Lagras
		/// </summary>
		RegionLagras = 2511555768,

		/// <summary>
		/// Lemoyne
		/// </summary>
		RegionLemoyne = 2917108111,

		/// <summary>
		/// Lower West Elizabeth
		/// </summary>
		RegionLowerWestElizabeth = 1516901083,

		/// <summary>
		/// Manicato
		/// </summary>
		RegionManicato = 2815310162,

		/// <summary>
		/// Manzanita Post
		/// </summary>
		RegionManzanitaPost = 2720935227,

		/// <summary>
		/// New Austin
		/// </summary>
		RegionNewAustin = 1114905316,

		/// <summary>
		/// New Hanover
		/// </summary>
		RegionNewHanover = 459517477,

		/// <summary>
		/// Nuevo Paraiso
		/// </summary>
		RegionNuevoParaiso = 3062180269,

		/// <summary>
		/// Fort Wallace
		/// </summary>
		RegionOldFortWallace = 630777175,

		/// <summary>
		/// Rhodes
		/// </summary>
		RegionRhodes = 2579963690,

		/// <summary>
		/// Saint Denis
		/// </summary>
		RegionSaintDenis = 3057222188,

		/// <summary>
		/// Sisika
		/// </summary>
		RegionSisika = 2090201335,

		/// <summary>
		/// Strawberry
		/// </summary>
		RegionStrawberry = 2531818220,

		/// <summary>
		/// Upper West Elizabeth
		/// </summary>
		RegionUpperWestElizabeth = 552743930,

		/// <summary>
		/// Valentine
		/// </summary>
		RegionValentine = 2687056845,

		/// <summary>
		/// Van Horn
		/// </summary>
		RegionVanHorn = 4250316983,

		/// <summary>
		/// Wapiti
		/// </summary>
		RegionWapiti = 3509174150,

		/// <summary>
		/// West Elizabeth
		/// </summary>
		RegionWestElizabeth = 3583645319,

		/// <summary>
		/// Honor, Overweight
		/// </summary>
		RpgOverweight = 3187024698,

		/// <summary>
		/// Honor, Underweight
		/// </summary>
		RpgUnderweight = 1111652008,

		/// <summary>
		/// Saloon
		/// </summary>
		[Description("Saloon")]
		Saloon = 1879260108,

		/// <summary>
		/// Beau Gray
		/// </summary>
		[Description("Beau Gray")]
		ScmBeau = 1301148265,

		/// <summary>
		/// Angelo Bronte
		/// </summary>
		[Description("Angelo Bronte")]
		ScmBronte = 3157336033,

		/// <summary>
		/// Edith Downes
		/// </summary>
		[Description("Edith Downes")]
		ScmEdith = 3633816082,

		/// <summary>
		/// Evelyn Miller
		/// </summary>
		[Description("Evelyn Miller")]
		ScmEvelyn = 2684114165,

		/// <summary>
		/// Grays
		/// </summary>
		[Description("Grays")]
		ScmGrays = 3312362742,

		/// <summary>
		/// Jack Marston
		/// </summary>
		[Description("Jack Marston")]
		ScmJack = 388668855,

		/// <summary>
		/// Javier Escuella
		/// </summary>
		[Description("Javier Escuella")]
		ScmJavier = 2223407539,

		/// <summary>
		/// Kieran
		/// </summary>
		[Description("Kieran")]
		ScmKieran = 3874382483,

		/// <summary>
		/// Lenny
		/// </summary>
		[Description("Lenny")]
		ScmLenny = 818727011,

		/// <summary>
		/// Leon
		/// </summary>
		[Description("Leon")]
		ScmLeon = 3803643030,

		/// <summary>
		/// Letter
		/// </summary>
		[Description("Letter")]
		ScmLetter = 2194382726,

		/// <summary>
		/// Mary Linton
		/// </summary>
		[Description("Mary Linton")]
		ScmMary = 1460795605,

		/// <summary>
		/// Captain Monroe
		/// </summary>
		[Description("Captain Monroe")]
		ScmMonroe = 3992987297,

		/// <summary>
		/// Rains Fall
		/// </summary>
		[Description("Rains Fall")]
		ScmRains = 4030735113,

		/// <summary>
		/// Sadie Adler
		/// </summary>
		[Description("Sadie Adler")]
		ScmSadie = 1232829146,

		/// <summary>
		/// Sean
		/// </summary>
		[Description("Sean")]
		ScmSean = 1598675467,

		/// <summary>
		/// Susan Grimshaw
		/// </summary>
		[Description("Susan Grimshaw")]
		ScmSusan = 1010322007,

		/// <summary>
		/// Uncle
		/// </summary>
		[Description("Uncle")]
		ScmUncle = 3956431133,

		/// <summary>
		/// Honor Shop
		/// </summary>
		[Description("Old Man Jones")]
		ShopHonor = 1779658797,

		/// <summary>
		/// Horse Shop
		/// </summary>
		[Description("Stable")]
		ShopHorse = 1938782895,

		/// <summary>
		/// General Store
		/// </summary>
		[Description("General Store")]
		ShopStore = 1475879922,

		/// <summary>
		/// General Store, Train Station
		/// </summary>
		[Description("Train Station")]
		ShopTrain = 103490298,

		/// <summary>
		/// Stable
		/// </summary>
		[Description("Stable")]
		Stable = 4221798391,

		/// <summary>
		/// Cow Milking
		/// </summary>
		[Description("Cow Milking")]
		SummerCow = 1078668923,

		/// <summary>
		/// Ammo Supply
		/// </summary>
		SupplyIconAmmo = 1378990590,

		/// <summary>
		/// Food Supply
		/// </summary>
		SupplyIconFood = 412928073,

		/// <summary>
		/// Health Supply
		/// </summary>
		SupplyIconHealth = 3370945993,

		/// <summary>
		/// Swap
		/// </summary>
		Swap = 2789524671,

		/// <summary>
		/// Teamsters AI Logic
		/// </summary>
		Teamsters = 4051149124,

		/// <summary>
		/// Time of Day
		/// </summary>
		TimeOfDay = 3925255696,

		/// <summary>
		/// Town
		/// </summary>
		[Description("Town")]
		Town = 3036390499,

		/// <summary>
		/// Trophy
		/// </summary>
		Trophy = 2905308750,

		/// <summary>
		/// Weapon
		/// </summary>
		[Description("Weapon")]
		Weapon = 549686661,

		/// <summary>
		/// Weapons: Bow
		/// </summary>
		[Description("Bow")]
		WeaponBow = 4162597651
	}
}
