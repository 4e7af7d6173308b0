using System;
using System.Collections.Generic;
using System.Linq;
using Rage.Native;

namespace Rage
{
	/// <summary>
	/// Represents a game world relationship group.
	/// </summary>
	[Serializable]
	public struct RelationshipGroup : IEquatable<RelationshipGroup>
	{
		/// <summary>
		/// Runs once, before first use. It creates Player and, only in the host session, the name
		/// cache. Outside the host, _cacheVerse stays null and lookups go to RemotePlugin.
		/// </summary>
		static RelationshipGroup() {
			Initialize();
		}
		[NonSerialized]
		static Boolean _initialized;
		[NonSerialized]
		static Dictionary<UInt32, String> _cacheVerse;
		[NonSerialized]
    private static RelationshipGroup _player;
		private UInt32 _hash;
		private String _name;
		/// <summary>
		/// Fetches the player's a relationship group.
		/// </summary>
		public static RelationshipGroup Player { get { return _player; } }

		/// <summary>
		/// Initializes a new instance of the <see cref="RelationshipGroup"/> struct from a <see cref="UInt32"/> 
		/// </summary>
		/// <param name="relationshipGroup">A relationshipgroup hash</param>
		private RelationshipGroup(UInt32 relationshipGroup)
		{
			// An unknown hash leaves Name null.
			if (IsKnown(relationshipGroup)) this._name = NameFromHash(relationshipGroup);
			else this._name = null;
			this._hash = relationshipGroup;
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="RelationshipGroup"/> struct from a <see cref="String"/> 
		/// </summary>
		/// <param name="name">A relationshipgroup string</param>
		public unsafe RelationshipGroup(String name)
		{
			if (name == null) throw new ArgumentNullException("name can't be null");
			// The stored name is upper-cased, but the existence check, hashing and registration
			// below use the name as given.
			this._name = name.ToUpper();
			UInt32 hash = 0;
			// A group the game does not have yet gets its hash from the native call and is
			// registered, so NameFromHash can find it later.
			if (!DoesRelationshipGroupExist(name))
			{
				NativeFunctions.ResolveNameHash((NativeString)name, &hash);
				RegisterName(name);
			} else hash = Game.GetHashKey(name);
			this._hash = hash;
		}

		/// <summary>
		/// The relationship group's hash.
		/// </summary>
		public UInt32 Hash { get { return this._hash; } }
		/// <summary>
		/// The relationship group's name.
		/// </summary>
		public String Name { get { return this._name; }
		}


		/// <summary>
		/// Checks whether two relationship groups are identical.
		/// </summary>
		/// <param name="left">First relationship group to check</param>
		/// <param name="right">Second relationship group to check</param>
		/// <returns><c>true</c> if both relationship groups are identical.</returns>
		public static Boolean operator ==(RelationshipGroup left, RelationshipGroup right)
		{
			if ((object)left == null)
				return (object)right == null;


			return left.Equals(right);
		}
		public static implicit operator RelationshipGroup(String relationshipGroupName) 
			{ return new RelationshipGroup(relationshipGroupName); }
		public static implicit operator RelationshipGroup(UInt32 relationshipGroupHash) 
			{ return new RelationshipGroup(relationshipGroupHash); }

		/// <summary>
		/// Checks whether two relationship groups are different.
		/// </summary>
		/// <param name="left">First relationship group to check</param>
		/// <param name="right">Second relationship group to check</param>
		/// <returns><c>true</c> if both relationship groups are different.</returns>
		public static Boolean operator !=(RelationshipGroup left, RelationshipGroup right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object" /> is equal to the current <see cref="RelationshipGroup" />.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with the current <see cref="RelationshipGroup" />.</param>
		/// <returns><c>true</c> if the specified <see cref="System.Object" /> is equal to the current <see cref="RelationshipGroup" />; otherwise, <c>false</c>.</returns>
		public override Boolean Equals(Object obj)
		{
			if (obj is RelationshipGroup) return this.Equals((RelationshipGroup)obj);
			// Objects that are not a RelationshipGroup fall back to base.Equals.
			return base.Equals(obj);
		}

		/// <summary>
		/// Determines whether the specified <see cref="RelationshipGroup"/> is equal to the current <see cref="RelationshipGroup"/>.
		/// </summary>
		/// <param name="obj">The <see cref="RelationshipGroup"/> to compare with the current <see cref="RelationshipGroup" />.</param>
		/// <returns><c>true</c> if the specified <see cref="RelationshipGroup"/> is equal.</returns>
		public Boolean Equals(RelationshipGroup obj)
		{
			if ((object)obj == null)
				return false;

			// Equality is by hash alone. Names are ignored, so an instance with a null Name equals
			// a named one with the same hash.
			return (this._hash == obj.Hash);
		}

		/// <summary>
		/// Sets the relationship.
		/// </summary>
		/// <param name="group1">The first group.</param>
		/// <param name="group2">The second group.</param>
		/// <param name="relationship">The relationship.</param>
		/// <param name="bothWays">if set to <c>true</c>, also the <see cref="Relationship"/> for the second group, first group is set.</param>
		public static void SetRelationshipBetweenGroups(RelationshipGroup group1, RelationshipGroup group2, Relationship relationship, Boolean bothWays = false)
		{
			// Applies the relationship from group1 toward group2 only. bothWays repeats the call
			// with the groups swapped.
			NativeFunctions.ApplyHandleOffsets((Int32)relationship, group1.Hash, group2.Hash);
			if (bothWays)
				NativeFunctions.ApplyHandleOffsets((Int32)relationship, group2.Hash, group1.Hash);
		}


		/// <summary>
		/// Sets the relationship with another group.
		/// </summary>
		/// <param name="group">The group.</param>
		/// <param name="relationship">The relationship.</param>
		public void SetRelationshipWith(RelationshipGroup group, Relationship relationship)
		{
			// Always one-way, because bothWays is left false.
			SetRelationshipBetweenGroups(this, group, relationship);
		}

		/// <summary>
		/// Determines whether the relationship group specified by the name parameter exists.
		/// </summary>
		/// <param name="name">The name of the relationship group to check.</param>
		/// <returns><c>true</c> if the relationship group exists.</returns>
		public static Boolean DoesRelationshipGroupExist(String name)
		{
			return DoesRelationshipGroupExist(Game.GetHashKey(name));
		}
		/// <summary>
		/// Determines whether the relationship group specified by the hash parameter exists.
		/// </summary>
		/// <param name="hash">The hash of the relationship group to check.</param>
		/// <returns><c>true</c> if the relationship group exists.</returns>
		public static Boolean DoesRelationshipGroupExist(UInt32 hash)
		{
			// A group exists when the native lookup returns a non-null pointer.
			return GameEngine.GetInstance<NativeTable>().Functions.GetRelationshipGroupPointer.Invoke(hash) != IntPtr.Zero;
		}
		internal static void LoadDefaultNames()
		{
      if (!GameEngine.IsHostSession)
				throw new InvalidOperationException("Relationship group names can only be loaded in the host session.");
			// Replaces the whole cache, which discards any names registered earlier.
			_cacheVerse = new Dictionary<UInt32, String>
			{
				{Game.GetHashKey("ARMY"), "ARMY"},
				{Game.GetHashKey("CIVMALE"), "CIVMALE"},
				{Game.GetHashKey("CIVFEMALE"), "CIVFEMALE"},
				{Game.GetHashKey("COP"), "COP"},
				{Game.GetHashKey("GANG_1"), "GANG_1"},
				{Game.GetHashKey("GANG_2"), "GANG_2"},
				{Game.GetHashKey("GANG_9"), "GANG_9"},
				{Game.GetHashKey("GANG_10"), "GANG_10"},
				{Game.GetHashKey("AMBIENT_GANG_LOST"), "AMBIENT_GANG_LOST"},
				{Game.GetHashKey("AMBIENT_GANG_MEXICAN"), "AMBIENT_GANG_MEXICAN"},
				{Game.GetHashKey("AMBIENT_GANG_FAMILY"), "AMBIENT_GANG_FAMILY"},
				{Game.GetHashKey("AMBIENT_GANG_BALLAS"), "AMBIENT_GANG_BALLAS"},
				{Game.GetHashKey("AMBIENT_GANG_MARABUNTE"), "AMBIENT_GANG_MARABUNTE"},
				{Game.GetHashKey("AMBIENT_GANG_CULT"), "AMBIENT_GANG_CULT"},
				{Game.GetHashKey("AMBIENT_GANG_SALVA"), "AMBIENT_GANG_SALVA"},
				{Game.GetHashKey("AMBIENT_GANG_WEICHENG"), "AMBIENT_GANG_WEICHENG"},
				{Game.GetHashKey("HATES_PLAYER"), "HATES_PLAYER"},
				{Game.GetHashKey("SECURITY_GUARD"), "SECURITY_GUARD"},
				{Game.GetHashKey("PRIVATE_SECURITY"), "PRIVATE_SECURITY"}
			};
		}


		internal static Boolean IsKnown(String group)
		{
			// Null throws rather than being hashed.
			if (group == null) throw new ArgumentNullException("group can't be null");

			UInt32 groupHash = Game.GetHashKey(group);

			return IsKnown(groupHash);
		}


		internal static Boolean IsKnown(UInt32 group)
		{
			// Outside the host session the local cache is never read.
			if (!GameEngine.IsHostSession)
				return RemotePlugin.Instance.Plugin.IsRelationshipGroup(group);
			return _cacheVerse.ContainsKey(group);
		}


		internal static void RegisterName(String group)
		{
			if (group == null) throw new ArgumentNullException("group can't be null");

      if (!GameEngine.IsHostSession) {
      RemotePlugin.Instance.Plugin.RegisterRelationshipGroup(group);
				return;
			}

			// The cache always holds upper-case names.
			group = group.ToUpper();

			UInt32 groupHash = Game.GetHashKey(group);

			// Duplicates are ignored, so the first name registered for a hash is kept.
			if (_cacheVerse.ContainsKey(groupHash)) return;

			_cacheVerse.Add(groupHash, group);
		}

		internal static String NameFromHash(UInt32 group)
		{
			// Hash 0 maps to "NONE" in every session, before any cache or remote lookup.
			if (group == 0)
				return "NONE";

			if (!GameEngine.IsHostSession)
       return RemotePlugin.Instance.Plugin.GetRelationshipGroupName(group);
			// An unknown hash returns null instead of throwing.
			if (!_cacheVerse.ContainsKey(group)) return null;

			return _cacheVerse[group];
		}

		private static void Initialize()
		{
			if (GameEngine.IsHostSession)
				LoadDefaultNames();
			_player = new RelationshipGroup("PLAYER");
			_initialized = true;
		}
	}
}
