/*
 * Wraps a blip overlay command record that holds two uint fields: Sprite stores a BlipSprite value
 * in Seconds and NameHash stores a hash in Nanoseconds, despite those field names.
 */
using Rage;
using Rage.Native;

internal sealed class BlipOverlayEffect : BlipEntry
{
  internal BlipOverlayEffect()
  {
  }

  public unsafe BlipSprite Sprite
  {
    get => (BlipSprite) this.GetNativeData()->Seconds;
    set => this.GetNativeData()->Seconds = (uint) value;
  }

  internal unsafe uint NameHash
  {
    get => this.GetNativeData()->Nanoseconds;
    set => this.GetNativeData()->Nanoseconds = value;
  }

  internal override unsafe NativePointerRegistry* AllocateNative()
  {
    TimedHandle* hPtr = NativePointerRegistry.Allocate<TimedHandle>(BlipPointer.BlipCommandKind.BM_SetOverlay);
    // A new overlay starts with sprite value 0 and a name hash computed by Game.GetHashKey from a
    // fixed string.
    hPtr->Seconds = 0U;
    hPtr->Nanoseconds = Game.GetHashKey(Module.lx<string>(402062283U));
    return (NativePointerRegistry*) hPtr;
  }

  private unsafe TimedHandle* GetNativeData() => (TimedHandle*) this.NativePointer;
}
