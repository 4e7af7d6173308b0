/*
 * Static wrappers that pass Rage entities, blips, players and models to game functions. Most
 * members cast the object's Handle to uint and forward it, with any extra arguments, to one
 * NativeFunctions call, returning that call's result unchanged. GetRotation instead reads the
 * entity's memory directly, and GetScreenResolution reads the game context with a fixed fallback.
 * The class keeps no state, so members can be called in any order.
 */
using Rage;
using System;

internal static class EntityNatives
{

    public static float GetHeading(Rage.Entity entity) => NativeFunctions.GetVehicleSpeed((uint)entity.Handle);
    public static void SetHeading(Rage.Entity entity, float heading) => NativeFunctions.SetHandleScalar((uint)entity.Handle, heading);
    internal static Rage.Vector3 GetPosition(Rage.Entity entity) => NativeFunctions.GetPedBoneCoords((uint)entity.Handle, false);
    internal static void SetPosition(Rage.Entity entity, Rage.Vector3 position) => NativeFunctions.ApplyVectorFlagsShort((uint)entity.Handle, position.X, position.Y, position.Z, false, false, false);
    /// <summary>
    /// Builds the quaternion from the entity's own memory rather than through a native call, so the
    /// entity's MemoryAddress must point at valid memory.
    /// </summary>
    internal unsafe static Rage.Quaternion GetRotation(Rage.Entity entity)
    {
        // Three MemoryVector values are read 0x10 bytes apart, at 0x40, 0x50 and 0x60, and are
        // passed in that order to FromAxes as the X, Y and Z axes.
        var rowX = MemoryReader.ReadValue<MemoryVector>(entity.MemoryAddress, 0x40);
        var rowY = MemoryReader.ReadValue<MemoryVector>(entity.MemoryAddress, 0x50);
        var rowZ = MemoryReader.ReadValue<MemoryVector>(entity.MemoryAddress, 0x60);
        Rage.Vector3 axisX = Rage.Vector3.FromMemoryVector(&rowX);
        Rage.Vector3 axisY = Rage.Vector3.FromMemoryVector(&rowY);
        Rage.Vector3 axisZ = Rage.Vector3.FromMemoryVector(&rowZ);
        return Rage.Quaternion.FromAxes(axisX, axisY, axisZ);
    }
    internal static void SetRotation(Rage.Entity entity, Rage.Quaternion rotation) => NativeFunctions.SetHandleBounds((uint)entity.Handle, rotation.X, rotation.Y, rotation.Z, rotation.W);
    internal static bool IsFrozen(Rage.Entity entity) => NativeFunctions.IsEntityAVehicle((uint)entity.Handle);
    internal static void Release(Rage.Entity entity) => NativeFunctions.SetDualFlags((uint)entity.Handle, true, true);
    internal unsafe static void Delete(Rage.Entity entity)
    {
        // The callee gets a pointer to this local copy, so any write it makes through the pointer
        // changes only the copy, not entity.Handle.
        var handle = (uint)entity.Handle;
        NativeFunctions.ReleaseHandleBuffer(&handle);
    }
    internal static bool IsDead(Rage.Entity entity) => NativeFunctions.QueryVisibleByHandle((uint)entity.Handle);
    internal static void SetEntityFlag(Rage.Entity entity, bool value) => NativeFunctions.SetEntityFlag((uint)entity.Handle, value);
    internal unsafe static void Remove(Rage.Entity entity)
    {
        var handle = (uint)entity.Handle;
        NativeFunctions.ReleasePointerHandle(&handle);
    }
    internal unsafe static void RemoveBlip(Rage.Blip blip)
    {
        var handle = (uint)blip.Handle;
        NativeFunctions.SetUnsignedPointer(&handle);
    }
    internal unsafe static void GetScreenResolution(out int width, out int height)
    {
        int j, k = 0;
        var z = GameEngine.GetInstance<GameContext>().Commands;
        // A zero Commands pointer means there is no context to read, so the size falls back to
        // 1920 by 1080 instead of dereferencing null.
        if ((nuint)z != 0u) {
            j = z->Vector.Width;
            k = z->Vector.Height;
        }
        else {
            j = 1920;
            k = 1080;
        }
        width = j;
        height = k;
    }
    internal static Rage.PoolHandle GetNullPoolHandle() => (Rage.PoolHandle)NativeFunctions.GetHashFromIndex(0);
    internal static bool IsAlive(Rage.Entity entity) => NativeFunctions.IsEntityOccluded((uint)entity.Handle);
    internal static void SetVisible(Rage.Entity entity, bool value) => NativeFunctions.SetIdentifierToggle((uint)entity.Handle, value);
    internal static void SetVisibility(Rage.Entity entity, bool value) => NativeFunctions.SetHandleSwitch((uint)entity.Handle, value);
    internal static Rage.Vector3 GetVelocity(Rage.Entity entity) => NativeFunctions.GetEntityVelocity((uint)entity.Handle);
    internal static void SetVelocity(Rage.Entity entity, Rage.Vector3 velocity) => NativeFunctions.SetHandleVector((uint)entity.Handle, velocity.X, velocity.Y, velocity.Z);
    internal static void SetCollision(Rage.Entity entity, bool value) => NativeFunctions.SetHandleToggle2((uint)entity.Handle, value);
    internal static void SetHasGravity(Rage.Entity entity, bool value) => NativeFunctions.SetFlagByHandle((uint)entity.Handle, value);
    /// <summary>
    /// A player is identified by its Index, not a Handle, while the entity still passes its Handle.
    /// </summary>
    internal static bool IsPlayerTargeting(Rage.Player player, Rage.Entity entity) => NativeFunctions.IsPlayerTargeting(player.Index, (uint)entity.Handle);
    /// <summary>
    /// Checks the model by its Hash, since a model has no entity handle.
    /// </summary>
    internal static bool IsModelValid(Rage.Model model) => NativeFunctions.IsHandleVisible2((uint)model.Hash);
}
