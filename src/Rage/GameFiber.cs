namespace Rage
{
    using System;
    using System.Threading;

    /// <summary>
    /// A cooperative fiber: code that runs on its own thread, one slice per game tick, so that only one fiber runs at a time.
    /// </summary>
    /// <remarks>
    /// The plug-in's tick (<see cref="RemotePlugin.Tick"/>) gives the fiber a slice by setting <see cref="PrimaryYieldWaiter"/>
    /// and waits on <see cref="SecondaryYieldWaiter"/>, which the fiber sets when it yields. A fiber belongs to the
    /// <see cref="RemotePlugin"/> of the AppDomain that starts it.
    /// </remarks>
    public class GameFiber : HookMarshalByRefObject
    {
        [ThreadStatic]
        private static GameFiber current;

        private ThreadStart codeToCall = null;
        // The plugin whose tick steps this fiber
        private RemotePlugin owner = null;
        // Game time before which the tick passes over this fiber
        private ulong wakeTime = 0;
        private bool isFiberComplete = false;
        // Whether the tick has given this fiber a slice yet
        private bool wasStepped = false;

        /// <summary>
        /// Creates a fiber that runs the specified code once started.
        /// </summary>
        /// <param name="codeToCall">The code to run.</param>
        /// <param name="name">The name of the fiber.</param>
        public GameFiber(ThreadStart codeToCall, string name)
        {
            this.codeToCall = codeToCall;
            this.Name = name;
            this.PrimaryYieldWaiter = new AutoResetEvent(false);
            this.SecondaryYieldWaiter = new AutoResetEvent(false);
            this.UnderlyingThread = new Thread(this.Run) { Name = name, IsBackground = true };
        }

        /// <summary>
        /// Gets the name of this fiber.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets whether the thread of this fiber is running.
        /// </summary>
        public bool IsAlive
        {
            get { return this.UnderlyingThread.IsAlive; }
        }

        /// <summary>
        /// Gets whether this fiber sleeps; the tick passes over it until the game time it sleeps until.
        /// </summary>
        public bool IsSleeping
        {
            get { return GameEngine.GetTickCount() < this.wakeTime; }
        }

        /// <summary>
        /// Gets whether this fiber hibernates, which the tick passes over: none does in this build.
        /// </summary>
        public bool IsHibernating
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether the current thread is a fiber's.
        /// </summary>
        public static bool IsInActiveFiber
        {
            get { return current != null; }
        }

        /// <summary>
        /// The plugin's main fiber: its first slice runs at once, inside <see cref="Start"/>.
        /// </summary>
        internal bool IsEntryFiber { get; set; }

        /// <summary>
        /// The fiber that runs the plugin's exit point: its first slice runs at once, inside <see cref="Start"/>.
        /// </summary>
        internal bool IsUnloadFiber { get; set; }

        internal bool IsFiberComplete
        {
            get { return this.isFiberComplete; }
        }

        internal Thread UnderlyingThread { get; private set; }

        /// <summary>
        /// Set by the tick to give this fiber a slice.
        /// </summary>
        internal EventWaitHandle PrimaryYieldWaiter { get; private set; }

        /// <summary>
        /// Set by this fiber when it yields back to the tick.
        /// </summary>
        internal EventWaitHandle SecondaryYieldWaiter { get; private set; }

        private static GameFiber Current
        {
            get
            {
                if (current == null)
                    throw new InvalidOperationException("This can only be called from a GameFiber.");

                return current;
            }
        }

        // Entry, unload and service fibers do not wait for the tick before their first slice
        private bool RunsAtOnce
        {
            get { return this.IsEntryFiber || this.IsUnloadFiber || this is ServiceFiber; }
        }

        /// <summary>
        /// Creates a fiber and starts it.
        /// </summary>
        public static GameFiber StartNew(ThreadStart codeToCall)
        {
            return StartNew(codeToCall, null);
        }

        /// <summary>
        /// Creates a fiber with the specified name and starts it.
        /// </summary>
        public static GameFiber StartNew(ThreadStart codeToCall, string name)
        {
            GameFiber fiber = new GameFiber(codeToCall, name);
            fiber.Start();
            return fiber;
        }

        /// <summary>
        /// Hands the rest of this tick back to the game; the calling fiber goes on in the next tick.
        /// </summary>
        public static void Yield()
        {
            GameFiber fiber = Current;
            fiber.SecondaryYieldWaiter.Set();
            fiber.WaitForSlice();
        }

        /// <summary>
        /// Yields until the specified number of milliseconds of game time has passed.
        /// </summary>
        public static void Sleep(int duration)
        {
            Current.wakeTime = GameEngine.GetTickCount() + (ulong)duration;
            Yield();
        }

        /// <summary>
        /// Yields until the specified number of milliseconds of game time has passed, as the calling fiber allows.
        /// </summary>
        public static void Wait(int duration)
        {
            Current.__nd505063deba9ee309899acf9(duration);
        }

        /// <summary>
        /// Registers this fiber with the plugin of the current AppDomain and starts its thread.
        /// </summary>
        public void Start()
        {
            this.owner = RemotePlugin.Instance;
            this.owner.RegisterGameFiber(this);
            this.UnderlyingThread.Start();

            if (this.RunsAtOnce)
                this.SecondaryYieldWaiter.WaitOne();
        }

        /// <summary>
        /// Takes this fiber out of its plugin and aborts its thread.
        /// </summary>
        public void Abort()
        {
            this.Leave();
            this.UnderlyingThread.Abort();
        }

        /// <summary>
        /// The wait of <see cref="Wait"/>: it sleeps for the specified game time.
        /// </summary>
        internal virtual void __nd505063deba9ee309899acf9(int timeout)
        {
            Sleep(timeout);
        }

        private void WaitForSlice()
        {
            this.PrimaryYieldWaiter.WaitOne();
            this.wasStepped = true;
        }

        private void Leave()
        {
            try
            {
                this.owner.DeregisterGameFiber(this);
            }
            catch (ArgumentException) { }
        }

        private void Run()
        {
            current = this;
            try
            {
                if (!this.RunsAtOnce)
                    this.WaitForSlice();

                this.codeToCall();

                // An entry fiber that ends within the slice it got in Start waits for the tick to take it into the
                // plugin's list, so that it can leave it
                if (this.IsEntryFiber && !this.wasStepped)
                    Yield();

                this.Leave();
            }
            catch (ThreadAbortException) { }
            catch (Exception e)
            {
                try
                {
                    PluginServices.LogException(this.owner.Plugin, e);
                    GameEngine.ReportPluginException(e, this.Name, this.owner);
                    this.owner.Plugin.MarkFaulted();
                }
                catch (Exception) { }

                this.Leave();
            }
            finally
            {
                this.isFiberComplete = true;
                this.SecondaryYieldWaiter.Set();
            }
        }
    }
}
