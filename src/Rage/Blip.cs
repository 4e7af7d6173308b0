using Rage.Native;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Rage
{
	/// <summary>
	/// Represents a position marker displayed on the radar and usually world.
	/// </summary>
	[Serializable]
	public sealed unsafe partial class Blip : IEquatable<IHandleable>, IAddressable, IDeletable, IValidatable, IHandleable, ISpatial
	{
		/// <summary>
		/// Creates a blip in a specific map style.  Blips created by the style constructor are extract.
		/// </summary>
		/// <param name="style">The blip style to use when initially creating the blip.</param>
		public Blip (BlipStyle style)
		{
			uint val = Game.CallNative<uint> (4492690246199553734ul, new NativeArgument[] { (NativeArgument)(uint)style });
			// The handle is registered in EntityPool only once it is confirmed live, so a failed
			// create never leaves a pooled wrapper.
			if (NativeFunctions.IsEntityActive2 (val))    //Validate the entity
			{
				Handle = (PoolHandle)val;
				EntityPool.Add (this);
				return;
			}
			//Throw exception
			throw new Exception (Game.GetLocalizedString (10004));
		}

		/// <summary>
		/// Creates a new blip.
		/// </summary>
		/// <param name="position">The world position of the blip.</param>
		/// <param name="dimensions">The dimensions of the blip in world units.  It is recommended that both values be the same to prevent distortion.</param>
		/// <param name="alpha">The opacity of the blip.  Valid values: 0 - 255</param>
		/// <param name="hasBorder"><c>true</c> if the blip has a border, otherwise; <c>false</c>.</param>
		/// <param name="style">The style of the blip.</param>
		/// <param name="sprite">(Optional) The image of the blip.</param>
		public Blip (Vector3 position, float dimensions, float height, int alpha, bool hasBorder, BlipStyle style, BlipSprite sprite)
		{
			uint val = CreateBlip (position, dimensions, height, alpha, style, sprite, hasBorder);
			if (NativeFunctions.IsEntityActive2 (val))    //Validate the entity
			{
				Handle = (PoolHandle)val;
				EntityPool.Add (this);
				return;
			}
			//Throw exception
			throw new Exception (Game.GetLocalizedString (5836));
		}

		/// <summary>
		/// Creates a new blip.
		/// </summary>
		/// <param name="position">The world position of the blip.</param>
		/// <param name="style">The style of the blip.</param>
		public Blip (Vector3 position, float diameter, BlipStyle style)
			: this (position, diameter, style, 0)
		{
		}

		/// <summary>
		/// Creates a new blip.
		/// </summary>
		/// <param name="position">The world position of the blip.</param>
		/// <param name="style">The style of the blip.</param>
		/// <param name="sprite">(Optional) The image of the blip.</param>
		public Blip (Vector3 position, float diameter, BlipStyle style, BlipSprite sprite)
		{
			// The diameter serves as both width and height, alpha is 0, and hasBorder is true, so
			// this always takes the radius path.
			uint val = CreateBlip (position, diameter, diameter, 0, style, sprite, true);
			if (NativeFunctions.IsEntityActive2 (val))    //Validate the entity
			{
				Handle = (PoolHandle)val;
				EntityPool.Add (this);
				return;
			}
			//Throw exception
			throw new Exception (Game.GetLocalizedString (10004));
		}

		private static uint CreateBlip (Vector3 position, float dimensions, float height, int alpha, BlipStyle style, BlipSprite sprite, bool hasBorder)
		{
			uint val = 0;
			bool isWithinWorldLimits = false;
			// Without a border the blip is an area blip sized by dimensions and height. With a
			// border it is a radius blip, and its stored dimensions are then overwritten directly
			// in the pool entry so height is kept as well.
			if (!hasBorder)
			{
				val = NativeFunctions.Native17012148425285770956 ((uint)style, position.X, position.Y, position.Z, dimensions, height, 0f, alpha);
				isWithinWorldLimits = NativeFunctions.IsEntityActive2 (val);
			}
			else
			{
				val = NativeFunctions.Native5039874870525413504 ((uint)style, position.X, position.Y, position.Z, dimensions);
				isWithinWorldLimits = NativeFunctions.IsEntityActive2 (val);
				if (isWithinWorldLimits)
				{
					// The dimensions are patched only when the handle is live and the pool and its
					// entry resolve. Otherwise the radius blip keeps the size the native call gave
					// it.
					EntityPoolStruct* pool = GameEngine.GetInstance<NativeTable> ().BlipPool;
					if (pool != null)
					{
						BlipPointer* ptr = (BlipPointer*)pool->GetItem (val);
						if (ptr != null)
						{
							ptr->SetDimensions (dimensions, height);
						}
					}
				}
			}
			// A sprite of 0 leaves the default image, and a dead handle is never given a sprite.
			if (sprite != 0 & isWithinWorldLimits)
				NativeFunctions.SetPairFlag (val, (uint)sprite, true);
			// This runs even when creation failed. The caller checks the handle afterwards and
			// throws.
			NativeFunctions.SetUnsignedIntPair (val, alpha);
			return val;
		}

		/// <summary>
		/// Creates a blip attached to an entity.  The only way to detach the blip from the entity is to delete it.
		/// </summary>
		/// <param name="entity">The entity to attach the blip to.</param>
		/// <param name="style">The style of the blip.</param>
		/// <param name="sprite">The image of the blip.</param>
		public Blip (Entity entity, BlipStyle style, BlipSprite sprite) : this (entity, style)
		{
			// This runs after the chained constructor succeeded, so Handle is already live here.
			NativeFunctions.SetPairFlag ((uint)Handle, (uint)sprite, true);
		}

		/// <summary>
		/// Creates a blip attached to an entity.  The only way to detach the blip from the entity is to delete it.  The sprite will default to 0.
		/// </summary>
		/// <param name="entity">The entity to attach the blip to.</param>
		/// <param name="style">The style of the blip.</param>
		public Blip (Entity entity, BlipStyle style)
		{
			uint val = CreateBlip (entity, style);
			if (NativeFunctions.IsEntityActive2 (val))    //Validate the entity
			{
				Handle = (PoolHandle)val;
				EntityPool.Add (this);
				return;
			}
			//Throw exception
			throw new Exception (Game.GetLocalizedString (1912));
		}

		/// <summary>
		/// Creates a blip at a 3D position.
		/// </summary>
		/// <param name="position">The position to create the blip.</param>
		/// <param name="style">The style of the blip.</param>
		/// <param name="sprite">The image of the blip.</param>
		public Blip (Vector3 position, BlipStyle style, BlipSprite sprite) : this (position, style)
		{
			// This runs after the chained constructor succeeded, so Handle is already live here.
			NativeFunctions.SetPairFlag ((uint)Handle, (uint)sprite, true);
		}

		/// <summary>
		/// Creates a blip at a 3D position.  The sprite will default to 0.
		/// </summary>
		/// <param name="position">The position to create the blip.</param>
		/// <param name="style">The style of the blip.</param>
		public Blip (Vector3 position, BlipStyle style)
		{
			uint val = CreateBlip (position, style);
			if (NativeFunctions.IsEntityActive2 (val))    //Validate the entity
			{
				Handle = (PoolHandle)val;
				EntityPool.Add (this);
				return;
			}
			//Throw exception
			throw new Exception (Game.GetLocalizedString (1913));
		}

		/// <summary>
		/// Gets or sets the blip's color.
		/// </summary>
		public System.Drawing.Color Color
		{
			get
			{
				HandleValidator.Validate ((IHandleable)this);
				uint bit = GetNativePointer ()->Color;
				int a = (int)((bit >> 24) & 0xFF);
				int r = (int)((bit >> 16) & 0xFF);
				int g = (int)((bit >> 8) & 0xFF);
				int b = (int)((bit >> 0) & 0xFF);
				// The low byte holds red and bits 16 to 23 hold blue, whatever the local names
				// say. Example: stored 0xFF1E140A gives A=255, R=10, G=20, B=30.
				return Color.FromArgb (a, b, g, r);
			}
			set
			{
				HandleValidator.Validate ((IHandleable)this);
				// Packs as A,B,G,R from high byte to low. Example: ARGB(255,10,20,30) becomes
				// 0xFF1E140A. With alpha of 128 or more the int goes negative, and the uint cast
				// keeps the bit pattern.
				int bit = value.A;
				bit <<= 8;
				bit |= value.B;
				bit <<= 8;
				bit |= value.G;
				bit <<= 8;
				bit |= value.R;
				GetNativePointer ()->Color = (uint)bit;
			}
		}

		/// <summary>
		/// Gets or sets the blip area's color.
		/// </summary>
		public System.Drawing.Color AreaColor
		{
			get
			{
				HandleValidator.Validate ((IHandleable)this);
				uint bit = GetNativePointer ()->AreaColor;
				int a = (int)((bit >> 24) & 0xFF);
				int r = (int)((bit >> 16) & 0xFF);
				int g = (int)((bit >> 8) & 0xFF);
				int b = (int)((bit >> 0) & 0xFF);
				// Same ABGR layout as Color: the low byte is red.
				return Color.FromArgb (a, b, g, r);
			}
			set
			{
				HandleValidator.Validate ((IHandleable)this);
				// Packs in the same A,B,G,R order as the Color setter, so the getter reads back
				// the same value.
				int bit = value.A;
				bit <<= 8;
				bit |= value.B;
				bit <<= 8;
				bit |= value.G;
				bit <<= 8;
				bit |= value.R;
				GetNativePointer ()->AreaColor = (uint)bit;
			}
		}

		/// <summary>The styles of the blip.</summary>
		public IBlipStyleCollection Styles
		{
			get
			{
				// Created lazily on first access, then reused.
				return styles ?? (styles = new BlipStyleCollection (this));
			}
		}
		private BlipStyleCollection styles;

		private partial class BlipStyleCollection : ICollection<BlipStyle>, IValidatable, IBlipStyleCollection
		{
			Blip blip;
			BlipPointer* rblip;
			int count;

			internal BlipStyleCollection (Blip blip)
			{
				this.blip = blip;
				this.rblip = blip.GetNativePointer ();
				this.count = 0;
			}

			#region IValidatable Members

			public bool IsValid => blip.Exists ();

			#endregion

			#region IBlipStyleCollection Members
			/// <summary>
			/// Numeric index of a blip style item.  Styles cannot be removed by design.  Setting style values is unsupported.
			/// </summary>
			/// <param name="index">The index of the element.</param>
			/// <returns>The <see cref="BlipStyle" /> representing the index flag.</returns>
			public BlipStyle this[int p0] => (BlipStyle)StyleAt (this, p0);
			#endregion

			#region ICollection<BlipStyle> Members

			public int Count
			{
				get
				{
					HandleValidator.Validate (this);
					return rblip->Flags.Count;
				}
			}

			public bool IsReadOnly => false;

			public void Add (BlipStyle item)
			{
				HandleValidator.Validate (this);
				NativeFunctions.CheckEntityPair ((uint)blip.Handle, (uint)item);
				count++;
			}

			public void Clear () => throw new NotSupportedException ();

			public bool Remove (BlipStyle item) => throw new NotSupportedException ();

			public bool Contains (BlipStyle item) => Enumerable.Any (this, style => style == item);

			public void CopyTo (BlipStyle[] array, int arrayIndex)
			{
				foreach (BlipStyle style in this)
					array[arrayIndex++] = style;
			}

			#endregion

			#region IEnumerable Members

			IEnumerator IEnumerable.GetEnumerator ()
			{
				return GetEnumerator ();
			}

			#endregion

			internal static int CountStyles (BlipStyleCollection collection)
			{
				return collection.rblip->Flags.Count;
			}

			internal static uint StyleAt (BlipStyleCollection collection, int index)
			{
				return collection.rblip->Flags[index];
			}
		}

		/// <summary>
		/// Represents a read-only collection of blip entries.
		/// </summary>
		private partial class BlipReadOnlyCollection : IReadOnlyCollection<BlipEntry>, IValidatable, IEntryCollection
		{
			Blip blip;
			BlipPointer* rblip;
			int index;

			internal BlipReadOnlyCollection (Blip blip)
			{
				this.blip = blip;
				this.rblip = blip.GetNativePointer ();
				this.index = 0;
			}

			#region IValidatable Members

			public bool IsValid => blip.Exists ();

			#endregion

			#region IReadOnlyCollection<BlipEntry> Members

			/// <summary>
			/// Properly finds elements at specified indices.
			/// </summary>
			/// <param name="index">The zero-based index of the element to get.</param>
			/// <returns>The <see cref="BlipEntry" /> at the specified index.</returns>
			public BlipEntry GetEntityAt (int index)
			{
				// Rejects negative indices and any index at or past the live target count.
				if (index < 0 || index >= rblip->Targets.Count)
					throw new ArgumentOutOfRangeException ("index cannot be less than zero or greater than Count");
				NativePointerRegistry* target = rblip->Targets[index];
				return blip.GetOrCreateEntity (target);
			}

			public int Count {
				get {
					HandleValidator.Validate (this);
					return rblip->Targets.Count;
				}
			}

			public T Find<T> () where T : BlipEntry => this.OfType<T> ().FirstOrDefault ();

			#endregion

			#region IEnumerable Members

			IEnumerator IEnumerable.GetEnumerator ()
			{
				return GetEnumerator ();
			}

			#endregion

			internal static int CountEntities (BlipReadOnlyCollection collection)
			{
				return collection.rblip->Targets.Count;
			}

			internal static BlipEntry EntityAt (BlipReadOnlyCollection collection, int index)
			{
				return collection.blip.GetOrCreateEntity (collection.rblip->Targets[index]);
			}
		}

		internal IEntryCollection Entities
		{
			get
			{
				// Created lazily on first access, then reused.
				if (entities == null)
				{
					entities = new BlipReadOnlyCollection (this);
				}
				return entities;
			}
		}
		private BlipReadOnlyCollection entities;

		private Dictionary<IntPtr, BlipEntry> targets;

		internal void AddEntity (BlipEntry target)
		{
			// The first entry registered for a native pointer is kept, and later duplicates are
			// ignored.
			if (targets == null)
			{
				targets = new Dictionary<IntPtr, BlipEntry> ();
			}
			else if (targets.ContainsKey ((IntPtr)target.NativePointer))
			{
				return;
			}
			targets[(IntPtr)target.NativePointer] = target;
		}

		//Wraps the pointer to an entity
		internal BlipEntry GetOrCreateEntity (NativePointerRegistry* target)
		{
			// Keeps one wrapper per native pointer, so repeated lookups return the same BlipEntry.
			// A null pointer yields null rather than a wrapper.
			if (target == null)
			{
				return null;
			}
			IntPtr tPtr = (IntPtr)target;
			BlipEntry finalTarget = null;
			if (targets == null)
			{
				targets = new Dictionary<IntPtr, BlipEntry> ();
			}
			else
			{
				targets.TryGetValue (tPtr, out finalTarget);
			}
			if (finalTarget == null)
			{
				finalTarget = BlipEntry.CreateFromNative (target);
				// The wrapper is attached before it is cached, so no cached entry is ever
				// unattached.
				finalTarget.Attach (this, target);
				targets[tPtr] = finalTarget;
			}
			return finalTarget;
		}

		internal void RemoveTarget (BlipEntry target)
		{
			if (target == null)
			{
				throw new ArgumentNullException ("target");
			}
			// Marks the entry disposed before dropping it from the cache, so anyone still holding
			// it can see it is dead.
			target.MarkDisposed ();
			IntPtr tPtr = (IntPtr)target.NativePointer;
			if (targets.ContainsKey (tPtr))
			{
				targets.Remove (tPtr);
			}
		}

		/// <summary>
		/// Alternative method for setting the image of a blip.  Setting the blip's <see cref="Blip.Sprite" /> property is easier and more straightforward.
		/// </summary>
		/// <param name="sprite">The image of the blip.</param>
		public void SetSpriteAndName (BlipSprite sprite)
		{
			HandleValidator.Validate ((IHandleable)this);
			NativeFunctions.SetPairFlag ((uint)Handle, (uint)sprite, true);
		}

		/// <summary>
		/// Resets the name of the blip to its type (i.e Police, Enemy, Friendly, etc).
		/// </summary>
		public void ResetName ()
		{
			HandleValidator.Validate ((IHandleable)this);
			// Re-applies the current sprite with the flag set to true, which resets the name.
			NativeFunctions.SetPairFlag ((uint)Handle, (uint)Sprite, true);
		}

		static Blip ()
		{
			// Runs before any Blip is used, so the pointer registry is ready for
			// GetOrCreateEntity.
			NativePointerRegistry.Initialize ();
		}

		#region Constructor

		/// <summary>
		/// Creates a new blip from an entity object.
		/// </summary>
		/// <param name="entity">The entity to create the blip for.</param>
		public Blip (Entity entity)
		{
			uint val = CreateBlip (entity, BlipStyle.Default);
			if (NativeFunctions.IsEntityActive2 (val))    //Validate the entity
			{
				Handle = (PoolHandle)val;
				EntityPool.Add (this);
				return;
			}
			//Throw exception
			throw new Exception (Game.GetLocalizedString (1913));
		}

		/// <summary>
		/// Creates a new blip from a given location in the game world.
		/// </summary>
		/// <param name="position">The 3D world coordinate to display the blip.</param>
		public Blip (Vector3 position)
		{
			uint val = CreateBlip (position, BlipStyle.Default);
			if (NativeFunctions.IsEntityActive2 (val))    //Validate the entity
			{
				Handle = (PoolHandle)val;
				EntityPool.Add (this);
				return;
			}
			//Throw exception
			throw new Exception (Game.GetLocalizedString (1913));
		}

		/// <summary>
		/// The handle is not validated here, so the caller must pass a live handle.
		/// </summary>
		internal Blip (PoolHandle handle)
		{
			Handle = handle;
			EntityPool.Add (this);
		}

		#endregion

		public PoolHandle Handle {
			get;
			private set;
		}

		public IntPtr MemoryAddress {
			get {
				HandleValidator.Validate ((IHandleable)this);
				return ((IntPtr)GetNativePointer ());
			}
		}

		private bool parentInvalid;

		public bool IsValid {
			get {
				// Invalidation is sticky. After one failed check the blip stays invalid even if
				// the handle number later becomes live again.
				if (parentInvalid)
				{
					return false;
				}
				bool valid = NativeFunctions.IsEntityActive2 ((uint)Handle);
				if (!valid)
				{
					// The first failed check removes the wrapper from EntityPool.
					OnInvalidate ();
				}
				return valid;
			}
		}

		#region Properties

		/// <summary>
		/// Gets the entity the blip is from.
		/// </summary>
		public Entity Entity
		{
			get
			{
				HandleValidator.Validate ((IHandleable)this);
				uint entityHandle = 0;
				// BlipPoolAddress is dereferenced once to reach the pool. A missing pool or an
				// unattached blip returns null.
				NativeBlipPool* blipArray = (NativeBlipPool*)(void*)(*(IntPtr*)(void*)GameEngine.GetInstance<NativeTable> ().BlipPoolAddress);
				if (blipArray == null)
				{
					return null;
				}
				WrappedValue* info = blipArray->GetEntity ((BlipPointer*)(void*)MemoryAddress);
				if (info == null)
				{
					return null;
				}
				entityHandle = (uint)World.GetHandleFromPointer ((IntPtr)info);
				if (Rage.Entity.IsHandleValid (typeof (Rage.Entity), (PoolHandle)entityHandle))
				{
					return World.GetEntityByHandle<Entity> (entityHandle);
				}
				return null;
			}
		}

		/// <summary>
		/// Gets or sets the name of the blip.
		/// </summary>
		public string Name {
			get {
				HandleValidator.Validate ((IHandleable)this);
				BlipPointer* bPtr = GetNativePointer ();
				sbyte* ptr = bPtr->Name;
				// A native name is used when present. Otherwise the name hash is resolved to a
				// localized string.
				return ptr == null ? Game.GetLocalizedString (bPtr->NameHash) : new string (ptr);
			}
			set {
				HandleValidator.Validate ((IHandleable)this);
				NativeFunctions.Native11290983183885202434 ((uint)Handle, (NativeString)value);
			}
		}

		/// <summary>
		/// Gets or seets the world position of the blip.
		/// </summary>
		public Vector3 Position {
			get {
				HandleValidator.Validate ((IHandleable)this);
				return NativeFunctions.GetVectorAt ((uint)Handle);
			}
			set {
				HandleValidator.Validate ((IHandleable)this);
				NativeFunctions.SetPositionParams ((uint)Handle, value.X, value.Y, value.Z);
			}
		}

		/// <summary>
		/// Gets or sets the image of the blip.
		/// </summary>
		public BlipSprite Sprite {
			get {
				// Reads the sprite straight from the blip's memory at a fixed offset.
				// MemoryAddress validates the handle first.
				return (BlipSprite)MemoryReader.ReadValue<uint> (MemoryAddress, 0x2BC);
			}
			set {
				HandleValidator.Validate ((IHandleable)this);
				// Passing false here, and true in SetSpriteAndName and ResetName, is the only
				// difference between these calls.
				NativeFunctions.SetPairFlag ((uint)Handle, (uint)value, false);
			}
		}

		/// <summary>
		/// Gets whether the blip is visible on the mini map or other interactive maps that stream nearby locations.
		/// </summary>
		public bool IsOnMinimap {
			get {
				HandleValidator.Validate ((IHandleable)this);
				return NativeFunctions.IsLongSet ((uint)Handle);
			}
		}

		/// <summary>
		/// Gets or sets the rotation in degrees of the blip.
		/// </summary>
		public int Angle
		{
			get
			{
				HandleValidator.Validate ((IHandleable)this);
				return GetNativePointer ()->Angle;
			}
			set
			{
				HandleValidator.Validate ((IHandleable)this);
				NativeFunctions.SetUnsignedIntPair ((uint)Handle, value);
			}
		}

		/// <summary>
		/// Gets or sets the shape of the blip.
		/// </summary>
		public float Scale
		{
			get
			{
				HandleValidator.Validate ((IHandleable)this);
				BlipPointer* info = GetNativePointer ();
				PointerInfo* bScale = info->Scales.Items[info->Scales.Count - 1].Pointer;
				// If the latest scale entry has no data, the reported scale is 1.0.
				if (bScale == null)
				{
					return 1.0f;
				}
				return bScale->Pan;
			}
			set
			{
				HandleValidator.Validate ((IHandleable)this);
				// Uses the last scale effect among the entries and falls back to Find. If neither
				// yields one, the value is dropped without error.
				BlipScaleEffect scale = ((IEnumerable)Entities).OfType<BlipScaleEffect> ().LastOrDefault ();
				if (scale == null)
				{
					scale = Entities.Find<BlipScaleEffect> ();
				}
				if (scale != null)
				{
					scale.BaseScale = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the blip has vertical arrows.
		/// </summary>
		public bool ShowHeight {
			get {
				HandleValidator.Validate ((IHandleable)this);
				BlipPointer* info = GetNativePointer ();
				TaggedHandle* height = info->Heights.Items[info->Heights.Count - 1].Pointer;
				// If the latest height entry has no data, arrows are reported as off.
				if (height == null)
				{
					return false;
				}
				return FlagFactory.Convert (height->Reference);
			}
			set {
				HandleValidator.Validate ((IHandleable)this);
				// Same lookup as Scale. If no height effect exists, the assignment does nothing.
				BlipHeightEffect height = ((IEnumerable)Entities).OfType<BlipHeightEffect> ().LastOrDefault ();
				if (height == null)
				{
					height = Entities.Find<BlipHeightEffect> ();
				}
				if (height != null)
				{
					height.ShowHeight = value;
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Deletes the blip.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		public void Delete ()
		{
			HandleValidator.Validate ((IHandleable)this);
			try
			{
				EntityNatives.RemoveBlip (this);
			}
			catch { }
			OnInvalidate ();
		}

		/// <summary>
		/// Gets the distance between this blip and a specified spatial object.
		/// </summary>
		/// <param name="spatialObject">A spatial object.</param>
		/// <returns>The distance, in meters, to the specified spatial object.</returns>
		public float DistanceTo (ISpatial spatialObject)
		{
			// Position validates the handle, so this throws on a deleted blip. A null
			// spatialObject throws NullReferenceException.
			return this.Position.DistanceTo (spatialObject.Position);
		}

		/// <summary>
		/// Gets the distance between this blip and a world position.
		/// </summary>
		/// <param name="position">A world position.</param>
		/// <returns>The distance, in meters, to the world position.</returns>
		public float DistanceTo (Vector3 position)
		{
			return this.Position.DistanceTo (position);
		}

		/// <summary>
		/// Gets the 2D distance between this blip and the specified spatial object.
		/// </summary>
		/// <param name="spatialObject">A spatial object.</param>
		/// <returns>The 2D distance, in meters, to the specified spatial object.</returns>
		public float DistanceTo2D (ISpatial spatialObject)
		{
			return this.Position.DistanceTo2D (spatialObject.Position);
		}

		/// <summary>
		/// Gets the 2D distance between this blip and a world position.
		/// </summary>
		/// <param name="position">A world position.</param>
		/// <returns>The 2D distance, in meters, to the world position.</returns>
		public float DistanceTo2D (Vector3 position)
		{
			return this.Position.DistanceTo2D (position);
		}

		/// <summary>
		/// Get the distance the player has to travel to get to the specified spatial object.
		/// </summary>
		/// <param name="spatialObject">A spatial object.</param>
		/// <returns>The travel distance, in meters, to the entity.</returns>
		public float TravelDistanceTo (ISpatial spatialObject)
		{
			return this.Position.TravelDistanceTo (spatialObject.Position);
		}

		/// <summary>
		/// Gets the distance the player has to travel to get to the specified world position.
		/// </summary>
		/// <param name="position">A world position.</param>
		/// <returns>The travel distance, in meters, to the world position.</returns>
		public float TravelDistanceTo (Vector3 position)
		{
			return this.Position.TravelDistanceTo (position);
		}

		#region Operators

		public static bool operator == (Blip left, Blip right)
		{
			// Two nulls are equal, and null is never equal to a non-null blip.
			if ((object)left == null)
				return (object)right == null;
			return left.Equals (right);
		}

		public static bool operator != (Blip left, Blip right)
		{
			return !(left == right);
		}

		public static implicit operator bool (Blip blip)
		{
			// Null or invalid gives false. Reading IsValid here can invalidate the blip as a side
			// effect.
			return blip != null && blip.IsValid;
		}

		#endregion

		#region Equality

		public bool Equals (Blip obj)
		{
			if ((object)obj == null)
			{
				return false;
			}
			if ((object)this == (object)obj)
			{
				return true;
			}
			if ((uint)this.Handle != (uint)obj.Handle)
			{
				return false;
			}
			// The same handle is not enough: once either wrapper has been invalidated it equals
			// nothing else. This keeps a deleted blip from matching a new blip that reuses its
			// handle.
			if (parentInvalid)
			{
				return false;
			}
			if (obj.parentInvalid)
			{
				return false;
			}
			return true;
		}

		public bool Equals (IHandleable obj)
		{
			if (obj == null)
			{
				return false;
			}
			if ((object)this == (object)obj)
			{
				return true;
			}
			// Requires the exact same runtime type, so other handleables with an equal handle
			// never compare equal.
			if (obj.GetType () != this.GetType ())
			{
				return false;
			}
			if ((uint)this.Handle != (uint)obj.Handle)
			{
				return false;
			}
			if (parentInvalid)
			{
				return false;
			}
			Blip rBlip = obj as Blip;
			if ((object)rBlip != null && rBlip.parentInvalid)
			{
				return false;
			}
			return true;
		}

		#endregion

		private static uint CreateBlip (Vector3 position, float dimensions, BlipStyle style = BlipStyle.Default)
		{
			return NativeFunctions.Native5039874870525413504 ((uint)style, position.X, position.Y, position.Z, dimensions);
		}

		private static uint CreateBlip (Vector3 position, BlipStyle style = BlipStyle.Default)
		{
			return NativeFunctions.Native6146742050375520258 ((uint)style, position.X, position.Y, position.Z);
		}

		private static uint CreateBlip (Entity entity, BlipStyle style = BlipStyle.Default)
		{
			return NativeFunctions.Native2591623878986857569 ((uint)style, entity.Handle.Value);
		}

		private void OnInvalidate ()
		{
			parentInvalid = true;
			EntityPool.Remove (this);
		}

		internal BlipPointer* GetNativePointer ()
		{
			// Handle 0 or a missing pool returns null rather than throwing.
			uint handle = ((uint)Handle);
			if (handle == 0)
			{
				return null;
			}
			EntityPoolStruct* ptr = GameEngine.GetInstance<NativeTable> ().BlipPool;
			if (ptr == null)
			{
				return null;
			}
			BlipPointer* blip = (BlipPointer*)ptr->GetItem (handle);
			return blip;
		}
		#endregion
	}
}
