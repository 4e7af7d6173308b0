/*
 * Wraps one native object made by CreateBlip from two points, a radius and flags, and keeps those
 * inputs so they can be read back while the handle stays valid. The public constructor adds the
 * object to EntityPool and Delete removes it. Equality compares the native handle values.
 */
using System;
using Rage;

internal sealed class SpawnedObject : IEquatable<IHandleable>, IDeletable, IValidatable, IHandleable
{
    private PoolHandle handle;
    private Vector3 start;
    private Vector3 end;
    private float radius;
    private bool isDeleted;
    private uint creationFrame;
    private bool isNewlyCreated;

    /// <summary>
    /// Wraps an existing handle without setting start, end or radius and without adding the object
    /// to EntityPool.
    /// </summary>
    internal SpawnedObject(PoolHandle handle)
    {
        this.handle = handle;
    }

    public SpawnedObject(Vector3 start, Vector3 end, float radius, bool flag, uint flags)
        {
            this.start = start;
            this.end = end;
            this.radius = radius;
            handle = (PoolHandle)NativeFunctions.CreateBlip(start.X, start.Y, start.Z, end.X, end.Y, end.Z, radius, flag, flags);
            creationFrame = Game.FrameCount;
            isNewlyCreated = true;
            // A zero handle throws before EntityPool.Add, so failed creations are never pooled.
            if ((uint)handle == 0)
            {
                throw new InvalidOperationException($"unable to create cover {start}");
            }
            EntityPool.Add(this);
        }

        public PoolHandle Handle => handle;

        public bool IsValid
        {
            get
            {
                if (isDeleted)
                {
                    return false;
                }
                // In the frame of creation only a nonzero handle is required. From the next frame
                // isNewlyCreated is cleared and validity comes from IsVehicleDriveable.
                if (isNewlyCreated)
                {
                    if (Game.FrameCount == creationFrame)
                    {
                        return (uint)handle != 0;
                    }
                    isNewlyCreated = false;
                }
                return NativeFunctions.IsVehicleDriveable(handle.Value);
            }
        }

        public Vector3 Start
        {
            get
            {
                // Each accessor runs HandleValidator first, so the stored values are read only
                // after that check.
                HandleValidator.Validate(this);
                return start;
            }
        }

        public Vector3 End
        {
            get
            {
                HandleValidator.Validate(this);
                return end;
            }
        }

        public float Radius
        {
            get
            {
                HandleValidator.Validate(this);
                return radius;
            }
        }

        public static bool operator ==(SpawnedObject left, SpawnedObject right)
        {
            if ((object)left == null)
            {
                return (object)right == null;
            }
            return left.Equals(right);
        }

        public static bool operator !=(SpawnedObject left, SpawnedObject right)
        {
            return !(left == right);
        }

        public bool Equals(IHandleable other)
        {
            if (other == null)
            {
                return false;
            }
            if ((object)this == (object)other)
            {
                return true;
            }
            // Two wrappers around the same handle value are equal even when they are different
            // instances.
            if ((uint)handle != (uint)other.Handle)
            {
                return false;
            }
            return true;
        }

        public unsafe void Delete()
        {
            HandleValidator.Validate(this);
            // StoreUintResult is given the address of a local copy of the handle, not the address
            // of the field.
            uint nativeHandle = (uint)handle;
            NativeFunctions.StoreUintResult(&nativeHandle);
            isDeleted = true;
            EntityPool.Remove(this);
        }
    }
