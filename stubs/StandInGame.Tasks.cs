// Stand-in for the game's ped tasks. A task native gives a ped its task (or, with ped 0, adds the task to the
// task sequence being opened), and the game carries it out in its world (StandInGame.World.cs): the ped walks,
// runs or drives to where the task takes it, follows or faces an entity, takes a seat or leaves it, or waits out
// the task's time; an action the world has no model for (lassoing, looting, hogtying, reloading, climbing...)
// takes one second of game time. Tasks move on by the game time gone since, whenever a task native is called
// (UpdateTasks). GET_SCRIPT_TASK_STATUS answers from the ped's task, which it knows by the hash of "SCRIPT_" and
// the task native's name: 0 waiting to start (the frame it was given), 1 performing, 7 finished or not the ped's
// task. The ped's task block in memory answers too: ped info +0x100 points at it while the ped has a task, its
// marker at +228 holding the status. Also task sequences, point routes and patrol routes. State in the host
// AppDomain.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

public sealed unsafe partial class StandInGame
{
    private const int TaskWaiting = 0, TaskPerforming = 1, TaskFinished = 7;
    private const int ActionTime = 1000, TaskBlockOffset = 0x100, TaskBlockSize = 296, TaskMarkerOffset = 228;
    private static readonly uint PerformSequenceTask = StandInNatives.Joaat("SCRIPT_TASK_PERFORM_SEQUENCE");

    /// <summary>A task given to a ped, or kept in a sequence until a ped performs it.</summary>
    private sealed class TaskState
    {
        public uint Hash;

        /// <summary>The entity the ped goes to, follows or faces; 0 for a place.</summary>
        public uint Target;

        /// <summary>The place the ped goes to or faces, and the offset from the target in its own axes.</summary>
        public Vec Destination, Offset;

        public bool Moves, Drives, Faces, Arrives = true, UntilTargetDies;
        public float Speed, Radius = 0.5f, Heading = float.NaN;

        /// <summary>Game milliseconds the task lasts (-1 until it is done), and after which it gives up (-1 never).</summary>
        public int Duration = -1, Timeout = -1;

        /// <summary>Points the ped goes to in turn, back to the first when the route loops.</summary>
        public Vec[] Route;
        public bool Loops;

        /// <summary>What the task leaves the ped in when it is done.</summary>
        public Action<WorldEntity> Finish;

        public int Status, RouteIndex, Slot;
        public uint Given, Updated, GivenFrame;

        public TaskState Copy() => (TaskState)MemberwiseClone();
    }

    private sealed class TaskSequence
    {
        public readonly List<TaskState> Tasks = new List<TaskState>();
        public bool Repeat;
    }

    private sealed class SequenceRun
    {
        public List<TaskState> Tasks;
        public bool Repeat;
        public int Progress;
        public uint Started;
    }

    private sealed class PatrolRoute
    {
        public readonly SortedDictionary<int, Vec> Nodes = new SortedDictionary<int, Vec>();
        public readonly List<KeyValuePair<int, int>> Links = new List<KeyValuePair<int, int>>();
    }

    private readonly Dictionary<uint, TaskState> pedTasks = new Dictionary<uint, TaskState>();
    private readonly Dictionary<uint, SequenceRun> sequenceRuns = new Dictionary<uint, SequenceRun>();
    private readonly Dictionary<int, TaskSequence> taskSequences = new Dictionary<int, TaskSequence>();
    private readonly Dictionary<int, IntPtr> taskBlocks = new Dictionary<int, IntPtr>();
    private readonly Dictionary<string, PatrolRoute> patrolRoutes = new Dictionary<string, PatrolRoute>();
    private readonly List<Vec> pointRoute = new List<Vec>();
    private TaskSequence openSequence;
    private PatrolRoute openPatrolRoute;
    private string openPatrolRouteName;
    private int nextTaskSequence = 1;

