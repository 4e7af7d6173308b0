/*
 * Represents native records whose kind CreateFromNative does not map; AllocateNative always throws
 * NotSupportedException.
 */
using System;

internal sealed class UnsupportedBlipEffect : BlipEntry
{
  internal UnsupportedBlipEffect()
  {
  }

  internal override unsafe NativePointerRegistry* AllocateNative() => throw new NotSupportedException();
}
