using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Rage.Native;

namespace Rage
{
    /// <summary>
    /// Provides methods for giving tasks to a <see cref="Ped"/>.
    /// </summary>
    [Serializable]
    public class TaskInvoker : IValidatable
    {
        private readonly Ped Ped;
        private readonly TaskSequence taskSequence;

        /// <summary>
        /// Without a sequence, GetHandle returns the ped's handle and tasks apply to the live ped.
        /// </summary>
        internal TaskInvoker(Ped ped)
        {
            this.Ped = ped;
        }
        /// <summary>
        /// With a sequence, GetHandle returns 0 for every task, so tasks are recorded into the
        /// sequence.
        /// </summary>
        internal TaskInvoker(Ped ped, TaskSequence taskSequence)
        {
            this.Ped = ped;
            this.taskSequence = taskSequence;
        }

        /// <summary>
        /// Gets the status of the Ped's current <see cref="PedTask" />.
        /// </summary>
        public TaskStatus CurrentTaskStatus
        {
            get
            {
                HandleValidator.Validate((IValidatable)this);
                unsafe
                {
                    // A null descriptor means the ped has no current task, which is reported as
                    // NoTask rather than read through.
                    FrameBlock* taskDesc = Ped.GetBlockAt256();
                    if (taskDesc == null)
                    {
                        return TaskStatus.NoTask;
                    }
                    // The marker is cast straight to TaskStatus, so TaskStatus values must match
                    // the engine's marker values.
                    return (TaskStatus)(int)taskDesc->Marker;
                }
            }
        }
        /// <summary>
        /// Gets a value indicating whether this <see cref="TaskInvoker"/> is valid.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this <see cref="TaskInvoker"/> is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid
        {
            get
            {
                // Validity depends only on the ped existing. The sequence is not considered.
                return EntityExtensions.Exists(Ped);
            }
        }
        /// <summary>
        /// Gets the associated <see cref="Ped"/>.
        /// </summary>
        internal Ped OwnerPed
        {
            get
            {
                return Ped;
            }
        }
        internal TaskSequence Sequence
        {
            get
            {
                return taskSequence;
            }
        }

