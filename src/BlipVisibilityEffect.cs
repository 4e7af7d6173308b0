/*
 * Wraps a blip appears-on command record that carries a flag and a list of uint screen-mode
 * values. IsVisible converts the Owner field through FlagFactory.Convert. The two range methods
 * edit the Values list in place inside a ScopeGuard scope. AllocateNative creates the record with
 * an empty list and the flag converted from false, so a new entry reads as not visible through
 * this property.
 */
using System;
using Rage;
using Rage.Native;

internal sealed class BlipVisibilityEffect : BlipEntry
{
  internal BlipVisibilityEffect()
  {
  }

  public unsafe bool IsVisible
  {
    get => FlagFactory.Convert(this.GetNativeData()->Owner);
    set => this.GetNativeData()->Owner = FlagFactory.Convert(value);
  }

  /// <summary>
  /// Removes any entry equal to mode and then appends mode, so calling this twice with the same
  /// mode still leaves the list holding a single copy.
  /// </summary>
  public unsafe void ExcludeFromRange(ScreenMode mode)
  {
    ListRecord* record = this.GetNativeData();
    using (new ScopeGuard())
    {
      if (record->Values.Contains((uint) mode, new Func<uint, uint, bool>(IsSameValue)))
        record->Values.Remove((uint) mode, new Func<uint, uint, bool>(IsSameValue));
      record->Values.Add((uint) mode);
    }
  }

  /// <summary>
  /// This method only removes: when no entry equals mode the list is left unchanged, and nothing is
  /// ever added.
  /// </summary>
  public unsafe void RemoveFromRange(ScreenMode mode)
  {
    ListRecord* record = this.GetNativeData();
    using (new ScopeGuard())
    {
      if (record->Values.Contains((uint) mode, new Func<uint, uint, bool>(IsSameKey)))
        record->Values.Remove((uint) mode, new Func<uint, uint, bool>(IsSameKey));
    }
  }

  internal override unsafe NativePointerRegistry* AllocateNative()
  {
    // Values must be set to a fresh Box here, because both range methods dereference it without
    // checking.
    ListRecord* dvPtr = NativePointerRegistry.Allocate<ListRecord>(BlipPointer.BlipCommandKind.BM_AppearsOn);
    dvPtr->Values = new Box<uint>();
    dvPtr->Owner = FlagFactory.Convert(false);
    return (NativePointerRegistry*) dvPtr;
  }

  private unsafe ListRecord* GetNativeData() => (ListRecord*) this.NativePointer;

  /// <summary>
  /// IsSameValue and IsSameKey both test plain equality, so the add path and the remove path match
  /// entries the same way.
  /// </summary>
  internal static bool IsSameValue(uint e, uint f) => e == f;

  internal static bool IsSameKey(uint e, uint f) => e == f;

  public enum DisplayRange : uint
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
