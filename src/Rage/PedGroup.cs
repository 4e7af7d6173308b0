using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Rage.Native;
using System.Linq;

namespace Rage
{
  /// <summary>
  /// Represents a Ped Group.
  /// </summary>
	public sealed class PedGroup : IEquatable<IHandleable>, IValidatable, IHandleable
	{
		/// <summary>
		/// Counts followers only. With the leader a group holds at most 8 peds, which is the limit
		/// AddMember checks.
		/// </summary>
		internal const int MaxFollowerSlots = 7;

        /// <summary>
        /// Initializes a new instance of the <see cref="PedGroup"/> class.
        /// </summary>
        /// <param name="ledped">The ped that will be the leader of this group.</param>
        /// <exception cref="System.Exception">Failed to create PedGroup</exception>
		public PedGroup(Ped ledped) {
			// The handle is checked before the group is registered in EntityPool, so a handle that
			// fails the check is never added.
			Handle = HandlePool.GetNullPoolHandle();
			if (!NativeFunctions.IsPointerValid((uint)Handle))
				throw new Exception("Failed to create PedGroup");
       EntityPool.Add(this);
			NativeFunctions.SetHandleLimit((uint)Handle, 9999999F);
			// ledped is not checked for null. A null leader throws here, after the group is
			// already in EntityPool.
			NativeFunctions.LinkHandles((uint)ledped.Handle, (uint)Handle);
		}

		/// <summary>
		/// Wraps an existing handle without any validity check.
		/// </summary>
		internal PedGroup(PoolHandle handle) {
			Handle = handle;
            EntityPool.Add(this);
		}

		/// <summary>
		/// The group's handle.
		/// </summary>
		public PoolHandle Handle { get; private set; }
    internal bool Deleted { get; set; }

		/// <summary>
		/// Indicates whether the group contains a valid <see cref="PoolHandle"/>.
		/// </summary>
		public bool IsValid {
			get {
				// Deleted is never reset. Once it is set, IsValid returns false without asking the
				// native side again.
				if (Deleted)
                    return false;

				bool valid = NativeFunctions.IsPointerValid((uint)Handle);
        
				// An invalid pointer marks the group deleted, so later checks stop at the flag.
				if (!valid)
					MarkDeleted();
        
				return valid;
			}
		}


    /// <summary>
    /// Gets the number of members in this <see cref="PedGroup"/>.
    /// </summary>
    /// <returns>(0-8) The number of members including the leader.</returns>
    public unsafe int Count {
      get {
        HandleValidator.Validate((IHandleable)this);
        bool hasleader;
        int membercount;
        NativeFunctions.FillHandleInfo((uint)Handle, &hasleader, &membercount);

        // A leader plus 3 followers gives 4. An empty group gives 0.
        return (hasleader ? 1 : 0) + membercount;
      }
    }

    /// <summary>
    /// The members within this group.
    /// </summary>
    public Ped[] Members {
      get {
        HandleValidator.Validate((IHandleable)this);
			  List<Ped> peds = new List<Ped>();
        Ped leader = null; 
        uint leadpedhandle = NativeFunctions.GetHandleCount((uint)Handle);
        if (Entity.IsHandleValid(typeof(Ped), (PoolHandle)leadpedhandle)) {
                leader = EntityPool.GetPed(leadpedhandle);

         }

        // Throws instead of returning an empty array, so the leader is always element 0 of the
        // result.
        if (leader == null) {
          throw new InvalidOperationException("PedGroup must have a leader to retrieve members.");
        }

        peds.Add(leader);

        // Scans every follower slot. Empty or invalid slots are skipped, so the result holds 1 to
        // 8 peds.
        for (int i = 0; i < 7; i++) {
          Ped member = null;
          uint memberhandle = NativeFunctions.GetHandleOffset((uint)Handle, i);
          if (Entity.IsHandleValid(typeof(Ped), (PoolHandle)memberhandle)) {
                member = EntityPool.GetPed(memberhandle);

         }

          if (member != null) {
            peds.Add(member);
          }
        }

				return peds.ToArray();
      }
    }

    /// <summary>
    /// The group's leader.
    /// </summary>
    public Ped Leader {
      get {
        HandleValidator.Validate((IHandleable)this);

        uint leadpedhandle = NativeFunctions.GetHandleCount((uint)Handle);
        if (Entity.IsHandleValid(typeof(Ped), (PoolHandle)leadpedhandle)) {
                return EntityPool.GetPed(leadpedhandle);

         }

        // A missing or invalid leader gives null here, while Members throws in the same case.
        return null;
      }
      set {
        HandleValidator.Validate((IHandleable)this);

        if (value == null)
          throw new ArgumentNullException();
        
        if (this == Game.LocalPlayer.Group)
          throw new InvalidOperationException("Local player's group leader cannot be changed.");


        Ped leader = Leader;

        // Assigning the current leader is a no-op.
        if (value == leader)
          return;

        // With no leader, the ped is simply linked as leader, as AddMember does; any followers stay.
        if (leader == null) {
          NativeFunctions.LinkHandles((uint)value.Handle, (uint)Handle);
          
          return;
        }
        // A follower being promoted is removed first, so it is not in the snapshot below and is
        // not re-added as a follower.
        if (IsMember(value))
          RemoveMember(value);


        // The snapshot is taken before removal and includes the old leader, who comes back as a
        // follower.
        Ped[] members = Members;
        foreach (Ped member in members) {
          RemoveMember(member);
        }

        NativeFunctions.LinkHandles((uint)value.Handle, (uint)Handle);
        
        // The members are re-added with the same call AddMember uses for followers when a leader
        // exists.
        foreach (Ped member in members) { 
          NativeFunctions.UnlinkHandles((uint)member.Handle, (uint)Handle);
        }
      }
    }