    /// <summary>Carries every ped's task on to the present game time.</summary>
    internal void UpdateTasks()
    {
        foreach (uint handle in pedTasks.Keys.ToArray())
        {
            WorldEntity ped = Find(handle);
            if (ped != null)
            {
                Advance(ped, pedTasks[handle]);
                continue;
            }
            int slot = pedTasks[handle].Slot;
            pedTasks.Remove(handle);
            sequenceRuns.Remove(handle);
            if (!pedTasks.Values.Any(t => t.Slot == slot))
                *(IntPtr*)(PedInfo(slot) + TaskBlockOffset) = IntPtr.Zero;
        }
    }

    /// <summary>A task native's call: the task goes to the ped of argument 0, or into the open sequence for ped 0.</summary>
    private void Give(NativeCall call, TaskState task, [CallerMemberName] string native = null)
    {
        UpdateTasks();
        var name = new StringBuilder("SCRIPT");
        foreach (char c in native)
            name.Append(char.IsUpper(c) ? "_" + c : char.ToUpperInvariant(c).ToString());
        task.Hash = StandInNatives.Joaat(name.ToString());
        if (call.UInt(0) == 0)
        {
            openSequence?.Tasks.Add(task);
            return;
        }
        WorldEntity ped = Ped(call, 0);
        if (ped == null)
            return;
        sequenceRuns.Remove(ped.Handle);
        Start(ped, task);
    }

    private void Start(WorldEntity ped, TaskState template)
    {
        TaskState task = template.Copy();
        task.Given = task.Updated = GameTime;
        task.GivenFrame = FrameCount;
        task.Status = TaskWaiting;
        task.RouteIndex = 0;
        task.Slot = ped.Slot;
        pedTasks[ped.Handle] = task;
        Mark(ped, task);
    }

    /// <summary>The ped starts on its task the frame after it was given; from then on the task runs by game time.</summary>
    private void Advance(WorldEntity ped, TaskState task)
    {
        if (task.Status == TaskFinished || FrameCount == task.GivenFrame)
            return;
        float seconds = (GameTime - task.Updated) / 1000f;
        task.Updated = GameTime;
        if (task.Status == TaskWaiting)
        {
            task.Status = TaskPerforming;
            Mark(ped, task);
        }
        WorldEntity target = task.Target != 0 ? Find(task.Target) : null;
        if (task.Target != 0 && (target == null || task.UntilTargetDies && target.Dead) || task.Timeout >= 0 && GameTime - task.Given >= task.Timeout)
        {
            End(ped, task, false);
            return;
        }
        Vec goal = target != null ? target.Position + LocalToWorld(target.Orientation, task.Offset)
            : task.Route != null && task.Route.Length > 0 ? task.Route[task.RouteIndex] : task.Destination;
        if (task.Moves)
        {
            WorldEntity mover = task.Drives ? ped.Carrier : ped;
            if (mover == null || task.Route != null && task.Route.Length == 0)
            {
                End(ped, task, mover != null);
                return;
            }
            if (Step(mover, goal, task.Speed * seconds) <= task.Radius)
            {
                if (task.Route != null && (task.RouteIndex + 1 < task.Route.Length || task.Loops))
                {
                    task.RouteIndex = (task.RouteIndex + 1) % task.Route.Length;
                }
                else if (task.Arrives)
                {
                    End(ped, task, true);
                    return;
                }
            }
        }
        else if (task.Faces)
        {
            Turn(ped, goal - ped.Position);
        }
        if (task.Duration >= 0 && GameTime - task.Given >= task.Duration)
            End(ped, task, true);
    }

    /// <summary>Moves an entity up to distance towards a place, facing the way it goes; how far it still has to go.</summary>
    private float Step(WorldEntity mover, Vec goal, float distance)
    {
        Vec way = goal - mover.Position;
        float left = way.Length;
        if (left < 1e-4f)
            return 0f;
        float step = Math.Min(distance, left);
        mover.Orientation = Quat.About(0f, 0f, 1f, HeadingAlong(way));
        Move(mover, mover.Position + way * (step / left));
        return left - step;
    }

