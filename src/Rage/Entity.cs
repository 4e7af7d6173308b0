using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rage.Native;

namespace Rage
{
	/// <summary>
	/// Wraps a game pool handle. Equality is based on the handle, and validity is re-checked
	/// against the pool on access. Deletion is tracked locally and cannot be undone.
	/// </summary>
	[Serializable]
	public abstract class Entity : IEquatable<IHandleable>, IAddressable, IDeletable, IPersistable, IRenderable, IRotatable, IValidatable, IVisual, IHandleable, ISpatial
	{
		#region Fields

		private bool _createdByPlugin;
		private PoolHandle _handle;
		/// <summary>
		/// IntPtr.Zero means the address has not been resolved yet.
		/// </summary>
		private IntPtr _memoryAddress;
		/// <summary>
		/// Only ever set to true, by MarkDeleted.
		/// </summary>
		private bool _isDeleted;
		/// <summary>
		/// When true, IsValid relies on the deletion flag alone and skips the pool lookup.
		/// </summary>
		private bool _skipPoolCheck;
		private string _localDebugName;
		private MetadataObject _metadata;

		#endregion

		#region Static methods

		internal static unsafe bool IsHandleValid(Type type, PoolHandle handle)
		{
			// uint.MaxValue is rejected before any pool access.
			if ((uint)handle == uint.MaxValue)
				return false;

			IntPtr handleToPointer = (IntPtr)(*GameEngine.State.EntityHandlePool).GetAddress((uint)handle);
			// A zero address means the pool slot holds no entity.
			if (handleToPointer == IntPtr.Zero)
				return false;

			// Ask the type check function in the entity's vtable whether it is still an entity.
			if (!Marshal.GetDelegateForFunctionPointer<TypeCheckDelegate>(*(IntPtr*)(*(IntPtr*)handleToPointer + 8)).Invoke(handleToPointer, 2485374427u))
				return false;

			return true;
		}

		internal unsafe OverlayBlock* GetNativeEntityInfo()
		{
			// Dereferences MemoryAddress with no null check. Every public caller validates the
			// handle first.
			IntPtr pEntity = MemoryAddress;
			IntPtr vtbl = *(IntPtr*)pEntity;
			int index = GameEngine.GetInstance<NativeTable>().Offsets.EntityVTable.GetNativeInfo;

			// The vtable slot offset comes from NativeTable and is resolved on every call; the
			// returned pointer is not cached.
			return Marshal.GetDelegateForFunctionPointer<GetNativeEntityDelegate>(*(IntPtr*)(vtbl + index)).Invoke((NativeStateLayout*)pEntity);
		}

		internal unsafe NativeStateLayout* GetNativePointer()
		{
			// Returns null when the pool is unavailable, when the handle has no slot, or when the
			// slot's Callback is null. InitMemoryAddress turns each of these into IntPtr.Zero.
			EntityPoolStruct* pool = (EntityPoolStruct*)GameEngine.State.GetPool(OptionKind.OptionD);
			if (pool == null)
				return null;

			uint poolHandle = (uint)_handle;

			// Determine if the entity has an entry registered in the pool.
			FunctionTable* handle = (FunctionTable*)(*pool).GetAddress(poolHandle);
			if (handle != null)
			{
				NativeStateLayout* ptr = (*handle).Callback;
				if (ptr != null)
					return ptr;
			}

			return null;
		}