    /// <summary>
    /// Adds a <see cref="Ped"/> to this <see cref="PedGroup"/>.
    /// </summary>
    /// <param name="ped">The ped to be added to this group.</param>
    /// <exception cref="System.InvalidOperationException">The group is full.</exception>
    /// <exception cref="System.ArgumentException">The ped is already member of this group.</exception>
    public void AddMember(Ped ped) {
      HandleValidator.Validate((IHandleable)this);

      // 8 is the leader plus MaxFollowerSlots.
      if (Count >= 8)
        throw new InvalidOperationException("The group is full.");
      if (IsMember(ped)) {
        throw new ArgumentException("Ped is already part of the group.", "member");
      }

      // The first ped added to a leaderless group becomes its leader. Later peds join as
      // followers.
      if (Leader == null)
        NativeFunctions.LinkHandles((uint)ped.Handle, (uint)Handle);
      else
        NativeFunctions.UnlinkHandles((uint)ped.Handle, (uint)Handle);

    }

    /// <summary>
    /// Removes a <see cref="Ped"/> from this <see cref="PedGroup"/>.
    /// </summary>
    /// <param name="ped">The ped to be removed from this group.</param>
    /// <exception cref="System.ArgumentException">The ped is not a member of this group.</exception>
    public void RemoveMember(Ped ped) {
      // IsMember validates both the group and the ped, so an invalid group throws here.
      if (!IsMember(ped)) {
        throw new ArgumentException("Ped is not part of the group.", "ped");
      }
      
      // Only the ped's handle is passed. The group is not named in the call.
      NativeFunctions.ReleaseHandle2((uint)ped.Handle);
    }


    /// <summary>
    /// Deletes this <see cref="PedGroup"/> from the game world.
    /// </summary>
    public void Delete() {
      // Deleting an already deleted group throws, because the flag makes it invalid.
      HandleValidator.Validate((IHandleable)this);

      NativeFunctions.DeleteHandle((uint)Handle);
      MarkDeleted();
    }

    /// <summary>
    /// Checks if a <see cref="Ped"/> is a member of this <see cref="PedGroup"/>.
    /// </summary>
    /// <param name="ped">The ped to be checked for membership.</param>
    /// <returns><c>true</c> if ped is a memeber of this <see cref="PedGroup"/>.</returns>
    public bool IsMember(Ped ped) {
      HandleValidator.Validate((IHandleable)this);
      HandleValidator.Validate((IHandleable)ped);

      return NativeFunctions.AreHandlesEqual((uint)ped.Handle, (uint)Handle);
    }

    public static bool operator ==(PedGroup left, PedGroup right) {
       // Casting to object avoids recursing into this operator.
       if ((object)left == null)
           return ((object)right == null);
 
       return left.Equals(right);
    }

    public static bool operator !=(PedGroup left, PedGroup right) {
         return !(left == right);
    }

    public static implicit operator Boolean(PedGroup value) {
      // A null group or an invalid group converts to false. Checking validity may mark the group
      // deleted.
      return (value != null) && value.IsValid;
    }

		/// <summary>
		/// Gets a hash code based on this <see cref="PedGroup"/>.
		/// </summary>
		/// <returns>A hash code based on this  <see cref="PedGroup"/>.</returns>
		public override Int32 GetHashCode() {
			return Handle.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current <see cref="PedGroup"/>.
		/// </summary>
		/// <param name="obj">The object to compare to.</param>
		/// <returns><c>true</c> if the object is a <see cref="PedGroup"/> with the same handle.</returns>
		public override Boolean Equals(Object obj) {
			if (obj == null)
				return false;
			if (obj == (object)this)
				return true;

			PedGroup pedGroup = obj as PedGroup;
			return (pedGroup != null) && this.Equals(pedGroup);
		}

		/// <summary>
		/// Determines whether the specified <see cref="IHandleable"/> is equal to the current <see cref="PedGroup"/>.
		/// </summary>
		/// <param name="handleable">The <see cref="IHandleable"/> to compare to the current <see cref="PedGroup"/>.</param>
		/// <returns><c>true</c> if the specified <see cref="IHandleable"/> is equal to the current <see cref="PedGroup"/>; otherwise, <c>false</c>.</returns>
		public Boolean Equals(IHandleable handleable) {
			if (handleable == null)
				return false;

			// Compares handle values only, so any IHandleable with the same handle value counts as
			// equal.
			return ((uint)this.Handle == (uint)handleable.Handle);
		}

    /// <summary>
    /// Determines whether the specified <see cref="PedGroup"/> is equal to the current <see cref="PedGroup"/>.
    /// </summary>
    /// <param name="otherGroup">The <see cref="PedGroup"/> to compare to the current <see cref="PedGroup"/>.</param>
    /// <returns><c>true</c> if the specified <see cref="PedGroup"/> is equal to the current <see cref="PedGroup"/>; otherwise, <c>false</c>.</returns>
    public Boolean Equals(PedGroup otherGroup) {
      if ((object)otherGroup == null)
        return false;

      return ((uint)this.Handle == (uint)otherGroup.Handle);
    }

    private void MarkDeleted() {
      Deleted = true;
    }
  }
}