    private void Turn(WorldEntity ped, Vec way)
    {
        if (way.X * way.X + way.Y * way.Y < 1e-8f)
            return;
        ped.Orientation = Quat.About(0f, 0f, 1f, HeadingAlong(way));
        Sync(ped);
    }

    private static float HeadingAlong(Vec way) => (float)(Math.Atan2(-way.X, way.Y) * 180.0 / Math.PI);

    /// <summary>Ends the ped's task, done or given up; a ped performing a sequence goes on to its next task.</summary>
    private void End(WorldEntity ped, TaskState task, bool done)
    {
        task.Status = TaskFinished;
        if (done)
        {
            task.Finish?.Invoke(ped);
            if (Math.Abs(task.Heading) <= 360f)
            {
                ped.Orientation = Quat.About(0f, 0f, 1f, task.Heading);
                Sync(ped);
            }
        }
        Mark(ped, null);
        if (!sequenceRuns.TryGetValue(ped.Handle, out SequenceRun run))
            return;
        run.Progress++;
        if (run.Progress >= run.Tasks.Count && run.Repeat && run.Tasks.Count > 0)
            run.Progress = 0;
        if (run.Progress < run.Tasks.Count)
            Start(ped, run.Tasks[run.Progress]);
        else
            sequenceRuns.Remove(ped.Handle);
    }

    /// <summary>Points the ped's task block at its task's status, or clears it.</summary>
    private void Mark(WorldEntity ped, TaskState task)
    {
        var entry = (IntPtr*)(PedInfo(ped.Slot) + TaskBlockOffset);
        if (task == null)
        {
            *entry = IntPtr.Zero;
            return;
        }
        if (!taskBlocks.TryGetValue(ped.Slot, out IntPtr block))
            taskBlocks[ped.Slot] = block = (IntPtr)Zeroed(TaskBlockSize);
        *(uint*)((byte*)block + TaskMarkerOffset) = (uint)task.Status;
        *entry = block;
    }

    /// <summary>Metres a second for a move blend ratio: 1 walks, 2 runs, 3 sprints.</summary>
    private static float MoveSpeed(float moveBlendRatio) =>
        moveBlendRatio <= 0f ? 1.5f : moveBlendRatio <= 1f ? 1.5f * moveBlendRatio : moveBlendRatio <= 2f ? 1.5f + 2.5f * (moveBlendRatio - 1f) : 4f + 2f * (moveBlendRatio - 2f);

    private static TaskState Act(Action<WorldEntity> finish = null) => new TaskState { Duration = ActionTime, Finish = finish };

    private static TaskState Wait(int duration) => new TaskState { Duration = duration };

    private static TaskState Forever() => new TaskState();

    private static TaskState GoTo(Vec destination, float speed, float radius) =>
        new TaskState { Moves = true, Destination = destination, Speed = speed, Radius = Math.Max(radius, 0.1f) };

    private static TaskState Follow(uint target, Vec offset, float speed, float radius) =>
        new TaskState { Moves = true, Target = target, Offset = offset, Speed = speed, Radius = Math.Max(radius, 0.1f) };

    private static TaskState Face(uint target, Vec place, int duration) =>
        new TaskState { Faces = true, Target = target, Destination = place, Duration = duration };

    /// <summary>Puts the ped on a seat of the vehicle or horse with this handle, as the game numbers seats.</summary>
    private Action<WorldEntity> TakeSeat(uint carrier, int gameSeat) => ped =>
    {
        WorldEntity vehicle = Find(carrier);
        if (vehicle != null && !vehicle.Dead)
            SeatPed(ped, vehicle, gameSeat);
    };

    /// <summary>Takes the ped off what it sits on (only off this carrier, when one is given), putting it down beside.</summary>
    private Action<WorldEntity> LeaveSeat(uint carrier, bool horse) => ped =>
    {
        if (ped.Carrier != null && ped.Carrier.IsHorse == horse && (carrier == 0 || ped.Carrier.Handle == carrier))
            Unseat(ped, true);
    };

