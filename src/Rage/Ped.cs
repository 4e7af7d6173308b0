#pragma warning disable 1591

namespace Rage
{
	using Rage.Native;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Represents a ped.
	/// </summary>
	[Serializable]
	public class Ped : Entity
	{
		/// <summary>
		/// Holds the TaskInvoker for this ped. It is created on first use through Tasks.
		/// </summary>
		private TaskInvoker _tasks;

		/// <summary>
		/// Maps each ambient model hash to its trimmed, upper-cased name. It is filled once by the
		/// static constructor.
		/// </summary>
		[NonSerialized]
		private static Dictionary<UInt32, String> _ambientPedModelNames;

		/// <summary>
		/// Gets or sets the carcass quality of the ped.
		/// </summary>
		public CarcassQuality CarcassQuality
		{
			get
			{
				HandleValidator.Validate(this);

				// The getter casts whatever the game returns, without a range check.
				return (CarcassQuality)NativeFunctions.GetIntFromEntity( Handle );
			}

			set
			{
				HandleValidator.Validate(this);

				// Only 0, 1 and 2 are accepted. Any other value throws before the native call, so
				// an out-of-range enum value never reaches the game.
				if( (Int32)value < 0 || (Int32)value > 2 )
					throw new ArgumentException( "CarcassQuality value is out of range", "value" );

				NativeFunctions.SetEntityIntValue( Handle, (Int32)value );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped" /> is on ice and sliding.
		/// </summary>
		/// <value>
		///   <c>true</c> if sliding; otherwise, <c>false</c>.
		/// </value>
		public Boolean IsSliding
		{
			get
			{ 
				HandleValidator.Validate(this);

				return NativeFunctions.CheckEntityHandle( Handle );
			}
		}

		/// <summary>
		/// Sets the interaction name of words to be displayed in place of "Press" when this <see cref="Ped"/> can be interacted with.
		/// </summary>
		public String InteractionName
		{
			set
			{
				HandleValidator.Validate(this);

				// Null clears the text by passing IntPtr.Zero. Any other value is first turned
				// into a native string pointer by the game.
				IntPtr stringPtr = value == null ? IntPtr.Zero : Game.CallNative<IntPtr>( 18055593637008912569ul, 10, "CELL_29", value );
				NativeFunctions.SetEntityText( Handle, stringPtr );
			}
		}

		/// <summary>
		/// Gets or sets the interaction lockon status of this <see cref="Ped"/>.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can be interaction locked onto; otherwise, <c>false</c>.
		/// </value>
		public Boolean CanBeInteractionLockedOnto
		{
			get
			{
				HandleValidator.Validate(this);

				// Flag 301 is stored inverted, so both the getter and the setter negate it.
				return !NativeFunctions.TestTargetPair( Handle, 301, true );
			}
			set
			{
				HandleValidator.Validate(this);

				NativeFunctions.ConfigureTargetPair( Handle, 301, !value );
			}
		}

		internal Boolean IsTaskReactionEnabled
		{
			get
			{
				HandleValidator.Validate(this);

				// Uses the same inverted pattern as CanBeInteractionLockedOnto, with flag 11.
				return !NativeFunctions.TestTargetPair( Handle, 11, true );
			}
			set
			{
				HandleValidator.Validate(this);

				NativeFunctions.ConfigureTargetPair( Handle, 11, !value );
			}
		}

		/// <summary>
		/// Gets the last horse this <see cref="Ped" /> has mounted.
		/// </summary>
		/// <value>
		/// The last horse this <see cref="Ped"/> has mounted.
		/// </value>
		public unsafe Horse LastHorse
		{
			get
			{
				HandleValidator.Validate(this);

				// The last mount comes from the Buffer field of the block at offset 296. A null
				// block or a null field leaves the handle at 0.
				Device* _this = GetBlockAt296();

				UInt32 mountedHorseGuy = 0;

				if( _this != null )
				{
					IntPtr mountedHorsePtr = _this->Buffer;

					if( mountedHorsePtr != IntPtr.Zero )
						mountedHorseGuy = GameEngine.GetInstance<NativeTable>().EntityFunctions.GetHandleFromPointer.Invoke( (NativeStateLayout*)mountedHorsePtr );
				}

				// A handle is wrapped only when the pool accepts it as a Horse; otherwise null is
				// returned.
				if( Entity.IsHandleValid( typeof( Horse ), (PoolHandle)mountedHorseGuy ) )
					return (Horse)EntityPool.GetPed( mountedHorseGuy );
				else
					return null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is currently being grappled.
		/// </summary>
		/// <value>
		///   <c>true</c> if grappled; otherwise, <c>false</c>.
		/// </value>
		public Boolean IsGrappled
		{
			get
			{
				HandleValidator.Validate(this);

				return NativeFunctions.IsEntityFlagged( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is currently grappling another ped.
		/// </summary>
		/// <value>
		///   <c>true</c> if grappling; otherwise, <c>false</c>.
		/// </value>
		public Boolean IsGrappling
		{
			get
			{
				HandleValidator.Validate(this);

				return NativeFunctions.IsEntityActive( Handle );
			}
		}

		/// <summary>
		/// Gets the <see cref="Ped"/> whom this <see cref="Ped"/> is currently grappling.
		/// </summary>
		/// <value>
		/// The grappled.
		/// </value>
		public Ped GrappleTarget
		{
			get
			{
				HandleValidator.Validate(this);

				UInt32 ped = NativeFunctions.GetUintFromEntity( Handle );

				if( !Entity.IsHandleValid( typeof( Ped ), (PoolHandle)ped ) )
					return null;

				return EntityPool.GetPed( ped );
			}
		}

		/// <summary>
		/// Gets the type of grapple this <see cref="Ped" /> is performing.
		/// </summary>
		public GrappleType GrappleType
		{
			get
			{
				HandleValidator.Validate(this);

				UInt32 type = NativeFunctions.GetUintFromHandle( Handle );

				// Zero is checked before the switch and maps to None. Any value not listed maps to
				// Unknown rather than throwing.
				if( type == 0 )
					return GrappleType.None;

				switch( type )
				{
				default:
					return GrappleType.Unknown;

				case 1313545729:
					return GrappleType.FaceToFace;

				case 1924414210:
					return GrappleType.FaceToBack;

				case 2915063793:
					return GrappleType.FaceToFaceWall;

				case 328404224:
					return GrappleType.Dragging;

				case 3460614122:
					return GrappleType.Mounted;

				case 1288723958:
					return GrappleType.Trough;
				}
			}
		}

		/// <summary>
		/// Gets or sets the health core of this ped. A value between 0 and 100.
		/// </summary>
		public Int32 HealthCore
		{
			get
			{
				HandleValidator.Validate(this);

				// Core index 0. StaminaCore and DeadEyeCore use indexes 1 and 2 on the same
				// natives.
				return NativeFunctions.QueryIntFromEntity(Handle, 0);
			}
			set
			{
				HandleValidator.Validate(this);

				// Out-of-range values are clamped, not rejected: 150 becomes 100 and -5 becomes 0.
				value = MathHelper.Clamp(value, 0, 100);
				NativeFunctions.CallEntityTwoInts(Handle, 0, value);
			}
		}

		/// <summary>
		/// Gets or sets the stamina core of this ped. A value between 0 and 100.
		/// </summary>
		public Int32 StaminaCore
		{
			get
			{
				HandleValidator.Validate(this);

				return NativeFunctions.QueryIntFromEntity(Handle, 1);
			}
			set
			{
				HandleValidator.Validate(this);

				value = MathHelper.Clamp(value, 0, 100);
				NativeFunctions.CallEntityTwoInts(Handle, 1, value);
			}
		}

		/// <summary>
		/// Gets or sets the deadeye core of this ped. A value between 0 and 100.
		/// </summary>
		public Int32 DeadEyeCore
		{
			get
			{
				HandleValidator.Validate(this);

				return NativeFunctions.QueryIntFromEntity(Handle, 2);
			}
			set
			{
				HandleValidator.Validate(this);

				value = MathHelper.Clamp(value, 0, 100);
				NativeFunctions.CallEntityTwoInts(Handle, 2, value);
			}
		}

		/// <summary>
		/// Gets the horse the <see cref="Ped"/> is currently mounted on.
		/// </summary>
		/// <value>
		/// The horse the ped is mounted on; otherwise, <see langword="null"/>.
		/// </value>
		public Horse CurrentHorse
		{
			get 
			{
				HandleValidator.Validate(this);

				UInt32 ped = NativeFunctions.GetUintFromUint( Handle );

				if( Entity.IsHandleValid( typeof( Horse ), (PoolHandle)ped ) )
					return (Horse)EntityPool.GetPed( ped );
				else
					return null;
			}
		}

		/// <summary>
		/// Sets the scale of the ped. 1.0f = 100% of normal size (up to 1000 times normal).
		/// </summary>
		public Single Scale
		{
			set
			{
				HandleValidator.Validate(this);

				NativeFunctions.Native2714822186310681912(Handle, value);
			}
		}

		/// <summary>
		/// Each accessor's decimal suffix is its field offset in the model-info entry, e.g. 0x128
		/// is 296. The pointer type only fixes how the caller reads the field, and every accessor
		/// returns null when that field is zero.
		/// </summary>
		internal unsafe Block* GetBlockAt0()
		{
			return (Block*)ResolveBlockPointer( 0 );
		}

		internal unsafe MemoryBlock* GetBlockAt8()
		{
			return (MemoryBlock*)ResolveBlockPointer( 8 );
		}

		internal unsafe SizedBlockB* GetBlockAt16()
		{
			return (SizedBlockB*)ResolveBlockPointer( 0x10 );
		}

		internal unsafe ReservedBlockC* GetBlockAt56()
		{
			return (ReservedBlockC*)ResolveBlockPointer( 0x38 );
		}

		internal unsafe PaddedBlock* GetBlockAt136()
		{
			return (PaddedBlock*)ResolveBlockPointer( 0x88 );
		}

		internal unsafe LargeRecordE* GetBlockAt168()
		{
			return (LargeRecordE*)ResolveBlockPointer( 0xA8 );
		}

		internal unsafe WrappedStateBlock* GetBlockAt288()
		{
			return (WrappedStateBlock*)ResolveBlockPointer( 0x120 );
		}

		internal unsafe LargeRecordA* GetBlockAt32()
		{
			return (LargeRecordA*)ResolveBlockPointer( 0x20 );
		}

		internal unsafe ReservedBlockB* GetBlockAt40()
		{
			return (ReservedBlockB*)ResolveBlockPointer( 0x28 );
		}

		internal unsafe PayloadBlock* GetBlockAt48()
		{
			return (PayloadBlock*)ResolveBlockPointer( 0x30 );
		}

		internal unsafe ReadBuffer* GetBlockAt64()
		{
			return (ReadBuffer*)ResolveBlockPointer( 0x40 );
		}

		internal unsafe CacheBuffer* GetBlockAt72()
		{
			return (CacheBuffer*)ResolveBlockPointer( 0x48 );
		}

		internal unsafe ReservedBuffer* GetBlockAt80()
		{
			return (ReservedBuffer*)ResolveBlockPointer( 0x50 );
		}

		internal unsafe TempBuffer* GetBlockAt88()
		{
			return (TempBuffer*)ResolveBlockPointer( 0x58 );
		}

		internal unsafe RawBufferAlt* GetBlockAt120()
		{
			return (RawBufferAlt*)ResolveBlockPointer( 0x78 );
		}

		internal unsafe StateContainer* GetBlockAt128()
		{
			return (StateContainer*)ResolveBlockPointer( 0x80 );
		}

		internal unsafe ScratchBuffer* GetBlockAt144()
		{
			return (ScratchBuffer*)ResolveBlockPointer( 0x90 );
		}

		internal unsafe StagingBuffer* GetBlockAt152()
		{
			return (StagingBuffer*)ResolveBlockPointer( 0x98 );
		}

		internal unsafe LargeRecordC* GetBlockAt160()
		{
			return (LargeRecordC*)ResolveBlockPointer( 0xA0 );
		}

		internal unsafe PayloadBlock* GetBlockAt176()
		{
			return (PayloadBlock*)ResolveBlockPointer( 0xb0 );
		}

		internal unsafe LargeStateHolder* GetBlockAt184()
		{
			return (LargeStateHolder*)ResolveBlockPointer( 0xB8 );
		}

		internal unsafe SizedBlockA* GetBlockAt192()
		{
			return (SizedBlockA*)ResolveBlockPointer( 0xC0 );
		}

		internal unsafe ReservedBlockA* GetBlockAt200()
		{
			return (ReservedBlockA*)ResolveBlockPointer( 0xC8 );
		}

		internal unsafe ExtendedBlock* GetBlockAt208()
		{
			return (ExtendedBlock*)ResolveBlockPointer( 0xD0 );
		}

		internal unsafe LargeRecordB* GetBlockAt216()
		{
			return (LargeRecordB*)ResolveBlockPointer( 0xD8 );
		}

		internal unsafe LargeBuffer* GetBlockAt224()
		{
			return (LargeBuffer*)ResolveBlockPointer( 0xE0 );
		}

		internal unsafe BlockB* GetBlockAt232()
		{
			return (BlockB*)ResolveBlockPointer( 0xE8 );
		}

		internal unsafe PayloadWrapper* GetBlockAt240()
		{
			return (PayloadWrapper*)ResolveBlockPointer( 0xF0 );
		}

		internal unsafe StateHolder* GetBlockAt248()
		{
			return (StateHolder*)ResolveBlockPointer( 0xF8);
		}

		internal unsafe FrameBlock* GetBlockAt256()
		{
			return (FrameBlock*)ResolveBlockPointer( 0x100 );
		}

		internal unsafe ReservedBlockD* GetBlockAt264()
		{
			return (ReservedBlockD*)ResolveBlockPointer( 0x108 );
		}

		internal unsafe AuxiliaryBlock* GetBlockAt280()
		{
			return (AuxiliaryBlock*)ResolveBlockPointer( 0x118 );
		}

		internal unsafe Device* GetBlockAt296()
		{
			return (Device*)ResolveBlockPointer( 0x128 );
		}

		internal unsafe RawBuffer* GetBlockAt304()
		{
			return (RawBuffer*)ResolveBlockPointer( 0x130 );
		}

		internal unsafe SettingsBlock* GetBlockAt312()
		{
			return (SettingsBlock*)ResolveBlockPointer( 0x138 );
		}

		internal unsafe LargeRecordD* GetBlockAt320()
		{
			return (LargeRecordD*)ResolveBlockPointer( 0x140 );
		}

		/// <summary>
		/// Looks up one pointer-sized field in this ped's model-info entry. The entry index is the
		/// low 17 bits of the 32-bit value at byte 156 of the native ped, so it ranges 0..131071.
		/// Entries are 328 bytes apart, and offset picks the field inside one entry.
		/// </summary>
		internal unsafe void* ResolveBlockPointer(int offset)
		{
			Byte* _this = (Byte*)GetNativePointer();

			IntPtr ptr = *GameEngine.GetInstance<NativeTable>().ModelInfoTable;

			// Masking with 0x1FFFF keeps 17 bits and ignores any upper bits in the stored value,
			// e.g. 0x00020005 gives index 5.
			UInt32 x = *(UInt32*)(_this + 156) & 0x1FFFF;

			// The address is table base + 328 * index + offset. For index 3 and offset 0x128 that
			// is base + 984 + 296 = base + 1280.
			Int64 v8 = *(Int64*)(328L * x + ptr.ToInt64() + offset);

			UInt64 result = *(UInt64*)&v8;
			// Bit 0 of the stored field is cleared, so a value ending in 1 yields the even address
			// just below it.
			result &= 0xFFFFFFFFFFFFFFFE;

			Int32 vref;
			if( v8 == 0 )
				vref = 0;
			else
				vref = 1;

			// Negating 0 or 1 gives a mask of 0 or all ones. A zero field therefore always
			// resolves to a null pointer, and a non-zero field keeps the cleared value.
			Int64 v11 = vref;

			v11 = -v11;

			result &= *(UInt64*)&v11;

			void* allocatedPtr = (void*)result;

			return allocatedPtr;
		}

		// Constructors
		static Ped()
		{
			_ambientPedModelNames = new Dictionary<UInt32, String>();

			// The resource must be embedded under exactly this name. If it is missing,
			// GetManifestResourceStream returns null and the StreamReader constructor throws,
			// which fails the type initializer and leaves Ped unusable.
			using( Stream resStream = typeof( Ped ).Assembly.GetManifestResourceStream( "RPH2.rage_ambient_ped_models.txt" ) )
			{
				using( StreamReader reader = new StreamReader( resStream ) )
				{
					// Splitting only on Environment.NewLine means the lines must use that
					// separator. Empty entries are dropped, but a line holding only spaces is kept
					// and becomes an empty name after trimming.
					String[] lines = reader.ReadToEnd().Split( new String[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries );

					foreach( var line in lines )
					{
						// Names are trimmed and upper-cased before hashing, so two lines that
						// differ only in case or surrounding spaces produce the same key.
						String modelname = line.Trim().ToUpper();

						var hash = Game.GetHashKey( modelname );

						var docs = _ambientPedModelNames;

						// Dictionary.Add throws on a repeated hash, so a duplicate name in the
						// resource fails the static constructor.
						docs.Add( hash, modelname );
					}
				}
			}
		}

		/// <summary>
		/// Creates a <see cref="Ped"/> at the given position.
		/// </summary>
		/// <remarks>The model will be an ambient ped chosen randomly.</remarks>
		/// <param name="position">The position to create the ped at.</param>
		public Ped(Vector3 position)
			: base( (PoolHandle)0u )
		{
			// Handle is set first because ApplyCreationDefaults passes it to every native call.
			// CreatedByTheCallingPlugin is set last.
			Handle = (PoolHandle)CreateRandomAmbientPed( position );

			ApplyCreationDefaults();
			EntityPool.Add( this );

			CreatedByTheCallingPlugin = true;
		}

		/// <summary>
		/// Creates a <see cref="Ped"/> at the given position facing in the given direction.
		/// </summary>
		/// <remarks>The model will be an ambient ped chosen randomly.</remarks>
		/// <param name="position">The position to create the ped at.</param>
		/// <param name="heading">The ped's heading.</param>
		public Ped(Vector3 position, Single heading)
			: this( position )
		{
			// The heading is applied only if creation produced a valid ped. Otherwise the instance
			// stays invalid, and this constructor does not throw.
			if( IsValid )
				Heading = heading;
		}

		/// <summary>
		/// Creates a <see cref="Ped"/> at the given position.
		/// </summary>
		/// <param name="model">The model to use for the ped.</param>
		/// <param name="position">The position to create the ped at.</param>
		public Ped(Model model, Vector3 position)
			: this(model, position, 0.0f)
		{
		}

		/// <summary>
		/// Creates a <see cref="Ped"/> at the given position.
		/// </summary>
		/// <param name="model">The model to use for the ped.</param>
		/// <param name="position">The position to create the ped at.</param>
		/// <param name="heading">The ped's heading.</param>
		public Ped(Model model, Vector3 position, Single heading)
			: base( (PoolHandle)0u )
		{
			// The model is checked before it is loaded. AssetScope keeps the model loaded for the
			// creation call and releases it when the block ends.
			HandleValidator.EnsureModelValid( model, typeof( Ped ), true );

			using( new AssetScope( model ) )
			{
				// The heading goes straight into the creation call, so no separate Heading
				// assignment follows.
				UInt32 ped = NativeFunctions.GetUintWithExtents(
					model.Hash,
					position.X, position.Y, position.Z,
					heading,
					true, false, false
				);

				Handle = (PoolHandle)ped;

				ApplyCreationDefaults();
				EntityPool.Add( this );

				CreatedByTheCallingPlugin = true;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Ped"/> class.
		/// </summary>
		public Ped()
			: base( (PoolHandle)0u )
		{
			// With no position given, the random ambient ped is created at Vector3.Zero.
			Handle = (PoolHandle)CreateRandomAmbientPed( Vector3.Zero );

			ApplyCreationDefaults();
			EntityPool.Add( this );

			CreatedByTheCallingPlugin = true;
		}

		/// <summary>
		/// Serialization constructor.
		/// </summary>
		/// <param name="guy">The ped's handle in the <see cref="World"/> pool.</param>
		protected internal Ped(PoolHandle guy)
			: base( guy )
		{
			// Wraps an existing ped: there is no creation call and there are no creation defaults,
			// only registration in the pool.
			EntityPool.Add( this );
		}

		/// <summary>
		/// Gets a <see cref="TaskInvoker"/> class instance for adding tasks to this ped.
		/// </summary>
		public TaskInvoker Tasks
		{
			get
			{
				// Created on first access and reused afterwards by this instance.
				if( _tasks == null )
					_tasks = new TaskInvoker( this );

				return _tasks;
			}
		}

		/// <summary>
		/// Gets or sets the position of this <see cref="Ped"/>.
		/// </summary>
		public virtual Vector3 Position
		{
			get
			{
				HandleValidator.Validate(this);

				return NativeFunctions.GetPedBoneCoords( Handle, false );
			}
			set
			{
				HandleValidator.Validate(this);

				NativeFunctions.ApplyVectorFlagsShort(Handle, value.X, value.Y, value.Z, false, false, false);
			}
		}

		/// <summary>
		/// Sets the desired heading for this <see cref="Ped"/>.
		/// </summary>
		public Single DesiredHeading
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetUintFloat( Handle, value );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is a player.
		/// </summary>
		public Boolean IsPlayer
		{ 
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintEnabled( Handle );
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="RelationshipGroup"/> of this <see cref="Ped"/>.
		/// </summary>
		public RelationshipGroup RelationshipGroup
		{
			get
			{
				HandleValidator.Validate(this);

				return (RelationshipGroup)NativeFunctions.GetHandleAttribute( Handle );
			}
			set
			{
				HandleValidator.Validate(this);

				NativeFunctions.AttachHandle( Handle, value.Hash );
			}
		}

		/// <summary>
		/// Gets or sets the honor override of the ped.
		/// </summary>
		/// <value>
		/// An override for the honor level of the ped, or <see langword="null"/> if no override is active.
		/// </value>
		/// <remarks>The setter can be used to disable the override by setting to <see langword="null"/>.</remarks>
		public Int32? HonorOverride
		{
			get
			{
				HandleValidator.Validate( this );

				// Returns null unless "RAND_N_M_2", where the setter stores the override, exists on
				// the ped. Otherwise the stored number is negated on read.
				if( !NativeFunctions.InvokeBoolFromUintStringAlt( Handle, (NativeString)"RAND_N_M_2" ) )
					return null;
				else
					return -NativeFunctions.InvokeIntFromUintString( Handle, (NativeString)"RAND_N_M_2" );
			}
			set
			{
				HandleValidator.Validate( this );

				// Both entries are cleared first, so setting null leaves no override. A value is
				// then stored negated, e.g. 5 is written as -5.
				NativeFunctions.InvokeBoolFromUintStringSecond( Handle, (NativeString)"RAND_N_M_1" );
				NativeFunctions.InvokeBoolFromUintStringSecond( Handle, (NativeString)"RAND_N_M_2" );

				if( value.HasValue )
					NativeFunctions.InvokeBoolFromUintStringInt( Handle, (NativeString)"RAND_N_M_2", -value.Value );
			}
		}

		/// <summary>
		/// Gets or sets how accurate this <see cref="Ped"/> will hit targets.
		/// </summary>
		/// <value>
		/// The accuracy.
		/// </value>
		public Int32 Accuracy
		{
			get
			{ 
				HandleValidator.Validate( this );

				return NativeFunctions.GetIntFromLong2( Handle );
			}
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetLongPair( Handle, value );
			}
		}

		/// <summary>
		/// Sets the voice of the ped.
		/// </summary>
		/// <exception cref="System.ArgumentException">value</exception>
		public String Voice
		{
			set
			{
				HandleValidator.Validate( this );

				// Null is handed to the native. An empty or whitespace-only string throws
				// ArgumentException; ResetVoice sends the empty string itself.
				if( value == null )
					NativeFunctions.ApplyUintString( Handle, null );
				else if( String.IsNullOrWhiteSpace( value ) )
					throw new ArgumentException( "Cannot use an empty or null string when setting Voice", "value" );

				NativeFunctions.ApplyUintString( Handle, (NativeString)value );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped" /> is reloading his weapon.
		/// </summary>
		/// <value>
		///   <c>true</c> if reloading; otherwise, <c>false</c>.
		/// </value>
		public Boolean IsReloading
		{ 
			get
			{ 
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintMarked( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="Ped"/> is in combat.
		/// </summary>
		public Boolean IsInCombat
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.TestHandleFlags( Handle, 0 );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is in melee combat.
		/// </summary>
		public Boolean IsInMeleeCombat
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintLocked( Handle );
			}
		}

		/// <summary>
		/// Allows other entities, such as other peds, to target this <see cref="Ped"/>.
		/// </summary>
		public Boolean CanBeTargetted
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetUintFlag( Handle, value );
			}
		}

		/// <summary>
		/// Sets the vision range of this <see cref="Ped"/>.
		/// </summary>
		public Single VisionRange
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetHandleSpeed( Handle, value );
			}
		}

		/// <summary>
		/// Sets the hearing range of this <see cref="Ped"/>.
		/// </summary>
		public Single HearingRange
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetHandleHeading( Handle, value );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped" /> is getting up.
		/// </summary>
		/// <value>
		///   <c>true</c> if in process of getting up; otherwise, <c>false</c>.
		/// </value>
		public Boolean IsGettingUp
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.QueryBoolByUint( Handle );
			}
		}

		/// <summary>
		/// Allows permanent events for this ped to complete without being blocked.
		/// </summary>
		/// <value>
		/// A value indicating whether this <see cref="Ped"/> is blocking permanent events.
		/// </value>
		/// <remarks>
		/// Permanent events include (but are not limited to): 
		/// - reactions to guns being fired nearby
		/// - responses to being punched
		/// - replying to speech
		/// </remarks>
		public Boolean BlockPermanentEvents
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetHandleLocked( Handle, value );
				// Two separate flags are written with the same value. Both take it as given,
				// unlike the inverted use of flags 301 and 11.
				NativeFunctions.ConfigureTargetPair( Handle, 178, value );
			}
		}

		/// <summary>
		/// Gets or sets whether this <see cref="Ped"/> will maintain existing tasks or wait for new ones.
		/// </summary>
		public Boolean KeepTasks
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetPointerEnabled( Handle, value );
			}
		}

		/// <summary>
		/// Gets the current <see cref="Vehicle"/> this <see cref="Ped"/> is in.
		/// </summary>
		/// <returns>a <see cref="Vehicle"/> that the ped is currently in, or <see langword="null"/> if the ped is not in a vehicle.</returns>
		/// <example><code>
		/// using System;
		/// using System.Linq;
		/// using System.Windows.Forms;
		///	using Rage;
		///	
		/// namespace CurrentVehicle
		///	{
		///		public static class EntryPoint
		///		{
		///			public static void Main()
		///			{
		///				while( true )
		///				{
		///					GameFiber.Yield();
		///	
		///					if( Game.LocalPlayer.Character.CurrentVehicle != null && Game.LocalPlayer.Character.CurrentVehicle.Model.IsCar )
		///					{
		///						Game.DisplayNotification( "dd_so_mod3", "mp_anim_dd1", "Current Vehicle Mod", "Current Vehicle Example Plugin",
		///							"You are currently in a car of model ~n~" + Game.LocalPlayer.Character.CurrentVehicle.Model.Name + "~n~which has ~n~"
		///							+ Game.LocalPlayer.Character.CurrentVehicle.Doors.Count() + " doors, ~n~" + Game.LocalPlayer.Character.CurrentVehicle.Bones.Count()
		///							+ " bones, and ~n~" + Game.LocalPlayer.Character.CurrentVehicle.Seats.Count() + " seats!"
		///						);
		///	
		///						while( Game.LocalPlayer.Character.CurrentVehicle != null && Game.LocalPlayer.Character.CurrentVehicle.Model.IsCar )
		///							GameFiber.Yield();
		///					}
		///				}
		///			}
		///		}
		///	}
		///	</code></example>
		public Vehicle CurrentVehicle
		{
			get
			{
				HandleValidator.Validate( this );

				UInt32 guy = NativeFunctions.GetUintWithBool( this.Handle, false );

				if( Entity.IsHandleValid( typeof( Vehicle ), (PoolHandle)guy ) )
					return EntityPool.GetVehicle( guy );
				else
					return null;
			}
		}

		/// <summary>
		/// Gets the last <see cref="Vehicle"/> this <see cref="Ped"/> has been in.
		/// </summary>
		public unsafe Vehicle LastVehicle
		{
			get
			{
				HandleValidator.Validate( this );

				// This uses the same block as LastHorse, but the vehicle comes from its Context
				// field. A null block or a null field leaves the handle at 0.
				Device* _this = GetBlockAt296();

				UInt32 lastVehicleGuy = default( UInt32 );

				if( _this != null )
				{
					IntPtr lv = _this->Context;

					if( lv != IntPtr.Zero )
						lastVehicleGuy = GameEngine.GetInstance<NativeTable>().EntityFunctions.GetHandleFromPointer.Invoke( (NativeStateLayout*)lv );
				}

				if( Entity.IsHandleValid( typeof( Vehicle ), (PoolHandle)lastVehicleGuy ) )
					return EntityPool.GetVehicle( lastVehicleGuy );
				else
					return null;
			}
		}

		/// <summary>
		/// Gets or sets how fast this <see cref="Ped" /> moves.
		/// </summary>
		/// <value>
		/// Move Blend Ratio :<para/>
		/// 0 : is still<para/>
		/// 1 : is walking<para/>
		/// 2 : is running<para/>
		/// 3 : is sprinting
		/// </value>
		public Single DesiredMoveBlendRatio
		{
			get
			{ 
				HandleValidator.Validate( this );

				return NativeFunctions.QueryFloatByLong( Handle );
			}
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.ApplyLongFloat( Handle, value );
			}
		}

		/// <summary>
		/// Gets the <see cref="PedGroup"/> this <see cref="Ped"/> is in.
		/// </summary>
		/// <returns>the <see cref="PedGroup"/> this ped is a member of, or <see langword="null"/> if the ped is not in a group.</returns>
		public PedGroup Group
		{
			get
			{
				HandleValidator.Validate( this );

				UInt32 pedGroup = NativeFunctions.GetHandleHash2( Handle );

				// The group handle is checked before it is wrapped. Otherwise null is returned.
				if( NativeFunctions.IsPointerValid( pedGroup ) )
					return EntityPool.GetPedGroup( pedGroup );

				return null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is aiming from a cover position.
		/// </summary>
		public Boolean IsAimingFromCover
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsHandleActive2( Handle );
			}
		}

		/// <summary>
		/// Gets or sets the amount of money on this <see cref="Ped"/> .
		/// </summary>
		public Int32 Money
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.GetIntFromUint( Handle );
			}
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetUintIntTwo( Handle, value );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is in air falling.
		/// </summary>
		public Boolean IsFalling
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintLoaded( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is jumping.
		/// </summary>
		public Boolean IsJumping
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintSpawned( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is climbing.
		/// </summary>
		public Boolean IsClimbing
		{
			get
			{ 
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintControlled( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is currently swiming.
		/// </summary>
		public Boolean IsSwimming
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsHandleDead( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is currently diving.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the ped is diving underwater; otherwise, <see langword="false"/>.
		/// </value>
		/// <remarks>Does not affect whether the ped is swimming or not.</remarks>
		public Boolean IsDiving
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsHandleSpawned( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped" /> is passenger in a vehicle.
		/// </summary>
		public Boolean IsPassenger
		{
			get
			{
				HandleValidator.Validate( this );

				Vehicle vehicle = CurrentVehicle;

				// A missing or invalid vehicle counts as not being a passenger, rather than
				// throwing.
				if( vehicle == null || !vehicle.IsValid )
					return false;

				// Any occupant other than the driver counts as a passenger, including when the
				// driver seat is empty and Driver is null.
				return vehicle.Driver != this;
			}
		}


		/// <summary>
		/// Gets or sets the minimum angle for the ped's peripheral vision.
		/// </summary>
		/// <value>
		/// A value in the range -74..0, measured in degrees.
		/// </value>
		/// <remarks>Peripheral means that the angle is relative to the direction the ped is facing.</remarks>
		public Single VisualFieldMinimumHorizontalAngle
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetHandleScale2( Handle, value );
			}
		}

		/// <summary>
		/// Gets or sets the maximum angle for the ped's peripheral vision.
		/// </summary>
		/// <value>
		/// A value in the range 0..74, measured in degrees.
		/// </value>
		/// <remarks>Peripheral means that the angle is relative to the direction the ped is facing.</remarks>
		public Single VisualFieldMaximumHorizontalAngle
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetHandleAlpha( Handle, value );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is currently hijacking a <see cref="Vehicle"/>.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the ped is currently jacking a vehicle; otherwise, <see langword="false"/>.
		/// </value>
		public Boolean IsJacking
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsHandleVisible( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is currently being hijacked.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the ped is being jacked; otherwise, <see langword="false"/>.
		/// </value>
		public Boolean IsBeingJacked
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsHandleFrozen( Handle );
			}
		}

		/// <summary>
		/// Gets the <see cref="Ped"/> who is hijacking <see cref="Vehicle"/> this <see cref="Ped"/> is in.
		/// </summary>
		public Ped Jacker
		{
			get
			{
				HandleValidator.Validate( this );

				UInt32 jacker = NativeFunctions.GetHandleOwner( Handle );

				if( Entity.IsHandleValid( typeof( Ped ), (PoolHandle)jacker ) )
					return EntityPool.GetPed( jacker );
				else
					return null;
			}
		}

		/// <summary>
		/// Gets the <see cref="Ped"/> this <see cref="Ped"/> is currently hijacking.
		/// </summary>
		/// <value>
		/// A <see cref="Ped"/> being hijacked by the ped, otherwise <see langword="null"/>.
		/// </value>
		public Ped JackingTarget
		{
			get
			{
				HandleValidator.Validate( this );

				UInt32 target = NativeFunctions.GetHandleType( Handle );

				if( Entity.IsHandleValid( typeof( Ped ), (PoolHandle)target ) )
					return EntityPool.GetPed( target );
				else
					return null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is fleeing.
		/// </summary>
		public Boolean IsFleeing
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.HasHandleFlag( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped" /> is in cover.
		/// </summary>
		/// <value>
		///   <c>true</c> if in cover; otherwise, <c>false</c>.
		/// </value>
		public Boolean IsInCover
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.TryEnableHandle( Handle, true );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is in cover and facing left.
		/// </summary>
		public Boolean IsInCoverFacingLeft
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsHandleLocked2( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is in cover and facing right.
		/// </summary>
		public Boolean IsInCoverFacingRight
		{
			get
			{
				HandleValidator.Validate( this );

				// Only a ped in cover or aiming from cover can face right. Outside both states
				// this returns false, so it is not simply the negation of IsInCoverFacingLeft.
				if( NativeFunctions.TryEnableHandle( Handle, true ) || NativeFunctions.IsHandleActive2( Handle ) )
					return !NativeFunctions.IsHandleLocked2( Handle );

				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped" /> is going into cover.
		/// </summary>
		/// <value>
		///   <c>true</c> if moving to cover position; otherwise, <c>false</c>.
		/// </value>
		public Boolean IsGoingIntoCover
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsHandleInvincible( Handle );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Rage.Ped"/> is <see langword="ragdoll"/>.
		/// </summary>
		/// <remarks>
		/// This is mainly used when trying to make the <see cref="Ped"/> fall. If you however want him to stand up again
		/// use <see cref="Resurrect"/> after setting his health to <c>0</c>.
		/// </remarks>
		public Boolean IsRagdoll
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsHandleValid2( Handle );
			}
			set
			{
				HandleValidator.Validate( this );

				if( value )
					NativeFunctions.TestHandleWithArgs( Handle, -1, -1, 0, false, false, false );
				else
					NativeFunctions.TestHandleWithArgs( this.Handle, 1, 1, 1, true, true, false );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is performing a stealth kill.
		/// </summary>
		public Boolean IsPerformingStealthKill
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsTargetAlive( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is being stealth killed.
		/// </summary>
		public Boolean IsBeingStealthKilled
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsTargetValid( Handle );
			}
		}

		/// <summary>
		/// Gets the seat index which this <see cref="Ped"/> is currently in his vehicle.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">Ped is not in a vehicle.<para/>At the same time the <see cref="Vehicle"/> must be valid.</exception>
		/// <exception cref="System.NotImplementedException">The ped is not on any seat.</exception>
		public Int32 SeatIndex
		{
			get
			{
				HandleValidator.Validate( this );

				Vehicle vehicle = CurrentVehicle;

				if( vehicle == null || !vehicle.IsValid )
					throw new InvalidOperationException( "Ped is not in a vehicle." );

				Int32 maxSeats = vehicle.Capacity;

				// Seats 0 through Capacity - 1 are scanned in order, and the first seat holding
				// this ped is returned.
				for( Int32 seatID = 0; seatID < maxSeats; seatID++ )
				{
					Ped ped = vehicle.GetPedOnSeat( seatID );

					if( ped != null && ped.IsValid && ped == this )
						return seatID;
				}

				// Reached when the ped is in a valid vehicle but none of the scanned seats returns
				// it.
				throw new NotImplementedException( "Cannot define the seat index" );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is stunned.
		/// </summary>
		public Boolean IsStunned
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.ComparePointers( Handle, 0 );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is vaulting over an object.
		/// </summary>
		public Boolean IsVaulting
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsLongControlled( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is in stealth mode.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the ped is currently in stealth mode; otherwise, <see langword="false"/>.
		/// </value>
		public Boolean IsInStealthMode
		{
			get
			{ 
				HandleValidator.Validate( this );

				return NativeFunctions.IsResourceLoaded( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether the ped is currently hanging on to a vehicle door.
		/// </summary>
		public Boolean IsHangingOnToVehicle
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsPointerNull( Handle );
			}
		}

		/// <summary>
		/// Gets the seat index that this <see cref="Ped"/> is trying to enter.
		/// </summary>
		/// <exception cref="Native.ScriptException"/>
		public Int32 SeatIndexTryingToEnter
		{
			get
			{
				HandleValidator.Validate( this );

				// Adds 1 to the native seat number, matching the shift in WarpIntoVehicle, so a
				// native -1 is reported as 0.
				return NativeFunctions.GetHandleIntValue( Handle ) + 1;
			}
		}

		/// <summary>
		/// Returns the <see cref="Rage.Vehicle"/> that this <see cref="Rage.Ped"/> is trying to enter if in the
		/// act of entering a vehicle, otherwise <see langword="null"/>.
		/// </summary>
		public Vehicle VehicleTryingToEnter
		{
			get
			{
				HandleValidator.Validate( this );

				UInt32 vehicle = NativeFunctions.GetHandleSlot( Handle );

				if( Entity.IsHandleValid( typeof( Vehicle ), (PoolHandle)vehicle ) )
					return EntityPool.GetVehicle( vehicle );
				else
					return null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> can ragdoll.
		/// </summary>
		public Boolean CanRagdoll
		{
			get
			{ 
				HandleValidator.Validate( this );

				return NativeFunctions.IsPointerEmpty( Handle );
			}
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetTargetFlag( Handle, value );
			}
		}

		/// <summary>
		/// Gets the target who this <see cref="Ped"/> is trying to hit with his melee weapon.
		/// </summary>
		/// <returns>
		/// The ped that the melee attacker is trying to hit, or <see langword="null"/> if not attacking.
		/// </returns>
		public Ped MeleeTarget
		{
			get
			{
				HandleValidator.Validate( this );

				UInt32 ped = NativeFunctions.GetTargetHash( Handle );

				if( Entity.IsHandleValid( typeof( Ped ), (PoolHandle)ped ) )
					return EntityPool.GetPed( ped );
				else
					return null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is in the writhe animation.
		/// </summary>
		public Boolean IsInWrithe
		{
			get
			{ 
				HandleValidator.Validate( this );

				return NativeFunctions.QueryBoolByLong( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is standing still.
		/// </summary>
		public Boolean IsStill
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.QueryBoolByLongA( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is walking.
		/// </summary>
		public Boolean IsWalking
		{
			get
			{
				HandleValidator.Validate( this );

				// Walking is reported either directly by the first query, or when the ped is
				// neither still, running nor sprinting. A ped the first query misses can therefore
				// still count as walking.
				if( NativeFunctions.QueryBoolByLongB( Handle ) )
					return true;

				if( !NativeFunctions.QueryBoolByLongA( Handle ) && !NativeFunctions.QueryBoolByLongC( Handle ) && !NativeFunctions.QueryBoolByLongD( Handle ) )
					return true;

				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is running.
		/// </summary>
		public Boolean IsRunning
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.QueryBoolByLongC( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is sprinting.
		/// </summary>
		public Boolean IsSprinting
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.QueryBoolByLongD( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped" /> is aiming.
		/// </summary>
		/// <value>
		///   <c>true</c> if aiming; otherwise, <c>false</c>.
		/// </value>
		public Boolean IsAiming
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.QueryBoolByLongE( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped" /> is cuffed.
		/// </summary>
		/// <value>
		///   <c>true</c> if cuffed; otherwise, <c>false</c>.
		/// </value>
		public Boolean IsCuffed
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.QueryBoolByLongF( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped" /> is weapon is ready to shoot.
		/// </summary>
		/// <value>
		///   <c>true</c> if ready to shoot; otherwise, <c>false</c>.
		/// </value>
		public Boolean IsWeaponReadyToShoot
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsEntityFrozen( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped" /> is male.
		/// </summary>
		/// <value>
		///   <c>true</c> if male; otherwise, <c>false</c>.
		/// </value>
		public virtual Boolean IsMale
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintReady( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped" /> is female.
		/// </summary>
		/// <value>
		///	<c>true</c> if female; otherwise, <c>false</c>.
		/// </value>
		public Boolean IsFemale
		{
			get
			{
				HandleValidator.Validate( this );

				// Every ped that IsMale reports false for counts as female here, including derived
				// types that override IsMale.
				return !(Boolean)IsMale;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is human.
		/// </summary>
		public Boolean IsHuman
		{
			get
			{ 
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintHidden( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is a horse.
		/// </summary>
		public Boolean IsHorse
		{
			get
			{
				HandleValidator.Validate( this );

				return Model.IsHorse;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is currently on his feet.
		/// </summary>
		public Boolean IsOnFoot
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintOpen( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is in a boat.
		/// </summary>
		public Boolean IsInBoat
		{ 
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintSelected( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is in a helicopter.
		/// </summary>
		public Boolean IsInHelicopter
		{
			get
			{ 
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintDamaged( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is in a plane.
		/// </summary>
		public Boolean IsInPlane
		{ 
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintPaused( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is in any air transport.
		/// </summary>
		public Boolean IsInAirVehicle
		{
			get
			{ 
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintCollidable( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is currently getting into a vehicle.
		/// </summary>
		public Boolean IsGettingIntoVehicle
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsPointerActive( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is in a taxi type of vehicle.
		/// </summary>
		public Boolean IsInTaxi
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsHandleValid3( Handle );
			}
		}

		/// <summary>
		/// Gets the ped's combat target, if any.
		/// </summary>
		public Ped CombatTarget {
			get
			{
				HandleValidator.Validate( this );

				var ped = 0u;

				ped = NativeFunctions.GetTargetHash( Handle );

				if( !Entity.IsHandleValid( typeof( Ped ), (PoolHandle)ped ) )
					return null;

				return EntityPool.GetPed( ped );
			}
		}

		/// <summary>
		/// Gets the PathFinding settings associated with the ped.
		/// </summary>
		public PedPathFindingSettings PathFindingSettings
		{
			get
			{
				return new PedPathFindingSettings( this );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is the player character.
		/// </summary>
		public Boolean IsLocalPlayer
		{
			get
			{
				HandleValidator.Validate( this );

				Ped ch = Game.LocalPlayer.Character;
				return this == ch;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is injured.
		/// </summary>
		public Boolean IsInjured
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintValid( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is fatally injured.
		/// </summary>
		public Boolean IsFatallyInjured
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsLongValid( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is standing still.
		/// </summary>
		public Boolean IsStopped
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintVisible( Handle );
			}
		}

		/// <summary>
		/// Sets whether this <see cref="Ped"/> can only be damaged by the local player.
		/// </summary>
		public Boolean CanOnlyBeDamagedByPlayer
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetIdentifierSwitch( Handle, value );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is shooting.
		/// </summary>
		public Boolean IsShooting
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintDead( Handle );
			}
		}

		/// <summary>
		/// Gets whether this <see cref="Ped"/> is in a sea vehicle.
		/// </summary>
		public Boolean IsInSeaVehicle
		{
			get
			{
				HandleValidator.Validate( this );

				return IsInBoat;
			}
		}

		/// <summary>
		/// Gets whether this <see cref="Ped"/> is planting a bomb.
		/// </summary>
		public Boolean IsPlantingBomb
		{ 
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintBlocked( Handle );
			}
		}

		/// <summary>
		/// Gets or sets whether this <see cref="Ped"/> can be knocked off vehicles.
		/// </summary>
		public Boolean CanBeKnockedOffVehicles
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsPointerLocked( Handle );
			}
			set
			{
				HandleValidator.Validate( this );

				// The value is passed inverted on write, while the getter returns its native
				// result unchanged.
				NativeFunctions.SetHandleFlag( Handle, !value );
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Ped"/> can be pulled out of vehicles with a melee animation.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the ped can be pulled out of vehicles; otherwise, <see langword="false"/>.
		/// </value>
		public Boolean CanBePulledOutOfVehicles
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetLongBool( Handle, value );
			}
		}

		/// <summary>
		/// Allows this <see cref="Ped"/> to play ambient speech, gestures and animations.
		/// </summary>
		public Boolean CanPlayAmbientAnimations
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetTargetVisible( Handle, value );
			}
		}

		/// <summary>
		/// Allows this <see cref="Ped"/> to play gesture animations.
		/// </summary>
		public Boolean CanPlayGestureAnimations
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetTargetEnabled( Handle, value );
			}
		}

		/// <summary>
		/// Sets whether this <see cref="Ped"/> uses arm ik for aiming.
		/// </summary>
		public Boolean IsArmIkEnabled
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetTargetLocked( Handle, value );
			}
		}

		/// <summary>
		/// Sets whether this <see cref="Ped"/> moves their head with more force.
		/// </summary>
		public Boolean IsHeadIkEnabled
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetTargetActive( Handle, value );
			}
		}

		/// <summary>
		/// Sets whether this <see cref="Ped"/> leans forward with knee ik.
		/// </summary>
		public Boolean IsLegIkEnabled
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetTargetSilent( Handle, value );
			}
		}

		/// <summary>
		/// Sets whether this <see cref="Ped"/> can use leaning aiming poses.
		/// </summary>
		public Boolean IsTorsoIkEnabled
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetTargetFrozen( Handle, value );
			}
		}

		/// <summary>
		/// Gets a value indicating whether any speech is playing on this <see cref="Ped"/>.
		/// </summary>
		public Boolean IsAnySpeechPlaying
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.QueryBoolByLongH( Handle );
			}
		}

		/// <summary>
		/// Sets a value indicating whether this ped can play pain sounds.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the ped can play pain sounds; otherwise, <see langword="false"/>.
		/// </value>
		public Boolean IsPainAudioEnabled
		{
			set
			{
				HandleValidator.Validate( this );

				// The value is passed to the native inverted.
				NativeFunctions.ApplyLongBoolB( Handle, !value );
			}
		}

		/// <summary>
		/// Sets the custom firing pattern of this <see cref="Ped"/>.
		/// </summary>
		/// <value>The firing pattern to set.</value>
		public FiringPattern FiringPattern
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetPointerPair( Handle, (UInt32)value );
			}
		}

		/// <summary>
		/// Sets whether this <see cref="Ped"/> will drop their current weapon on death.
		/// </summary>
		public Boolean DropsCurrentWeaponOnDeath
		{
			set
			{
				HandleValidator.Validate( this );

				NativeFunctions.SetEntityVisible( Handle, value );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is the driver of the <see cref="CurrentVehicle"/>.
		/// </summary>
		public Boolean IsDriver
		{
			get
			{
				HandleValidator.Validate( this );

				Vehicle vehicle = CurrentVehicle;

				// A null vehicle yields false. Otherwise the ped is compared with the vehicle's
				// current driver.
				return vehicle != null && vehicle.Driver == this;
			}
		}

		/// <summary>
		/// Gets the last bone that this <see cref="Ped"/> was damaged to.
		/// </summary>
		public unsafe PedBoneId LastDamageBone
		{
			get
			{
				HandleValidator.Validate( this );

				Int32 bone;

				// When the native reports no damage bone, None is returned and the unset local is
				// never read.
				if( !NativeFunctions.GetPointerCheck( Handle, &bone ) )
					return PedBoneId.None;

				// Only the low 16 bits are kept, matching the UInt16 bone ids used elsewhere; -1
				// would become 0xFFFF.
				return (PedBoneId)(UInt16)bone;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is carrying anything.
		/// </summary>
		public Boolean IsCarryingAnEntity
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.Native12182780296507596207( Handle );
			}
		}

		/// <summary>
		/// Gets the entity that this <see cref="Ped"/> is carrying, if any.
		/// </summary>
		public Entity CarriedEntity
		{
			get
			{
				HandleValidator.Validate( this );

				// Nothing carried yields null before the carried handle is read.
				if( !NativeFunctions.Native12182780296507596207( Handle ) )
					return null;

				UInt32 ped = NativeFunctions.Native15566354743653312918( Handle );

				// Only a ped handle is wrapped. Any other carried entity yields null.
				if( Entity.IsHandleValid( typeof( Ped ), (PoolHandle)ped ) )
					return World.GetEntityByHandle<Ped>( ped );
				else
					return null;
			}
		}

		/// <summary>
		/// Gets a value indicating if this <see cref="Ped"/> is currently standing on any vehicle.
		/// </summary>
		public Boolean IsStandingOnAnyVehicle
		{
			get
			{
				HandleValidator.Validate( this );

				return NativeFunctions.IsUintSet( Handle );
			}
		}

		/// <summary>
		/// Gets a value indicating if this <see cref="Ped"/> is standing on a specified <see cref="Vehicle"/>.
		/// </summary>
		public Boolean IsStandingOnVehicle( Vehicle vehicle )
		{
			HandleValidator.Validate( this );

			HandleValidator.Validate( vehicle );

			return NativeFunctions.CompareUints( Handle, vehicle.Handle );
		}

		internal void StartInteraction(String animGroup, Single moveBlendRatio, Single primaryTaskWeight, PedInteractionFlags flags)
		{
			HandleValidator.Validate( this );

			// A negative ratio or weight throws before any native call is made.
			if( moveBlendRatio < 0.0f )
				throw new ArgumentOutOfRangeException( "animMoveRatio", "Move value cannot be negative" );

			if( primaryTaskWeight < 0.0f )
				throw new ArgumentOutOfRangeException( "primaryTaskWeight", "Weight value cannot be negative" );

			Game.CallNative( 16829201689704604937ul, this );
			// A null animGroup is sent as an empty string, and the animGroup != null argument
			// tells the native that no group was given.
			NativeFunctions.StartPedInteraction( Handle, (NativeString)( animGroup ?? String.Empty ), moveBlendRatio, primaryTaskWeight, (UInt32)NativeFlagExtensions.ToPedInteractionNativeFlags( flags, true ), 0, 0, 0, animGroup != null, -1 );
		}

		public void LimitMoveBlendRatioThisFrame(Single minimum, Single maximum)
		{
			HandleValidator.Validate( this );

			// Both limits are clamped to 0..3, the move blend ratio range (0 still, 3 sprinting),
			// e.g. 5 becomes 3 and -1 becomes 0. They are clamped independently, so a minimum
			// above the maximum is passed on unchanged.
			minimum = MathHelper.Clamp( minimum, 0, 3 );
			maximum = MathHelper.Clamp( maximum, 0, 3 );

			NativeFunctions.SetTargetRange( Handle, minimum );
			NativeFunctions.SetTargetScale( Handle, maximum );
		}

		public void LimitMoveBlendRatioThisFrame(Single value)
		{
			HandleValidator.Validate( this );

			// One value sets both limits, which pins the ratio to that value.
			value = MathHelper.Clamp( value, 0, 3 );

			NativeFunctions.SetTargetRange( Handle, value );
			NativeFunctions.SetTargetScale( Handle, value );
		}

		public void LimitMinimumMoveBlendRatioThisFrame(Single minimum)
		{
			HandleValidator.Validate( this );

			minimum = MathHelper.Clamp( minimum, 0, 3 );
			NativeFunctions.SetTargetRange( Handle, minimum );
		}

		public void LimitMaximumMoveBlendRatioThisFrame(Single maximum)
		{
			HandleValidator.Validate( this );

			maximum = MathHelper.Clamp( maximum, 0, 3 );
			NativeFunctions.SetTargetScale( Handle, maximum );
		}

		/// <summary>
		/// Removes all weapons from this <see cref="Ped"/>.
		/// </summary>
		public void TempRemoveAllWeapons()
		{
			HandleValidator.Validate( this );

			TempApi.RemovePedWeapons( Handle.Value, true );
		}

		/// <summary>
		/// Ensures this <see cref="Ped"/> has a weapon of the specified type.
		/// </summary>
		/// <param name="weaponHash">The weapon hash of the weapon type to ensure.</param>
		/// <param name="ammoCount">The ammo count.</param>
		/// <param name="equipped">Whether the weapon should be equipped.</param>
		public void TempEnsureWeapon(WeaponHash weaponHash, Int32 ammoCount, Boolean equipped)
		{
			HandleValidator.Validate( this );

			// The weapon asset is loaded only when it is not already resident, and unloadAsset
			// records that. The finally block therefore dismisses only an asset this call loaded
			// itself.
			WeaponAsset wepAsset = new WeaponAsset( (UInt32)weaponHash );
			Boolean unloadAsset = false;
			if( !wepAsset.IsLoaded )
			{
				unloadAsset = true;
				wepAsset.LoadAndWait();
			}

			try
			{
				UInt32 pedHandle = this.Handle.Value;
				UInt32 weaponHandle = Game.CallNative<UInt32>( 6642429862492593972ul, (UInt32)weaponHash );
				// Ammo is read before the weapon is given, so the comparison below uses the count
				// the ped had on entry.
				var ammoBefore = NativeFunctions.InvokeIntFromUints( pedHandle, weaponHandle );
				Game.CallNative<Boolean>( 6790264665805897092ul, pedHandle, (UInt32)weaponHash, 0, true, 0, 0, 0, 1, 0.5f, 1.0f, 1248274121u, 0 );
				NativeFunctions.InvokeBoolFromUintsInt( pedHandle, (UInt32)weaponHash, 1000 );
				// Ammo is set only when the count on entry was below ammoCount. With 10 on entry
				// and 30 requested it is set to 30; with 50 on entry the call is skipped.
				if( ammoBefore < ammoCount )
					NativeFunctions.InvokeVoidUintsInt( pedHandle, weaponHandle, ammoCount );

				if( equipped )
					NativeFunctions.SetEntityPairFlag( pedHandle, (UInt32)weaponHash, false );
			}
			finally
			{
				// This runs even when a native call above throws, so an asset loaded here is still
				// dismissed.
				if( unloadAsset )
					wepAsset.Dismiss();
			}
		}

		/// <summary>
		/// Changes the variation of this <see cref="Ped"/> such that it may be physically different to what it was before.
		/// </summary>
		/// <remarks>
		/// The ped may not change at all, or barely change (some peds have such few variations the difference would be unnoticeable)
		/// </remarks>
		/// <example><code>
		/// using System;
		/// using System.Linq;
		/// using System.Windows.Forms;
		///	using Rage;
		///	
		///	namespace PedVariationChanger
		///	{
		///		public static class EntryPoint
		///		{
		///			public static void Main()
		///			{
		///				Game.DisplayHelp("Press Y to randomly re-roll the ped variation of the player.");
		///	
		///				while( true )
		///				{
		///					if( Game.IsKeyDown( Keys.Y ) )
		///					{
		///						new Ped( Game.LocalPlayer.Character.Model, Game.LocalPlayer.Character.Position, Game.LocalPlayer.Character.Heading ).RandomizeVariation();
		///						Game.LocalPlayer.Character.Delete();
		///						Game.DisplayNotification( "Player variation was randomly changed." );
		///					}
		///	
		///					GameFiber.Yield();
		///				}
		///			}
		///		}
		///	}
		///	</code></example>
		public void RandomizeVariation()
		{
			HandleValidator.Validate( this );

			NativeFunctions.MovePointer( Handle, 0 );
		}

		/// <summary>
		/// Clears the bone that the ped last received damange on.
		/// </summary>
		public void ClearLastDamageBone()
		{
			HandleValidator.Validate( this );

			NativeFunctions.ClearLong( Handle );
		}

		/// <summary>
		/// Clears the last vehicle this ped was in.
		/// </summary>
		public void ClearLastVehicle()
		{
			HandleValidator.Validate( this );

			NativeFunctions.ResetLong( Handle );
		}

		/// <summary>
		/// Makes this <see cref="Ped"/> dry.
		/// </summary>
		public void ClearWetness()
		{
			HandleValidator.Validate( this );

			NativeFunctions.ClearHandleState( Handle );
		}

		/// <summary>
		/// Sets the heading of this <see cref="Ped"/>.
		/// </summary>
		public void SetHeading(Single heading)
		{
			HandleValidator.Validate( this );

			// Both values are set, so the desired heading matches the new heading instead of
			// keeping its old value.
			Heading = heading;
			DesiredHeading = heading;
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is in any vehicle.
		/// </summary>
		public Boolean IsInAnyVehicle(Boolean atGetIn)
		{
			return NativeFunctions.CheckLongFlag( Handle, atGetIn );
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Ped"/> is in the specified vehicle.
		/// </summary>
		public Boolean IsInVehicle(Vehicle vehicle, Boolean atGetIn)
		{
			HandleValidator.Validate( this );

			HandleValidator.Validate( vehicle );

			return NativeFunctions.CompareLongs( Handle, vehicle.Handle, atGetIn );
		}

		/// <summary>
		/// Knocks this ped off a vehicle.
		/// </summary>
		public void KnockOffVehicle()
		{
			HandleValidator.Validate( this );

			NativeFunctions.FreePointer( this.Handle );
		}

		/// <summary>
		/// Resets the ped voice.
		/// </summary>
		public void ResetVoice()
		{
			HandleValidator.Validate( this );

			NativeFunctions.ApplyUintString( Handle, (NativeString)String.Empty );
		}

		/// <summary>
		/// Forces this <see cref="Ped" /> to stop his speech.
		/// </summary>
		public void StopSpeech()
		{
			HandleValidator.Validate( this );

			// Two calls are made. The second one is also what PlayAmbientSpeech uses to stop
			// speech before playing a new line.
			NativeFunctions.ApplyUintB( Handle );
			NativeFunctions.ApplyUintC( Handle );
		}

		/// <summary>
		/// Forces this <see cref="Ped" /> to stop his speech and play the specified audio.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		public unsafe void PlayAmbientSpeech(String speechName)
		{
			HandleValidator.Validate( this );

			if( speechName == null )
				throw new ArgumentNullException( "speechName" );

			UInt32 handle = this.Handle;

			// Any speech already playing is stopped before the new line is requested. StopSpeech
			// makes the same call as its second step.
			NativeFunctions.ApplyUintC( handle );

			// The buffer struct lives on this stack frame and its address is handed to the native,
			// so it is valid only for the duration of that call.
			NativeBufferInfo info = default( NativeBufferInfo );

			// The ANSI copy is unmanaged memory. It is freed in the finally block whether the call
			// returns, throws or raises an access violation.
			IntPtr nativeString = Marshal.StringToHGlobalAnsi( speechName );

			// On .NET Framework 4 and later, an AccessViolationException from native code reaches
			// the catch below only because of the HandleProcessCorruptedStateExceptions attribute.
			// Such an exception is swallowed and the method returns normally.
			try
			{
				info.Buffer = (SByte*)nativeString;
				info.Identifier = 3877072818u;
				// The current Game.GameTime is sent in the Stride field together with the speech
				// name.
				info.Stride = Game.GameTime;
				NativeFunctions.QueryBoolUintNint( handle, (IntPtr)( &info ) );
			}
			catch( AccessViolationException )
			{
			}
			finally
			{
				Marshal.FreeHGlobal( nativeString );
				nativeString = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Gets the animation axes unit vectors for the specified bone index.
		/// <remarks>"Right" is to the right side of the ped, "forward" is in front of the ped, "up" is directly above the ped.</remarks>
		/// </summary>
		public void GetBoneAxes(PedBoneId boneId, out Vector3 right, out Vector3 forward, out Vector3 up)
		{
			base.GetBoneAxes( (UInt16)boneId, out right, out forward, out up );
		}

		/// <summary>
		/// Gets the index of a bone by its ID.
		/// </summary>
		/// <exception cref="ArgumentException">The specified bone ID does not exist in the <see cref="Ped"/>'s model.</exception>
		/// <returns>The index of the bone.</returns>
		public Int32 GetBoneIndex(PedBoneId boneId)
		{
			HandleValidator.Validate( this );

			// The bone id goes through UInt16 first, so the value sent is always 0..65535.
			Int32 index = NativeFunctions.GetHandleCount( Handle, (Int32)(UInt16)boneId );

			// A negative index means the model has no such bone, which is reported as an
			// ArgumentException.
			if( index < 0 )
				throw new ArgumentException( String.Format( "Bone {0} does not exist in this Ped's model", boneId ), "boneId" );

			return index;
		}

		/// <summary>
		/// Gets the orientation quaternion for the specified <paramref name="boneId"/>, the orientation is relative to the world coordinates.
		/// </summary>
		public Quaternion GetBoneOrientation(PedBoneId boneId)
		{
			return base.GetBoneOrientation( (UInt16)boneId );
		}

		/// <summary>
		/// Gets the position of the specified ped bone (relative to the world).
		/// </summary>
		public Vector3 GetBonePosition(PedBoneId boneId)
		{
			HandleValidator.Validate( this );

			return base.GetBonePosition( (UInt16)boneId );
		}

		/// <summary>
		/// Gets a value indicating whether this ped has the specified bone.
		/// </summary>
		public Boolean HasBone(PedBoneId boneId)
		{
			return base.HasBone( (UInt16)boneId );
		}

		/// <summary>
		/// Brings this <see cref="Ped"/> back to life.
		/// </summary>
		/// <remarks>
		/// It will resurrect at the location he died at.
		/// </remarks>
		public void Resurrect()
		{
			HandleValidator.Validate( this );

			NativeFunctions.ReleaseTarget( Handle );
		}

		/// <summary>
		/// Makes this <see cref="Ped"/> targetable by a specific <see cref="Player"/> .
		/// </summary>
		public void SetTargetableByPlayer(Player player, Boolean value)
		{
			HandleValidator.Validate( this );

			NativeFunctions.SetUintIntFlag( Handle, player.Index, value );
		}

		/// <summary>
		/// Sets the height that the ped is wet up to.
		/// </summary>
		/// <remarks>
		/// A value greater then 0 will result in the ped being wet, but may not dos anything visually until entering water.
		/// </remarks>
		public void SetWetnessHeight(Single height)
		{
			HandleValidator.Validate( this );

			NativeFunctions.SetHandleValue( Handle, height );
		}

		/// <summary>
		/// Warps the ped into the specified transport's seat.
		/// Supports both <see cref="Vehicle"/> and <see cref="Horse"/>.
		/// </summary>
		/// <param name="transport"></param>
		/// <param name="seatIndex"></param>
		public void WarpIntoTransport(ITransport transport, CommonSeatIndex seatIndex)
		{
			WarpIntoTransport( transport, (Int32)seatIndex );
		}

		/// <summary>
		/// Warps the ped into the specified transport's seat.
		/// Supports both <see cref="Vehicle"/> and <see cref="Horse"/>.
		/// </summary>
		/// <param name="transport"></param>
		/// <param name="seatIndex"></param>
		public void WarpIntoTransport(ITransport transport, Int32 seatIndex)
		{
			HandleValidator.Validate( this );
			HandleValidator.Validate( transport );

			// An index of -1 skips the seat check. Any other index must exist in the transport's
			// model, or an ArgumentException is raised through ScriptErrors before any warp
			// happens.
			if( seatIndex != -1 && !transport.HasSeat( seatIndex ) )
				ScriptErrors.ThrowArgumentException( "Specified seat index does not exist in the transport's model" );

			ScriptErrors.WarpPedIntoTransport( this, transport, seatIndex );
		}

		/// <summary>
		/// Warps this <see cref="Ped"/> into the specified vehicle.
		/// </summary>
		/// <param name="vehicle">The vehicle which this ped should warp into.</param>
		/// <param name="seatIndex">The seat which this ped will warp into, or <see cref="CommonSeatIndex.None" /> to warp next to the vehicle.</param>
		/// <remarks>
		/// The method is considered <see langword="obsolete"/>.
		///	</remarks>
		[Obsolete( "This method may be removed in the future. Use WarpIntoTransport() instead.", false )]
		public void WarpIntoVehicle(Vehicle vehicle, CommonSeatIndex seatIndex)
		{
			WarpIntoVehicle( vehicle, (Int32)seatIndex );
		}

		/// <summary>
		/// Warps this <see cref="Ped"/> into the specified vehicle.
		/// </summary>
		/// <param name="vehicle">The vehicle which this ped should warp into.</param>
		/// <param name="seatIndex">The seat which this ped will warp into, or <c>-1</c> to warp next to the vehicle</param>
		/// <remarks>
		/// The method is considered <see langword="obsolete"/>.
		///	</remarks>
		[Obsolete( "This method may be removed in the future. Use WarpIntoTransport() instead.", false )]
		public void WarpIntoVehicle(Vehicle vehicle, Int32 seatIndex)
		{
			HandleValidator.Validate( this );
			HandleValidator.Validate( vehicle );

			if( seatIndex != -1 && !vehicle.HasSeat( seatIndex ) )
				ScriptErrors.ThrowArgumentException( "Specified seat index does not exist in the vehicle's model" );

			// Native seat numbers are one below this API's numbers. Seat 0 is sent as -1, and -1
			// (next to the vehicle) is sent as -2.
			NativeFunctions.SetUintUintInt( Handle, vehicle.Handle, seatIndex - 1 );
		}

		/// <summary>
		/// Warps this <see cref="Ped"/> onto the specified horse.
		/// </summary>
		/// <param name="horse">The horse which this ped should mount.</param>
		/// <param name="seatIndex">The seat which this ped will mount, or <c>-1</c> to mount on the back.</param>
		/// <remarks>
		/// The method is considered <see langword="obsolete"/>.
		///	</remarks>
		[Obsolete( "This method may be removed in the future. Use WarpIntoTransport() instead.", false )]
		public void WarpOntoHorse(Horse horse, Int32 seatIndex)
		{
			HandleValidator.Validate( this );
			HandleValidator.Validate( horse );

			if( seatIndex != -1 && !horse.HasSeat( seatIndex ) )
				ScriptErrors.ThrowArgumentException( "Specified seat index does not exist in the vehicle's model" );

			// The same shift as WarpIntoVehicle applies. Seat 0 is sent as -1, and -1 (on the
			// back) is sent as -2.
			Int32 v12 = seatIndex - 1;
			NativeFunctions.CallEntityIntBool( Handle, horse.Handle, v12, false );
		}

		/// <summary>
		/// Clones this <see cref="Ped"/>, creating a duplicate ped, and returns it.
		/// </summary>
		public Ped Clone()
		{
			HandleValidator.Validate( this );

			// The clone is created with this ped's current heading.
			UInt32 ped = NativeFunctions.GetUintWithFloat( this.Handle, Heading, false, true );

			// An invalid handle from the clone call yields null rather than an exception.
			if( Entity.IsHandleValid( typeof( Ped ), (PoolHandle)ped ) )
				return EntityPool.GetPed( ped );
			else
				return null;
		}

		public override void Delete()
		{
			HandleValidator.Validate( this );

			// The check runs before base deletion, so this override never passes a ped that
			// IsPlayer reports true for to Entity.Delete.
			if( IsPlayer )
				throw new InvalidOperationException( "Cannot delete the local player" );

			base.Delete();
		}

		public override void Face(Vector3 position)
		{
			HandleValidator.Validate( this );

			// Both Z values are zeroed, so only the horizontal direction sets the heading. A
			// target at the same X and Y gives a zero difference vector.
			Vector3 position1 = Position;
			position.Z = 0.0f;
			position1.Z = 0.0f;

			Vector3 faceDirection = (position - position1).ToNormalized();

			Heading = MathHelper.ConvertDirectionToHeading( faceDirection );
		}

		public void Kill()
		{
			Health = 0;
		}

		// Regular privates.

		private void ApplyCreationDefaults()
		{
			// The entries written here are the ones HonorOverride uses. "RAND_N_M_2" and
			// "PED_DECOR" are cleared first, and "RAND_N_M_1" is then written as 0.
			NativeFunctions.SetEntityBool( Handle, true );
			NativeFunctions.SetPedFlags( Handle, true, true );
			NativeFunctions.InvokeBoolFromUintStringSecond( Handle, (NativeString)"RAND_N_M_2" );
			NativeFunctions.InvokeBoolFromUintStringSecond( Handle, (NativeString)"PED_DECOR" );
			NativeFunctions.InvokeBoolFromUintStringInt( Handle, (NativeString)"RAND_N_M_1", 0 );
		}

		// Regular privates static.

		private static UInt32 CreateRandomAmbientPed(Vector3 position)
		{
			UInt32 returning;

			Model randomAmbientPed = Model.RandomAmbientPedModel;

			using( new AssetScope( randomAmbientPed ) )
			{
				// The heading is always 0 here. Ped(Vector3, Single) applies its own heading
				// afterwards.
				returning = NativeFunctions.GetUintWithExtents(
					randomAmbientPed.Hash,
					position.X, position.Y, position.Z,
					0,
					true, false, false
				);
			}

			return returning;
		}
	}
}