        /// <summary>
        /// Makes the Ped smoothly clear this task.
        /// </summary>
        public void Clear()
        {
            HandleValidator.Validate((IValidatable)this);
            // Inside a task sequence GetHandle returns 0, so clearing is refused there with an
            // exception.
            uint handle = GetHandle();
            if (handle == 0u)
            {
                throw new InvalidOperationException(Module.ma<string>(334246572u));
            }
            NativeFunctions.ClearPedTasks(handle);
        }
        /// <summary>
        /// This instantly clears any (non-script?) tasks.
        /// </summary>
        public void ClearImmediately()
        {
            HandleValidator.Validate((IValidatable)this);
            // Same rule as Clear: this cannot be used while building a task sequence.
            uint handle = GetHandle();
            if (handle == 0u)
            {
                throw new InvalidOperationException(Module.lw<string>(3825258475u));
            }
            NativeFunctions.ClearPedTasksImmediately(handle);
        }
        /// <summary>
        /// Clears a secondary task. This method will cancel only secondary ped tasks, such as those on
        /// animation or facial expression.
        /// </summary>
        public void ClearSecondary()
        {
            HandleValidator.Validate((IValidatable)this);
            // Same rule as Clear: this cannot be used while building a task sequence.
            uint handle = GetHandle();
            if (handle == 0u)
            {
                throw new InvalidOperationException(Module.ly<string>(2401211529u));
            }
            NativeFunctions.ClearPedSecondaryTask(handle);
        }
        /// <summary>
        /// This allows you to make specific native library calls.
        /// </summary>
        /// <param name="name">The entrypoint name</param>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public Rage.PedTask Native(string name, params Rage.Native.NativeArgument[] arguments)
        {
            // The name is resolved to a hash first, then the hash overload does the validation and
            // the call.
            ulong hash = NativeFunctionRegistry.GetHashByName(name);
            return this.Native(hash, arguments);
        }
        /// <summary>
        /// This allows you to make specific native library calls.
        /// </summary>
        /// <param name="hash">The entrypoint hash</param>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public Rage.PedTask Native(ulong hash, params Rage.Native.NativeArgument[] arguments)
        {
            HandleValidator.Validate((IValidatable)this);
            // One slot is added at the front for the ped handle, and the caller's arguments are
            // shifted right by one. For example, two arguments become a three-element array with
            // the handle at index 0.
            Rage.Native.NativeArgument[] array = new NativeArgument[arguments.Length + 1];
            arguments.CopyTo(array, 1);
            // Inside a sequence this is 0, matching what the named task methods pass.
            array[0] = (NativeArgument)GetHandle();
            // The buffer must be created before the native call so the patch can capture the task
            // handle. PedTask reads it before Dispose restores the game code.
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // The return type is forced to void, so any value the native returns is discarded.
                // Only the task buffer is kept.
                NativeFunctionRegistry.InvokeByHash(hash, typeof(void), array);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped walk away from itself.
        /// </summary>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no natives for checking the status of this task.</returns>
        public Rage.PedTask WalkAway()
        {
            // Passes the ped itself as the entity, so it moves away from its own bounding box.
            return WalkAway(Ped as Entity);
        }
        /// <summary>
        /// This command causes the ped to walk away from the closest point on entity's bounding box.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no natives for checking the status of this task.</returns>
        public Rage.PedTask WalkAway(Rage.Entity entity)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)entity);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native336919805261535481(GetHandle(), (uint)entity.Handle);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped lasso another ped.
        /// </summary>
        /// <param name="ped"></param>
        /// <returns></returns>
        public Rage.PedTask Lasso(Rage.Ped ped)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)ped);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native14345912236464369827(GetHandle(), (uint)ped.Handle);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// This command causes the ped to search the entity (usually a ped) for pickups.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no natives for checking the status of this task.</returns>
        public Rage.PedTask Loot(Rage.Entity entity)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)entity);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native5258762047106721928(GetHandle(), (uint)entity.Handle);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// <para>
        /// This task makes the Ped ITSELF knocked out, not makes it go knock someone else
        /// out. As such, it's been renamed and become an overload of
        /// BecomeKnockedOut to avoid confusion. This method will be removed in a future
        /// release.
        /// </para>
        /// </summary>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        [Obsolete("This task makes the Ped ITSELF knocked out, not makes it go knock someone else out. As such, it's been renamed and become an overload of BecomeKnockedOut to avoid confusion. This method will be removed in a future release.", true)]
        public Rage.PedTask KnockOut()
        {
            return BecomeKnockedOut(instantaneous: false);
        }
        /// <summary>
        /// Makes the Ped immediately become knocked out.
        /// </summary>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        public Rage.PedTask BecomeKnockedOut()
        {
            return BecomeKnockedOut(instantaneous: true);
        }
        /// <summary>
        /// Makes the Ped become knocked out.
        /// </summary>
        /// <param name="instantaneous">
        /// If true, then the Ped is immediately knocked out. If false, then the
        /// ped falls down before being knocked out.
        /// </param>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        public Rage.PedTask BecomeKnockedOut(bool instantaneous)
        {
            if (instantaneous)
            {
                // The instantaneous path is a pose change through StartPose, not the fall-down
                // task used below.
                return StartPose(PedTypeHash.UnconciousHogtiableCarriableHuman);
            }
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // The fall-down path passes 0 and true as fixed arguments.
                NativeFunctions.Native17943510727269112360(GetHandle(), 0f, true);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Does the same as BecomeKnockedOutAndHogtied(). This task does not
        /// work as advertised and will be removed in a future release.
        /// </summary>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        [Obsolete("Does the same as BecomeKnockedOutAndHogtied(). This task does not work as advertised and will be removed in a future release.", true)]
        public Rage.PedTask KnockOutAndHogtie()
        {
            return StartPose(PedTypeHash.KnockedOutHogtiedCarriableHuman);
        }
        /// <summary>
        /// Does the same as KnockOutAndHogtie(). This task does not
        /// work as advertised and will be removed in a future release.
        /// </summary>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        [Obsolete("Does the same as KnockOutAndHogtie(). This task does not work as advertised and will be removed in a future release.", true)]
        public Rage.PedTask BecomeKnockedOutAndHogtied()
        {
            return StartPose(PedTypeHash.KnockedOutHogtiedCarriableHuman);
        }
        /// <summary>
        /// This does the same thing as BecomeHogtiable(false) and will be removed in a
        /// future version.
        /// </summary>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        [Obsolete("This does the same thing as BecomeHogtiable(false) and will be removed in a future version.", true)]
        public Rage.PedTask RagdollForHogtie()
        {
            return BecomeHogtieable(instantaneous: false);
        }
        /// <summary>
        /// Makes the ped become hogtieable.
        /// </summary>
        /// <param name="instantaneous">
        /// If true, then the ped is immediately sent into the hogtiable state. If false,
        /// then the ped falls down before assuming the 'hogtieable' state.
        /// </param>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        public Rage.PedTask BecomeHogtieable(bool instantaneous)
        {
            if (instantaneous)
            {
                // As with BecomeKnockedOut, instantaneous uses StartPose and the non-instantaneous
                // path uses a separate native.
                return StartPose(PedTypeHash.InjuredCarriableHuman);
            }
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native7709476332973011599(GetHandle());
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the Ped become hogtied.
        /// </summary>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        public Rage.PedTask BecomeHogtied()
        {
            return StartPose(PedTypeHash.HogtiedPed);
        }
        /// <summary>
        /// Makes the Ped become hogtied.
        /// </summary>
        /// <param name="carrier"> The <see cref="Ped" /> that should carry this <see cref="Ped" />.</param>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        public Rage.PedTask BecomeHogtied(Rage.Ped carrier)
        {
            return StartPose(PedTypeHash.HogtiedPed, carrier);
        }
        /// <summary>
        /// Makes the ped enter a certain hogtiable state.
        /// </summary>
        /// <param name="p_state"></param>
        /// <returns></returns>
        internal Rage.PedTask StartPose(PedTypeHash p_state)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // The trailing arguments are fixed at zero, so this overload never supplies a
                // carrier.
                NativeFunctions.Native17344760030617716725(GetHandle(), (uint)p_state, 0u, 0L, 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped enter a certain hogtiable state.
        /// </summary>
        /// <param name="carrier"></param>
        /// <param name="p_state"></param>
        /// <returns></returns>
        internal Rage.PedTask StartPose(PedTypeHash p_state, Rage.Ped carrier)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // A null or non-existing carrier is passed as handle 0 rather than rejected.
                NativeFunctions.Native17344760030617716725(GetHandle(), (uint)p_state, (uint)((bool)(Entity)carrier ? (int)carrier.Handle.Value : 0), 0L, 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the Ped hogtie another Ped.
        /// </summary>
        /// <param name="ped"></param>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        public Rage.PedTask Hogtie(Rage.Ped ped)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)ped);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native2847008326909406234(GetHandle(), (uint)ped.Handle);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the Ped cut free a hogtied Ped.
        /// </summary>
        /// <param name="ped">
        /// The hogtied <see cref="Ped" /> to be released.
        /// </param>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        public Rage.PedTask CutFreeHogtied(Rage.Ped ped)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)ped);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native9354376991671286495(GetHandle(), (uint)ped.Handle);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes a ped mount a horse.
        /// </summary>
        /// <param name="horse">The <see cref="Horse"/> to be mounted by this <see cref="Ped"/>.</param>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        public Rage.PedTask MountHorse(Rage.Horse horse)
        {
            // The defaults are seat 0 and a move blend ratio of 1.
            return MountHorse(horse, 0, 1f);
        }
        /// <summary>
        /// Makes a ped mount this horse.
        /// </summary>
        /// <param name="horse">The <see cref="Horse"/> to be mounted by this <see cref="Ped"/>.</param>
        /// <param name="seatIndex">The index of the seat to occupy on the <see cref="Horse"/>.</param>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        public Rage.PedTask MountHorse(Rage.Horse horse, int seatIndex)
        {
            return MountHorse(horse, seatIndex, 1f);
        }
        /// <summary>
        /// Makes a ped mount this horse.
        /// </summary>
        /// <param name="horse">The <see cref="Horse"/> to be mounted by this <see cref="Ped"/>.</param>
        /// <param name="moveBlendRatio"></param>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        public Rage.PedTask MountHorse(Rage.Horse horse, float moveBlendRatio)
        {
            return MountHorse(horse, 0, moveBlendRatio);
        }
        /// <summary>
        /// Makes a ped mount this horse.
        /// </summary>
        /// <param name="horse">The <see cref="Horse"/> to be mounted by this <see cref="Ped"/>.</param>
        /// <param name="seatIndex">The index of the seat to occupy on the <see cref="Horse"/>.</param>
        /// <param name="moveBlendRatio"></param>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        public Rage.PedTask MountHorse(Rage.Horse horse, int seatIndex, float moveBlendRatio)
        {
            // Timeout -1 is passed by every shorter overload.
            return MountHorse(horse, -1, seatIndex, moveBlendRatio);
        }
        /// <summary>
        /// Makes a ped mount this horse.
        /// </summary>
        /// <param name="horse">The <see cref="Horse"/> to be mounted by this <see cref="Ped"/>.</param>
        /// <param name="timeout"></param>
        /// <param name="seatIndex"></param>
        /// <param name="moveBlendRatio"></param>
        /// <returns>
        /// The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        public Rage.PedTask MountHorse(Rage.Horse horse, int timeout, int seatIndex, float moveBlendRatio)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)horse);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // The native's seat numbering is one lower than this API's, so seat 0 becomes -1
                // and seat 1 becomes 0.
                int num = seatIndex - 1;
                NativeFunctions.Native10582059692999856518(GetHandle(), (uint)horse.Handle, timeout, num, moveBlendRatio, 1L, 0L, 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped dismount its horse.
        /// </summary>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask DismountHorse()
        {
            return DismountHorse(DismountHorseFlags.None);
        }
        /// <summary>
        /// Makes the ped dismount its horse.
        /// </summary>
        /// <param name="flags"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask DismountHorse(DismountHorseFlags flags)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // Flags are translated to the native flag layout before the call, so the enum
                // values are not passed as-is.
                NativeFunctions.Native5253780184047534650(GetHandle(), (uint)NativeFlagExtensions.ToDismountHorseNativeFlags(flags, true), 0L, 0L, 0L, 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        internal Rage.PedTask AttachToHorse(Rage.Horse horse)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)horse);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native11131291155137814685(GetHandle(), (uint)horse.Handle);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped hitch the horse it is mounted on (if any) to the specified type of hitching point.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="type">Type of hitching post</param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask HitchHorse(Rage.Vector3 position, HitchingPostType type)
        {
            HandleValidator.Validate((IValidatable)this);
            uint value;
            // Only Post and Tree are accepted. Any other value throws before the world is
            // searched.
            if (type == HitchingPostType.Post)
            {
                value = 2489579570u;
            }
            else
            {
                if (type != HitchingPostType.Tree)
                {
                    throw new ArgumentOutOfRangeException(Module.ma<string>(4035888190u));
                }
                value = 3801615864u;
            }
            // The search around the position uses a radius of 100. Its result goes straight to the
            // hitch native without a zero check.
            uint p_object_hash = NativeFunctions.Native17668701676958175632(position.X, position.Y, position.Z, value, 100f, false, false);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native10389994879622561768(GetHandle(), p_object_hash, false);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped pick up an entity.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask PickUpEntity(Rage.Entity entity)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)entity);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native5777768106456599546(GetHandle(), (uint)entity.Handle);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// This makes the ped put a carried entity onto a horse.
        /// </summary>
        /// <param name="carriedEntity"></param>
        /// <param name="horse"></param>
        /// <param name="moveBlendRatio"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask PlaceCarriedEntity(Rage.Entity carriedEntity, Rage.Horse horse, float moveBlendRatio)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)carriedEntity);
            HandleValidator.Validate((IHandleable)horse);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native7871597005959418567(GetHandle(), (uint)carriedEntity.Handle, (uint)horse.Handle, moveBlendRatio);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped place a carried entity at the specified position.
        /// </summary>
        /// <param name="carriedEntity"></param>
        /// <param name="position"></param>
        /// <param name="moveBlendRatio"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask PlaceCarriedEntity(Rage.Entity carriedEntity, Rage.Vector3 position, float moveBlendRatio)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)carriedEntity);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // The last argument selects the action: 0 places, 8 drops and 4 throws. The
                // overloads below differ only in this value and the position.
                NativeFunctions.Native14407213385496493629(GetHandle(), (uint)carriedEntity.Handle, position.X, position.Y, position.Z, moveBlendRatio, 0);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// This tasks drops the currently carried entity at the specified position.
        /// </summary>
        /// <param name="carriedEntity"></param>
        /// <param name="position"></param>
        /// <param name="moveBlendRatio"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask DropCarriedEntity(Rage.Entity carriedEntity, Rage.Vector3 position, float moveBlendRatio)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)carriedEntity);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native14407213385496493629(GetHandle(), (uint)carriedEntity.Handle, position.X, position.Y, position.Z, moveBlendRatio, 8);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// This tasks drops the currently carried entity at its feet.
        /// </summary>
        /// <param name="carriedEntity"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask DropCarriedEntity(Rage.Entity carriedEntity)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)carriedEntity);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // The position and move blend ratio are all zero for the drop-at-feet overload.
                NativeFunctions.Native14407213385496493629(GetHandle(), (uint)carriedEntity.Handle, 0f, 0f, 0f, 0f, 8);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// This tasks throws the currently carried entity to the specified position.
        /// </summary>
        /// <param name="carriedEntity"></param>
        /// <param name="position"></param>
        /// <param name="moveBlendRatio"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask ThrowCarriedEntity(Rage.Entity carriedEntity, Rage.Vector3 position, float moveBlendRatio)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)carriedEntity);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native14407213385496493629(GetHandle(), (uint)carriedEntity.Handle, position.X, position.Y, position.Z, moveBlendRatio, 4);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// This task throws the currently carried entity at its feet.
        /// </summary>
        /// <param name="carriedEntity"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask ThrowCarriedEntity(Rage.Entity carriedEntity)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)carriedEntity);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // The position and move blend ratio are all zero for the throw-at-feet overload.
                NativeFunctions.Native14407213385496493629(GetHandle(), (uint)carriedEntity.Handle, 0f, 0f, 0f, 0f, 4);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Ped jumps to the position.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="entityToFace"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask Jump(Rage.Vector3 position, Rage.Entity entityToFace)
        {
            HandleValidator.Validate((IValidatable)this);
            // entityToFace may be null. It is validated only when supplied, and is then passed as
            // handle 0.
            if (entityToFace != null)
            {
                HandleValidator.Validate((IHandleable)entityToFace);
            }
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.InvokeVoidUintFloatsUint(GetHandle(), position.X, position.Y, position.Z, (uint)((bool)entityToFace ? (int)entityToFace.Handle.Value : 0));
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped jump.
        /// </summary>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask Jump()
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.InvokeVoidLongBool(GetHandle(), false);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Pauses task flow for the specified duration (in milliseconds).
        /// </summary>
        /// <param name="duration">Duration in milliseconds</param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask Pause(int duration)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.InvokeVoidLongPairSecond(GetHandle(), duration);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes a ped stand still for a certain amount of time.
        /// </summary>
        /// <param name="duration">Duration in milliseconds</param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask StandStill(int duration)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.InvokeVoidLongPairThird(GetHandle(), duration);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped instantly warp into a seat in a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="seatIndex"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask WarpIntoVehicle(Rage.Vehicle vehicle, CommonSeatIndex seatIndex)
        {
            // The enum is cast to its integer seat index and shares the same minus-one conversion.
            return WarpIntoVehicle(vehicle, (int)seatIndex);
        }
        /// <summary>
        /// Makes the ped instantly warp into a seat in a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="seatIndex"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask WarpIntoVehicle(Rage.Vehicle vehicle, int seatIndex)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)vehicle);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // The seat index is shifted down by one before reaching the native, as in
                // EnterVehicle.
                NativeFunctions.Native9A7D091411C5F684(GetHandle(), (uint)vehicle.Handle, seatIndex - 1);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped leave the vehicle they are in.
        /// </summary>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask LeaveVehicle()
        {
            return LeaveVehicle(LeaveVehicleFlags.None);
        }
        /// <summary>
        /// Makes the ped leave the vehicle they are in.
        /// </summary>
        /// <param name="flags"></param>
        /// <returns>
        /// The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.
        /// </returns>
        public Rage.PedTask LeaveVehicle(LeaveVehicleFlags flags)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // Passes 0 in place of a vehicle, so the ped leaves whatever vehicle it is in.
                NativeFunctions.Native504D54DF3F6F2247(GetHandle(), 0L, (uint)NativeFlagExtensions.ToLeaveVehicleNativeFlags(flags, true));
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped leave the specified vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="flags"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask LeaveVehicle(Rage.Vehicle vehicle, LeaveVehicleFlags flags)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)vehicle);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.InvokeVoidUintTripleOptional(GetHandle(), (uint)vehicle.Handle, (uint)NativeFlagExtensions.ToLeaveVehicleNativeFlags(flags, true), 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped enter a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="seatIndex"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask EnterVehicle(Rage.Vehicle vehicle, CommonSeatIndex seatIndex)
        {
            // The shorter overloads pass timeout -1, move blend ratio 1 and no flags.
            return EnterVehicle(vehicle, -1, (int)seatIndex);
        }
        /// <summary>
        /// Makes the ped enter a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="seatIndex"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask EnterVehicle(Rage.Vehicle vehicle, int seatIndex)
        {
            return EnterVehicle(vehicle, -1, seatIndex);
        }
        /// <summary>
        /// Makes the ped enter a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="commonSeatIndex"></param>
        /// <param name="moveBlendRatio"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask EnterVehicle(Rage.Vehicle vehicle, CommonSeatIndex commonSeatIndex, float moveBlendRatio)
        {
            return EnterVehicle(vehicle, -1, (int)commonSeatIndex, moveBlendRatio);
        }
        /// <summary>
        /// Makes the ped enter a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="seatIndex"></param>
        /// <param name="moveBlendRatio"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask EnterVehicle(Rage.Vehicle vehicle, int seatIndex, float moveBlendRatio)
        {
            return EnterVehicle(vehicle, -1, seatIndex, moveBlendRatio);
        }
        /// <summary>
        /// Makes the ped enter a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="commonSeatIndex"></param>
        /// <param name="flags"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask EnterVehicle(Rage.Vehicle vehicle, CommonSeatIndex commonSeatIndex, EnterVehicleFlags flags)
        {
            return EnterVehicle(vehicle, -1, (int)commonSeatIndex, 1f, flags);
        }
        /// <summary>
        /// Makes the ped enter a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="seatIndex"></param>
        /// <param name="flags"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask EnterVehicle(Rage.Vehicle vehicle, int seatIndex, EnterVehicleFlags flags)
        {
            return EnterVehicle(vehicle, -1, seatIndex, 1f, flags);
        }
        /// <summary>
        /// Makes the ped enter a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="timeout">The timeout in milliseconds.</param>
        /// <param name="commonSeatIndex"></param>
        /// <param name="moveBlendRatio"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask EnterVehicle(Rage.Vehicle vehicle, int timeout, CommonSeatIndex commonSeatIndex, float moveBlendRatio)
        {
            return EnterVehicle(vehicle, timeout, (int)commonSeatIndex, moveBlendRatio);
        }
        /// <summary>
        /// Makes the ped enter a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="timeout">The timeout in milliseconds.</param>
        /// <param name="seatIndex"></param>
        /// <param name="moveBlendRatio"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask EnterVehicle(Rage.Vehicle vehicle, int timeout, int seatIndex, float moveBlendRatio)
        {
            return EnterVehicle(vehicle, timeout, seatIndex, moveBlendRatio, EnterVehicleFlags.None);
        }
        /// <summary>
        /// Makes the ped enter a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="timeout">The timeout in milliseconds.</param>
        /// <param name="commonSeatIndex"></param>
        /// <param name="flags"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask EnterVehicle(Rage.Vehicle vehicle, int timeout, CommonSeatIndex commonSeatIndex, EnterVehicleFlags flags)
        {
            return EnterVehicle(vehicle, timeout, (int)commonSeatIndex, 1f, flags);
        }
        /// <summary>
        /// Makes the ped enter a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="timeout">The timeout in milliseconds.</param>
        /// <param name="seatIndex"></param>
        /// <param name="flags"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask EnterVehicle(Rage.Vehicle vehicle, int timeout, int seatIndex, EnterVehicleFlags flags)
        {
            return EnterVehicle(vehicle, timeout, seatIndex, 1f, flags);
        }
        /// <summary>
        /// Makes the ped enter a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="timeout">The timeout in milliseconds.</param>
        /// <param name="commonSeatIndex"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask EnterVehicle(Rage.Vehicle vehicle, int timeout, CommonSeatIndex commonSeatIndex)
        {
            return EnterVehicle(vehicle, timeout, (int)commonSeatIndex, 1f, EnterVehicleFlags.None);
        }
        /// <summary>
        /// Makes the ped enter a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="timeout">The timeout in milliseconds.</param>
        /// <param name="seatIndex"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask EnterVehicle(Rage.Vehicle vehicle, int timeout, int seatIndex)
        {
            return EnterVehicle(vehicle, timeout, seatIndex, 1f, EnterVehicleFlags.None);
        }
        /// <summary>
        /// Makes the ped enter a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="timeout">The timeout in milliseconds.</param>
        /// <param name="commonSeatIndex"></param>
        /// <param name="moveBlendRatio"></param>
        /// <param name="flags"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask EnterVehicle(Rage.Vehicle vehicle, int timeout, CommonSeatIndex commonSeatIndex, float moveBlendRatio, EnterVehicleFlags flags)
        {
            return EnterVehicle(vehicle, timeout, (int)commonSeatIndex, moveBlendRatio, flags);
        }
        /// <summary>
        /// Makes the ped enter a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="timeout">The timeout in milliseconds.</param>
        /// <param name="seatIndex"></param>
        /// <param name="moveBlendRatio"></param>
        /// <param name="flags"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public unsafe Rage.PedTask EnterVehicle(Rage.Vehicle vehicle, int timeout, int seatIndex, float moveBlendRatio, EnterVehicleFlags flags)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)vehicle);
            // Seat -1 skips the check. Any other seat the vehicle lacks is reported through
            // ScriptErrors, which is not shown to stop execution.
            if (seatIndex != -1 && !vehicle.HasSeat(seatIndex))
            {
                ScriptErrors.ThrowArgumentException(Module.lx<string>(674865443u));
            }
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // The same one-lower seat mapping as WarpIntoVehicle and MountHorse.
                int num = seatIndex - 1;
                NativeFunctions.InvokeVoidMixedPointer(GetHandle(), (uint)vehicle.Handle, timeout, num, moveBlendRatio, (uint)NativeFlagExtensions.ToEnterVehicleNativeFlags(flags, true), null);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped drive their current <see cref="Vehicle"/> to a certain position.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="speed"></param>
        /// <param name="flags"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask DriveToPosition(Rage.Vector3 position, float speed, VehicleDrivingFlags flags)
        {
            HandleValidator.Validate((IValidatable)this);
            // CurrentVehicle may be null when the ped is on foot. The overload below validates it
            // as a handleable.
            Vehicle currentVehicle = Ped.CurrentVehicle;
            // The default accepted distance is 5.
            return DriveToPosition(currentVehicle, position, speed, flags, 5f);
        }
        /// <summary>
        /// Makes the ped drive their current <see cref="Vehicle"/> to a certain position.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="speed"></param>
        /// <param name="flags"></param>
        /// <param name="acceptedDistance"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask DriveToPosition(Rage.Vector3 position, float speed, VehicleDrivingFlags flags, float acceptedDistance)
        {
            HandleValidator.Validate((IValidatable)this);
            Vehicle currentVehicle = Ped.CurrentVehicle;
            return DriveToPosition(currentVehicle, position, speed, flags, acceptedDistance);
        }
        /// <summary>
        /// Makes the ped drive a <see cref="Vehicle"/> to a certain position.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="position"></param>
        /// <param name="speed"></param>
        /// <param name="flags"></param>
        /// <param name="acceptedDistance"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask DriveToPosition(Rage.Vehicle vehicle, Rage.Vector3 position, float speed, VehicleDrivingFlags flags, float acceptedDistance)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)vehicle);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // This uses Ped.Handle directly instead of GetHandle, so it does not take the 0
                // handle inside a task sequence. The trailing 3 is fixed.
                NativeFunctions.InvokeVoidUintPairFloatsUint((uint)Ped.Handle, (uint)vehicle.Handle, position.X, position.Y, position.Z, speed, (uint)flags, acceptedDistance, 3f);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Will make the specified Ped drive their current <see cref="Vehicle"/> to a specified position using the game navmesh.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="speed"></param>
        /// <param name="flags"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask DriveToNavmesh(Rage.Vector3 position, float speed, VehicleDrivingFlags flags)
        {
            HandleValidator.Validate((IValidatable)this);
            Vehicle currentVehicle = Ped.CurrentVehicle;
            return DriveToNavmesh(currentVehicle, position, speed, flags, 5f);
        }
        /// <summary>
        /// Will make the specified Ped drive their current <see cref="Vehicle"/> to a specified position using the game navmesh.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="speed"></param>
        /// <param name="flags"></param>
        /// <param name="acceptedDistance"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask DriveToNavmesh(Rage.Vector3 position, float speed, VehicleDrivingFlags flags, float acceptedDistance)
        {
            HandleValidator.Validate((IValidatable)this);
            Vehicle currentVehicle = Ped.CurrentVehicle;
            return DriveToNavmesh(currentVehicle, position, speed, flags, acceptedDistance);
        }
        /// <summary>
        /// Will make the specified Ped drive the specified <see cref="Vehicle"/> to a specified position using the game navmesh.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="position"></param>
        /// <param name="speed"></param>
        /// <param name="flags"></param>
        /// <param name="acceptedDistance"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask DriveToNavmesh(Rage.Vehicle vehicle, Rage.Vector3 position, float speed, VehicleDrivingFlags flags, float acceptedDistance)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)vehicle);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // As with DriveToPosition, this uses Ped.Handle directly rather than GetHandle.
                NativeFunctions.ApplyLongsFloats((uint)Ped.Handle, (uint)vehicle.Handle, position.X, position.Y, position.Z, speed, (uint)flags, acceptedDistance);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Tasks the ped to cruise with their current <see cref="Vehicle"/> at a specified speed using the road network.
        /// </summary>
        /// <param name="speed"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask CruiseWithVehicle(float speed)
        {
            return CruiseWithVehicle(speed, VehicleDrivingFlags.Normal);
        }
        /// <summary>
        /// Tasks the ped to cruise with their current <see cref="Vehicle"/> at a specified speed using the road network.
        /// </summary>
        /// <param name="speed"></param>
        /// <param name="flags"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask CruiseWithVehicle(float speed, VehicleDrivingFlags flags)
        {
            HandleValidator.Validate((IValidatable)this);
            Vehicle currentVehicle = Ped.CurrentVehicle;
            // The current vehicle is validated before delegating, so being on foot fails here.
            HandleValidator.Validate((IHandleable)currentVehicle);
            return CruiseWithVehicle(currentVehicle, speed, flags);
        }
        /// <summary>
        /// Tasks the ped to drive around with a specified <see cref="Vehicle"/> at a specified speed using the road network.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="speed"></param>
        /// <param name="flags"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask CruiseWithVehicle(Rage.Vehicle vehicle, float speed, VehicleDrivingFlags flags)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)vehicle);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.InvokeVoidUintPairFloatUint(GetHandle(), (uint)vehicle.Handle, speed, (uint)flags);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes a ped go to an offset from another entity.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="positionOffset"></param>
        /// <param name="angularOffset"></param>
        /// <param name="moveBlendRatio"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask GoToOffsetFromEntity(Rage.Entity entity, float positionOffset, float angularOffset, float moveBlendRatio)
        {
            // Timeout -1 is passed when none is given.
            return GoToOffsetFromEntity(entity, -1, positionOffset, angularOffset, moveBlendRatio);
        }
        public Rage.PedTask GoToOffsetFromEntity(Rage.Entity entity, int timeOut, float positionOffset, float angularOffset, float moveBlendRatio)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)entity);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.NativeE39B4FF4FDEBDE27(GetHandle(), (uint)entity.Handle, timeOut, positionOffset, angularOffset, moveBlendRatio, 1L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes a ped go to an offset from another entity.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="timeOut"></param>
        /// <param name="moveBlendRatio"></param>
        /// <param name="acceptedDistance"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public Rage.PedTask GoToOffsetFromEntity(Rage.Entity entity, int timeOut, Rage.Vector3 offset, float moveBlendRatio, float acceptedDistance)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)entity);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // Only X and Y of the offset are passed; Z is ignored.
                NativeFunctions.Native338E7EF52B6095A9(GetHandle(), (uint)entity.Handle, timeOut, acceptedDistance, offset.X, offset.Y, moveBlendRatio, 1L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes a ped go to an entity while aiming at it.
        /// </summary>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask GoToWhileAiming(Rage.Entity entity, float distanceThreshold, float aimingStartDistance)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)entity);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.ApplyUintUintFloatFloat(GetHandle(), (uint)entity.Handle, distanceThreshold, aimingStartDistance);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes a ped go to a certain entity while aiming at another entity.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="entityToAimAt"></param>
        /// <param name="distanceThreshold"></param>
        /// <param name="moveBlendRatio"></param>
        /// <param name="fireWeapon"></param>
        /// <param name="firingPattern"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask GoToWhileAiming(Rage.Entity entity, Rage.Entity entityToAimAt, float distanceThreshold, float moveBlendRatio, bool fireWeapon, FiringPattern firingPattern)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)entity);
            HandleValidator.Validate((IHandleable)entityToAimAt);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.ApplyMixedSetD(GetHandle(), (uint)entity.Handle, (uint)entityToAimAt.Handle, moveBlendRatio, fireWeapon, distanceThreshold, 1f, false, false, (uint)firingPattern);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes a ped go to a certain entity while aiming at a position.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="positionToAimAt"></param>
        /// <param name="distanceThreshold"></param>
        /// <param name="moveBlendRatio"></param>
        /// <param name="fireWeapon"></param>
        /// <param name="firingPattern"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public unsafe Rage.PedTask GoToWhileAiming(Rage.Entity entity, Rage.Vector3 positionToAimAt, float distanceThreshold, float moveBlendRatio, bool fireWeapon, FiringPattern firingPattern)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)entity);
            // The scope stays open for the whole method, so the patch is in place while the byte
            // buffer is written and the native is called. Its hash identifies the returned
            // PedTask.
            using (NamedNativeScope scope = new NamedNativeScope(Module.lz<string>(84033570u)))
            {
                GameContext context = GameEngine.GetInstance<GameContext>();
                nint codeAddress = context.GoToWhileAimingCode;
                nint dataAddress = context.GoToWhileAimingData;
                // The offsets array gives, in order, the slots for the aim position, data address,
                // code address, buffer pointer, buffer length and copy callback. The index order
                // here must match the byte source.
                byte[] bytes = MemoryUtil.CopyTemplate(SeededByteSource.pm(61372), out int[] offsets);
                int aimPositionOffset = offsets[0];
                int dataAddressOffset = offsets[1];
                int codeAddressOffset = offsets[2];
                int bufferPointerOffset = offsets[3];
                int bufferLengthOffset = offsets[4];
                int copyCallbackOffset = offsets[5];
                // This is a local, so its address written into the buffer is valid only while this
                // method's frame is alive. That is why the native call must happen inside this
                // method.
                MemoryVector aimPosition = positionToAimAt.ToGtaVector();
                BitConverter.GetBytes((long)(&aimPosition)).CopyTo(bytes, aimPositionOffset);
                BitConverter.GetBytes((long)dataAddress).CopyTo(bytes, dataAddressOffset);
                BitConverter.GetBytes((long)codeAddress).CopyTo(bytes, codeAddressOffset);
                // The delegate is converted to a native function pointer. GC.KeepAlive in the
                // finally block keeps it reachable until the native call has returned.
                CopyMemoryHandler copyHandler = new CopyMemoryHandler(CopyMemory);
                BitConverter.GetBytes((long)Marshal.GetFunctionPointerForDelegate(copyHandler)).CopyTo(bytes, copyCallbackOffset);
                // Wraps the code address and the buffer length. Its bytes are pinned by the fixed
                // block before the pointer and length are recorded.
                PinnedBuffer pinnedBuffer = new PinnedBuffer(codeAddress, bytes.Length);
                try
                {
                    byte[] array = pinnedBuffer.SavedBytes;
                    // While fixed, the array cannot move, so the pointer written into the byte
                    // buffer stays valid for the native call below.
                    fixed (byte* ptr = array)
                    {
                        BitConverter.GetBytes((long)ptr).CopyTo(bytes, bufferPointerOffset);
                        BitConverter.GetBytes((long)array.Length).CopyTo(bytes, bufferLengthOffset);
                        // The assembled bytes are written to the code address only after every
                        // slot is filled. Writing earlier would leave unset pointers in place.
                        MemoryUtil.Copy(codeAddress, bytes);
                        NativeFunctions.ApplyMixedSetD(GetHandle(), (uint)entity.Handle, (uint)entity.Handle, moveBlendRatio, fireWeapon, distanceThreshold, 1f, false, false, (uint)firingPattern);
                    }
                    // Returned with the scope's name hash rather than a NativeTaskBuffer, since no
                    // task buffer is used on this path.
                    return new PedTask(Ped, scope.NameHash, taskSequence);
                }
                finally
                {
                    // Runs whether or not the native call throws, so the wrapped code address is
                    // released on every exit.
                    pinnedBuffer.Restore();
                    // Without this, the collector could reclaim the delegate while native code
                    // still holds its function pointer.
                    GC.KeepAlive(copyHandler);
                }
            }
        }
        /// <summary>
        /// Makes a ped go to a position while aiming at an entity.
        /// </summary>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask GoToWhileAiming(Rage.Vector3 position, Rage.Entity entityToAimAt, float distanceThreshold, float moveBlendRatio, bool fireWeapon, FiringPattern firingPattern)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)entityToAimAt);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // 4, true, 0, false and 20000 are fixed arguments of the native. The caller
                // controls only position, target, speed, firing, threshold and pattern.
                NativeFunctions.ApplyLargeMixedSetB(GetHandle(), position.X, position.Y, position.Z, (uint)entityToAimAt.Handle, moveBlendRatio, fireWeapon, distanceThreshold, 4f, true, 0L, false, (uint)firingPattern, 20000L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes a ped go to a position while aiming at another position.
        /// </summary>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask GoToWhileAiming(Rage.Vector3 position, Rage.Vector3 positionToAimAt, float distanceThreshold, float moveBlendRatio, bool fireWeapon, FiringPattern firingPattern)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.ApplyLargeMixedSetA(GetHandle(), position.X, position.Y, position.Z, positionToAimAt.X, positionToAimAt.Y, positionToAimAt.Z, moveBlendRatio, fireWeapon, distanceThreshold, 4f, true, 0L, false, (uint)firingPattern);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped aim a weapon at a target entity.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="duration">The maximum amount of time the aiming action will occur for. Given in milliseconds. A value of -1 will aim for an infinite period.</param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask AimWeaponAt(Rage.Entity target, int duration)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)target);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // Passes a fixed false and true after the duration. -1 aims indefinitely.
                NativeFunctions.Native9B53BB6E8943AF53(GetHandle(), (uint)target.Handle, duration, false, true);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped aim a weapon at a target position.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="duration">The maximum amount of time the aiming action will occur for. Given in milliseconds. A value of -1 will aim for an infinite period.</param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask AimWeaponAt(Rage.Vector3 target, int duration)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native6671F3EEC681BDA1(GetHandle(), target.X, target.Y, target.Z, duration, false, false, 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped reload their equipped weapon.
        /// </summary>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask ReloadWeapon()
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.ApplyLongBool(GetHandle(), true);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Instructs the Ped to turn to an exact heading.
        /// </summary>
        /// <param name="heading">The heading (0-360).</param>
        /// <returns>The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask AchieveHeading(float heading)
        {
            // Timeout -1 is passed when none is given.
            return AchieveHeading(heading, -1);
        }
        /// <summary>
        /// Makes the ped rotate to a target heading.
        /// </summary>
        /// <param name="heading"></param>
        /// <param name="timeout"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask AchieveHeading(float heading, int timeout)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native93B5ACB8F3B89F3D(GetHandle(), heading, timeout);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Will make the specified ped engage in combat with the closest nearby ped who hates it, within a given radius.
        /// </summary>
        /// <param name="radius"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask FightAgainstClosestHatedTarget(float radius)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.ApplyLongFloatLong(GetHandle(), radius, 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Will make the specified Ped engage in combat with the closest Ped it hates within a given radius.
        /// </summary>
        /// <param name="radius"></param>
        /// <param name="timeout"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask FightAgainstClosestHatedTarget(float radius, int timeout)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.ApplyLongFloatLongLong(GetHandle(), radius, timeout, 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Will make the specified Ped engage in combat with the targeted Ped.
        /// </summary>
        /// <param name="target"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask FightAgainst(Rage.Ped target)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)target);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // The trailing 0 and 16 are fixed arguments.
                NativeFunctions.ApplyFourLongs(GetHandle(), (uint)target.Handle, 0L, 16L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Will make the specified Ped engage in combat with the targeted Ped.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="timeout">Timeout in milliseconds</param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask FightAgainst(Rage.Ped target, int timeout)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)target);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.ApplyLongQuadrant(GetHandle(), (uint)target.Handle, timeout, 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Tasks the ped to shuffle to the adjacent seat in the current vehicle.
        /// </summary>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask ShuffleToAdjacentSeat()
        {
            HandleValidator.Validate((IValidatable)this);
            // Passes the current vehicle, which the overload validates, so this fails when the ped
            // is on foot.
            return ShuffleToAdjacentSeat(Ped.CurrentVehicle);
        }
        /// <summary>
        /// Tasks the ped to shuffle to the adjacent seat in a vehicle.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask ShuffleToAdjacentSeat(Rage.Vehicle vehicle)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)vehicle);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native7AA80209BDA643EB(GetHandle(), (uint)vehicle.Handle);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped climb anything in front of them that is climbable.
        /// </summary>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask Climb()
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native89D9FCC2435112F1(GetHandle(), true);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Instructs the ped to patrol along the points of a patrol graph.
        /// </summary>
        /// <param name="patrolGraph"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask Patrol(Rage.PatrolGraph patrolGraph)
        {
            // Uses the default p1 of 0 and keeps the current waypoint and behaviour.
            return StartPatrol(patrolGraph, 0L, overrideCurrentWaypoint: false, overrideCurrentBehavior: false);
        }
        /// <summary>
        /// Instructs the ped to patrol along the points of a patrol graph.
        /// </summary>
        /// <param name="patrolGraph"></param>
        /// <param name="p1"></param>
        /// <param name="overrideCurrentWaypoint"></param>
        /// <param name="overrideCurrentBehavior"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        internal Rage.PedTask StartPatrol(Rage.PatrolGraph patrolGraph, long p1, bool overrideCurrentWaypoint, bool overrideCurrentBehavior)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // Must run before the call, because the native looks the graph up by name.
                patrolGraph.EnsureNativeGraph();
                NativeFunctions.ApplyUintStringLongBools(GetHandle(), patrolGraph.Name, p1, overrideCurrentWaypoint, overrideCurrentBehavior);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        internal Rage.PedTask RunWaypointRoute(Vector3[] waypoints, float speed)
        {
            HandleValidator.Validate((IValidatable)this);
            // At most 8 waypoints are accepted. Longer routes throw before any native route state
            // is touched.
            if (waypoints.Length > 8)
            {
                throw new ArgumentException(Module.ma<string>(1392948815u), Module.ly<string>(522460029u));
            }
            // Starts a fresh route. Each waypoint below is appended in array order, and an empty
            // array produces an empty route.
            NativeFunctions.Native841142A1376E9006();
            Vector3[] array = waypoints;
            foreach (Vector3 waypoint in array)
            {
                NativeFunctions.Native1E7889778264843A(waypoint.X, waypoint.Y, waypoint.Z);
            }
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // 0.5, 5 and 40000 are fixed route arguments; only speed comes from the caller.
                NativeFunctions.Native595583281858626E(GetHandle(), speed, 0L, 0.5f, 5f, 40000f);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped aim and fire a firearm.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="duration"></param>
        /// <param name="firingPattern"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask FireWeaponAt(Rage.Entity target, int duration, FiringPattern firingPattern)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)target);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native08DA95E8298AE772(GetHandle(), (uint)target.Handle, duration, (uint)firingPattern);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped aim and fire a firearm.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="duration"></param>
        /// <param name="firingPattern"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask FireWeaponAt(Rage.Vector3 target, int duration, FiringPattern firingPattern)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.Native46A6CC01E0826106(GetHandle(), target.X, target.Y, target.Z, duration, (uint)firingPattern, 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped follow the navigation mesh to a specified position.
        /// </summary>
        /// <param name="targetPosition"></param>
        /// <param name="targetHeading"></param>
        /// <param name="moveBlendRatio"></param>
        /// <param name="distanceThreshold"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask FollowNavigationMeshToPosition(Rage.Vector3 targetPosition, float targetHeading, float moveBlendRatio, float distanceThreshold)
        {
            // Timeout -1 is passed when none is given.
            return FollowNavigationMeshToPosition(targetPosition, targetHeading, moveBlendRatio, distanceThreshold, -1);
        }
        /// <summary>
        /// Makes the ped follow the navigation mesh to a specified position.
        /// </summary>
        /// <param name="targetPosition"></param>
        /// <param name="targetHeading"></param>
        /// <param name="moveBlendRatio"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask FollowNavigationMeshToPosition(Rage.Vector3 targetPosition, float targetHeading, float moveBlendRatio)
        {
            // Calls the int overload with -1 as the timeout, which then uses a distance threshold
            // of 0.
            return FollowNavigationMeshToPosition(targetPosition, targetHeading, moveBlendRatio, -1);
        }
        /// <summary>
        /// Makes the ped follow the navigation mesh to a specified position.
        /// </summary>
        /// <param name="targetPosition"></param>
        /// <param name="targetHeading"></param>
        /// <param name="moveBlendRatio"></param>
        /// <param name="timeout"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask FollowNavigationMeshToPosition(Rage.Vector3 targetPosition, float targetHeading, float moveBlendRatio, int timeout)
        {
            return FollowNavigationMeshToPosition(targetPosition, targetHeading, moveBlendRatio, 0f, timeout);
        }
        /// <summary>
        /// Makes the ped follow the navigation mesh to a specified position.
        /// </summary>
        /// <param name="targetPosition">The position to move to.</param>
        /// <param name="targetHeading">The heading to achieve at the destination position.</param>
        /// <param name="moveBlendRatio"></param>
        /// <param name="distanceThreshold">The distance from the target position to consider the ped close enough.</param>
        /// <param name="timeout"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask FollowNavigationMeshToPosition(Rage.Vector3 targetPosition, float targetHeading, float moveBlendRatio, float distanceThreshold, int timeout)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // The argument order differs from this method's: timeout comes before the
                // threshold, and the heading is last.
                NativeFunctions.TaskFollowNavMeshToCoord(GetHandle(), targetPosition.X, targetPosition.Y, targetPosition.Z, moveBlendRatio, timeout, distanceThreshold, 0L, targetHeading);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped take cover from a Ped.
        /// </summary>
        /// <param name="ped"></param>
        /// <param name="duration"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask TakeCoverFrom(Rage.Ped ped, int duration)
        {
            return TakeCoverFrom(ped, duration, shootAtTarget: false);
        }
        /// <summary>
        /// Makes the ped take cover from a Ped.
        /// </summary>
        /// <param name="ped"></param>
        /// <param name="duration"></param>
        /// <param name="shootAtTarget"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask TakeCoverFrom(Rage.Ped ped, int duration, bool shootAtTarget)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)ped);
            // Player peds are rejected for all cover tasks, both from a ped and at a position.
            if (Ped.IsPlayer)
            {
                throw new ArgumentException(Module.lw<string>(1691909094u));
            }
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.ApplyThreeLongsBoolDefaultTrue(GetHandle(), (uint)ped.Handle, duration, shootAtTarget, true);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped take cover away from a specified position.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="duration"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask TakeCoverFrom(Rage.Vector3 position, int duration)
        {
            return TakeCoverFrom(position, duration, shootAtTarget: false);
        }
        /// <summary>
        /// Makes the ped take cover away from a specified position.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="duration"></param>
        /// <param name="shootAtTarget"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask TakeCoverFrom(Rage.Vector3 position, int duration, bool shootAtTarget)
        {
            HandleValidator.Validate((IValidatable)this);
            if (Ped.IsPlayer)
            {
                throw new ArgumentException(Module.lx<string>(492563076u));
            }
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.ApplyLongFloatsLongBool(GetHandle(), position.X, position.Y, position.Z, duration, shootAtTarget);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped take cover at a position, facing a target position.
        /// </summary>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask TakeCoverAt(Rage.Vector3 position, Rage.Vector3 target, int duration, bool shootAtTarget)
        {
            HandleValidator.Validate((IValidatable)this);
            if (Ped.IsPlayer)
            {
                throw new ArgumentException(Module.ma<string>(2715181749u));
            }
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.ApplyLongFloatsWithFlags(GetHandle(), position.X, position.Y, position.Z, target.X, target.Y, target.Z, duration, shootAtTarget, false, false);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped put their hands up.
        /// </summary>
        /// <param name="duration"></param>
        /// <param name="lookAtTarget"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask PutHandsUp(int duration, Rage.Ped lookAtTarget)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                ulong handle = GetHandle();
                long num = duration;
                // A null or invalid look target becomes handle 0 instead of throwing. Only the
                // tasked ped itself is validated.
                PoolHandle poolHandle = ((!((Entity)lookAtTarget != (Entity)null) || !lookAtTarget.IsValid) ? ((PoolHandle)0u) : lookAtTarget.Handle);
                NativeFunctions.InvokeVoidLongQuint((long)handle, num, (uint)poolHandle, -1L, 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        internal PedTask SurrenderTask()
        {
            HandleValidator.Validate((IValidatable)this);
            // Player peds are rejected for this task, as for the cover tasks.
            if (Ped.IsPlayer)
            {
                throw new ArgumentException(Module.lz<string>(3879868739u));
            }
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.ApplyUint(GetHandle());
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped cower for a certain duration.
        /// </summary>
        /// <param name="duration"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask Cower(int duration)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.InvokeVoidUintIntOptionals(GetHandle(), duration, 0u, 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped cower for a certain duration
        /// </summary>
        /// <param name="duration"></param>
        /// <param name="target"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask Cower(int duration, Rage.Ped target)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // A null or non-existing target is passed as 0, matching the one-argument
                // overload.
                NativeFunctions.InvokeVoidUintIntOptionals(GetHandle(), duration, (uint)((bool)(Entity)target ? (int)target.Handle.Value : 0), 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Instructs the Ped to follow another entity's offset position.
        /// </summary>
        /// <param name="target">The target entity.</param>
        /// <param name="offset">The position offset from the target entity.</param>
        /// <param name="moveBlendRatio"></param>
        /// <returns>The returned <see cref="PedTask" /> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask FollowToOffsetFromEntity(Rage.Entity target, Rage.Vector3 offset, float moveBlendRatio)
        {
            return FollowToOffsetFromEntity(target, offset, moveBlendRatio, -1);
        }
        /// <summary>
        /// Instructs the Ped to follow another entity's offset position.
        /// </summary>
        /// <param name="target">The target entity.</param>
        /// <param name="offset">The position offset from the target entity.</param>
        /// <param name="moveBlendRatio"></param>
        /// <param name="timeout">The amount of time this task should be executed for. -1 to execute forever.</param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask FollowToOffsetFromEntity(Rage.Entity target, Rage.Vector3 offset, float moveBlendRatio, int timeout)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)target);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // 0.1 and the five true values are fixed arguments. A timeout of -1 follows
                // forever.
                NativeFunctions.Native304AE42E357B8C7E(GetHandle(), (uint)target.Handle, offset.X, offset.Y, offset.Z, moveBlendRatio, timeout, 0.1f, true, true, true, true, true);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped move straight to a position.
        /// </summary>
        /// <param name="targetPosition"></param>
        /// <param name="moveBlendRatio"></param>
        /// <param name="targetHeading"></param>
        /// <param name="distanceToSlideAt"></param>
        /// <param name="timeout"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask GoStraightToPosition(Rage.Vector3 targetPosition, float moveBlendRatio, float targetHeading, float distanceToSlideAt, int timeout)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.TaskGoStraightToCoord(GetHandle(), targetPosition.X, targetPosition.Y, targetPosition.Z, moveBlendRatio, timeout, targetHeading, distanceToSlideAt, 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes a ped turn to face a set position.
        /// </summary>
        /// <param name="position"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask Face(Rage.Vector3 position)
        {
            return Face(position, -1);
        }
        /// <summary>
        /// Makes a ped turn to face a set position.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="duration"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask Face(Rage.Vector3 position, int duration)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.TaskTurnPedToFaceCoord(GetHandle(), position.X, position.Y, position.Z, duration);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes a ped turn to face a set entity.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask Face(Rage.Entity entity)
        {
            return Face(entity, -1);
        }
        /// <summary>
        /// Makes a ped turn to face a set entity.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="duration"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask Face(Rage.Entity entity, int duration)
        {
            HandleValidator.Validate((IValidatable)this);
            HandleValidator.Validate((IHandleable)entity);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // The three -1 values are fixed arguments. A duration of -1 faces indefinitely.
                NativeFunctions.Native5AD23D40115353AC(GetHandle(), (uint)entity.Handle, duration, -1f, -1f, -1f);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped wander around.
        /// </summary>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask Wander()
        {
            return Wander(null);
        }
        /// <summary>
        /// Makes the ped wander around.
        /// </summary>
        /// <param name="heading"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask Wander(float? heading)
        {
            HandleValidator.Validate((IValidatable)this);
            // With no heading, 0 is passed.
            float unk = 0f;
            if (heading.HasValue)
            {
                unk = heading.Value;
                if (unk >= -0.1f && unk < 0f)
                {
                    unk = -0.1f;
                }
                else if (unk >= 0f && unk <= 0.1f)
                {
                    unk = 0.1f;
                }
            }
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                NativeFunctions.TaskWanderStandard(GetHandle(), unk, 0);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped wander within a radius around a position.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="radius"></param>
        /// <param name="pauseDuration"></param>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask Wander(Rage.Vector3 position, float radius, float pauseDuration)
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // Uses Ped.Handle directly rather than GetHandle.
                NativeFunctions.NativeE054346CA3A0F315((uint)Ped.Handle, position.X, position.Y, position.Z, radius, 0f, pauseDuration, 0f);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }
        /// <summary>
        /// Makes the ped climb a nearby ladder.
        /// </summary>
        /// <returns>The returned <see cref="PedTask"/> is always invalid. There are no
        /// natives for checking the status of this task.</returns>
        public Rage.PedTask ClimbLadder()
        {
            HandleValidator.Validate((IValidatable)this);
            using (NativeTaskBuffer taskBuffer = new NativeTaskBuffer())
            {
                // The remaining arguments are fixed at zero.
                NativeFunctions.NativeB6C987F9285A3814(GetHandle(), 0f, 0L, 0L);
                return new PedTask(Ped, taskBuffer, taskSequence);
            }
        }

        /// <summary>
        /// Gets the handle of the ped this task is being executed on. The returned value will be 0u if this task belongs to a <see cref="TaskSequence"/>.
        /// </summary>
        protected uint GetHandle()
        {
            // Task-sequence builders pass handle 0 to every native, so one invoker can record
            // tasks into the sequence rather than onto a live ped.
            if (taskSequence != null)
            {
                return 0u;
            }
            // Uses the cast to Entity so the Entity inequality operator is applied, not a
            // reference check on Ped.
            if ((Entity)Ped != (Entity)null)
            {
                return (uint)Ped.Handle;
            }
            // Reached only when there is no sequence and the ped is null.
            throw new InvalidOperationException(Module.ly<string>(3816584203u));
        }
        /// <summary>
        /// Callback handed to native code as a function pointer. It copies length bytes from source
        /// to destination and returns the first argument unchanged.
        /// </summary>
        internal unsafe static nint CopyMemory(nint initializedArgument, nint destination, nint source, int length)
        {
            MemoryUtil.Copy((byte*)(void*)destination, (byte*)(void*)source, length);
            return initializedArgument;
        }

        internal class NamedNativeScope : IDisposable
        {
            private static StaticFinalizer staticFinalizer;
            private static nint patchAddress;
            private static nint stubMemory;
            private static int valueOffset;
            private static byte[] originalBytes;
            private static byte[] jumpBytes;

            private uint nameHash;

            static NamedNativeScope()
            {
                patchAddress = GameEngine.GetInstance<GameContext>().TaskPatchAddress;
                originalBytes = MemoryUtil.CopyTemplate(SeededByteSource.pm(60524));
                // Registers the same exit cleanup as NativeTaskBuffer, but with this class's own
                // stub and original bytes.
                GameEngine.ProcessExit += new EventHandler(NamedCleanupEventSink.Instance.OnAppExit);
                staticFinalizer = new StaticFinalizer(new Action(Cleanup));
                jumpBytes = MemoryUtil.CopyTemplate(SeededByteSource.pm(60449));
                byte[] stub = MemoryUtil.CopyTemplate(SeededByteSource.pm(60438), out int[] offsets);
                valueOffset = offsets[0];
                int returnAddressOffset = offsets[1];
                // Allocated once per process in the static constructor and released by Cleanup,
                // either on application exit or through the static finalizer.
                stubMemory = Marshal.AllocHGlobal(stub.Length);
                MemoryUtil.Zero(stubMemory, stub.Length);
                // The return target is the patch address plus 13, the same rule NativeTaskBuffer
                // follows. Both classes patch the same address, so a NativeTaskBuffer and a
                // NamedNativeScope must never be live at once.
                BitConverter.GetBytes((long)(patchAddress + 13)).CopyTo(stub, returnAddressOffset);
                MemoryUtil.Copy(stubMemory, stub);
            }

            internal NamedNativeScope()
            {
                string name = null;
                // Frame 1 is the caller of this constructor, so the hash is taken from the calling
                // method's name.
                StackFrame frame = new StackTrace().GetFrame(1);
                if (frame != null)
                {
                    name = frame.GetMethod().Name;
                }
                else
                {
                    // Used when no caller frame is available, so a hash is always computed.
                    name = Module.lz<string>(1694117862u);
                }
                // Names are hashed with the game's hash function, so the stored value is a 32-bit
                // hash rather than the string.
                nameHash = Game.GetHashKey(name);
                InstallPatch();
            }

            /// <summary>
            /// Delegates to the hash constructor, so both overloads install the patch.
            /// </summary>
            internal NamedNativeScope(string name)
                : this(Game.GetHashKey(name))
            {
            }

            internal NamedNativeScope(uint hash)
            {
                nameHash = hash;
                InstallPatch();
            }

            /// <summary>
            /// Falls back to restoring the patch when Dispose was not called.
            /// </summary>
            ~NamedNativeScope()
            {
                Release();
            }

            internal uint NameHash
            {
                get { return nameHash; }
            }

            private void Release()
            {
                RestorePatch();
            }

            public void Dispose()
            {
                Release();
                // The patch is already restored, so the finalizer is not needed.
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Writes this scope's name hash into the shared stub, then redirects the patch address
            /// to the stub. Because the stub and patch address are static, only one scope can be
            /// active at a time. A nested scope would overwrite the hash, and the first Release
            /// would restore the original bytes for both.
            /// </summary>
            private unsafe void InstallPatch()
            {
                uint value = nameHash;
                byte* ptr = (byte*)(&value);
                MemoryUtil.Copy((byte*)(void*)(stubMemory + valueOffset), ptr, 4);
                BitConverter.GetBytes((long)stubMemory).CopyTo(jumpBytes, 2);
                // The jump bytes overwrite the code at the patch address until RestorePatch copies
                // the original bytes back. Every constructor must therefore be paired with Dispose
                // or the finalizer.
                MemoryUtil.Copy(patchAddress, jumpBytes);
            }

            private static void RestorePatch()
            {
                MemoryUtil.Copy(patchAddress, originalBytes);
            }

            /// <summary>
            /// Uses the same order and guards as NativeTaskBuffer.Cleanup: restore the game code,
            /// then free the stub, and skip freeing if the stub is already freed.
            /// </summary>
            private static void Cleanup()
            {
                try
                {
                    RestorePatch();
                }
                catch
                {
                }
                if (stubMemory != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(stubMemory);
                    stubMemory = IntPtr.Zero;
                }
            }

            [Serializable]
            internal sealed class NamedCleanupEventSink
            {
                [NonSerialized]
                public static readonly NamedCleanupEventSink Instance = new NamedCleanupEventSink();

                internal void OnAppExit(object sender, EventArgs e)
                {
                    // Static cleanup is reached through an instance method so it can be attached
                    // to the exit event.
                    TaskInvoker.NamedNativeScope.Cleanup();
                }
            }
        }

        internal class NativeTaskBuffer : IDisposable
        {
            private static StaticFinalizer staticFinalizer;
            private static nint patchAddress;
            private static nint stubMemory;
            private static int valueOffset;
            private static byte[] originalBytes;
            private static byte[] jumpBytes;

            private bool released;

            static NativeTaskBuffer()
            {
                // Reads the same patch address as NamedNativeScope. The two patches are mutually
                // exclusive, and whichever releases first restores the original bytes.
                patchAddress = GameEngine.GetInstance<GameContext>().TaskPatchAddress;
                originalBytes = MemoryUtil.CopyTemplate(SeededByteSource.pm(60785));
                // Cleanup runs on application exit so the game code is restored and the stub
                // memory freed even if no finalizer runs.
                GameEngine.ProcessExit += new EventHandler(CleanupEventSink.Instance.OnAppExit);
                // The second cleanup path. Cleanup tolerates running twice because it clears
                // stubMemory after freeing it.
                staticFinalizer = new StaticFinalizer(new Action(Cleanup));
                jumpBytes = MemoryUtil.CopyTemplate(SeededByteSource.pm(60714));
                byte[] stub = MemoryUtil.CopyTemplate(SeededByteSource.pm(60699), out int[] offsets);
                int returnAddressOffset = offsets[0];
                valueOffset = offsets[1];
                // The stub lives in unmanaged memory so its address stays fixed for the life of
                // the process. It is freed only in Cleanup.
                stubMemory = Marshal.AllocHGlobal(stub.Length);
                // Runs on the freshly allocated block before the stub is copied in, using the
                // stub's full length.
                MemoryUtil.Zero(stubMemory, stub.Length);
                // The stub's return address is the patch address plus 13, so the jump bytes are
                // expected to cover exactly 13 bytes of original code. Changing the jump length
                // without changing this offset makes the stub resume in the middle of an
                // instruction.
                BitConverter.GetBytes((long)(patchAddress + 13)).CopyTo(stub, returnAddressOffset);
                MemoryUtil.Copy(stubMemory, stub);
            }

            internal NativeTaskBuffer()
            {
                InstallPatch();
            }

            /// <summary>
            /// Restores the game code if a buffer is abandoned without Dispose. Until then, the
            /// patch stays in place for every native call.
            /// </summary>
            ~NativeTaskBuffer()
            {
                Release();
            }

            internal unsafe uint NativeHandle
            {
                get
                {
                    // After Release the slot may be overwritten by a later buffer on the shared
                    // stub, so 0 is returned instead of a stale value.
                    if (released)
                    {
                        return 0u;
                    }
                    // Reads the 4-byte value that the patched code stored in the stub slot, or the
                    // zero written by InstallPatch if nothing was stored.
                    uint* ptr = (uint*)(void*)(stubMemory + valueOffset);
                    return *ptr;
                }
            }

            private void Release()
            {
                // Set before the bytes are restored so NativeHandle never reads the value slot
                // after release.
                released = true;
                RestorePatch();
            }

            public void Dispose()
            {
                // Restores the patch immediately. Every task method ends its using block here,
                // after PedTask has been built from this buffer.
                Release();
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Zeroes the stub's value slot before redirecting the patch address. NativeHandle then
            /// reads 0 unless the engine writes a handle into the slot while the patch is in place.
            /// </summary>
            private unsafe void InstallPatch()
            {
                uint value = 0u;
                byte* ptr = (byte*)(&value);
                MemoryUtil.Copy((byte*)(void*)(stubMemory + valueOffset), ptr, 4);
                // The stub's 64-bit address is written at offset 2 of the jump bytes, so the jump
                // sequence must keep its address field at bytes 2 to 9.
                BitConverter.GetBytes((long)stubMemory).CopyTo(jumpBytes, 2);
                MemoryUtil.Copy(patchAddress, jumpBytes);
            }

            private static void RestorePatch()
            {
                MemoryUtil.Copy(patchAddress, originalBytes);
            }

            /// <summary>
            /// Restores the game code and then frees the stub. The order matters: freeing first
            /// would leave a live jump into freed memory.
            /// </summary>
            private static void Cleanup()
            {
                // A failure to restore is swallowed so the stub memory is still released during
                // shutdown.
                try
                {
                    RestorePatch();
                }
                catch
                {
                }
                // Guarding on zero makes a second call, from exit and then from the finalizer, a
                // no-op.
                if (stubMemory != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(stubMemory);
                    stubMemory = IntPtr.Zero;
                }
            }

            [Serializable]
            internal sealed class CleanupEventSink
            {
                [NonSerialized]
                public static readonly CleanupEventSink Instance = new CleanupEventSink();

                internal void OnAppExit(object sender, EventArgs e)
                {
                    // Static cleanup is reached through an instance method so it can be attached
                    // to the exit event.
                    NativeTaskBuffer.Cleanup();
                }
            }
        }

        private delegate nint CopyMemoryHandler(nint initializedArgument, nint destination, nint source, int length);
    }
}
