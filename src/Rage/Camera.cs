/*
 * Wraps a game camera, identified by a PoolHandle, as an object whose properties and methods
 * forward to NativeFunctions calls on that handle. The constructors either create a camera through
 * a native call or adopt an existing handle, and then register the instance in EntityPool;
 * Invalidate removes it again once IsValid finds the handle gone. One shared instance,
 * GameplayCamera, has handle 0 and internalIsInvalid set, and for it most getters switch to a
 * native call that takes no handle while setters throw via CheckNotInternalCameraOrThrow.
 * Orientation, Direction and the three axis vectors are all derived from Rotation.
 */
namespace Rage
{
    using System;
    using System.Collections.Generic;
    using Rage.Native;

    [Serializable]
    public sealed class Camera : IEquatable<IHandleable>, IDeletable, IRotatable, IValidatable, IHandleable, ISpatial
    {
        /// <summary>
        /// Indexed by the integer value of CameraShakeType in GetStringFromCameraShakeType, so the
        /// enum's values and this array's order must stay aligned; Default never reads it.
        /// </summary>
        [NonSerialized]
        static string[] shakeTypes = new string[] { "DEATH_FAIL_IN_EFFECT_SHAKE", "DRUNK_SHAKE", "FAMILY5_DRUG_TRIP_SHAKE", "HAND_SHAKE", "JOLT_SHAKE", "LARGE_EXPLOSION_SHAKE", "MEDIUM_EXPLOSION_SHAKE", "SMALL_EXPLOSION_SHAKE", "ROAD_VIBRATION_SHAKE", "SKY_DIVING_SHAKE", "VIBRATE_SHAKE" };
        /// <summary>
        /// Created on the first read of GameplayCamera and reused after that.
        /// </summary>
        [NonSerialized]
        private static Camera m_gameplaycam;
        private PoolHandle handle;
        /// <summary>
        /// True only for the GameplayCamera instance: IsValid reports true for it, getters use
        /// handle-free native calls, and setters throw.
        /// </summary>
        private bool internalIsInvalid;

        public Camera(bool isActive) : this("DEFAULT_SCRIPTED_CAMERA", isActive)
        {
        }

        /// <summary>
        /// The number returned by the native call becomes the handle. IsActive is set only after
        /// that, because its setter validates and passes Handle; setting it also switches
        /// RenderingEnabled. The instance joins EntityPool last.
        /// </summary>
        internal Camera(string scriptName, bool isActive)
        {
            uint num1 = NativeFunctions.QueryUintByStringBool((NativeString)scriptName, isActive);
            handle = (PoolHandle)num1;
            IsActive = isActive;
            EntityPool.Add(this);
        }

        /// <summary>
        /// Adopts a handle without any native call; IsActive is left as the game has it.
        /// </summary>
        internal Camera(PoolHandle handle)
        {
            this.handle = handle;
            EntityPool.Add(this);
        }
        /// <summary>
        /// Used only by GameplayCamera, which fills the fields itself; this instance is never added
        /// to EntityPool here.
        /// </summary>
        private Camera()
        {
        }

        public Vector3 Position
        {
            get
            {
                HandleValidator.Validate(this);
                // The internal camera has handle 0, so its position comes from a call that takes
                // no handle.
                if (internalIsInvalid)
                {
                    return NativeFunctions.GetWaypointPosition();
                }
                return NativeFunctions.GetEntityCoords((uint)Handle);
            }
            set
            {
                HandleValidator.Validate(this);
                CheckNotInternalCameraOrThrow();
                // Rejects a vector with any NaN component before it reaches the native call;
                // infinities are not checked.
                if (float.IsNaN(value.X) || float.IsNaN(value.Y) || float.IsNaN(value.Z))
                {
                    throw new ArgumentException("Must be valid vector.", "value");
                }
                NativeFunctions.SetEntityPositionXY((uint)Handle, value.X, value.Y, value.Z);
            }
        }

        public Vector3 Direction
        {
            get
            {
                // Each read goes Rotation, then Orientation, then this vector, so one native read
                // per get.
                return this.Orientation.ToVector();
            }
            set
            {
                this.Orientation = value.ToQuaternion();
            }
        }

        /// <summary>
        /// Obsolete as an error, so any code that references it fails to compile; it only forwards
        /// to Orientation.
        /// </summary>
        [Obsolete("This is the same as Orientation. Use that instead. This property will be removed in a future version of the API.", true)]
        public Quaternion Quaternion
        {
            get
            {
                return this.Orientation;
            }
            set
            {
                this.Orientation = value;
            }
        }