    [Native(0x77F1BEB8863288D5)]
    private void GetScriptTaskStatus(NativeCall call)
    {
        UpdateTasks();
        uint ped = call.UInt(0), task = call.UInt(1);
        int status = TaskFinished;
        if (task == PerformSequenceTask && sequenceRuns.TryGetValue(ped, out SequenceRun run))
            status = run.Started == FrameCount ? TaskWaiting : TaskPerforming;
        else if (pedTasks.TryGetValue(ped, out TaskState given) && given.Hash == task)
            status = given.Status;
        call.Return(status);
    }

    private void ClearTasks(WorldEntity ped, bool immediately)
    {
        if (ped == null)
            return;
        UpdateTasks();
        sequenceRuns.Remove(ped.Handle);
        if (pedTasks.TryGetValue(ped.Handle, out TaskState task))
            task.Status = TaskFinished;
        Mark(ped, null);
        if (immediately)
            Unseat(ped, true);
    }

    [Native(0xE1EF3C1216AFF2CD)]
    private void ClearPedTasks(NativeCall call) => ClearTasks(Ped(call, 0), false);

    /// <summary>As CLEAR_PED_TASKS, and a ped on a vehicle or horse is put off it at once.</summary>
    [Native(0xAAA34F8A7CB32098)]
    private void ClearPedTasksImmediately(NativeCall call) => ClearTasks(Ped(call, 0), true);

    /// <summary>The stand-in's peds have no secondary tasks.</summary>
    [Native(0x176CECF6F920D707)]
    private void ClearPedSecondaryTask(NativeCall call)
    {
    }

    [Native(0xE8854A4326B9E12B)]
    private void OpenSequenceTask(NativeCall call)
    {
        openSequence = new TaskSequence();
        taskSequences[nextTaskSequence] = openSequence;
        call.WriteInt(0, nextTaskSequence++);
    }

    [Native(0x39E72BC99E6360CB)]
    private void CloseSequenceTask(NativeCall call)
    {
        if (taskSequences.TryGetValue(call.Int(0), out TaskSequence sequence) && sequence == openSequence)
            openSequence = null;
    }

    [Native(0x58C70CF3A41E4AE7)]
    private void SetSequenceToRepeat(NativeCall call)
    {
        if (taskSequences.TryGetValue(call.Int(0), out TaskSequence sequence))
            sequence.Repeat = call.Bool(1);
    }

    [Native(0x3841422E9C488D8C)]
    private void ClearSequenceTask(NativeCall call)
    {
        int id = *(int*)call.Pointer(0);
        if (taskSequences.TryGetValue(id, out TaskSequence sequence) && sequence == openSequence)
            openSequence = null;
        taskSequences.Remove(id);
        call.WriteInt(0, 0);
    }

    [Native(0x5ABA3986D90D8A3B)]
    private void TaskPerformSequence(NativeCall call) => PerformSequence(Ped(call, 0), call.Int(1), 0);

    [Native(0x89221B16730234F0)]
    private void TaskPerformSequenceFromProgress(NativeCall call) => PerformSequence(Ped(call, 0), call.Int(1), call.Int(2));

    /// <summary>The ped performs a copy of the sequence's tasks from one of them on.</summary>
    private void PerformSequence(WorldEntity ped, int id, int progress)
    {
        if (ped == null || !taskSequences.TryGetValue(id, out TaskSequence sequence))
            return;
        ClearTasks(ped, false);
        var run = new SequenceRun { Tasks = sequence.Tasks.ToList(), Repeat = sequence.Repeat, Progress = Math.Max(progress, 0), Started = FrameCount };
        if (run.Progress >= run.Tasks.Count)
            return;
        sequenceRuns[ped.Handle] = run;
        Start(ped, run.Tasks[run.Progress]);
    }

    [Native(0x00A9010CFE1E3533)]
    private void GetSequenceProgress(NativeCall call)
    {
        UpdateTasks();
        call.Return(sequenceRuns.TryGetValue(call.UInt(0), out SequenceRun run) ? run.Progress : -1);
    }

