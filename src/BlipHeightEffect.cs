/*
 * Wraps a blip show-height command record: ShowHeight passes the record's Reference field through
 * FlagFactory.Convert in both directions, and AllocateNative creates the record with the flag
 * already converted from true.
 */
using Rage.Native;

internal sealed class BlipHeightEffect : BlipEntry
{
  internal BlipHeightEffect()
  {
  }

  public unsafe bool ShowHeight
  {
    get => FlagFactory.Convert(this.GetNativeData()->Reference);
    set => this.GetNativeData()->Reference = FlagFactory.Convert(value);
  }

  internal override unsafe NativePointerRegistry* AllocateNative()
  {
    TaggedHandle* dxPtr = NativePointerRegistry.Allocate<TaggedHandle>(BlipPointer.BlipCommandKind.BM_ShowHeight);
    dxPtr->Reference = FlagFactory.Convert(true);
    return (NativePointerRegistry*) dxPtr;
  }

  private unsafe TaggedHandle* GetNativeData() => (TaggedHandle*) this.NativePointer;
}