        public Quaternion Orientation
        {
            get
            {
                HandleValidator.Validate(this);
                return Rotation.ToQuaternion();
            }
            set
            {
                HandleValidator.Validate(this);
                Rotation = value.ToRotation();
            }
        }

        public Rotator Rotation
        {
            get
            {
                HandleValidator.Validate(this);
                Vector3 vector3;
                if (internalIsInvalid)
                {
                    // Both branches pass 2L as is, and the returned X, Y, Z are copied into the
                    // Rotator's constructor arguments in that order.
                    vector3 = NativeFunctions.GetEntityForwardVector(2L);
                }
                else
                {
                    vector3 = NativeFunctions.GetEntityRelativeVector((uint)Handle, 2L);
                }
                return new Rotator(vector3.X, vector3.Y, vector3.Z);
            }
            set
            {
                HandleValidator.Validate(this);
                CheckNotInternalCameraOrThrow();
                // The rotator is passed as Pitch, Roll, Yaw, in that order.
                NativeFunctions.CreateEffectAt((uint)Handle, value.Pitch, value.Roll, value.Yaw, 2L);
            }
        }

        public float FieldOfView
        {
            get
            {
                HandleValidator.Validate(this);
                if (internalIsInvalid)
                {
                    return NativeFunctions.GetGameTimeScale();
                }
                return NativeFunctions.GetEntitySpeed((uint)Handle);
            }
            set
            {
                HandleValidator.Validate(this);
                CheckNotInternalCameraOrThrow();
                NativeFunctions.SetEntityAlpha((uint)Handle, value);
            }
        }

        public float NearClippingDistance
        {
            set
            {
                HandleValidator.Validate(this);
                CheckNotInternalCameraOrThrow();
                // Zero and negative values throw; NaN passes, because both comparisons with NaN
                // are false.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("value", "Must be a positive nonzero value.");
                }
                NativeFunctions.SetBlipScale((uint)Handle, value);
            }
        }

        /// <summary>
        /// Write-only, with no range check, unlike NearClippingDistance.
        /// </summary>
        public float FarClippingDistance
        {
            set
            {
                HandleValidator.Validate(this);
                CheckNotInternalCameraOrThrow();
                NativeFunctions.SetBlipRotation((uint)Handle, value);
            }
        }

        public float MotionBlur
        {
            set
            {
                HandleValidator.Validate(this);
                CheckNotInternalCameraOrThrow();
                NativeFunctions.SetEntityMaxSpeed((uint)Handle, value);
            }
        }

        public static Camera GameplayCamera
        {
            get
            {
                if (ReferenceEquals(m_gameplaycam, null))
                {
                    // Handle 0 together with internalIsInvalid is what Equals uses to tell this
                    // instance apart from a scripted camera.
                    m_gameplaycam = new Camera();
                    m_gameplaycam.handle = (PoolHandle)0u;
                    m_gameplaycam.internalIsInvalid = true;
                }
                return m_gameplaycam;
            }
        }

        public static Camera RenderingCamera
        {
            get
            {
                // When QueryBoolByLongI is false for the returned handle (the same test IsValid
                // applies), GameplayCamera is returned; otherwise EntityPool supplies the wrapper
                // for that handle.
                uint result = NativeFunctions.GetPlayerHandle();
                if (!NativeFunctions.QueryBoolByLongI(result))
                {
                    return Camera.GameplayCamera;
                }
                return EntityPool.GetCamera(result);
            }
        }

        internal static bool RenderingEnabled
        {
            set
            {
                // Sends 1 or 0 as the first argument and zeros for the rest; DeleteAll calls the
                // same native with 1 in the last argument instead.
                NativeFunctions.ApplyFiveLongs(value ? 1 : 0, 0L, 0L, 0L, 0L);
            }
        }

        public bool IsActive
        {
            get
            {
                HandleValidator.Validate(this);
                if (internalIsInvalid)
                {
                    // The internal camera always reports itself as active.
                    return true;
                }
                return NativeFunctions.QueryBoolByLongJ((uint)Handle);
            }
            set
            {
                HandleValidator.Validate(this);
                CheckNotInternalCameraOrThrow();
                NativeFunctions.ApplyLongBoolD((uint)Handle, value);
                // RenderingEnabled follows the value, so deactivating any one camera also sends 0
                // to the rendering call.
                if (value == true)
                {
                    RenderingEnabled = true;
                }
                else
                {
                    RenderingEnabled = false;
                }
            }
        }