    [Native(0x841142A1376E9006)]
    private void FlushRoute(NativeCall call) => pointRoute.Clear();

    [Native(0x1E7889778264843A)]
    private void ExtendRoute(NativeCall call) => pointRoute.Add(At(call, 0));

    [Native(0x595583281858626E)]
    private void TaskFollowPointRoute(NativeCall call) =>
        Give(call, new TaskState { Moves = true, Route = pointRoute.ToArray(), Speed = MoveSpeed(call.Float(1)) });

    [Native(0xA36BFB5EE89F3D82)]
    private void OpenPatrolRoute(NativeCall call)
    {
        openPatrolRoute = new PatrolRoute();
        openPatrolRouteName = call.String(0);
    }

    [Native(0x8EDF950167586B7C)]
    private void AddPatrolRouteNode(NativeCall call)
    {
        if (openPatrolRoute != null)
            openPatrolRoute.Nodes[call.Int(0)] = At(call, 2);
    }

    [Native(0x23083260DEC3A551)]
    private void AddPatrolRouteLink(NativeCall call) => openPatrolRoute?.Links.Add(new KeyValuePair<int, int>(call.Int(0), call.Int(1)));

    [Native(0xB043ECA801B8CBC1)]
    private void ClosePatrolRoute(NativeCall call)
    {
    }

    [Native(0xAF8A443CCC8018DC)]
    private void CreatePatrolRoute(NativeCall call)
    {
        if (openPatrolRoute != null && openPatrolRouteName != null)
            patrolRoutes[openPatrolRouteName] = openPatrolRoute;
        openPatrolRoute = null;
    }

    [Native(0x7767DD9D65E91319)]
    private void DeletePatrolRoute(NativeCall call) => patrolRoutes.Remove(call.String(0));

    /// <summary>
    /// The ped walks the route from its first node, along each node's first link, for as long as the task
    /// lasts; back to the first node when the links lead round.
    /// </summary>
    [Native(0xBDA5DF49D080FE4E)]
    private void TaskPatrol(NativeCall call)
    {
        var path = new List<int>();
        bool loops = false;
        if (patrolRoutes.TryGetValue(call.String(1) ?? string.Empty, out PatrolRoute route) && route.Nodes.Count > 0)
        {
            for (int node = route.Nodes.Keys.First(); !path.Contains(node); )
            {
                path.Add(node);
                int from = node;
                node = route.Links.Where(l => l.Key == from).Select(l => l.Value).DefaultIfEmpty(-1).First();
                if (!route.Nodes.ContainsKey(node))
                    break;
                loops = node == path[0];
            }
        }
        Give(call, new TaskState { Moves = true, Route = path.Select(n => route.Nodes[n]).ToArray(), Loops = loops, Arrives = false, Speed = MoveSpeed(1f) });
    }

    [Native(0x04ACFAC71E6858F9)]
    private void TaskWalkAway(NativeCall call) => Give(call, Act());

    [Native(0xC716EB2BD16370A3)]
    private void TaskLassoPed(NativeCall call) => Give(call, Act());

    [Native(0x48FAE038401A2888)]
    private void TaskLootEntity(NativeCall call) => Give(call, Act());

    [Native(0xF90427F00A495A28)]
    private void TaskKnockedOut(NativeCall call) => Give(call, Forever());

    /// <summary>The ped falls down and stays hogtieable.</summary>
    [Native(0x6AFD8FE0D723328F)]
    private void TaskHogtieable(NativeCall call) => Give(call, Forever());

    /// <summary>The ped takes a carriable state (knocked out, hogtied...), carried by the ped of argument 2 if any.</summary>
    [Native(0xF0B4F759F35CC7F5)]
    private void TaskSetCarriableState(NativeCall call) => Give(call, Forever());

    [Native(0x27829AFD3E03AC1A)]
    private void TaskHogtieTargetPed(NativeCall call) => Give(call, Act());