		private void OnHandleChanged()
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Determines whether this entity is a ped.
		/// </summary>
		/// <value>
		///   <see langword="true"/> if this entity is a ped; otherwise, <see langword="false"/>.
		/// </value>
		public bool IsPed
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.IsEntityAPed((uint)Handle);
			}
		}

		/// <summary>
		/// Determines whether this entity is an object.
		/// </summary>
		/// <value>
		///   <see langword="true"/> if this entity is an object; otherwise, <see langword="false"/>.
		/// </value>
		public bool IsObject
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.IsVehicleEngineOn((uint)Handle);
			}
		}

		/// <summary>
		/// Determines whether this entity is a vehicle.
		/// </summary>
		/// <value>
		///   <see langword="true"/> if this entity is a vehicle; otherwise, <see langword="false"/>.
		/// </value>
		public bool IsVehicle
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.IsEntityAnObject((uint)Handle);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Entity"/> class using the specified handle.
		/// </summary>
		/// <param name="handle">The internal <see cref="PoolHandle"/> to initialize this entity with.</param>
		internal Entity(PoolHandle handle)
		{
			// Cleared before Handle is assigned, so IsValid performs the pool check from the very
			// first use.
			_skipPoolCheck = false;
			Handle = handle;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets a value indicating whether this object was created by the calling <see cref="Plugin"/>.
		/// </summary>
		/// <value>
		///   <see langword="true"/> if the object was created by the calling <see cref="Plugin"/>; otherwise, <see langword="false"/>.
		/// </value>
		public bool CreatedByTheCallingPlugin
		{
			get { return _createdByPlugin; }
			internal set { _createdByPlugin = value; }
		}

		/// <summary>
		/// Gets the internal handle identifying this entity.
		/// </summary>
		/// <value>
		/// The internal <see cref="PoolHandle" /> identifying this instance.
		/// </value>
		public PoolHandle Handle
		{
			get { return _handle; }
			internal set
			{
				// _handle is assigned before the lookup because GetNativePointer reads the field,
				// not the argument.
				_handle = value;

				// Zero is treated as "no handle" and skips the pool lookup. The address is only
				// cached for a non-zero handle that passes IsHandleValid; otherwise MemoryAddress
				// retries lazily.
				if ((uint)value != 0u && IsHandleValid(GetType(), Handle))
				{
					InitMemoryAddress();
					OnHandleChanged();
				}
			}
		}

		/// <summary>
		/// Gets the in-memory address of the underlying game entity.
		/// The address is looked up from the handle if it has not been cached yet.
		/// </summary>
		/// <value></value>
		public virtual IntPtr MemoryAddress
		{
			get
			{
				// Zero doubles as the "not cached" marker, so an entity that cannot be resolved is
				// looked up again on every access.
				if (_memoryAddress == IntPtr.Zero)
					InitMemoryAddress();

				return _memoryAddress;
			}
		}

		/// <summary>
		/// Gets the local debug name, if any.
		/// </summary>
		/// <value>
		/// The local debug name, if any; otherwise <see langword="null" />.
		/// </value>
		public string LocalDebugName { get { return _localDebugName; } }

		/// <summary>
		/// Sets the local debug name of this entity.
		/// </summary>
		/// <value>
		/// The desired debug name, or <see cref="string.Empty"/> or <see langword="null"/> to reset back to default.
		/// </value>
		[Conditional("DEBUG")]
		public void SetLocalDebugName(string value)
		{
			// Whitespace-only names are stored as null, so LocalDebugName never returns a blank
			// string.
			if (string.IsNullOrWhiteSpace(value))
				value = null;

			_localDebugName = value;
		}

		/// <summary>
		/// Gets a custom metadata object for this entity.
		/// </summary>
		/// <value>
		/// An object that can be used to store metadata of an arbitrary type.
		/// </value>
		/// <exception cref="InvalidCastException"><paramref name="value"/> is not <see langword="null"/> and cannot be stored in the <see cref="Type"/> reference type.</exception>
		public dynamic Metadata
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				// Created on first read, and only after validation, so an invalid entity throws
				// before anything is allocated.
				if (_metadata == null)
					_metadata = new MetadataObject();

				return _metadata;
			}
			private set { _metadata = value; }
		}

		/// <summary>
		/// Determines whether this entity is waiting for its world collision to load.
		/// </summary>
		/// <value>
		/// 	<see langword="true" /> if the entity is waiting for its world collision to load; otherwise, <see langword="false" />.
		/// </value>
		public unsafe bool IsWaitingForWorldCollision
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				byte* p = (byte*)MemoryAddress.ToPointer();
				// Tests bit 0 of the byte at this offset in the entity's memory.
				return (p[49] & 0x01) != 0;
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				byte* p = (byte*)MemoryAddress.ToPointer();
				// A read-modify-write that changes only bit 0 and preserves the other bits of the
				// byte.
				p[49] = (byte)(value ? (p[49] | 0x01) : (p[49] & ~0x01));
			}
		}

		/// <summary>
		/// Gets the <see cref="Model"/> that defines this entity.
		/// </summary>
		/// <value>
		/// The <see cref="Model"/> value; otherwise, <see langword="null" />.
		/// </value>
		public virtual Model Model
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return new Model(NativeFunctions.GetEntityOwnerHandle((uint)_handle));
			}
		}

		/// <summary>
		/// Gets a value indicating whether the represented entity is currently valid and spawned in the game world.
		/// </summary>
		/// <value>
		/// 	<see langword="true" /> if this instance is valid; otherwise, <see langword="false" />.
		/// </value>
		public virtual bool IsValid
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get
			{
				// Deletion is one-way: the shown code only ever sets IsDeleted to true, so once
				// this returns false it stays false.
				if (IsDeleted)
					return false;

				// This getter has a side effect. A failed pool check calls MarkDeleted, which also
				// removes this wrapper from EntityPool.
				if (!_skipPoolCheck && !IsHandleValid(GetType(), Handle))
				{
					MarkDeleted();
					return false;
				}

				return true;
			}
		}

		/// <summary>Gets a <see cref="Vector3"/> representing the current position of this <see cref="Entity"/> in world coordinates.</summary>
		/// <value>The world position of this <see cref="Entity"/>.</value>
		public virtual Vector3 Position
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return EntityNatives.GetPosition(this);
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				EntityNatives.SetPosition(this, value);
			}
		}

		/// <summary>Gets or sets the heading of this <see cref="Entity"/>.</summary>
		/// <value>The heading in degrees of this <see cref="Entity"/>.</value>
		public virtual float Heading
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return EntityNatives.GetHeading(this);
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				EntityNatives.SetHeading(this, value);
			}
		}

		/// <summary>Gets or sets the orientation of this <see cref="Entity"/>.</summary>
		/// <value>The <see cref="Quaternion"/> representing the orientation of this <see cref="Entity"/>.</value>
		public virtual Quaternion Orientation
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return EntityNatives.GetRotation(this);
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				EntityNatives.SetRotation(this, value);
			}
		}

		/// <summary>Gets the direction this <see cref="Entity"/> is facing.</summary>
		/// <value>A <see cref="Vector3"/> representing the direction this <see cref="Entity"/> is facing.</value>
		public virtual Vector3 Direction { get { return Orientation.ToVector(); } set { Orientation = value.ToQuaternion(); } }

		/// <summary>Gets the rotation of this <see cref="Entity"/> in object space.</summary>
		/// <value>The <see cref="Rotator"/> representing the rotation of this <see cref="Entity"/> in object space.</value>
		public virtual Rotator Rotation { get { return Orientation.ToRotation(); } set { Orientation = Quaternion.FromRotation(value); } }

		/// <summary>Gets a value representing the Right vector of this <see cref="Entity" /> in object space.</summary>
		/// <value>A <see cref="Vector3"/> representinng the current Right vector of this <see cref="Entity" />.</value>
		public Vector3 RightVector { get { return Orientation.GetAxis(Axis.X); } }

		/// <summary>Gets a value representing the Forward vector of this <see cref="Entity" /> in object space.</summary>
		/// <value>A <see cref="Vector3"/> representinng the current Forward vector of this <see cref="Entity" />.</value>
		public Vector3 ForwardVector { get { return Orientation.GetAxis(Axis.Y); } }

		/// <summary>Gets a value representing the Up vector of this <see cref="Entity" /> in object space.</summary>
		/// <value>A <see cref="Vector3"/> representinng the current Up vector of this <see cref="Entity" />.</value>
		public Vector3 UpVector { get { return Orientation.GetAxis(Axis.Z); } }

		/// <summary>
		/// Gets the forward speed of this entity in the direction it is being currently facing at.
		/// </summary>
		public float ForwardSpeed { get { HandleValidator.Validate((IHandleable)this); return GetAxisSpeed(ForwardVector); } }

		/// <summary>
		/// Gets the right speed of this entity in the direction it is being currently facing at.
		/// </summary>
		public float RightSpeed { get { HandleValidator.Validate((IHandleable)this); return GetAxisSpeed(RightVector); } }

		/// <summary>
		/// Gets the upwards speed of this entity in the direction it is being currently facing at.
		/// </summary>
		public float UpSpeed { get { HandleValidator.Validate((IHandleable)this); return GetAxisSpeed(UpVector); } }

		/// <summary>Gets or sets a velocity for this <see cref="Entity" /> in object space.</summary>
		/// <value>A <see cref="Vector3"/>representinng the current velocity of this <see cref="Entity" />.</value>
		public Vector3 RelativeVelocity
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				Quaternion q = Orientation;
				Vector3 r, f, u;
				q.GetAxes(out r, out f, out u);

				// Each axis calls GetAxisSpeed, which reads Velocity again, so the three
				// components come from three separate native reads.
				float x = GetAxisSpeed(r);
				float y = GetAxisSpeed(f);
				float z = GetAxisSpeed(u);

				return new Vector3(x, y, z);
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				// GetOffsetPosition rotates the object-space vector into world space and adds
				// Position; subtracting Position leaves only the rotated vector. If the forward
				// axis is world +X, setting (0, 5, 0) gives a world velocity of (5, 0, 0).
				Vector3 newTargetPos = GetOffsetPosition(value);
				Velocity = newTargetPos - Position;
			}
		}

		/// <summary>Gets or sets the forward-directed speed of this <see cref="Entity"/>.</summary>
		/// <value>The speed of this <see cref="Entity"/> in the forward direction.</value>
		public float Speed
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				// This is the magnitude of the full velocity, not just its forward part. A
				// velocity of (3, 4, 0) reads as 5.
				return Velocity.Length;
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				// Replaces the whole velocity, so any sideways or vertical motion is dropped.
				Velocity = ForwardVector * value;
			}
		}

		/// <summary>Gets or sets the velocity of this <see cref="Entity"/> in world coordinates.</summary>
		/// <value>A <see cref="Vector3"/> representing the velocity of this <see cref="Entity"/> in world coordinates.</value>
		public Vector3 Velocity
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return EntityNatives.GetVelocity(this);
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				EntityNatives.SetVelocity(this, value);
			}
		}

		/// <summary>Sets whether or not this <see cref="Entity"/> should try to request & load collision.</summary>
		/// <value>
		/// 	<see langword="true" /> if this <see cref="Entity"/> should try to request & load collision; otherwise, <see langword="false" />.
		/// </value>
		public bool NeedsCollision { set { HandleValidator.Validate((IHandleable)this); EntityNatives.SetCollision(this, value); } }

		/// <summary>Gets or sets a value indicating whether this <see cref="Entity"/> should be visible in the game world.</summary>
		/// <value>
		/// 	<see langword="true" /> if this <see cref="Entity"/> should be visible in the game world; otherwise, <see langword="false" />.
		/// </value>
		public virtual bool IsVisible
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return EntityNatives.IsDead(this);
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				EntityNatives.SetVisibility(this, value);
			}
		}

		/// <summary>
		/// Gets a value indicating whether this entity has been deleted.
		/// </summary>
		/// <value>
		///   <see langword="true"/> if this entity has been deleted; otherwise, <see langword="false"/>.
		/// </value>
		internal bool IsDeleted
		{
			get { return _isDeleted; }
			private set { _isDeleted = value; }
		}

		/// <summary>Gets or sets whether or not this <see cref="Entity"/> is persistent.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> is persistent; otherwise, <see langword="false" />.</value>
		public virtual bool IsPersistent
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return EntityNatives.IsFrozen(this);
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				// false delegates to the virtual Dismiss, so subclass overrides run here as well.
				if (value)
					EntityNatives.Release(this);
				else
					Dismiss();
			}
		}

		/// <summary>Sets whether or not this <see cref="Entity"/> should be invincible.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> should be invincible; otherwise, <see langword="false" />.</value>
		public bool IsInvincible
		{
			set { HandleValidator.Validate((IHandleable)this); EntityNatives.SetVisible(this, value); }
		}

		/// <summary>Gets a value indicating whether this <see cref="Entity"/> is alive.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> is alive; otherwise, <see langword="false" />.</value>
		public bool IsAlive
		{
			// Validation happens inside IsDead.
			get { return !IsDead; }
		}

		/// <summary>Gets a value indicating whether this <see cref="Entity"/> is dead.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> is dead; otherwise, <see langword="false" />.</value>
		public bool IsDead
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return EntityNatives.IsAlive(this);
			}
		}

		/// <summary>Gets or sets the health of this <see cref="Entity"/>.</summary>
		/// <value>The current health of this <see cref="Entity"/>. An <see cref="Entity"/>'s health is non-negative.</value>
		public float Health
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.GetVehicleClass((uint)Handle);
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				// The cast to int truncates, so 150.7 is stored as 150.
				NativeFunctions.SetHandleIndexPair((uint)_handle, (int)value, 0);
			}
		}

		/// <summary>Gets or sets the maximum health of this <see cref="Entity"/>.</summary>
		public float MaxHealth
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.GetVehicleSeatIndex((uint)Handle, 0L);
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				// The new maximum is written first. If current health is above it, health is
				// lowered to the value read back from native code. For example, health 200 with a
				// new maximum of 150 ends at 150.
				NativeFunctions.SetVehicleIntValue((uint)Handle, (int)value);
				if (Health > value)
					Health = MaxHealth;
			}
		}

		/// <summary>
		/// Sets whether or not the position of this <see cref="Entity"/> is frozen.
		/// </summary>
		public bool IsPositionFrozen
		{
			set
			{
				HandleValidator.Validate((IHandleable)this);

				EntityNatives.SetHasGravity(this, value);
			}
		}

		/// <summary>Gets a value indicating whether this <see cref="Entity"/> has been damaged by a prop-based entity.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> has been damaged by a prop-based entity; otherwise, <see langword="false" />.</value>
		public bool HasBeenDamagedByAnyProp
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.IsEntityVisible((uint)Handle);
			}
		}

		/// <summary>Gets a value indicating whether this <see cref="Entity"/> has been damaged by a <see cref="Vehicle"/>.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> has been damaged by a <see cref="Vehicle"/>; otherwise, <see langword="false" />.</value>
		public bool HasBeenDamagedByAnyVehicle
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.IsEntityInWater((uint)Handle);
			}
		}

		/// <summary>Gets a value indicating whether this <see cref="Entity"/> has been damaged by a <see cref="Ped"/>.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> has been damaged by a <see cref="Ped"/>; otherwise, <see langword="false" />.</value>
		public bool HasBeenDamagedByAnyPed
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.IsEntityOnScreen((uint)Handle);
			}
		}

		/// <summary>Gets a value indicating whether collision is enabled for this <see cref="Entity"/>.</summary>
		/// <value><see langword="true" /> if collision is enabled for this <see cref="Entity"/>; otherwise, <see langword="false" />.</value>
		public bool IsCollisionEnabled
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return !NativeFunctions.QueryIdentifierFlag((uint)Handle);
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				NativeFunctions.SetIdentifierFlagPair((uint)Handle, value, true);
			}
		}

		/// <summary>Sets whether or not this <see cref="Entity"/> should be able to be damaged by other <see cref="Entity"/>'s.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> should be able to be damaged by other <see cref="Entity"/>'s; otherwise, <see langword="false" />.</value>
		public bool CanBeDamaged
		{
			set
			{
				HandleValidator.Validate((IHandleable)this);

				NativeFunctions.SetIdentifierFlag((uint)Handle, value);
			}
		}

		/// <summary>
		/// Determines whether this <see cref="Entity"/> is upside down.
		/// </summary>
		public bool IsUpsideDown
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				var upVector = UpVector;
				// For unit vectors the dot product is the cosine of the angle between them.
				// -0.6428 is about cos 130 degrees, so "upside down" means the up axis is tilted
				// more than about 130 degrees from world up.
				return Vector3.Dot(upVector, Vector3.WorldUp) < -0.642787609686539;
			}
		}

		/// <summary>
		/// Gets the world position at the bottom of this <see cref="Entity"/>'s model bounds, taking its orientation into account.
		/// </summary>
		public Vector3 BelowPosition
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				// below position
				Vector3 min, max;
				// Uses only the Z extent of the model bounds, so the point lies on the entity's up
				// axis through its origin. For example, a min.Z of -1.2 gives the point 1.2 units
				// along the negative up axis from Position.
				this.Model.GetDimensions(out min, out max);
				return GetOffsetPosition(new Vector3(0, 0, min.Z));
			}
		}

		/// <summary>
		/// Gets the world position at the top of this <see cref="Entity"/>'s model bounds, taking its orientation into account.
		/// </summary>
		public Vector3 AbovePosition
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				// above position
				Vector3 min, max;
				this.Model.GetDimensions(out min, out max);
				return GetOffsetPosition(new Vector3(0, 0, max.Z));
			}
		}

		/// <summary>
		/// Gets the world position at the right side of this <see cref="Entity"/>'s model bounds, taking its orientation into account.
		/// </summary>
		public Vector3 RightPosition
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				// right position
				Vector3 min, max;
				this.Model.GetDimensions(out min, out max);
				return GetOffsetPosition(new Vector3(max.X, 0, 0));
			}
		}

		/// <summary>
		/// Gets the world position at the left side of this <see cref="Entity"/>'s model bounds, taking its orientation into account.
		/// </summary>
		public Vector3 LeftPosition
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				// left position
				Vector3 min, max;
				this.Model.GetDimensions(out min, out max);
				return GetOffsetPosition(new Vector3(min.X, 0, 0));
			}
		}

		/// <summary>
		/// Gets the world position at the rear of this <see cref="Entity"/>'s model bounds, taking its orientation into account.
		/// </summary>
		public Vector3 RearPosition
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				// rear position
				Vector3 min, max;
				this.Model.GetDimensions(out min, out max);
				return GetOffsetPosition(new Vector3(0, min.Y, 0));
			}
		}

		/// <summary>
		/// Gets the world position at the front of this <see cref="Entity"/>'s model bounds, taking its orientation into account.
		/// </summary>
		public Vector3 FrontPosition
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				// front position
				Vector3 min, max;
				this.Model.GetDimensions(out min, out max);
				return GetOffsetPosition(new Vector3(0, max.Y, 0));
			}
		}

		/// <summary>The height of this <see cref="Entity"/>.</summary>
		public float Height { get { HandleValidator.Validate((IHandleable)this); return this.Model.Dimensions.Z; } }

		/// <summary>The length of this <see cref="Entity"/>.</summary>
		public float Length { get { HandleValidator.Validate((IHandleable)this); return this.Model.Dimensions.Y; } }

		/// <summary>The width of this <see cref="Entity"/>.</summary>
		public float Width { get { HandleValidator.Validate((IHandleable)this); return this.Model.Dimensions.X; } }

		/// <summary>Gets or sets the opacity of this <see cref="Entity"/> between 0 and 1.</summary>
		public float Opacity
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return (float)(NativeFunctions.QueryHandleByte((uint)Handle) / 255f);
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				// Clamps to [0, 1] and truncates toward zero when casting, so 0.5 becomes 127 and
				// reads back as 127 / 255, about 0.498.
				byte byteValue = (byte)(MathHelper.Clamp(value, 0, 1) * 255);
				// Only a fully opaque value, 1 or above before clamping, takes the first branch;
				// every lower value is written as a byte.
				if (byteValue >= 255)
					NativeFunctions.ReleaseHandle((uint)Handle);
				else
					NativeFunctions.SetHandleByteFlag((uint)Handle, byteValue, false);
			}
		}

		/// <summary>Gets or sets whether this <see cref="Entity"/> should be engulfed by flames.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> should be engulfed by flames; otherwise, <see langword="false" />.</value>
		public bool IsOnFire
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.InvokeBoolFromUintSingle((uint)Handle);
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				if (value)
					NativeFunctions.InvokeLongFromUint((uint)Handle);
				else
					NativeFunctions.InvokeVoidFromUintSingle((uint)Handle);
			}
		}

		/// <summary>Gets a value indicating whether this <see cref="Entity" /> is being rendered to the screen.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity" /> is being rendered; otherwise, <see langword="false" />.</value>
		public bool IsRendered
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return !NativeFunctions.QueryEnabledByHandle((uint)Handle);
			}
		}

		/// <summary>Gets a value indicating whether this <see cref="Entity" /> is on screen.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity" /> is on screen; otherwise, <see langword="false" />.</value>
		public bool IsOnScreen
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.QueryActiveByHandle((uint)Handle);
			}
		}

		/// <summary>
		/// Gets the current height above ground.
		/// </summary>
		/// <value>The height above ground.</value>
		public float HeightAboveGround
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.GetVehicleFuelLevel((uint)Handle);
			}
		}

		/// <summary> Gets a bool representing whether the <see cref="Entity"/> is in the air.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> is in the air; otherwise, <see langword="false" />.</value>
		public bool IsInAir
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.QueryFlagByHandle((uint)Handle);
			}
		}

		/// <summary>
		/// Gets a value indicating submersion level of this <see cref="Entity"/> in a body of water.
		/// </summary>
		/// <value>The submersion level.</value>
		public float SubmersionLevel
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.QueryFloatByHandle((uint)Handle);
			}
		}

		/// <summary> Returns a bool representing whether or not the <see cref="Entity"/> is in water.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> is in water; otherwise, <see langword="false" />.</value>
		public bool IsInWater
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.QueryStateByHandle((uint)Handle);
			}
		}

		/// <summary>Gets or sets whether this <see cref="Entity"/> is bulletproof or not.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> is bulletproof; otherwise, <see langword="false" />.</value>
		public unsafe bool IsBulletProof
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				// Every protection getter and setter fetches a fresh native info block, and the
				// setters write Enabled directly into game memory.
				return (*GetNativeEntityInfo()).MaterialPart.Enabled;
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				(*GetNativeEntityInfo()).MaterialPart.Enabled = value;
			}
		}

		/// <summary>Gets or sets whether this <see cref="Entity"/> is fire-proof or not.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> is fire-proof; otherwise, <see langword="false" />.</value>
		public unsafe bool IsFireProof
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return (*GetNativeEntityInfo()).ShaderPart.Enabled;
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				(*GetNativeEntityInfo()).ShaderPart.Enabled = value;
			}
		}

		/// <summary>Gets or sets whether this <see cref="Entity"/> is collision-proof or not.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> is collision-proof; otherwise, <see langword="false" />.</value>
		public unsafe bool IsCollisionProof
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return (*GetNativeEntityInfo()).MeshPart.Enabled;
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				(*GetNativeEntityInfo()).MeshPart.Enabled = value;
			}
		}

		/// <summary>Gets or sets whether this <see cref="Entity"/> is melee-proof or not.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> is melee-proof; otherwise, <see langword="false" />.</value>
		public unsafe bool IsMeleeProof
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return (*GetNativeEntityInfo()).TexturePart.Enabled;
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				(*GetNativeEntityInfo()).TexturePart.Enabled = value;
			}
		}

		/// <summary>Gets or sets whether or not this <see cref="Entity"/> is explosion-proof or not.</summary>
		/// <value><see langword="true" /> if this <see cref="Entity"/> is explosion-proof; otherwise, <see langword="false" />.</value>
		public unsafe bool IsExplosionProof
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return (*GetNativeEntityInfo()).Secondary.Enabled;
			}
			set
			{
				HandleValidator.Validate((IHandleable)this);

				(*GetNativeEntityInfo()).Secondary.Enabled = value;
			}
		}

		/// <summary>
		/// Returns a <see cref="String"/> that represents this <see cref="Entity"/>.
		/// </summary>
		/// <returns>A <see cref="String"/> representing this <see cref="Entity"/>.</returns>
		public override string ToString()
		{
			string modelName = null;
			// The model name is read only when IsValid is true, so an invalid entity still formats
			// as "Type: Handle = n". Checking IsValid may mark the entity deleted.
			if (IsValid)
			{
#pragma warning disable 618
				modelName = Model.Name;
#pragma warning restore 618
			}

			return modelName != null ? GetType().Name + ": " + modelName + " - Handle = " + _handle : GetType().Name + ": Handle = " + _handle;
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Entity"/> is attached to another <see cref="Entity"/>.
		/// </summary>
		public bool IsAttached
		{
			get
			{
				HandleValidator.Validate((IHandleable)this);

				return NativeFunctions.IsVehicleDoorOpen((uint)Handle);
			}
		}

		/// <summary>
		/// Determines whether this <see cref="Entity"/> is attached to a given <see cref="Entity"/>.
		/// </summary>
		/// <param name="entity">The <see cref="Entity"/> to check against if this <see cref="Entity"/> is attached to.</param>
		/// <returns>
		/// 	<see langword="true" /> if this <see cref="Entity"/> is attached to the given <see cref="Entity"/>; otherwise,
		/// 	<see langword="false" />.
		/// </returns>
		public bool IsAttachedTo(Entity entity)
		{
			HandleValidator.Validate((IHandleable)this);
			HandleValidator.Validate((IHandleable)entity);

			return NativeFunctions.IsEntityAttachedTo((uint)Handle, (uint)entity.Handle);
		}

		/// <summary>
		/// Attaches this <see cref="Entity"/> to another <see cref="Entity"/> and sets various parameters on how this <see cref="Entity"/> is attached.
		/// </summary>
		/// <param name="entity">The <see cref="Entity"/> to attach this <see cref="Entity"/> to.</param>
		/// <param name="boneIndex">The bone index.</param>
		/// <param name="offset">The relative offset from the bone.</param>
		/// <param name="rotation">The relative rotation from the bone.</param>
		/// <param name="noCollide">If <see langword="true"/>, attachment will not collide with the other entity when attached.</param>
		public void AttachTo(Entity entity, int boneIndex, Vector3 offset, Rotator rotation, bool noCollide)
		{
			HandleValidator.Validate((IHandleable)this);
			HandleValidator.Validate((IHandleable)entity);

			bool dynamic = false;
			// The public flag is negated: noCollide set to true passes collide as false.
			bool collide = !noCollide;

			NativeFunctions.ApplyDetailedSettings((uint)Handle, (uint)entity.Handle, boneIndex, offset.X, offset.Y, offset.Z, rotation.Pitch, rotation.Roll, rotation.Yaw, true, dynamic, collide, true, 2L, true);
		}

		/// <summary>
		/// Detaches this <see cref="Entity"/> from whatever <see cref="Entity"/> it is currently attached to.
		/// </summary>
		public void Detach()
		{
			HandleValidator.Validate((IHandleable)this);

			NativeFunctions.SetFlagPair((uint)Handle, true, true);
		}

		/// <summary>
		/// Determines whether this entity has been damaged by another entity.
		/// </summary>
		/// <param name="entity">The entity.</param>
		/// <returns>
		/// 	<see langword="true" /> if this entity has been damaged by another other entity; otherwise, <see langword="false" />.
		/// </returns>
		public bool HasBeenDamagedBy(Entity entity)
		{
			HandleValidator.Validate((IHandleable)this);
			HandleValidator.Validate((IHandleable)entity);

			return NativeFunctions.HasEntityClearLineOfSight((uint)Handle, (uint)entity.Handle, true, true);
		}

		/// <summary>
		/// Determines whether this entity has the specified bone.
		/// </summary>
		/// <param name="boneName">The name of the bone.</param>
		/// <returns>
		/// 	<see langword="true" /> if this entity has the specified bone; otherwise, <see langword="false" />.
		/// </returns>
		/// <exception cref="ArgumentNullException"><paramref name="boneName"/> is <see langword="null"/>.</exception>
		public bool HasBone(string boneName)
		{
			HandleValidator.Validate((IHandleable)this);
			if (boneName == null)
				throw new ArgumentNullException(nameof(boneName));

			// The native lookup returns a negative index for an unknown name. The name is
			// converted to a NativeString only after the null check.
			return NativeFunctions.CountMatchingText((uint)Handle, (NativeString)boneName) > -1;
		}

		/// <summary>
		/// Determines whether this entity has the specified bone.
		/// </summary>
		/// <param name="boneId">The id of the bone.</param>
		/// <returns>
		/// 	<see langword="true" /> if this entity has the specified bone; otherwise, <see langword="false" />.
		/// </returns>
		public bool HasBone(ushort boneId)
		{
			HandleValidator.Validate((IHandleable)this);

			// Resolves the id first; an unknown id gives a negative index, which the index
			// overload reports as false.
			return HasBone(NativeFunctions.GetHandleCount((uint)Handle, boneId));
		}

		/// <summary>
		/// Determines whether this entity has the specified bone.
		/// </summary>
		/// <param name="boneIndex">Index of the bone.</param>
		/// <returns>
		/// 	<see langword="true" /> if this entity has the specified bone; otherwise, <see langword="false" />.
		/// </returns>
		public bool HasBone(int boneIndex)
		{
			HandleValidator.Validate((IHandleable)this);

			// Negative indices are the "not found" value, so they return false without calling
			// native code.
			if (boneIndex < 0)
				return false;

			// Any non-zero bone position counts as present, since float.Epsilon is the smallest
			// positive float. A bone reported at exactly the world origin would read as missing.
			return GetBonePosition(boneIndex).Length >= float.Epsilon;
		}

		/// <summary>
		/// Gets the world position of a specific bone of this <see cref="Entity"/>
		/// </summary>
		/// <param name="boneName">The name of the bone.</param>
		/// <returns>
		/// A <see cref="Vector3"/> value representing the world position of the specified bone.
		/// </returns>
		public Vector3 GetBonePosition(string boneName)
		{
			HandleValidator.Validate((IHandleable)this);

			return NativeFunctions.GetPedBoneOffset((uint)Handle, GetBoneIndex(boneName));
		}

		/// <summary>
		/// Gets the world position of a specific bone of a ped by ID.
		/// </summary>
		/// <param name="boneId">The id of the bone.</param>
		/// <returns>
		/// A <see cref="Vector3"/> value representing the world position of the specified bone.
		/// </returns>
		public Vector3 GetBonePosition(ushort boneId)
		{
			return GetBonePosition(GetBoneIndex(boneId));
		}

		/// <summary>
		/// Gets the world position of a specific bone of this <see cref="Entity"/>.
		/// </summary>
		/// <param name="boneIndex">Index of the bone.</param>
		/// <returns>
		/// A <see cref="Vector3"/> value representing the world position of the specified bone.
		/// </returns>
		public Vector3 GetBonePosition(int boneIndex)
		{
			HandleValidator.Validate((IHandleable)this);

			return NativeFunctions.GetPedBoneOffset((uint)Handle, boneIndex);
		}

		/// <summary>
		/// Gets the <see cref="Quaternion"/> orientation of a specific bone of this <see cref="Entity"/>.
		/// </summary>
		/// <param name="boneName">The name of the bone.</param>
		/// <returns>The <see cref="Quaternion"/> orienation of the specified bone.</returns>
		public Quaternion GetBoneOrientation(string boneName)
		{
			return GetBoneOrientation(GetBoneIndex(boneName));
		}

		/// <summary>
		/// Gets the <see cref="Quaternion"/> orientation of a specific bone of a <see cref="Ped"/>.
		/// </summary>
		/// <param name="boneId">The id of the bone.</param>
		/// <returns>The <see cref="Quaternion"/> orienation of the specified bone.</returns>
		public Quaternion GetBoneOrientation(ushort boneId)
		{
			Vector3 r, f, u;
			GetBoneAxes(GetBoneIndex(boneId), out r, out f, out u);
			return Quaternion.FromAxes(r, f, u);
		}

		/// <summary>
		/// Gets the <see cref="Quaternion"/> orientation of a specific bone of this <see cref="Entity"/>.
		/// </summary>
		/// <param name="boneIndex">Index of the bone.</param>
		/// <returns>The <see cref="Quaternion"/> orienation of the specified bone.</returns>
		public Quaternion GetBoneOrientation(int boneIndex)
		{
			Vector3 r, f, u;
			GetBoneAxes(boneIndex, out r, out f, out u);
			return Quaternion.FromAxes(r, f, u);
		}

		/// <summary>
		/// Gets the zero-based index of the specified bone.
		/// </summary>
		/// <param name="boneName">The name of the bone.</param>
		/// <returns>The zero-based index of the specified bone.</returns>
		/// <exception cref="ArgumentException">No bone named <paramref name="boneName"/> exists for this <see cref="Entity"/>.</exception>
		public int GetBoneIndex(string boneName)
		{
			HandleValidator.Validate((IHandleable)this);

			int index = NativeFunctions.CountMatchingText((uint)Handle, (NativeString)boneName);
			// An unknown name throws instead of returning -1, so the string overloads of
			// GetBonePosition, GetBoneOrientation and GetBoneAxes throw too.
			if (index < 0)
				throw new ArgumentException($"No bone named {boneName} exists for this {nameof(Entity)}.", nameof(boneName));

			return index;
		}

		/// <summary>
		/// Gets the zero-based index of the specified bone.
		/// </summary>
		/// <param name="boneId">The id of the bone.</param>
		/// <returns>The zero-based index of the specified bone.</returns>
		/// <exception cref="ArgumentException">No bone with id = <paramref name="boneId"/> exists for this <see cref="Entity"/>.</exception>
		public int GetBoneIndex(ushort boneId)
		{
			HandleValidator.Validate((IHandleable)this);

			int index = NativeFunctions.GetHandleCount((uint)Handle, boneId);
			// An unknown id throws, so every ushort overload that calls this propagates the
			// ArgumentException.
			if (index < 0)
				throw new ArgumentException($"No bone with id = {boneId} exists for this {nameof(Entity)}.", nameof(boneId));

			return index;
		}

		/// <summary>
		/// Gets the axes of the specified bone.
		/// </summary>
		/// <param name="boneName">The name of the bone.</param>
		/// <param name="right">The <see cref="Vector3"/> in object space that lies on the plane laying to the right of the bone.</param>
		/// <param name="forward">The <see cref="Vector3"/> in object space that lies on the plane laying in front of the bone.</param>
		/// <param name="up">The <see cref="Vector3"/> in object space that lies on the plane laying above the bone.</param>
		public void GetBoneAxes(string boneName, out Vector3 right, out Vector3 forward, out Vector3 up)
		{
			GetBoneAxes(GetBoneIndex(boneName), out right, out forward, out up);
		}

		/// <summary>
		/// Gets the axes of the specified bone.
		/// </summary>
		/// <param name="boneId">The id of the bone.</param>
		/// <param name="right">The <see cref="Vector3"/> in object space that lies on the plane laying to the right of the bone.</param>
		/// <param name="forward">The <see cref="Vector3"/> in object space that lies on the plane laying in front of the bone.</param>
		/// <param name="up">The <see cref="Vector3"/> in object space that lies on the plane laying above the bone.</param>
		public void GetBoneAxes(ushort boneId, out Vector3 right, out Vector3 forward, out Vector3 up)
		{
			GetBoneAxes(GetBoneIndex(boneId), out right, out forward, out up);
		}

		/// <summary>
		/// Gets the axes of the specified bone.
		/// </summary>
		/// <param name="boneIndex">Index of the bone.</param>
		/// <param name="right">The <see cref="Vector3"/> in object space that lies on the plane laying to the right of the bone.</param>
		/// <param name="forward">The <see cref="Vector3"/> in object space that lies on the plane laying in front of the bone.</param>
		/// <param name="up">The <see cref="Vector3"/> in object space that lies on the plane laying above the bone.</param>
		public unsafe void GetBoneAxes(int boneIndex, out Vector3 right, out Vector3 forward, out Vector3 up)
		{
			HandleValidator.Validate((IHandleable)this);

			// A negative index gives zero axes without reading native memory.
			// GetBoneOrientation(int) passes these zeros straight on to Quaternion.FromAxes.
			if (boneIndex < 0)
			{
				right = forward = up = Vector3.Zero;
			}
			else
			{
				// Starts zeroed, so when no skeleton is found the three axes come back as zero
				// vectors.
				VertexSet result = default(VertexSet);
				GetBoneAxesInternal((NativeStateLayout*)MemoryAddress.ToPointer(), boneIndex, &result);

				right = new Vector3(result.First.X, result.First.Y, result.First.Z);
				forward = new Vector3(result.Second.X, result.Second.Y, result.Second.Z);
				up = new Vector3(result.Third.X, result.Third.Y, result.Third.Z);
			}
		}

		/// <summary>
		/// Gets the axes of the specified bone from the entity's skeleton.
		/// </summary>
		/// <param name="pEntity"></param>
		/// <param name="boneIndex"></param>
		/// <param name="outMatrix"></param>
		internal unsafe void GetBoneAxesInternal(NativeStateLayout* pEntity, int boneIndex, VertexSet* outMatrix)
		{
			// Both skeleton paths null-check each pointer before following it. Every early return
			// leaves outMatrix exactly as the caller passed it in.
			IntPtr ent = MemoryAddress;

			var vfGetFragment = Marshal.GetDelegateForFunctionPointer<GetNativeObjectDelegate>(*(IntPtr*)(*(IntPtr*)ent + 0xB8));
			IntPtr pSkeletonSource = IntPtr.Zero;
			using (new ScopeGuard())
			{
				pSkeletonSource = vfGetFragment(ent);
			}

			if (pSkeletonSource != IntPtr.Zero)
			{
				pSkeletonSource = *(IntPtr*)(pSkeletonSource + 0x128);

				if (pSkeletonSource == IntPtr.Zero)
					return;

				pSkeletonSource = *(IntPtr*)(pSkeletonSource + 0x160);
			}
			else
			{
				pSkeletonSource = *(IntPtr*)(ent + 0xA8);

				if (pSkeletonSource != IntPtr.Zero)
					pSkeletonSource = *(IntPtr*)(pSkeletonSource + 0x40);
			}

			if (pSkeletonSource == IntPtr.Zero)
				return;

			using (new ScopeGuard())
			{
				GameEngine.GetInstance<NativeTable>().Functions.GetBoneMatrix((void*)pSkeletonSource, boneIndex, outMatrix);
			}
		}

		/// <summary>
		/// Determines whether this entity is touching another entity.
		/// </summary>
		/// <param name="entity">The entity.</param>
		/// <returns>
		/// 	<see langword="true" /> if this entity is touching another entity; otherwise, <see langword="false" />.
		/// </returns>
		public bool IsTouching(Entity entity)
		{
			HandleValidator.Validate((IHandleable)this);
			HandleValidator.Validate((IHandleable)entity);

			return NativeFunctions.CompareHandles((uint)Handle, (uint)entity.Handle);
		}

		/// <summary>
		/// Determines whether this entity is touching a model.
		/// </summary>
		/// <param name="model">The model.</param>
		/// <returns>
		/// 	<see langword="true" /> if this entity is touching a model; otherwise, <see langword="false" />.
		/// </returns>
		public bool IsTouching(Model model)
		{
			HandleValidator.Validate((IHandleable)this);

			return NativeFunctions.CompareIdentifiers((uint)Handle, (uint)model);
		}

		/// <summary>
		/// Removes all particle effects from this entity.
		/// </summary>
		public void ClearParticleEffects()
		{
			HandleValidator.Validate((IHandleable)this);

			NativeFunctions.SetLongValue((uint)Handle);
		}

		/// <summary>
		/// Adds a new <see cref="Blip"/> to this <see cref="Entity"/>.
		/// </summary>
		/// <returns>The <see cref="Blip"/> that was added to this <see cref="Entity"/>.</returns>
		public Blip AttachNewBlip()
		{
			HandleValidator.Validate((IHandleable)this);

			return new Blip(this);
		}

		/// <summary>
		/// Gets the attached blip.
		/// </summary>
		/// <returns>The <see cref="Blip"/> attached to this <see cref="Entity"/>.</returns>
		public unsafe Blip GetAttachedBlip()
		{
			HandleValidator.Validate((IHandleable)this);

			NativeBlipPool* ppBlipList = (NativeBlipPool*)(*(IntPtr*)GameEngine.GetInstance<NativeTable>().BlipPoolAddress);
			if (ppBlipList == null)
				return null;

			// GetNativePointer can return null; its result is handed to the blip pool as is.
			WrappedValue* thisHandle = (WrappedValue*)GetNativePointer();
			uint blipHandle = (*ppBlipList).GetBlipHandle(thisHandle);
			// A handle is returned only when IsEntityActive2 accepts it; otherwise the caller gets
			// null.
			if (NativeFunctions.IsEntityActive2(blipHandle))
				return EntityPool.GetBlip(blipHandle);

			// No attached blip.
			return null;
		}

		/// <summary>
		/// Gets all attached blips.
		/// </summary>
		/// <returns>An array of <see cref="Blip"/> objects attached to this <see cref="T:Rage.Entity" />.</returns>
		public unsafe Blip[] GetAttachedBlips()
		{
			HandleValidator.Validate((IHandleable)this);

			List<Blip> blips = new List<Blip>();

			NativeBlipPool* ppBlipList = (NativeBlipPool*)(*(IntPtr*)GameEngine.GetInstance<NativeTable>().BlipPoolAddress);
			// A missing blip pool gives an empty array, never null.
			if (ppBlipList == null)
				return Array.Empty<Blip>();

			WrappedValue* thisHandle = (WrappedValue*)GetNativePointer();

			foreach (uint blipHandle in (*ppBlipList).GetBlipHandles(thisHandle))
			{
				// Handles the check rejects are skipped, so the array can be shorter than the
				// handle list.
				if (NativeFunctions.IsEntityActive2(blipHandle))
					blips.Add(EntityPool.GetBlip(blipHandle));
			}

			return blips.ToArray();
		}

		/// <summary>
		/// Applies a force to this <see cref="Entity"/> at the specified offset in the current world space.
		/// </summary>
		/// <param name="force">The amount of force to apply to this <see cref="Entity"/>. Specified in Newtons.</param>
		/// <param name="offset">The offset position from the center of this <see cref="Entity"/>.</param>
		/// <param name="isForceRelative">If <see langword="true" />, the given force is relative to this <see cref="Entity"/>'s space.</param>
		/// <param name="isOffsetRelative">If <see langword="true" />, the given offset is relative to this <see cref="Entity"/>'s space.</param>
		public void ApplyForce(Vector3 force, Vector3 offset, bool isForceRelative, bool isOffsetRelative)
		{
			HandleValidator.Validate((IHandleable)this);

			NativeFunctions.ApplyExtendedSettings((uint)Handle, 0L, force.X, force.Y, force.Z, offset.X, offset.Y, offset.Z, 0L, isForceRelative, isOffsetRelative, true, false, false);
		}

		/// <summary>
		/// Makes this <see cref="Entity"/> persistent.
		/// </summary>
		public virtual void MakePersistent()
		{
			HandleValidator.Validate((IHandleable)this);

			// IsPersistent validates again, so the check here only makes the failure point
			// explicit.
			IsPersistent = true;
		}

		/// <summary>
		/// Sets the W-axis of this <see cref="Entity"/>'s <see cref="Quaternion"/> orientation.
		/// </summary>
		/// <param name="value">The W axis value.</param>
		public void SetOrientationW(float value)
		{
			// The other three components are kept as read and the quaternion is not renormalized
			// before it is written back. The validation happens inside the Orientation accessors.
			var quat = Orientation;
			quat.W = value;
			Orientation = quat;
		}

		/// <summary>
		/// Sets the X-axis of this <see cref="Entity"/>'s <see cref="Quaternion"/> orientation.
		/// </summary>
		/// <param name="value">The X axis value.</param>
		public void SetOrientationX(float value)
		{
			var quat = Orientation;
			quat.X = value;
			Orientation = quat;
		}

		/// <summary>
		/// Sets the Y-axis of this <see cref="Entity"/>'s <see cref="Quaternion"/> orientation.
		/// </summary>
		/// <param name="value">The Y axis value.</param>
		public void SetOrientationY(float value)
		{
			var quat = Orientation;
			quat.Y = value;
			Orientation = quat;
		}

		/// <summary>
		/// Sets the Z-axis of this <see cref="Entity"/>'s <see cref="Quaternion"/> orientation.
		/// </summary>
		/// <param name="value">The Z axis value.</param>
		public void SetOrientationZ(float value)
		{
			var quat = Orientation;
			quat.Z = value;
			Orientation = quat;
		}

		/// <summary>
		/// Sets the position of this <see cref="Entity"/>.
		/// </summary>
		/// <param name="position">The position.</param>
		public void SetPositionWithSnap(Vector3 position)
		{
			HandleValidator.Validate((IHandleable)this);

			EntityNatives.SetPosition(this, position);
		}

		/// <summary>
		/// Sets the W-axis of this <see cref="Entity"/>'s <see cref="Quaternion"/> orientation.
		/// </summary>
		/// <param name="value">The W axis value.</param>
		[Obsolete("Use Orientation instead. This property will be removed soon.", true)]
		public void SetQuaternionW(float value)
		{
			var quat = Orientation;
			quat.W = value;
			Orientation = quat;
		}

		/// <summary>
		/// Sets the X-axis of this <see cref="Entity"/>'s <see cref="Quaternion"/> orientation.
		/// </summary>
		/// <param name="value">The X axis value.</param>
		[Obsolete("Use Orientation instead. This property will be removed soon.", true)]
		public void SetQuaternionX(float value)
		{
			var quat = Orientation;
			quat.X = value;
			Orientation = quat;
		}

		/// <summary>
		/// Sets the Y-axis of this <see cref="Entity"/>'s <see cref="Quaternion"/> orientation.
		/// </summary>
		/// <param name="value">The Y axis value.</param>
		[Obsolete("Use Orientation instead. This property will be removed soon.", true)]
		public void SetQuaternionY(float value)
		{
			var quat = Orientation;
			quat.Y = value;
			Orientation = quat;
		}

		/// <summary>
		/// Sets the Z-axis of this <see cref="Entity"/>'s <see cref="Quaternion"/> orientation.
		/// </summary>
		/// <param name="value">The Z axis value.</param>
		[Obsolete("Use Orientation instead. This property will be removed soon.", true)]
		public void SetQuaternionZ(float value)
		{
			var quat = Orientation;
			quat.Z = value;
			Orientation = quat;
		}

		/// <summary>
		/// Dismisses this <see cref="Entity"/>, marking it as no longer needed so the game can clean it up.
		/// </summary>
		public virtual void Dismiss()
		{
			HandleValidator.Validate((IHandleable)this);

			EntityNatives.Delete(this);
		}

		/// <summary>
		/// Deletes this <see cref="Entity"/> (sets <see cref="IsPersistent"/> to <see langword="true"/> and then removes it from the game world).
		/// </summary>
		public virtual void Delete()
		{
			HandleValidator.Validate((IHandleable)this);

			// The three steps keep this order. MarkDeleted runs last because after it IsValid
			// returns false for this instance, and Equals treats it as unequal to everything but
			// itself.
			IsPersistent = true;

			EntityNatives.Remove(this);

			MarkDeleted();
		}

		/// <summary>
		/// Flags this entity as deleted and removes it from the entity pool.
		/// </summary>
		internal virtual void MarkDeleted()
		{
			// The flag is set before EntityPool.Remove, so anything that looks at the wrapper
			// during removal already sees it as deleted.
			IsDeleted = true;

			EntityPool.Remove(this);
		}

		/// <summary>
		/// Called when this entity's in-game instance has been deleted.
		/// </summary>
		protected internal virtual void OnDeleted()
		{
			// Routed through the virtual MarkDeleted so subclass overrides also run when the game
			// reports the deletion.
			MarkDeleted();
		}

		/// <summary>
		/// Gets a <see cref="Vector3"/> representing the specified offsets relative to this <see cref="Entity"/>.
		/// </summary>
		/// <param name="x">The x offset.</param>
		/// <param name="y">The y offset.</param>
		/// <param name="z">The z offset.</param>
		/// <returns>A world <see cref="Vector3"/> representing the given offsets relative to this <see cref="Entity"/>.</returns>
		public Vector3 GetOffsetPosition(float x, float y, float z)
		{
			return GetOffsetPosition(new Vector3(x, y, z));
		}

		/// <summary>
		/// Gets a <see cref="Vector3"/> representing the specified position relative to this <see cref="Entity"/>.
		/// </summary>
		/// <param name="offset">The offset position.</param>
		/// <returns>A world <see cref="Vector3"/> representing the specified position relative to this <see cref="Entity"/>.</returns>
		public Vector3 GetOffsetPosition(Vector3 offset)
		{
			HandleValidator.Validate((IHandleable)this);

			Quaternion q = Orientation;
			Vector3 r, f, u;
			q.GetAxes(out r, out f, out u);

			// With identity orientation at (10, 0, 0), an offset of (0, 2, 0) gives (10, 2, 0).
			return Position + (r * offset.X + f * offset.Y + u * offset.Z);
		}

		/// <summary>
		/// Gets a <see cref="Vector3"/> representing the specified offset to the Front of this <see cref="Entity"/>.
		/// </summary>
		/// <param name="offset">The Front position offset.</param>
		/// <returns>A world <see cref="Vector3" /> representing the specified Front position offset towards his <see cref="Entity" />.</returns>
		public Vector3 GetOffsetPositionFront(float offset)
		{
			return GetOffsetPosition(new Vector3(0, offset, 0));
		}

		/// <summary>
		/// Gets a <see cref="Vector3"/> representing the specified offset to the Right of this <see cref="Entity"/>.
		/// </summary>
		/// <param name="offset">The Right position offset.</param>
		/// <returns>A world <see cref="Vector3" /> representing the specified Right position offset towards his <see cref="Entity" />.</returns>
		public Vector3 GetOffsetPositionRight(float offset)
		{
			return GetOffsetPosition(new Vector3(offset, 0, 0));
		}

		/// <summary>
		/// Gets a <see cref="Vector3"/> representing the specified offset above this <see cref="Entity"/>.
		/// </summary>
		/// <param name="offset">The Up position offset.</param>
		/// <returns>A world <see cref="Vector3" /> representing the specified Up position offset towards his <see cref="Entity" />.</returns>
		public Vector3 GetOffsetPositionUp(float offset)
		{
			return GetOffsetPosition(new Vector3(0, 0, offset));
		}

		/// <summary>
		/// Gets a <see cref="Vector3"/> representing the specified position relative to this <see cref="Entity"/>.
		/// </summary>
		/// <param name="position">The position.</param>
		/// <returns>A relative offset <see cref="Vector3"/> representing the specified position relative to this <see cref="Entity"/>.</returns>
		public Vector3 GetPositionOffset(Vector3 position)
		{
			HandleValidator.Validate((IHandleable)this);

			Quaternion q = Orientation;
			Vector3 r, f, u;
			q.GetAxes(out r, out f, out u);

			var position1 = Position;
			Vector3 dir = position - position1;

			// This is the inverse of GetOffsetPosition. (position1 + r - position1) is just r, and
			// the distance is the length of the projection; the dot test below restores the sign.
			// At Position (10, 0, 0) with identity orientation, the point (10, 2, -1) gives (0, 2,
			// -1).
			float distAgainWorldPos = Vector3.Distance(position1, dir.ProjectOnTo(position1 + r - position1) + position1);
			if (Vector3.Dot(r, dir.ToNormalized()) < 0)
				distAgainWorldPos *= -1f;

			float distAgainWorldPos2 = Vector3.Distance(position1, dir.ProjectOnTo(position1 + f - position1) + position1);
			if (Vector3.Dot(f, dir.ToNormalized()) < 0)
				distAgainWorldPos2 *= -1f;

			float distAgainWorldPos3 = Vector3.Distance(position1, dir.ProjectOnTo(position1 + u - position1) + position1);
			if (Vector3.Dot(u, dir.ToNormalized()) < 0)
				distAgainWorldPos3 *= -1f;

			return new Vector3(distAgainWorldPos, distAgainWorldPos2, distAgainWorldPos3);
		}

		/// <summary>
		/// Gets the distance between this <see cref="Entity"/> and a <see cref="ISpatial"/> object.
		/// </summary>
		/// <param name="spatialObject">The <see cref="ISpatial"/> object.</param>
		/// <returns>The distance.</returns>
		public virtual float DistanceTo(ISpatial spatialObject)
		{
			// A null spatialObject throws NullReferenceException when its Position is read. This
			// entity is validated inside the Position getter.
			return Position.DistanceTo(spatialObject.Position);
		}

		/// <summary>
		/// Gets the distance between this <see cref="Entity"/> and a point in world space.
		/// </summary>
		/// <param name="position">The <see cref="Vector3"/> position in world space.</param>
		/// <returns>The distance.</returns>
		public virtual float DistanceTo(Vector3 position)
		{
			return Position.DistanceTo(position);
		}

		/// <summary>
		/// Gets the 2D distance between this <see cref="Entity"/> and a <see cref="ISpatial"/> object.
		/// </summary>
		/// <param name="spatialObject">The <see cref="ISpatial"/> object.</param>
		/// <returns>The distance.</returns>
		public virtual float DistanceTo2D(ISpatial spatialObject)
		{
			return Position.DistanceTo2D(spatialObject.Position);
		}

		/// <summary>
		/// Gets the 2D distance between this <see cref="Entity" /> and a point in world space.
		/// </summary>
		/// <param name="position">The <see cref="Vector3"/> position in world space.</param>
		/// <returns>The distance.</returns>
		public virtual float DistanceTo2D(Vector3 position)
		{
			return Position.DistanceTo2D(position);
		}

		/// <summary>
		/// Gets the distance to go from this <see cref="Entity" />'s position to reach a <see cref="ISpatial"/> object's position taking terrain into account.
		/// </summary>
		/// <param name="spatialObject">The <see cref="ISpatial"/> object.</param>
		/// <returns>The distance.</returns>
		public virtual float TravelDistanceTo(ISpatial spatialObject)
		{
			return Position.TravelDistanceTo(spatialObject.Position);
		}

		/// <summary>
		/// Gets the distance to go from this <see cref="Entity" />'s position to reach a point in world space taking terrain into account.
		/// </summary>
		/// <param name="position">The <see cref="Vector3"/> position in world space.</param>
		/// <returns>The distance.</returns>
		public virtual float TravelDistanceTo(Vector3 position)
		{
			return Position.TravelDistanceTo(position);
		}

		/// <summary>
		/// Turns this <see cref="Entity" /> to face a <see cref="ISpatial"/> object's position.
		/// </summary>
		/// <param name="spatialObject">The <see cref="ISpatial"/> object.</param>
		public virtual void Face(ISpatial spatialObject)
		{
			HandleValidator.Validate((IHandleable)this);
			// Validates the target as well as this entity before its Position is read.
			HandleValidator.Validate((object)spatialObject);

			Face(spatialObject.Position);
		}

		/// <summary>
		/// Turns this <see cref="Entity" /> to face a point in world space.
		/// </summary>
		/// <param name="position">The <see cref="Vector3"/> position in world space.</param>
		public virtual void Face(Vector3 position)
		{
			HandleValidator.Validate((IHandleable)this);

			Vector3 thisPosition = Position;
			Vector3 direction = position - thisPosition;
			direction.Normalize();

			Orientation = direction.ToQuaternion();
		}

		/// <summary>
		/// Determines whether two specified <see cref="Entity"/> objects are equal.
		/// </summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>
		/// 	<see langword="true" /> if the <paramref name="left"/> parameter is equal to the <paramref name="right"/>; otherwise,
		/// 	<see langword="false" />.
		/// </returns>
		public static bool operator ==(Entity left, Entity right)
		{
			// Both null gives true; one null gives false. Otherwise this binds to Equals(Entity),
			// so == also compares deletion state and memory addresses.
			return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
		}

		/// <summary>
		/// Converts an <see cref="Entity"/> object into a <see cref="Boolean"/> value for easy existence checking.
		/// </summary>
		/// <param name="value"></param>
		/// <returns><see langword="true"/> if the given <see cref="Entity"/> object was spawned in the game world; otherwise, <see langword="false"/>.</returns>
		public static implicit operator bool(Entity value)
		{
			// Null converts to false without touching native memory. Otherwise IsValid runs and
			// may mark the entity deleted.
			return value != null && value.IsValid;
		}

		/// <summary>
		/// Determines whether two specified <see cref="Entity"/> objects are not equal.
		/// </summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>
		/// 	<see langword="true" /> if the <paramref name="left"/> parameter is not equal to the <paramref name="right"/>; otherwise,
		/// 	<see langword="false" />.
		/// </returns>
		public static bool operator !=(Entity left, Entity right)
		{
			return !(left == right);
		}

		/// <summary>Determines whether the specified <see cref="IHandleable"/> is equal to this instance.</summary>
		/// <param name="obj">The <see cref="IHandleable"/> to compare with this instance.</param>
		/// <returns>
		/// 	<see langword="true" /> if the specified <see cref="IHandleable"/> is equal to this instance; otherwise, <see langword="false" />.
		/// </returns>
		public virtual bool Equals(IHandleable obj)
		{
			// Unlike Equals(Entity), this overload has no type check and does not compare memory
			// addresses. Any IHandleable with the same handle counts as equal, as long as neither
			// side is a deleted Entity.
			if (obj == null)
				return false;

			if (ReferenceEquals(this, obj))
				return true;

			if ((uint)_handle != (uint)obj.Handle)
				return false;

			if (_isDeleted)
				return false;

			Entity entity = obj as Entity;
			if (!ReferenceEquals(entity, null) && entity._isDeleted)
				return false;

			return true;
		}

		/// <summary>Determines whether the specified <see cref="object"/> is equal to this instance.</summary>
		/// <param name="obj">The <see cref="object"/> to compare with this instance.</param>
		/// <returns>
		/// 	<see langword="true" /> if the specified <see cref="object"/> is equal to this instance; otherwise, <see langword="false" />.
		/// </returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (ReferenceEquals(this, obj))
				return true;

			// Requires the exact same runtime type, so a base-typed and a derived-typed wrapper
			// with the same handle are never equal here.
			if (obj.GetType() != GetType())
				return false;

			return Equals((Entity)obj);
		}

		/// <summary>
		/// Determines whether the specified <see cref="Entity"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="Entity"/> to compare with this instance.</param>
		/// <returns>
		/// 	<see langword="true" /> if the specified <see cref="Entity"/> is equal to this instance; otherwise, <see langword="false" />.
		/// </returns>
		public virtual bool Equals(Entity other)
		{
			// Reference identity is checked before the deletion flags, so a deleted instance still
			// equals itself but no other wrapper with its handle.
			if (ReferenceEquals(other, null))
				return false;

			if (ReferenceEquals(this, other))
				return true;

			if ((uint)_handle != (uint)other._handle)
				return false;

			if (_isDeleted)
				return false;

			if (other._isDeleted)
				return false;

			// Reading MemoryAddress on either side may trigger the lazy pool lookup, so equality
			// can touch native memory.
			if (MemoryAddress != other.MemoryAddress)
				return false;

			return true;
		}

		/// <summary>
		/// Caches the memory address of the game entity identified by the handle of this <see cref="Entity"/>.
		/// </summary>
		private unsafe void InitMemoryAddress()
		{
			// A null pointer is stored as IntPtr.Zero, which MemoryAddress treats as "not resolved
			// yet" and looks up again on the next read.
			_memoryAddress = (IntPtr)GetNativePointer();
		}

		/// <summary>
		/// Gets the signed speed of this entity along the given axis.
		/// </summary>
		/// <param name="axis"></param>
		/// <returns></returns>
		private float GetAxisSpeed(Vector3 axis)
		{
			// Gives the signed length of the velocity's projection onto the axis; the sign comes
			// from whether the angle exceeds 90 degrees. For example, velocity (0, -3, 0) on axis
			// (0, 1, 0) has projection length 3 at an angle of 180 degrees, so the result is -3.
			Vector3 vel = Velocity;
			float dist = vel.ProjectOnTo(axis).Length;
			// Math.Acos returns NaN outside [-1, 1]. NaN fails the > 90 test below, so such cases
			// return the positive magnitude.
			double ang = Math.Acos(Vector3.Dot(vel.ToNormalized(), axis));

			if (MathHelper.ConvertRadiansToDegrees(ang) > 90)
				// The velocity is moving toward the opposite direction.
				return -dist;
			else
				return dist;
		}

		#endregion

		/// <summary>
		/// The signature of the vtable type check called by IsHandleValid.
		/// </summary>
		private delegate bool TypeCheckDelegate(IntPtr address, uint typeId);

		/// <summary>
		/// The signature of the vtable function GetNativeEntityInfo calls to fetch the protection
		/// flags block.
		/// </summary>
		private unsafe delegate OverlayBlock* GetNativeEntityDelegate(NativeStateLayout* entity);

		/// <summary>
		/// The signature of the vtable function that returns the fragment pointer in
		/// GetBoneAxesInternal.
		/// </summary>
		private delegate IntPtr GetNativeObjectDelegate(IntPtr @this);
	}
}
