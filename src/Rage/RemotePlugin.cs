/*
 * Hosts one plugin assembly inside the hook. It loads the assembly, finds the plugin attribute and
 * the entry and exit methods by reflection, starts the entry method on a main GameFiber, and
 * starts an internal render fiber. On each Tick it applies queued fiber registrations and
 * deregistrations, then hands control to each awake fiber through a pair of wait handles and
 * blocks until that fiber yields back. Spawn notifications are queued and raised on an event fiber
 * that exists only while a spawn event has subscribers. Console commands marked with an attribute
 * are gathered once, shortly after load, and each execution runs on its own fiber.
 */
namespace Rage
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Runtime.Remoting.Lifetime;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Rage.Attributes;
    using Rage.ConsoleCommands;
    using Rage.Native;

    /// <summary>
    /// Represents a script to be run through the hook.
    /// </summary>
    [Serializable]
    internal partial class RemotePlugin : HookMarshalByRefObject
    {
        /// <summary>
        /// Static handle to the most recently constructed instance, assigned in the constructor;
        /// static code such as the console-command fiber handler reads it through Instance.
        /// </summary>
        [NonSerialized]
        private static RemotePlugin instance = null;

        // The underlying plugin that we're running
        PluginHost plugin = null;
        // The plugin attribute of the remote plugin (first one found for now)
        PluginAttribute pluginAttribute = null;
        // The plugin's entry point, if it has one
        MethodInfo entryPoint = null;
        // The plugin's exit point, if it has one
        MethodInfo exitPoint = null;
        // All the fibers
        private List<GameFiber> fibers = null;
        // Queue of fibers that we want to register, but can't yet because of dead locks
        private Queue<GameFiber> gameFibersToRegister = null;
        // Queue of fibers that we want to deregister, but can't yet because of dead locks
        private Queue<GameFiber> gameFibersToDeregister = null;

        /// <summary>
        /// Set by Tick to the fiber currently holding control and reset to null once that fiber
        /// yields, so it is non-null only during a handoff.
        /// </summary>
        private GameFiber activeGameFiber = null;

        // Native call variables
        IntPtr nativeAddressToCall = IntPtr.Zero;
        /// <summary>
        /// Together with the address above and the two fields below, this holds the native call
        /// last described by SetNativeToCall.
        /// </summary>
        Type nativeReturnType = null;
        NativeArgument[] nativeArguments = null;
        /// <summary>
        /// SetNativeToCall resets this to null, so GetLastNativeCallReturnValue never returns the
        /// previous call's result after a new call is set up.
        /// </summary>
        Object nativeReturnValue = null;

        private bool isTerminating = false;

        // Internal fiber for OnRender
        ServiceFiber renderGameFiber = null;
        // Internal fiber for events
        ServiceFiber eventGameFiber = null;

        /// <summary>
        /// Serves both as the render target and as the lock object that HandleRenderFiber and
        /// OnRender share; it is created during initialization before any render work can start.
        /// </summary>
        private Graphics graphics = null;
        private GraphicsEventArgs graphicsEventArgs = null;

        /// <summary>
        /// Second Graphics built with the flag set to true; it is wrapped in its own event args,
        /// separate from the normal render path.
        /// </summary>
        private Graphics rawGraphics = null;
        private GraphicsEventArgs rawGraphicsEventArgs = null;

        // The console commands (name, method)
        private bool staticConsoleCommandsAdded = false;
        /// <summary>
        /// Filled by AddStaticConsoleCommands and read when building console auto-completion
        /// options.
        /// </summary>
        private List<ConsoleCommand> consoleCommands = null;
        private Queue<KeyValuePair<ConsoleCommand, string[]>> consoleCommandsToExecute = null;

        /// <summary>
        /// Native addresses queued by the Handle*Spawned methods and drained by HandleEventFiber on
        /// its next pass; the two queues below work the same way for vehicles and props.
        /// </summary>
        private Queue<IntPtr> spawnedPedsForNextTick = null;
        private Queue<IntPtr> spawnedVehiclesForNextTick = null;
        private Queue<IntPtr> spawnedPropsForNextTick = null;

        /// <summary>
        /// A non-null delegate here means at least one ped-spawn subscriber exists;
        /// IsAnyEventSubscribed checks this field and the next two to decide whether the event
        /// fiber should run.
        /// </summary>
        private EventHandler<PedEventArgs> pedSpawnedEvent = null;
        private EventHandler<VehicleEventArgs> vehicleSpawnedEvent = null;
        private EventHandler<PropEventArgs> propSpawnedEvent = null;

        public RemotePlugin()
        {
            base.InitializeLifetimeService();

            // We do this because we need to access this from a static context later on in the GameFiber delegates
            RemotePlugin.Instance = this;

            // All collections are created here because RegisterGameFiber, DeregisterGameFiber and
            // Tick lock on them, and locking on a null reference throws.
            this.fibers = new List<GameFiber>();
            this.gameFibersToRegister = new Queue<GameFiber>();
            this.gameFibersToDeregister = new Queue<GameFiber>();

            this.consoleCommands = new List<ConsoleCommand>();
            this.consoleCommandsToExecute = new Queue<KeyValuePair<ConsoleCommand, string[]>>();

            this.spawnedPedsForNextTick = new Queue<IntPtr>();
            this.spawnedVehiclesForNextTick = new Queue<IntPtr>();
            this.spawnedPropsForNextTick = new Queue<IntPtr>();
        }

        /// <summary>
        /// Keep track so we can keep an instance to ourselves for some operations without having
        /// to override a bunch of methods, properties, and events.
        /// </summary>
        internal static RemotePlugin Instance
        {
            get { return instance; }
            private set { instance = value; }
        }

        /// <summary>
        /// The plugin that this instance is running.
        /// </summary>
        internal PluginHost Plugin
        {
            get { return this.plugin; }
            set { this.plugin = value; }
        }

        /// <summary>
        /// The plugin attribute for this remote plugin (first one found)
        /// </summary>
        internal PluginAttribute PluginAttribute
        {
            get { return this.pluginAttribute; }
            set { this.pluginAttribute = value; }
        }

        /// <summary>
        /// A list of <see cref="GameFiber" /> belonging to this plugin that are active in-game.
        /// </summary>
        internal List<GameFiber> Fibers
        {
            get { return this.fibers; }
            private set { this.fibers = value; }
        }

        /// <summary>
        /// How many fibers are currently running for this plugin.
        /// </summary>
        internal int FiberCount
        {
            // Counts are read without taking the Fibers lock, so they can be momentarily out of
            // date while Tick is applying queued changes.
            get { return this.Fibers.Count; }
        }

        /// <summary>
        /// How many GameFibers are currently allowed to run/active (i.e. not sleeping).
        /// </summary>
        internal int ActiveFiberCount
        {
            get { return this.Fibers.Where(f => f.IsSleeping == false).Count(); }
        }

        /// <summary>
        /// How many fibers are asleep.
        /// </summary>
        internal int SleepingFiberCount
        {
            get { return this.Fibers.Where(f => f.IsSleeping).Count(); }
        }

        /// <summary>
        /// Gives you a chance to identify which fiber called this (if any).
        /// </summary>
        internal GameFiber ActiveGameFiber
        {
            get { return this.activeGameFiber; }
            set { this.activeGameFiber = value; }
        }

        /// <summary>
        /// The assembly that contains the plugin attribute for this instance. This instance 
        /// should not be aware of what assembly it came from and should just look for the
        /// main assembly to pair as the entry point.
        /// </summary>
        public Assembly MainAssembly
        {
            get
            {
                // Reads the plugin file's assembly name and returns the first assembly already
                // loaded in this AppDomain with the same simple name; version and culture are not
                // compared.
                AssemblyName mainAssemblyName = AssemblyName.GetAssemblyName(this.plugin.AssemblyPath);
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    string location = assembly.Location;

                    // Dynamic or in-memory assemblies report an empty Location and are skipped.
                    if (String.IsNullOrWhiteSpace(location))
                        continue;

                    AssemblyName assemblyName = AssemblyName.GetAssemblyName(location);

                    if (assembly.GetName().Name == mainAssemblyName.Name)
                        return assembly;
                }

                // Returns null when no loaded assembly has the plugin's simple name.
                return null;
            }
        }

        /// <summary>
        /// Whether the plugin is required to unload AND is done executing its exit point (assuming it has one).
        /// </summary>
        public bool IsTerminating
        {
            get { return this.isTerminating; }
            internal set { this.isTerminating = value; }
        }

        /// <summary>
        /// The plugin's public registered console commands' names (for a very quick sanity check)
        /// </summary>
        public List<ConsoleCommand> ConsoleCommands
        {
            get { return this.consoleCommands; }
            private set { this.consoleCommands = value; }
        }

        /// <summary>
        /// Did Gwen receive the input this tick, so we a plugin won't process it?
        /// </summary>
        public bool WasInputConsumedByGwenThisTick
        {
            get { return ControlState.KeyboardDisabled; }
        }

        /// <summary>
        /// Whether any of the event APIs are subscribed to, which will enable the internal event fiber.
        /// </summary>
        internal bool IsAnyEventSubscribed
        {
            get
            {
                // True as soon as any one of the three spawn delegates has a subscriber.
                if (this.pedSpawnedEvent != null) return true;
                if (this.vehicleSpawnedEvent != null) return true;
                if (this.propSpawnedEvent != null) return true;

                return false;
            }
        }

        /// <summary>
        /// Looks up the entity for a handle and returns its local debug name, or null when Entity's
        /// boolean conversion reports that the lookup result is not usable.
        /// </summary>
        internal String GetDebugNameForEntityHandle(UInt32 entityHandle)
        {
            Entity entity = World.GetEntityByHandle<Entity>(entityHandle);

            if (!entity)
                return null;

            return entity.LocalDebugName;
        }

        /// <summary>
        /// The subscribed state is captured before the handler is added, so the event fiber starts
        /// only when going from no subscribers to some. For example, subscribing to ped spawns
        /// first starts the fiber, and a later vehicle subscription leaves it running.
        /// </summary>
        internal void SubscribeToPedSpawnedEvent(EventHandler<PedEventArgs> del)
        {
            Boolean startEventFiber = !this.IsAnyEventSubscribed;
            this.pedSpawnedEvent += del;

            if (startEventFiber)
                this.StartEventFiber();
        }

        /// <summary>
        /// The event fiber is stopped only once removing this handler leaves all three spawn events
        /// empty.
        /// </summary>
        internal void UnsubscribeFromPedSpawnedEvent(EventHandler<PedEventArgs> del)
        {
            this.pedSpawnedEvent -= del;

            if (!this.IsAnyEventSubscribed)
                this.StopEventFiber();
        }

        internal void SubscribeToVehicleSpawnedEvent(EventHandler<VehicleEventArgs> del)
        {
            Boolean startEventFiber = !this.IsAnyEventSubscribed;
            this.vehicleSpawnedEvent += del;

            if (startEventFiber)
                this.StartEventFiber();
        }

        internal void UnsubscribeFromVehicleSpawnedEvent(EventHandler<VehicleEventArgs> del)
        {
            this.vehicleSpawnedEvent -= del;

            if (!this.IsAnyEventSubscribed)
                this.StopEventFiber();
        }

        internal void SubscribeToPropSpawnedEvent(EventHandler<PropEventArgs> del)
        {
            Boolean startEventFiber = !this.IsAnyEventSubscribed;
            this.propSpawnedEvent += del;

            if (startEventFiber)
                this.StartEventFiber();
        }

        internal void UnsubscribeFromPropSpawnedEvent(EventHandler<PropEventArgs> del)
        {
            this.propSpawnedEvent -= del;

            if (!this.IsAnyEventSubscribed)
                this.StopEventFiber();
        }

        /// <summary>
        /// Records the target address, return type and arguments of the next native call and clears
        /// the previous return value.
        /// </summary>
        internal void SetNativeToCall(IntPtr nativeAddress, Type nativeReturnType, NativeArgument[] arguments)
        {
            this.nativeArguments = arguments;
            this.nativeReturnType = nativeReturnType;
            this.nativeAddressToCall = nativeAddress;

            this.nativeReturnValue = null;
        }

        internal object GetLastNativeCallReturnValue()
        {
            return this.nativeReturnValue;
        }

        /// <summary>
        /// Registers a <see cref="GameFiber" /> with RPHook.
        /// </summary>
        internal void RegisterGameFiber(GameFiber gameFiber)
        {
            // The two checks take their locks one after the other. The fiber joins Fibers only
            // when the next Tick drains the register queue.
            lock (this.Fibers)
            {
                if (this.Fibers.Contains(gameFiber))
                    throw new ArgumentException("This GameFiber is already running in your plugin.", "gameFiber");
            }

            lock (this.gameFibersToRegister)
            {
                if (this.gameFibersToRegister.Contains(gameFiber))
                    throw new ArgumentException("The GameFiber is already scheduled to start.", "gameFiber");

                // Duplicates are rejected both in the running list and in the pending queue, so
                // each fiber is added to Fibers at most once per registration.
                this.gameFibersToRegister.Enqueue(gameFiber);
            }
        }

        /// <summary>
        /// Unregisters a <see cref="GameFiber" /> with RPHook.
        /// </summary>
        internal void DeregisterGameFiber(GameFiber gameFiber)
        {
            // Only fibers already moved into Fibers can be deregistered; a fiber still waiting in
            // the register queue is rejected by this check.
            lock (this.Fibers)
            {
                if (!this.Fibers.Contains(gameFiber))
                    throw new ArgumentException("The GameFiber has not been registered with this plugin anymore.", "gameFiber");
            }

            lock (this.gameFibersToDeregister)
            {
                if (this.gameFibersToDeregister.Contains(gameFiber))
                    throw new ArgumentException("The GameFiber is already scheduled to deregister.", "gameFiber");

                this.gameFibersToDeregister.Enqueue(gameFiber);
            }
        }

        /// <summary>
        /// Called when the plugin unloads (end of game or manual unload).
        /// </summary>
        internal void OnUnloading()
        {
            // Aborts every fiber under the Fibers lock and ignores a failing Abort so the
            // remaining fibers are still aborted, then clears the list, exits the WinForms message
            // loops and calls the empty Uninitialize. Any failure in these steps is swallowed.
            try
            {
                lock (this.Fibers)
                {
                    foreach (GameFiber fiber in this.Fibers)
                    {
                        try
                        {
                            fiber.Abort();
                        }
                        catch (Exception) { }
                    }
                    this.Fibers.Clear();
                }

                Application.Exit();
                this.Uninitialize();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Executes the specified console command.
        /// </summary>
        internal GameFiber ExecuteConsoleCommand(ConsoleCommand consoleCommand, String[] arguments)
        {
            Logger.WriteDebug(ResourceFlags.Flag1, "RPHook.RemotePlugin.ExecuteConsoleCommand(): " + consoleCommand.Name);

            // The arguments are copied so later changes to the caller's array do not affect the
            // command fiber.
            String[] newArguments = new String[arguments.Length];
            arguments.CopyTo(newArguments, 0);

            Logger.WriteDebug(ResourceFlags.Flag1, "RPHook.RemotePlugin.ExecuteConsoleCommand(): " + (consoleCommand != null ? consoleCommand.Name : "(null)") + "'s arguments converted, starting new fiber.");

            // The command runs on a new fiber named after the command, and that fiber is returned
            // to the caller; failures are handled inside HandlePluginConsoleCommandFiber.
            return GameFiber.StartNew(() => this.HandlePluginConsoleCommandFiber(consoleCommand, newArguments), "Console Command Fiber (Command '" + consoleCommand.Name + "')");
        }

        /// <summary>
        /// The hook has been notified of a tick and will run its logic.
        /// </summary>
        /// <param name="deltaTime">The time which has passed since the last tick.</param>
        [HandleProcessCorruptedStateExceptions]
        internal void Tick(float deltaTime)
        {
            // Runs once per game tick: it publishes the delta time, clears native arguments, adds
            // console commands once, updates input, applies queued fiber changes, then gives each
            // awake fiber one turn.
            Game.DeltaTime = deltaTime;
            NativeFunctionRegistry.CleanUpArguments();

            // Have to do this in the first tick otherwise the console won't exist yet, but only do it once since it's a heavier operation
            if (!this.staticConsoleCommandsAdded)
            {
                // In a host session the flag is set without scanning for commands, so the scan
                // never happens there.
                if (GameEngine.IsHostSession)
                {
                    this.staticConsoleCommandsAdded = true;
                }
                else
                {
                    DateTime loadTimestamp = this.Plugin.LoadTime;
                    // Wait at least a second after loading (should be enough for the console to initialize)
                    if (DateTime.Now > loadTimestamp.AddSeconds(1))
                    {
                        this.staticConsoleCommandsAdded = true;
                        this.AddStaticConsoleCommands();

                        if (!this.Plugin.LoggingSuppressed)
                        {
                            Boolean isDevModeEnabled = Game.Console.Variable_IsDeveloperModeEnabled;

                            // The hint is shown only when the plugin attribute has no author and
                            // developer mode is on.
                            if (String.IsNullOrWhiteSpace(this.pluginAttribute.GetRawAuthor()) && isDevModeEnabled)
                                this.Plugin.LogMessage("~b~~h~" + this.Plugin.PluginName + " Information~h~~s~~n~Type ~b~Help~s~ in the game's console (~b~~h~Tilde~h~~s~) for the list of commands for this script." + Environment.NewLine + "No author has been specified for this script.", "Information", true);
                        }
                    }
                }
            }

            // Input state is updated before the pause check, so it keeps updating while the pause
            // menu holds the plugin's fibers.
            if (!GameEngine.IsHostSession)
            {
                ControlState.OnUpdateTick(deltaTime);
            }

            // This prevents script updates when paused
            if (!this.pluginAttribute.ShouldTickInPauseMenu && GameEngine.State.IsPauseMenuOpen) return;


            // Deregistrations are applied before registrations, all under the Fibers lock so
            // fibers being handed control are not changed mid-update.
            lock (this.Fibers)
            {
                lock (this.gameFibersToDeregister)
                {
                    // The count is taken before draining so the check below knows whether this
                    // tick removed anything.
                    Int32 numberToRemove = this.gameFibersToDeregister.Count;
                    while (this.gameFibersToDeregister.Count > 0)
                    {
                        GameFiber fiber = this.gameFibersToDeregister.Dequeue();
                        this.Fibers.Remove(fiber);
                    }

                    if (numberToRemove > 0)
                    {
                        // If this tick removed fibers and none are left or pending, the plugin is
                        // marked paused and the tick returns early, skipping registration and
                        // fiber execution.
                        if (this.Fibers.Count < 1
                            && this.gameFibersToRegister.Count < 1)
                        {
                            this.Plugin.MarkPaused();
                            return;
                        }
                    }
                }

                lock (this.gameFibersToRegister)
                {
                    while (this.gameFibersToRegister.Count > 0)
                    {
                        GameFiber fiber = this.gameFibersToRegister.Dequeue();
                        this.Fibers.Add(fiber);
                    }
                }
            }

            // Starts true and becomes false only when the End key is held during a hang; after
            // that the remaining fibers get no turn this tick.
            Boolean firstFiberThisTick = true;

            foreach (GameFiber fiber in this.Fibers)
            {
                // Sleeping or hibernating fibers are skipped, and so is every fiber after the End
                // key has been used.
                if (firstFiberThisTick && !fiber.IsSleeping && !fiber.IsHibernating)
                {
                    this.activeGameFiber = fiber;
                    // The input-consumed flag is reset before each fiber's turn, so one fiber's
                    // consumption does not carry over to the next.
                    PluginServices.ResetInputConsumedFlag();

                    // Entered only for a fiber that has not completed, and its body always ends in
                    // a break, so each fiber gets at most one handoff per tick.
                    while (!fiber.IsFiberComplete)
                    {
                        // Setting Primary releases the fiber; the loop below then waits on
                        // Secondary, which the fiber sets when it yields control back.
                        fiber.PrimaryYieldWaiter.Set();

                        // Sanity check to make sure the event was set, otherwise the fiber is probably frozen/stuck in an infinite loop
                        Boolean wasEventSet = false;
                        do
                        {
                            // Each wait lasts up to 3000 ms, and the wait repeats until the fiber
                            // yields. A fiber that hangs for 9 seconds produces three timeout
                            // reports.
                            wasEventSet = fiber.SecondaryYieldWaiter.WaitOne(3000);
                            if (!wasEventSet)
                            {
                                Logger.Write(ResourceFlags.Flag1, LoggingVerbosity.Trivial, "HandleSecondaryYieldWaiter(" + fiber.Name + ") timed out! Possible infinite loop in " + this.pluginAttribute.Name + "?", true, ConsoleColor.Red);

                                // The thread is suspended so its stack can be captured, and it is
                                // resumed right after; runtimes that cannot trace another thread
                                // throw NotImplementedException, which is replaced by a fixed
                                // text.
                                fiber.UnderlyingThread.Suspend();
                                string stackTrace; try { stackTrace = new System.Diagnostics.StackTrace(fiber.UnderlyingThread, true).ToString(); } catch (NotImplementedException) { stackTrace = "(This runtime cannot trace another thread's stack.)"; }
                                fiber.UnderlyingThread.Resume();

                                Logger.Write(ResourceFlags.Flag1, LoggingVerbosity.Trivial, stackTrace.ToString(), true, null);
                                Logger.Write(ResourceFlags.Flag1, LoggingVerbosity.Trivial, "", true, null);

                                // An audible beep signals the hang unless Debug.IsAttached reports
                                // true.
                                if (!Debug.IsAttached)
                                    Console.Beep(800, 50);

                                // The high bit 0x8000 of GetAsyncKeyState is set while the key is
                                // held down, so a result such as 0x8001 counts as pressed and
                                // 0x0001 does not.
                                if ((IniNative.GetAsyncKeyState(Keys.End) & 0x8000) != 0)
                                {
                                    firstFiberThisTick = false;
                                    this.Plugin.MarkFaulted();

                                    this.Plugin.LogMessage("~b~~h~" + this.pluginAttribute.Name + "~h~~s~~n~Detected 'End' key press, the hanging plugin is being unloaded.", "Hang Detection", false);

                                    // Leaves the wait loop even though the fiber never yielded;
                                    // the plugin is already marked faulted and no further fibers
                                    // get a turn this tick.
                                    break;
                                }
                            }
                        }
                        while (!wasEventSet);

                        break;
                    }

                    // Cleared after every handoff so code running between turns sees no active
                    // fiber.
                    this.activeGameFiber = null;
                }
            }
        }

        /// <summary>
        /// Scans every type of MainAssembly for static methods that directly carry
        /// ConsoleCommandAttribute, because inheritance is not followed. It builds a ConsoleCommand
        /// for each one and skips any whose name makes plugin.IsFileAvailable return true.
        /// </summary>
        private void AddStaticConsoleCommands()
        {
            Assembly assembly = this.MainAssembly;
            Int32 totalFoundCommands = 0;
            foreach (Type type in assembly.GetTypes())
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static))
                {
                    if (method.IsStatic == false)
                        continue;

                    Object[] attributes = method.GetCustomAttributes(typeof(ConsoleCommandAttribute), false);
                    if (attributes.Length < 1)
                        continue;

                    ConsoleCommand consoleCommand = ConsoleCommand.Create(this.plugin, null, method);

                    String consoleCommandName = consoleCommand.Name;
                    if (this.plugin.IsFileAvailable(consoleCommandName))
                        continue;

                    this.consoleCommands.Add(consoleCommand);
                    totalFoundCommands++;
                }
            }
        }
        /// <summary>
        /// Reports whether any fiber other than the internal render and event fibers is still
        /// present or queued; the render and event loops keep running only while this is true.
        /// </summary>
        private Boolean IsUserFiberRunning
        {
            get
            {
                lock (this.gameFibersToRegister)
                {
                    int numberOfInternalUserFibers = 0;
                    // Counts the live internal service fibers. Example: render fiber alive and no
                    // event fiber gives 1, so a Fibers count of 1 with an empty register queue
                    // returns false.
                    if (this.renderGameFiber != null && this.renderGameFiber.IsAlive) ++numberOfInternalUserFibers;
                    if (this.eventGameFiber != null && this.eventGameFiber.IsAlive) ++numberOfInternalUserFibers;

                    // Allow some cleaning up from any regular GameFibers that have finished
                    if (this.Fibers.Count == numberOfInternalUserFibers && this.gameFibersToRegister.Count <= 0)
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Sets Secondary once before the first wait so that a waiter on this fiber is released at
        /// once. Each pass then waits on Primary, clears the queued draw actions and raises the
        /// render event under the graphics lock, then sets Secondary to return control.
        /// </summary>
        private void HandleRenderFiber()
        {
            this.renderGameFiber.SecondaryYieldWaiter.Set();

            while (this.IsUserFiberRunning)
            {
                this.renderGameFiber.PrimaryYieldWaiter.WaitOne();

                // This lock is shared with OnRender, so clearing and raising here never overlaps
                // with OnRender running the queued actions.
                lock (this.graphics)
                {
                    this.graphics.ClearQueuedActions();
                    Game.FireRender(this.graphicsEventArgs);
                }

                this.renderGameFiber.SecondaryYieldWaiter.Set();
            }
        }

        private void HandleEventFiber()
        {
            this.eventGameFiber.SecondaryYieldWaiter.Set();

            // Like the render fiber: each pass waits on Primary, raises the spawn events queued since the last
            // pass and sets Secondary to hand control back.
            while (this.IsUserFiberRunning)
            {
                this.eventGameFiber.PrimaryYieldWaiter.WaitOne();

                while (this.spawnedPedsForNextTick.Count > 0)
                {
                    // Each queued address is converted to a handle and looked up. Entities that no
                    // longer resolve fail the boolean check and raise no event.
                    Ped ped = World.GetEntityByHandle<Ped>(World.GetHandleFromPointer(this.spawnedPedsForNextTick.Dequeue()));
                    if (ped)
                        this.pedSpawnedEvent?.Invoke(null, new PedEventArgs(ped));
                }

                while (this.spawnedVehiclesForNextTick.Count > 0)
                {
                    Vehicle vehicle = World.GetEntityByHandle<Vehicle>(World.GetHandleFromPointer(this.spawnedVehiclesForNextTick.Dequeue()));
                    if (vehicle)
                        this.vehicleSpawnedEvent?.Invoke(null, new VehicleEventArgs(vehicle));
                }

                while (this.spawnedPropsForNextTick.Count > 0)
                {
                    Prop prop = World.GetEntityByHandle<Prop>(World.GetHandleFromPointer(this.spawnedPropsForNextTick.Dequeue()));
                    if (prop)
                        this.propSpawnedEvent?.Invoke(null, new PropEventArgs(prop));
                }

                this.eventGameFiber.SecondaryYieldWaiter.Set();
            }
        }

        /// <summary>
        /// Loads the assembly from a file path and selects the plugin attribute whose DisplayName
        /// equals the given guid, ignoring case. After that it follows the same steps as
        /// Initialize: entry and exit lookup, graphics setup, main fiber start and render fiber
        /// start.
        /// </summary>
        internal void InitializeAsInternal(String assemblyPath, String guid)
        {
            // The resolve handlers are attached before loading so that requests for the plugin's
            // own assembly name can be answered with the assembly already in memory.
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += this.OnAssemblyResolve;
            AppDomain.CurrentDomain.AssemblyResolve += this.OnAssemblyResolve;

            Assembly pluginAssembly = Assembly.LoadFrom(assemblyPath);

            object[] pluginAttributes = pluginAssembly.GetCustomAttributes(typeof(PluginAttribute), true);
            PluginSettingsAttribute myPluginAttribute = null;
            if (pluginAttributes.Length != 0)
                myPluginAttribute = pluginAttributes
                    .Cast<PluginSettingsAttribute>()
                    .FirstOrDefault(
                        ipa => ipa.DisplayName.Equals(guid, StringComparison.InvariantCultureIgnoreCase));

            // Thrown when the assembly has no plugin attributes or none matches the guid.
            if (myPluginAttribute == null)
                throw new ArgumentException("RPHook: ERROR Couldn't cast plugin attribute for internal run. There should only be one. What happened? Did you mess with the plugin after the game loaded?", "assemblyPath");

            this.pluginAttribute = myPluginAttribute;
            // Plugin loading is marked finished before the entry and exit points are searched.
            PluginServices.SetPluginLoading(false);

            MethodInfo pluginEntryPoint = this.GetPluginEntryPoint(pluginAssembly, "(internal plugin)");
            this.entryPoint = pluginEntryPoint;
            MethodInfo pluginExitPoint = this.GetPluginExitPoint(pluginAssembly, "(internal plugin)");

            // An exit point is kept only if it takes exactly one Boolean parameter; otherwise it
            // is dropped and, in developer mode, a message names it.
            Boolean isExitPointInvalid = false;
            if (pluginExitPoint != null)
            {
                if (pluginExitPoint.GetParameters().Length != 1
                    || pluginExitPoint.GetParameters()[0].ParameterType != typeof(Boolean))
                    isExitPointInvalid = true;
                else
                    this.exitPoint = pluginExitPoint;
            }

            if (isExitPointInvalid && Game.Console.Variable_IsDeveloperModeEnabled)
                this.plugin.LogMessage("RPHook.RemotePlugin.InitializeAsInternal(): The exit point " + pluginExitPoint.DeclaringType.FullName + "." + pluginExitPoint.Name + " must be a static method with one Boolean argument and will not be called.", "RemotePlugin (" + this.plugin.PluginName + ")", false);

            // The graphics objects are created before the main fiber starts, because the render
            // fiber locks on graphics as soon as it runs.
            this.graphics = new Graphics(false);
            this.graphicsEventArgs = new GraphicsEventArgs(this.graphics);

            // Create another GraphicsEventArgs to allow the raw render event to run methods queued to run on render
            this.rawGraphics = new Graphics(true);
            this.rawGraphicsEventArgs = new GraphicsEventArgs(this.rawGraphics);

            // Without an entry point the load fails here, after the graphics objects already exist
            // but before any fiber is started.
            if (pluginEntryPoint == null)
                throw new ArgumentException("RPHook wasn't able to find the plugin's entry point (" + myPluginAttribute.Name + ")!", "entryPoint");

            try
            {
                // Start main game fiber
                new GameFiber((ThreadStart)pluginEntryPoint.CreateDelegate(typeof(ThreadStart)), "Main Fiber (Plugin '" + myPluginAttribute.Name + "')")
                {
                    // NOTE: Very Important, prevents the main fiber from waiting for itself in the Tick since it's already
                    // running and we don't need to run it separately!
                    IsEntryFiber = true,
                }
                .Start();
            }
            catch (Exception e)
            {
                throw new ArgumentException("RPHook wasn't able to start the plugin's main fiber (" + myPluginAttribute.Name + ")! Exception thrown: " + e.ToString(), "entryPoint");
            }

            // The render fiber starts after the main fiber.
            this.InitializeSpecialFibers();
        }

        private void InitializeSpecialFibers()
        {
            // The render fiber
            this.renderGameFiber = new ServiceFiber(this.HandleRenderFiber, this.pluginAttribute.Name + " (Render Fiber) (Internal)");
            this.renderGameFiber.Start();
        }

        /// <summary>
        /// Any existing event fiber is stopped first, so at most one event fiber exists per
        /// instance.
        /// </summary>
        private void StartEventFiber()
        {
            if (this.eventGameFiber != null)
                this.StopEventFiber();

            this.eventGameFiber = new ServiceFiber(this.HandleEventFiber, this.pluginAttribute.Name + " (Event Fiber) (Internal)");
            this.eventGameFiber.Start();
        }
        private void StopEventFiber()
        {
            // The field is cleared only when the fiber was still alive; a fiber that has already
            // ended stays referenced until StartEventFiber replaces it.
            if (this.eventGameFiber != null && this.eventGameFiber.IsAlive)
            {
                this.eventGameFiber.Abort();
                this.eventGameFiber = null;
            }
        }


        internal DependencyLoader GetDependencyLoader()
        {
            // Each call returns a new loader; no loader is cached on this instance.
            return new DependencyLoader();
        }

        /// <summary>
        /// Loads the plugin by assembly name, rejects the hook's own assembly name, takes the first
        /// PluginAttribute found, checks the minimum API version, then finds the entry and exit
        /// points and starts the main fiber and the render fiber.
        /// </summary>
        internal void Initialize(String assemblyPath, AssemblyName assemblyName)
        {
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += this.OnAssemblyResolve;
            AppDomain.CurrentDomain.AssemblyResolve += this.OnAssemblyResolve;
            // Builds the label used in every error message, for example "Foo.dll/" followed by the
            // assembly's full name for a file named Foo.dll.
            String assemblyFileNameAndAssemblyName = Path.GetFileName(assemblyPath) + '/' + assemblyName.FullName;

            if (assemblyName.Name.Equals("RagePluginHook", StringComparison.InvariantCultureIgnoreCase))
                throw new ArgumentException("RPH: ERROR " + assemblyFileNameAndAssemblyName + " is not a plugin and cannot be loaded.", "assemblyName");

            Assembly pluginAssembly = Assembly.Load(assemblyName);

            object[] pluginAttributes = pluginAssembly.GetCustomAttributes(typeof(PluginAttribute), true);
            PluginAttribute myPluginAttribute = null;
            if (pluginAttributes.Length != 0)
                myPluginAttribute = (PluginAttribute)pluginAttributes[0];

            if (myPluginAttribute == null)
                throw new ArgumentException("RPH: ERROR Plugin " + assemblyFileNameAndAssemblyName + " apparently has no plugin attributes. Please specify a plugin attribute so this plugin can be loaded.", "assemblyName");

            this.pluginAttribute = myPluginAttribute;

            // A missing MinimumApiVersionAttribute skips the check entirely.
            MinimumApiVersionAttribute minimumApiVersion = pluginAssembly.GetCustomAttribute<MinimumApiVersionAttribute>();
            if (minimumApiVersion != null)
            {
                int major = minimumApiVersion.Major;
                int minor = minimumApiVersion.Minor;
                Version requiredVersion = new Version(major, minor);

                // Example: a required 1.5 against a current 1.4 is lower, so the plugin is refused
                // unless WarningOnly is set, in which case it only logs a warning and goes on
                // loading.
                if (GameEngine.CurrentVersion < requiredVersion)
                {
                    if (!minimumApiVersion.WarningOnly)
                    {
                        this.Plugin.LogMessage("Plugin " + myPluginAttribute.Name + " requires API version " + major.ToString() + "." + minor.ToString() + " or newer.", "Incompatible Plugin", false);
                        throw new ArgumentException("RPH: ERROR Plugin " + assemblyFileNameAndAssemblyName + " requires a newer API version.", "assemblyName");
                    }

                    this.Plugin.LogMessage("Plugin " + myPluginAttribute.Name + " was made for API version " + major.ToString() + "." + requiredVersion.ToString() + " and may not work correctly.", "Plugin Warning", true);
                }
            }

            PluginServices.SetPluginLoading(false);

            // The same entry, exit and validation rules as InitializeAsInternal apply from here
            // on, with the file and assembly label in the messages.
            MethodInfo pluginEntryPoint = this.GetPluginEntryPoint(pluginAssembly, assemblyFileNameAndAssemblyName);
            this.entryPoint = pluginEntryPoint;
            MethodInfo pluginExitPoint = this.GetPluginExitPoint(pluginAssembly, assemblyFileNameAndAssemblyName);

            Boolean isExitPointInvalid = false;
            if (pluginExitPoint != null)
            {
                if (pluginExitPoint.GetParameters().Length != 1
                    || pluginExitPoint.GetParameters()[0].ParameterType != typeof(Boolean))
                    isExitPointInvalid = true;
                else
                    this.exitPoint = pluginExitPoint;
            }

            if (isExitPointInvalid && Game.Console.Variable_IsDeveloperModeEnabled)
                this.plugin.LogMessage("RemotePlugin.Initialize(): The exit point " + pluginExitPoint.DeclaringType.FullName + "." + pluginExitPoint.Name + " must be a static method with one Boolean argument and will not be called.", "RemotePlugin (" + this.plugin.PluginName + ")", false);

            this.graphics = new Graphics(false);
            this.graphicsEventArgs = new GraphicsEventArgs(this.graphics);

            // Create another GraphicsEventArgs to allow the raw render event to run methods queued to run on render
            this.rawGraphics = new Graphics(true);
            this.rawGraphicsEventArgs = new GraphicsEventArgs(this.rawGraphics);

            if (pluginEntryPoint == null)
                throw new ArgumentException("RPHook wasn't able to find the plugin's entry point (Plugin '" + myPluginAttribute.Name + "', " + assemblyFileNameAndAssemblyName + ")!", "entryPoint");

            try
            {
                // Start main game fiber
                new GameFiber((ThreadStart)pluginEntryPoint.CreateDelegate(typeof(ThreadStart)), "Main Fiber (Plugin '" + myPluginAttribute.Name + "')")
                {
                    // NOTE: Very Important, prevents the main fiber from waiting for itself in the Tick since it's already
                    // running and we don't need to run it separately!
                    IsEntryFiber = true,
                }
                .Start();
            }
            catch (Exception e)
            {
                throw new ArgumentException("RPHook wasn't able to start the plugin's main fiber (Plugin '" + myPluginAttribute.Name + "', " + assemblyFileNameAndAssemblyName + ")! Exception thrown: " + e.ToString(), "assemblyPath");
            }

            this.InitializeSpecialFibers();
        }

        /// <summary>
        /// Prefers the runtime's own assembly entry point. Otherwise it uses the attribute's
        /// EntryPoint, split at the last dot, so "Foo.Bar.Main" gives type "Foo.Bar" and method
        /// "Main". With no attribute value, it takes the first type, in GetTypes order, that has a
        /// static Main with no parameters.
        /// </summary>
        private MethodInfo GetPluginEntryPoint(Assembly pluginAssembly, String assemblyFileNameAndAssemblyName)
        {
            // Try to identify the entry point for RPH2/etc. plugins

            MethodInfo pluginEntryPoint = pluginAssembly.EntryPoint;
            Type pluginType = null;

            // Don't sweat identifying the entry point if the runtime already knows it
            if (pluginEntryPoint == null)
            {
                String entryPoint = this.pluginAttribute.EntryPoint;

                // If the method name is defined in their attribute, we'll look for this method
                if (entryPoint != null)
                {
                    int lazyType;
                    lazyType = entryPoint.LastIndexOf('.');
                    // A name without any dot cannot name a type, so it is refused.
                    if (lazyType <= -1)
                        throw new ArgumentException("RPH: ERROR Plugin " + assemblyFileNameAndAssemblyName + " has no type defined containing the EntryPoint ('" + entryPoint + "')! Don't just specify the method name, it must be similar to 'Namespace.MyPlugin.Main')");

                    String type = entryPoint.Substring(0, lazyType);
                    String method = entryPoint.Substring(lazyType + 1);

                    pluginType = pluginAssembly.GetType(type);
                    if (pluginType == null)
                        throw new ArgumentException("RPH: ERROR Plugin " + assemblyFileNameAndAssemblyName + " EntryPoint ('" + entryPoint + "') refers to type '" + type + "', which could not be found! Check the spelling/capitalization.");

                    // GetMethod by name throws AmbiguousMatchException when the type declares
                    // several static methods with that name.
                    pluginEntryPoint = pluginType.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);

                    if (pluginEntryPoint == null)
                        throw new ArgumentException("RPH: ERROR Plugin " + assemblyFileNameAndAssemblyName + " EntryPoint '" + entryPoint + "' doesn't contain method '" + method + "' that was specified in the plugin attribute! Check the spelling/capitalization. (Type: " + pluginType.FullName + ")");
                }
                else
                {
                    Type[] types = pluginAssembly.GetTypes();

                    for (int i = 0; i < types.Length; i++)
                    {
                        MethodInfo candidate = types[i].GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
                        // A static Main that takes parameters is passed over and the search moves
                        // to the next type.
                        if (candidate != null && candidate.GetParameters().Length < 1)
                        {
                            pluginEntryPoint = candidate;
                            break;
                        }
                    }
                }
            }

            // Returns null when nothing matched; both initializers throw in that case.
            return pluginEntryPoint;
        }
        /// <summary>
        /// Uses the attribute's ExitPoint split at its last dot, just like the entry point. With no
        /// value, it takes the first static Main_OnUnload that has exactly one Boolean parameter. A
        /// missing exit point returns null.
        /// </summary>
        private MethodInfo GetPluginExitPoint(Assembly pluginAssembly, String assemblyFileNameAndAssemblyName)
        {
            // Try to identify the exit point for RPH2/etc. plugins

            Type pluginType = null;

            MethodInfo pluginExitPoint = null;

            String exitPoint = this.pluginAttribute.ExitPoint;

            if (exitPoint != null)
            {
                int lazyType;
                lazyType = exitPoint.LastIndexOf('.');
                if (lazyType <= -1)
                    throw new ArgumentException("RPH: ERROR Plugin " + assemblyFileNameAndAssemblyName + " has no type defined containing the ExitPoint ('" + exitPoint + "')! Don't just specify the method name, it must be similar to 'Namespace.MyPlugin.Form1_FormClosing'");

                String type = exitPoint.Substring(0, lazyType);
                String method = exitPoint.Substring(lazyType + 1);

                pluginType = pluginAssembly.GetType(type);
                if (pluginType == null)
                    throw new ArgumentException("RPH: ERROR Plugin " + assemblyFileNameAndAssemblyName + " ExitPoint ('" + exitPoint + "') refers to type '" + type + "', which could not be found! Check the spelling/capitalization.");

                // A method named by ExitPoint is returned whatever its parameters are; the
                // initializers check it afterwards.
                pluginExitPoint = pluginType.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);

                if (pluginExitPoint == null)
                    throw new ArgumentException("RPH: ERROR Plugin " + assemblyFileNameAndAssemblyName + " ExitPoint '" + exitPoint + "' doesn't contain method '" + method + "' that was specified in the plugin attribute! Check the spelling/capitalization. (Type: " + pluginType.FullName + ")");
            }
            else
            {
                Type[] types = pluginAssembly.GetTypes();
                for (int i = 0; i < types.Length; i++)
                {
                    MethodInfo candidate = types[i].GetMethod("Main_OnUnload", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
                    if (candidate != null
                        && candidate.GetParameters().Length == 1
                        && candidate.GetParameters()[0].ParameterType == typeof(Boolean))
                    {
                        pluginExitPoint = candidate;
                        break;
                    }
                }
            }

            // Don't treat it is an error if it doesn't have an exit point

            return pluginExitPoint;
        }

        /// <summary>
        /// Returns MainAssembly when the requested simple name matches it, and null otherwise so
        /// resolution continues as normal. Requests for the assembly that contains this code always
        /// get null here.
        /// </summary>
        private Assembly OnAssemblyResolve(Object sender, ResolveEventArgs e)
        {
            AssemblyName assemblyName = new AssemblyName(e.Name);

            if (assemblyName.Name == Assembly.GetExecutingAssembly().GetName().Name)
                return null;

            // MainAssembly is evaluated up to twice here, and each evaluation scans every loaded
            // assembly.
            return this.MainAssembly.GetName().Name == assemblyName.Name ? this.MainAssembly : null;
        }

        private void Uninitialize()
        {
        }

        /// <summary>
        /// Calls the stored exit point as an Action of Boolean, which works only for a static
        /// method; nothing happens when no valid exit point was found.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal void ExecuteExitPoint(Boolean isTerminating)
        {
            if (this.exitPoint != null)
                ((Action<Boolean>)this.exitPoint.CreateDelegate(typeof(Action<Boolean>)))(isTerminating);
        }

        /// <summary>
        /// Runs the exit point with false, ignores any exception it throws, and then marks the
        /// plugin faulted in every case.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void ExitPoint()
        {
            try
            {
                this.ExecuteExitPoint(false);
            }
            catch (Exception)
            {
            }

            this.plugin.MarkFaulted();
        }

        public void BeginUnload()
        {
            // The exit point runs on its own fiber flagged as the unload fiber, so BeginUnload
            // returns without waiting for it.
            new GameFiber(this.ExitPoint, "(" + this.pluginAttribute.Name + " RemotePlugin Exit Point Fiber)")
            {
                IsUnloadFiber = true
            }
                .Start();
        }

        /// <summary>
        /// Each option is applied only when it has a value; a null argument leaves that logger
        /// setting unchanged.
        /// </summary>
        public void SetLoggingOptions(LoggingVerbosity? verbosity, ResourceFlags? categories)
        {
            if (verbosity.HasValue)
                Logger.Verbosity = verbosity.Value;

            if (categories.HasValue)
                Logger.Categories = categories.Value;
        }

        /// <summary>
        /// Runs the draw actions queued on graphics, holding the same lock the render fiber takes
        /// when it clears them. The first exception stops the rest of that pass, is logged and
        /// reported, and marks the plugin faulted.
        /// </summary>
        public void OnRender(float deltaTime)
        {
            if (this.rawGraphicsEventArgs != null)
            {
                try
                {
                    lock (this.graphics)
                    {
                        foreach (Action action in this.graphics.QueuedActions)
                            action();
                    }
                }
                catch (Exception e)
                {
                    try
                    {
                        PluginServices.LogException(this.Plugin, e);
                        GameEngine.ReportPluginException(e, "OnRawRender()", this);
                        this.Plugin.MarkFaulted();
                    }
                    catch (Exception) { }
                }
            }

            // Input render updates happen outside host sessions only, while menus are updated on
            // every call.
            if (!GameEngine.IsHostSession)
            {
                ControlState.OnRenderTick(deltaTime);
            }

            Game.UpdateMenus();
        }

        /// <summary>
        /// Builds one completion entry per registered console command from its name and
        /// description.
        /// </summary>
        internal AutoCompletionOption[] GetAutoCompleteOptionsForConsoleCommands()
        {
            List<AutoCompletionOption> autoCompletionOptions = new List<AutoCompletionOption>();

            foreach (ConsoleCommand consoleCommand in this.ConsoleCommands)
            {
                AutoCompletionOption autoCompletionOption = new AutoCompletionOption(consoleCommand.Name, null, consoleCommand.Description);
                autoCompletionOptions.Add(autoCompletionOption);
            }

            return autoCompletionOptions.ToArray();
        }
        public ConsoleCommandAutoCompleter GetAutoCompleterForConsoleCommandParameter(ConsoleParameter parameter)
        {
            // Passes the lookup straight to the game console's auto-completer search.
            return Game.Console.FindAutoCompleter(parameter);
        }

        /// <summary>
        /// Returns the current mouse cursor's <see cref="System.Windows.Forms.Cursors" /> resource value (int).
        /// </summary>
        /// <returns>System.Windows.Forms.Cursors.IntResourceID</returns>
        public int GetSystemCursorResourceId()
        {
            // Reads the current cursor and takes its resource id from a private WinForms field by
            // reflection; GetField returns null if the field is not there.
            Cursor cursor = Cursor.Current;

            // The field is private, so we use reflection to retrieve it
            Int32 cursorResourceId = (Int32)typeof(Cursor).GetField("intrinsic_cursor_id", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cursor);

            return cursorResourceId;
        }

        /// <summary>
        /// Addresses are queued only while a handler is subscribed, so the queue stays empty when
        /// nobody listens; HandleEventFiber raises the event on its next pass.
        /// </summary>
        internal void HandlePedSpawned(IntPtr pedAddress)
        {
            if (this.pedSpawnedEvent != null)
                this.spawnedPedsForNextTick.Enqueue(pedAddress);
        }

        internal void HandleVehicleSpawned(IntPtr vehicleAddress)
        {
            if (this.vehicleSpawnedEvent != null)
                this.spawnedVehiclesForNextTick.Enqueue(vehicleAddress);
        }

        internal void HandlePropSpawned(IntPtr objectAddress)
        {
            if (this.propSpawnedEvent != null)
                this.spawnedPropsForNextTick.Enqueue(objectAddress);
        }

        /// <summary>
        /// Only an entity already cached in EntityPool is told it was deleted; uncached addresses
        /// are ignored.
        /// </summary>
        internal void HandleEntityDestructed(IntPtr entityAddress)
        {
            Entity cachedEntity = EntityPool.GetEntityByAddress(entityAddress);

            if (cachedEntity == null)
                return;

            cachedEntity.OnDeleted();
        }

        internal void HandleMemoryFreed(IntPtr address)
        {
            // Passes the freed address to EntityPool so it can drop its entry for that address.
            EntityPool.ReleaseEntityAddress(address);
        }

        /// <summary>
        /// Runs a console command on its fiber. On failure it removes any outer
        /// TargetInvocationException layers and prints the exception chain to the game console,
        /// indenting each inner exception by two more spaces. For example, a second-level inner
        /// exception is printed with four leading spaces.
        /// </summary>
        private void HandlePluginConsoleCommandFiber(ConsoleCommand consoleCommand, String[] arguments)
        {
            try
            {
                consoleCommand.Run(arguments);
            }
            catch (Exception ex)
            {
                // Unwrap all TargetInvocationExceptions
                while (ex.GetType() == typeof(TargetInvocationException))
                {
                    ex = ex.InnerException;
                }

                StringBuilder stringBuilder = new StringBuilder();

                Exception currentEx = ex;
                String separator = String.Empty;
                while (currentEx != null)
                {
                    stringBuilder.AppendLine(separator + "Exception of type: " + currentEx.GetType().FullName);
                    stringBuilder.AppendLine(separator + "Message: " + currentEx.Message);
                    stringBuilder.AppendLine(separator + "Source: " + (currentEx.StackTrace != null ? currentEx.StackTrace.Trim() : "(Unknown)"));

                    if (currentEx.InnerException != null)
                    {
                        stringBuilder.AppendLine(separator + "Inner Exception: ");
                        separator += "  ";
                        currentEx = currentEx.InnerException;
                    }
                    else
                    {
                        currentEx = null;
                    }
                }

                Game.Console.Print(".NET Exception in console command: ");
                Game.Console.Print("  " + consoleCommand.Name + ":");
                Game.Console.Print(stringBuilder.ToString().Trim());
                Game.Console.Print(String.Empty);

                // The static Instance is read here, and no message is shown when it is null.
                RemotePlugin currentRemotePluginInstance = RemotePlugin.Instance;

                // If this failed before the instance got created?
                if (currentRemotePluginInstance != null)
                {
                    // Alert the user that the command crashed
                    currentRemotePluginInstance.Plugin.LogMessage("~b~~h~" + consoleCommand.Name + "~h~~s~~n~The command has crashed (an exception was thrown).~n~More information may have been output by ~b~~h~" + currentRemotePluginInstance.Plugin.PluginName + "~h~~s~.", "Console Command", false);
                }
            }
        }
    }
}