    [Native(0x81D16C4FF3A77ADF)]
    private void TaskCutFreeHogtiedTargetPed(NativeCall call) => Give(call, Act());

    [Native(0x92DB0739813C5186)]
    private void TaskMountAnimal(NativeCall call)
    {
        TaskState task = Follow(call.UInt(1), default(Vec), MoveSpeed(call.Float(4)), 1.5f);
        task.Timeout = call.Int(2);
        task.Finish = TakeSeat(call.UInt(1), call.Int(3));
        Give(call, task);
    }

    [Native(0x48E92D3DDE23C23A)]
    private void TaskDismountAnimal(NativeCall call) => Give(call, Act(LeaveSeat(0, true)));

    /// <summary>The ped takes hold of the horse of argument 1.</summary>
    [Native(0x9A7A4A54596FE09D)]
    private void TaskAttachToHorse(NativeCall call) => Give(call, Act());

    [Native(0x9030AD4B6207BFE8)]
    private void TaskHitchAnimal(NativeCall call) => Give(call, Act());

    [Native(0x502EC17B1BED4BFA)]
    private void TaskPickupCarriableEntity(NativeCall call) => Give(call, Act());

    [Native(0x6D3D87C57B3D52C7)]
    private void TaskPlaceCarriedEntityOnMount(NativeCall call) => Give(call, Act());

    /// <summary>The carried entity ends up at the place, or at the ped's feet for the place 0,0,0.</summary>
    [Native(0xC7F0B43DCDC57E3D)]
    private void TaskPlaceCarriedEntityAtCoord(NativeCall call)
    {
        uint carried = call.UInt(1);
        Vec place = At(call, 2);
        Give(call, Act(ped =>
        {
            WorldEntity entity = Find(carried);
            if (entity != null && entity != ped)
                Move(entity, place.Length == 0f ? ped.Position : place);
        }));
    }

    /// <summary>The ped jumps towards the place, facing the entity of argument 4 if any.</summary>
    [Native(0x91083103137D7254)]
    private void TaskJumpToCoord(NativeCall call) => Give(call, Act());

    [Native(0x0AE4086104E067B1)]
    private void TaskJump(NativeCall call) => Give(call, Act());

    [Native(0xE73A266DB0CA9042)]
    private void TaskPause(NativeCall call) => Give(call, Wait(call.Int(1)));

    [Native(0x919BE13EED931959)]
    private void TaskStandStill(NativeCall call) => Give(call, Wait(call.Int(1)));

    [Native(0x9A7D091411C5F684)]
    private void TaskWarpPedIntoVehicle(NativeCall call) => Give(call, new TaskState { Duration = 0, Finish = TakeSeat(call.UInt(1), call.Int(2)) });

    [Native(0x504D54DF3F6F2247)]
    private void TaskLeaveAnyVehicle(NativeCall call) => Give(call, Act(LeaveSeat(0, false)));

    [Native(0xD3DBCE61A490BE02)]
    private void TaskLeaveVehicle(NativeCall call) => Give(call, Act(LeaveSeat(call.UInt(1), false)));

    [Native(0xC20E50AA46D09CA8)]
    private void TaskEnterVehicle(NativeCall call)
    {
        TaskState task = Follow(call.UInt(1), default(Vec), MoveSpeed(call.Float(4)), 2f);
        task.Timeout = call.Int(2);
        task.Finish = TakeSeat(call.UInt(1), call.Int(3));
        Give(call, task);
    }

    /// <summary>The ped drives the vehicle it is in to the place, at the speed in metres a second.</summary>
    [Native(0xE2A2AA2F659D77A7)]
    private void TaskVehicleDriveToCoord(NativeCall call)
    {
        TaskState task = GoTo(At(call, 2), call.Float(5), call.Float(7));
        task.Drives = true;
        Give(call, task);
    }

    [Native(0x195AEEB13CEFE2EE)]
    private void TaskVehicleDriveToCoordLongrange(NativeCall call) => TaskVehicleDriveToCoord(call);

