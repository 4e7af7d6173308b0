/*
 * Wraps a blip scale command record of three floats, with BaseScale, ScaleX and ScaleY mapped to
 * the record's Pan, Tilt and Zoom fields. AllocateNative starts a new record at 1 for the base
 * scale and 0.9 on both axes.
 */
using Rage.Native;

internal sealed class BlipScaleEffect : BlipEntry
{
  internal BlipScaleEffect()
  {
  }

  public unsafe float BaseScale
  {
    get => this.GetNativeData()->Pan;
    set => this.GetNativeData()->Pan = value;
  }

  public unsafe float ScaleX
  {
    get => this.GetNativeData()->Tilt;
    set => this.GetNativeData()->Tilt = value;
  }

  internal unsafe float ScaleY
  {
    get => this.GetNativeData()->Zoom;
    set => this.GetNativeData()->Zoom = value;
  }

  internal override unsafe NativePointerRegistry* AllocateNative()
  {
    PointerInfo* dsPtr = NativePointerRegistry.Allocate<PointerInfo>(BlipPointer.BlipCommandKind.BM_SetScale);
    dsPtr->Pan = 1f;
    dsPtr->Tilt = 0.9f;
    dsPtr->Zoom = 0.9f;
    return (NativePointerRegistry*) dsPtr;
  }

  private unsafe PointerInfo* GetNativeData() => (PointerInfo*) this.NativePointer;
}
