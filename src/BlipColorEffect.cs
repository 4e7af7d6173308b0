/*
 * Wraps a blip color command record: ColorVariant reads and writes the record's Generation field,
 * which AllocateNative seeds with Game.GetHashKey of a fixed string before returning the record as
 * a registry pointer.
 */
using Rage;
using Rage.Native;

internal sealed class BlipColorEffect : BlipEntry
{
  internal BlipColorEffect()
  {
  }

  public unsafe uint ColorVariant
  {
    get => this.GetNativeData()->Generation;
    set => this.GetNativeData()->Generation = value;
  }

  internal override unsafe NativePointerRegistry* AllocateNative()
  {
    HandleRecord* drPtr = NativePointerRegistry.Allocate<HandleRecord>(BlipPointer.BlipCommandKind.BM_SetColor);
    drPtr->Generation = Game.GetHashKey(Module.ly<string>(586929073U));
    return (NativePointerRegistry*) drPtr;
  }

  private unsafe HandleRecord* GetNativeData() => (HandleRecord*) this.NativePointer;
}