        public bool IsRendering
        {
            get
            {
                HandleValidator.Validate(this);
                if (internalIsInvalid)
                {
                    // The gameplay camera counts as rendering exactly when RenderingCamera would
                    // fall back to it.
                    return !NativeFunctions.QueryBoolByLongI(NativeFunctions.GetPlayerHandle());
                }
                return NativeFunctions.QueryBoolByLongK((uint)Handle);
            }
        }

        public bool IsValid
        {
            get
            {
                if (internalIsInvalid)
                {
                    return true;
                }
                // A false result also calls Invalidate, removing this instance from EntityPool;
                // every later read repeats the native check.
                bool flag = NativeFunctions.QueryBoolByLongI((uint)Handle);
                if (!flag)
                {
                    Invalidate();
                }
                return flag;
            }
        }

        public bool IsShaking
        {
            get
            {
                HandleValidator.Validate(this);
                if (!internalIsInvalid)
                {
                    // Scripted cameras ask IsEntityDead with the handle; the internal camera uses
                    // IsNotificationVisible, which takes no handle.
                    return NativeFunctions.IsEntityDead((uint)Handle);
                }
                return NativeFunctions.IsNotificationVisible();
            }
        }

        /// <summary>
        /// Z of the orientation is up, X is right and Y is forward.
        /// </summary>
        public Vector3 UpVector => this.Orientation.GetAxis(Axis.Z);

        public Vector3 RightVector => this.Orientation.GetAxis(Axis.X);

        public Vector3 ForwardVector => this.Orientation.GetAxis(Axis.Y);

        public PoolHandle Handle
        {
            get
            {
                return this.handle;
            }
            private set
            {
                this.handle = value;
            }
        }

        public static bool operator ==(Camera left, Camera right)
        {
            // Two nulls are equal and a null left equals only a null right; otherwise Equals
            // compares the flag and the handle, so two wrappers of one handle are equal.
            if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
            return left.Equals(right);
        }
        public static implicit operator bool(Camera value)
        {
            // False for null or when IsValid is false, and that IsValid check may remove the
            // camera from EntityPool as a side effect.
            return value != null && value.IsValid;
        }
        public static bool operator !=(Camera left, Camera right)
        {
            return !(left == right);
        }

        public static void DeleteAll()
        {
            // Static and handle-free: ApplyBool(false) comes first, then the rendering call with 1
            // in its last argument.
            NativeFunctions.ApplyBool(false);
            NativeFunctions.ApplyFiveLongs(0L, 0L, 0L, 0L, 1L);
        }

        public void AttachToEntity(Entity entity, Vector3 offset, bool relativeOffset)
        {
            // Only this camera is validated; entity is used directly, so a null entity throws
            // NullReferenceException.
            HandleValidator.Validate(this);
            NativeFunctions.DrawMarkerAt((uint)Handle, (uint)entity.Handle, offset.X, offset.Y, offset.Z, relativeOffset);
        }

        public void Delete()
        {
            HandleValidator.Validate(this);
            // Setting IsActive to false also disables rendering, and it throws for GameplayCamera.
            // The instance stays in EntityPool until a later IsValid check fails.
            IsActive = false;
            NativeFunctions.ApplyLongBoolC((uint)Handle, false);
        }

        public float DistanceTo(ISpatial spatialObject)
        {
            // Reads Position, so for GameplayCamera the distance is measured from the handle-free
            // position.
            return Vector3.Distance(Position, spatialObject.Position);
        }

        public float DistanceTo(Vector3 position)
        {
            return Vector3.Distance(Position, position);
        }

        public float DistanceTo2D(ISpatial spatialObject)
        {
            return Vector3.Distance2D(Position, spatialObject.Position);
        }

        public float DistanceTo2D(Vector3 position)
        {
            return Vector3.Distance2D(Position, position);
        }

        /// <summary>
        /// Determines whether this camera is equal to the other specified camera.
        /// </summary>
        /// <param name="other">The other camera, or <b>null</b>.</param>
        /// <returns><b>true</b> if this camera is equal to the other camera; <b>false</b> otherwise.</returns>
        public bool Equals(IHandleable other)
        {
            Camera camera = other as Camera;
            if (ReferenceEquals(camera, null)) return false;
            // The flag and the raw handle must both match, so GameplayCamera (handle 0) never
            // equals a scripted camera whose handle is also 0.
            return (this.internalIsInvalid == camera.internalIsInvalid && (uint)camera.Handle == (uint)this.Handle);
        }

        public void Face(ISpatial spatialObject)
        {
            HandleValidator.Validate(this);
            // The target is validated through the object overload before its Position is read.
            HandleValidator.Validate((object)spatialObject);
            this.Face(spatialObject.Position);
        }

