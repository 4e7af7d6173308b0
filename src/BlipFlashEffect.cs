/*
 * Wraps a blip flash command record whose Count field is exposed as FlashCount; AllocateNative
 * creates the record with a count of 3 before any caller changes it.
 */
using Rage.Native;

internal sealed class BlipFlashEffect : BlipEntry
{
  internal BlipFlashEffect()
  {
  }

  public unsafe int FlashCount
  {
    get => this.GetNativeData()->Count;
    set => this.GetNativeData()->Count = value;
  }

  internal override unsafe NativePointerRegistry* AllocateNative()
  {
    CountedHandle2* dyPtr = NativePointerRegistry.Allocate<CountedHandle2>(BlipPointer.BlipCommandKind.BM_Flash);
    dyPtr->Count = 3;
    return (NativePointerRegistry*) dyPtr;
  }

  private unsafe CountedHandle2* GetNativeData() => (CountedHandle2*) this.NativePointer;
}