    [Native(0x480142959D337D00)]
    private void TaskVehicleDriveWander(NativeCall call) => Give(call, Forever());

    /// <summary>The ped goes to the point at the distance (argument 3) and heading (argument 4) from the entity.</summary>
    [Native(0xE39B4FF4FDEBDE27)]
    private void TaskGotoEntityOffset(NativeCall call)
    {
        double angle = call.Float(4) * Math.PI / 180.0;
        var offset = new Vec((float)-Math.Sin(angle) * call.Float(3), (float)Math.Cos(angle) * call.Float(3), 0f);
        TaskState task = Follow(call.UInt(1), offset, MoveSpeed(call.Float(5)), 0.5f);
        task.Timeout = call.Int(2);
        Give(call, task);
    }

    [Native(0x338E7EF52B6095A9)]
    private void TaskGotoEntityOffsetXy(NativeCall call)
    {
        TaskState task = Follow(call.UInt(1), new Vec(call.Float(4), call.Float(5), 0f), MoveSpeed(call.Float(6)), call.Float(3));
        task.Timeout = call.Int(2);
        Give(call, task);
    }

    [Native(0xA9DA48FAB8A76C12)]
    private void TaskGotoEntityAiming(NativeCall call) => Give(call, Follow(call.UInt(1), default(Vec), MoveSpeed(1f), call.Float(2)));

    [Native(0x97465886D35210E9)]
    private void TaskGoToEntityWhileAimingAtEntity(NativeCall call) => Give(call, Follow(call.UInt(1), default(Vec), MoveSpeed(call.Float(3)), call.Float(5)));

    [Native(0xB2A16444EAD9AE47)]
    private void TaskGoToCoordWhileAimingAtEntity(NativeCall call) => Give(call, GoTo(At(call, 1), MoveSpeed(call.Float(5)), call.Float(7)));

    [Native(0x11315AB3385B8AC0)]
    private void TaskGoToCoordWhileAimingAtCoord(NativeCall call) => Give(call, GoTo(At(call, 1), MoveSpeed(call.Float(7)), call.Float(9)));

    [Native(0x9B53BB6E8943AF53)]
    private void TaskAimGunAtEntity(NativeCall call) => Give(call, Face(call.UInt(1), default(Vec), call.Int(2)));

    [Native(0x6671F3EEC681BDA1)]
    private void TaskAimGunAtCoord(NativeCall call) => Give(call, Face(0, At(call, 1), call.Int(4)));

    [Native(0x62D2916F56B9CD2D)]
    private void TaskReloadWeapon(NativeCall call) => Give(call, Act());

    [Native(0x93B5ACB8F3B89F3D)]
    private void TaskAchieveHeading(NativeCall call) => Give(call, new TaskState { Duration = 0, Heading = call.Float(1) });

    [Native(0x7BF835BB9E2698C8)]
    private void TaskCombatHatedTargetsAroundPed(NativeCall call) => Give(call, Forever());

    [Native(0x2BBA30B854534A0C)]
    private void TaskCombatHatedTargetsAroundPedTimed(NativeCall call) => Give(call, Wait(call.Int(2)));

    /// <summary>The ped fights its target, facing it, until the target is dead.</summary>
    [Native(0xF166E48407BAC484)]
    private void TaskCombatPed(NativeCall call) => Give(call, new TaskState { Faces = true, Target = call.UInt(1), UntilTargetDies = true });

    [Native(0x944F30DCB7096BDE)]
    private void TaskCombatPedTimed(NativeCall call) =>
        Give(call, new TaskState { Faces = true, Target = call.UInt(1), UntilTargetDies = true, Duration = call.Int(2) });