        public void Face(Vector3 position)
        {
            HandleValidator.Validate(this);
            Vector3 positionOfThis = this.Position;
            // Camera at (1,1,1) and target (1,5,1) give (0,4,0), normalized to (0,1,0). A target
            // equal to Position yields a zero vector here. Setting Orientation throws for
            // GameplayCamera.
            Vector3 direction = position - positionOfThis;
            direction.Normalize();
            this.Orientation = direction.ToQuaternion();
        }

        public Vector3 GetOffsetPosition(Vector3 offset)
        {
            HandleValidator.Validate(this);
            Quaternion myrot = this.Orientation;
            Vector3 forwards, right, up;
            myrot.GetAxes(out forwards, out right, out up);
            // GetAxes fills forwards, right and up in that order, and offset X, Y, Z weigh them in
            // the same order: with forwards (0,1,0), position (1,1,1) and offset (2,0,0), the
            // result is (1,3,1).
            return this.Position + (forwards * offset.X + right * offset.Y + up * offset.Z);
        }

        public Vector3 GetOffsetPositionFront(float offset)
        {
            return GetOffsetPosition(new Vector3(0, offset, 0));
        }

        public Vector3 GetOffsetPositionRight(float offset)
        {
            return GetOffsetPosition(new Vector3(offset, 0, 0));
        }

        public Vector3 GetOffsetPositionUp(float offset)
        {
            return GetOffsetPosition(new Vector3(0, 0, offset));
        }

        public void StartLookAt(Entity entity, Vector3 offset, bool relativeOffset)
        {
            HandleValidator.Validate(this);
            // As in AttachToEntity, entity is not validated before its Handle is read.
            NativeFunctions.DrawMarkerAtEntity((uint)Handle, (uint)entity.Handle, offset.X, offset.Y, offset.Z, relativeOffset);
        }

        public void StopLookAt()
        {
            HandleValidator.Validate(this);
            // Takes only this camera's handle and no target.
            NativeFunctions.RemoveBlip((uint)Handle);
        }

        public void StartShake(float amplitude)
        {
            HandleValidator.Validate(this);
            // CameraShakeType.Default maps to an empty string, which the overload below passes on
            // as the shake name.
            this.StartShake(CameraShakeType.Default, amplitude);
        }

        public void StartShake(CameraShakeType shakeType, float amplitude)
        {
            HandleValidator.Validate(this);
            var cinshaketypes = GetStringFromCameraShakeType(shakeType);
            // The internal camera uses a call without a handle; a scripted camera passes its
            // handle with the name and amplitude.
            if (internalIsInvalid)
            {
                NativeFunctions.ShowNotificationWithDuration((NativeString)cinshaketypes, amplitude);
            }
            else
            {
                NativeFunctions.ShowTextAboveEntity((uint)Handle, (NativeString)cinshaketypes, amplitude);
            }
        }

        public void StopShake()
        {
            HandleValidator.Validate(this);
            // Both branches pass true; only the internal camera uses the call without a handle.
            if (internalIsInvalid)
            {
                NativeFunctions.SetPauseMenuEnabled(true);
            }
            else
            {
                NativeFunctions.SetEntityInvincible((uint)Handle, true);
            }
        }

        public float TravelDistanceTo(ISpatial spatialObject)
        {
            // Measured from Position by Vector3.TravelDistanceTo, so it follows the same
            // internal-camera branch as Position.
            return this.Position.TravelDistanceTo(spatialObject.Position);
        }

        public float TravelDistanceTo(Vector3 position)
        {
            return this.Position.TravelDistanceTo(position);
        }

        /// <summary>
        /// Only IsValid calls this in the code shown. It removes the instance from EntityPool but
        /// leaves the handle and flag unchanged.
        /// </summary>
        protected void Invalidate()
        {
            EntityPool.Remove(this);
        }

        private string GetStringFromCameraShakeType(CameraShakeType value)
        {
            // Undefined values cast from integers throw here, before the array is indexed.
            if (!Enum.IsDefined(typeof(CameraShakeType), value)) 
                throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(CameraShakeType));

            if (value == CameraShakeType.Default)
                return string.Empty;

            return shakeTypes[(int)value];
        }

        private void CheckNotInternalCameraOrThrow()
        {
            // Makes setters fail on GameplayCamera, which has no handle of its own to write to.
            if (internalIsInvalid)
            {
                throw new InvalidOperationException("Cannot call this method on internal game camera.");
            }
        }
    }
}
