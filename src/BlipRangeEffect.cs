/*
 * Wraps a blip range command record that keeps a list of (screen mode, range option) pairs.
 * AllocateNative creates the record with an empty Box of pairs. SetRange edits that list in place,
 * and IsSameRange makes the mode the matching key, so when SetRange is the only writer each mode
 * holds at most one option. The nested enum supplies the option values that are stored as uints.
 */
using Rage;
using Rage.Native;
using System;

internal sealed class BlipRangeEffect : BlipEntry
{
  internal BlipRangeEffect()
  {
  }

  public unsafe void SetRange(ScreenMode mode, BlipRangeEffect.BlipRangeOption option)
  {
    CountedList* x = this.GetNativeData();
    // The list edits run inside a ScopeGuard that is disposed when the block ends, even if one of
    // the edits throws.
    using (new ScopeGuard())
    {
      CountedList.PairCounters z = default(CountedList.PairCounters);
      z.First = (uint) mode;
      z.Second = (uint) option;
      // Matching uses IsSameRange, which compares only First, so an entry for the same mode is
      // dropped whatever its option before the new pair is added; for example, SetRange(m, Long)
      // followed by SetRange(m, Medium) leaves only (m, Medium).
      if (x->Entries.Contains(z, new Func<CountedList.PairCounters, CountedList.PairCounters, bool>(IsSameRange)))
        x->Entries.Remove(z, new Func<CountedList.PairCounters, CountedList.PairCounters, bool>(IsSameRange));
      x->Entries.Add(z);
    }
  }

  internal override unsafe NativePointerRegistry* AllocateNative()
  {
    CountedList* listPtr = NativePointerRegistry.Allocate<CountedList>(BlipPointer.BlipCommandKind.BM_SetRange);
    listPtr->Entries = new Box<CountedList.PairCounters>();
    return (NativePointerRegistry*) listPtr;
  }

  private unsafe CountedList* GetNativeData() => (CountedList*) this.NativePointer;

  internal static bool IsSameRange(CountedList.PairCounters e, CountedList.PairCounters f) => e.First == f.First;

  /// <summary>
  /// SetRange casts these values to uint and stores them as the Second counter of a pair.
  /// </summary>
  public enum BlipRangeOption : uint
  {
    Always = 659733263, // 0x274E98CF
    ZoomLevel = 2152191285, // 0x803D8B75
    ZoomLevelRelative = 3482178886, // 0xCF8EF9C6
    VeryShort = 2553331367, // 0x982CA467
    Medium = 1960865708, // 0x74E191EC
    Long = 3668104684, // 0xDABAF22C
    Mission = 2344703907, // 0x8BBB1293
    HerbShortRange = 737565702, // 0x2BFEED46
    HerbNormal = 3863726444, // 0xE62B8AEC
    WildernessChestNormal = 1144568145, // 0x444B85D1
    WildernessChestLong = 1874261162, // 0x6FB0536A
    FishingSpotNormal = 2107599885, // 0x7D8E01CD
    HerbSurvivalist = 2458219502, // 0x92879B2E
    Shop = 3689201529, // 0xDBE3A7F9
    MultiplayerRange50 = 2718496894, // 0xA1F48ABE
    MultiplayerRange60 = 3823991522, // 0xE3E47DA2
    MultiplayerRange70 = 980233096, // 0x3A64D308
    MultiplayerRange80 = 4103511712, // 0xF4A17860
    MultiplayerRange90 = 797347563, // 0x2F84206B
    MultiplayerRange100 = 2666846382, // 0x9EE33D2E
    MultiplayerRange110 = 1830579550, // 0x6D1A0F1E
    MultiplayerRange120 = 2304747200, // 0x897EE7C0
    MultiplayerRange130 = 2198861853, // 0x82F2D59D
    MultiplayerRange140 = 1665120597, // 0x632CE1D5
    MultiplayerRange150 = 1999886741, // 0x77273C95
    MultiplayerRange300 = 3451626210, // 0xCDBC71E2
    MultiplayerRange400 = 807872905, // 0x30264B09
    MultiplayerRange500 = 3143749585, // 0xBB607A51
  }
}