    /// <summary>The ped moves to the next free seat of the vehicle it is in.</summary>
    [Native(0x7AA80209BDA643EB)]
    private void TaskShuffleToNextVehicleSeat(NativeCall call)
    {
        uint vehicle = call.UInt(1);
        Give(call, Act(ped =>
        {
            WorldEntity carrier = ped.Carrier;
            if (carrier == null || carrier.Handle != vehicle)
                return;
            for (int i = 1; i < carrier.Seats.Length; i++)
            {
                int seat = (ped.Seat + i) % carrier.Seats.Length;
                if (carrier.Seats[seat] == 0)
                {
                    SeatPed(ped, carrier, seat - 1);
                    return;
                }
            }
        }));
    }

    [Native(0x89D9FCC2435112F1)]
    private void TaskClimb(NativeCall call) => Give(call, Act());

    [Native(0x08DA95E8298AE772)]
    private void TaskShootAtEntity(NativeCall call) => Give(call, Face(call.UInt(1), default(Vec), call.Int(2)));

    [Native(0x46A6CC01E0826106)]
    private void TaskShootAtCoord(NativeCall call) => Give(call, Face(0, At(call, 1), call.Int(4)));

    [Native(0x15D3A79D4E44B913)]
    private void TaskFollowNavMeshToCoord(NativeCall call)
    {
        TaskState task = GoTo(At(call, 1), MoveSpeed(call.Float(4)), call.Float(6));
        task.Timeout = call.Int(5);
        task.Heading = call.Float(8);
        Give(call, task);
    }

    [Native(0x84D32B3BEC531324)]
    private void TaskSeekCoverFromPed(NativeCall call) => Give(call, Wait(call.Int(2)));

    [Native(0x75AC2B60386D89F2)]
    private void TaskSeekCoverFromPos(NativeCall call) => Give(call, Wait(call.Int(4)));

    /// <summary>The ped runs to the cover and stays in it for the task's time.</summary>
    [Native(0x39246A6958EF072C)]
    private void TaskSeekCoverToCoords(NativeCall call)
    {
        TaskState task = GoTo(At(call, 1), MoveSpeed(2f), 0.5f);
        task.Arrives = false;
        task.Duration = call.Int(7);
        Give(call, task);
    }

    [Native(0xF2EAB31979A7F910)]
    private void TaskHandsUp(NativeCall call) => Give(call, Wait(call.Int(1)));

    [Native(0x79B258E397854D29)]
    private void TaskSurrender(NativeCall call) => Give(call, Forever());

    [Native(0x3EB1FE9E8E908E15)]
    private void TaskCower(NativeCall call) => Give(call, Wait(call.Int(1)));

    /// <summary>The ped keeps to the offset from the entity, in the entity's axes, until the task's time is up.</summary>
    [Native(0x304AE42E357B8C7E)]
    private void TaskFollowToOffsetOfEntity(NativeCall call)
    {
        TaskState task = Follow(call.UInt(1), At(call, 2), MoveSpeed(call.Float(5)), call.Float(7));
        task.Arrives = false;
        task.Duration = call.Int(6);
        Give(call, task);
    }

    [Native(0xD76B57B44F1E6F8B)]
    private void TaskGoStraightToCoord(NativeCall call)
    {
        TaskState task = GoTo(At(call, 1), MoveSpeed(call.Float(4)), 0.5f);
        task.Timeout = call.Int(5);
        task.Heading = call.Float(6);
        Give(call, task);
    }

    [Native(0x1DDA930A0AC38571)]
    private void TaskTurnPedToFaceCoord(NativeCall call) => Give(call, Face(0, At(call, 1), call.Int(4)));

    [Native(0x5AD23D40115353AC)]
    private void TaskTurnPedToFaceEntity(NativeCall call) => Give(call, Face(call.UInt(1), default(Vec), call.Int(2)));

    [Native(0xBB9CE077274F6A1B)]
    private void TaskWanderStandard(NativeCall call) => Give(call, Forever());

    [Native(0xE054346CA3A0F315)]
    private void TaskWanderInArea(NativeCall call) => Give(call, Forever());

    [Native(0xB6C987F9285A3814)]
    private void TaskClimbLadder(NativeCall call) => Give(call, Act());
}
