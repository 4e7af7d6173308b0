/*
 * Base for wrappers that tie a Rage Blip to one native command record reached through a
 * NativePointerRegistry pointer. Create builds and caches a constructor delegate per subclass,
 * while CreateFromNative picks the subclass from the record's kind. Attach then binds the wrapper
 * to a blip and a record, and IsValid rechecks that binding on every read. Subclasses allocate
 * their records in AllocateNative and cast NativePointer to their own record type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using Rage;

internal abstract class BlipEntry : IValidatable
{
  private Blip blip;
  private unsafe NativePointerRegistry* nativePointer;
  private IntPtr nativeObject;
  private bool isDisposed;
  private static Dictionary<Type, Func<BlipEntry>> factories;

  internal abstract unsafe NativePointerRegistry* AllocateNative();

  internal BlipEntry()
  {
  }

  public Blip Blip => this.blip;

  internal unsafe NativePointerRegistry* NativePointer => this.nativePointer;

  public unsafe bool IsValid
  {
    get
    {
      if (this.isDisposed)
        return false;
      if (this.blip == (Blip) null)
        return false;
      Blip currentBlip = this.blip;
      int num;
      if ((num = currentBlip.IsValid ? 1 : 0) == 0)
        return num != 0;
      if (this.nativePointer == null)
        return false;
      // The native object captured at Attach is compared with the record's current one; when they
      // differ, the entry removes itself from its blip through RemoveTarget, so this getter has a
      // side effect.
      if ((IntPtr) this.nativePointer->NativeObject != this.nativeObject)
      {
        this.blip.RemoveTarget(this);
        return false;
      }
      return true;
    }
  }

  internal static unsafe BlipEntry CreateFromNative(NativePointerRegistry* e)
  {
    if (e == null)
      return (BlipEntry) null;
    // Only the scale, height and overlay kinds map to typed wrappers; every other kind, including
    // color, flash, range and appears-on, yields an UnsupportedBlipEffect.
    BlipPointer.BlipCommandKind kind = NativePointerRegistry.FindHandle(e->NativeObject);
    if (kind == BlipPointer.BlipCommandKind.BM_SetScale)
      return (BlipEntry) new BlipScaleEffect();
    if (kind == BlipPointer.BlipCommandKind.BM_ShowHeight)
      return (BlipEntry) new BlipHeightEffect();
    if (kind == BlipPointer.BlipCommandKind.BM_SetOverlay)
      return (BlipEntry) new BlipOverlayEffect();
    return (BlipEntry) new UnsupportedBlipEffect();
  }

  internal unsafe void Attach(Blip e, NativePointerRegistry* f)
  {
    if (e == (Blip) null)
      throw new ArgumentNullException(Module.lx<string>(1507754728U));
    if (f == null)
      throw new ArgumentNullException(Module.ma<string>(1744391003U));
    // An entry can be attached only once; a second call while a record is held throws instead of
    // rebinding.
    if (this.nativePointer != null)
      throw new NotImplementedException(Module.lw<string>(4167485648U));
    this.blip = e;
    this.nativePointer = f;
    // The native object is captured here so IsValid can later tell whether the record has changed.
    this.nativeObject = (IntPtr) f->NativeObject;
  }

  internal void MarkDisposed() => this.isDisposed = true;

  internal static T0 Create<T0>() where T0 : BlipEntry
  {
    if (BlipEntry.factories == null)
      BlipEntry.factories = new Dictionary<Type, Func<BlipEntry>>();
    Func<BlipEntry> func;
    if (!BlipEntry.factories.TryGetValue(typeof (T0), out func))
    {
      // The lookup includes non-public instance constructors because the subclasses declare theirs
      // internal; the emitted method runs newobj on that constructor and returns the result.
      ConstructorInfo constructor = typeof (T0).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, (Binder) null, Array.Empty<Type>(), (ParameterModifier[]) null);
      DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, typeof (T0), Type.EmptyTypes, typeof (T0));
      ILGenerator ilGenerator = dynamicMethod.GetILGenerator();
      ilGenerator.Emit(OpCodes.Newobj, constructor);
      ilGenerator.Emit(OpCodes.Ret);
      func = (Func<BlipEntry>) dynamicMethod.CreateDelegate(typeof (Func<BlipEntry>));
      BlipEntry.factories[typeof (T0)] = func;
    }
    return (T0) func();
  }
}
