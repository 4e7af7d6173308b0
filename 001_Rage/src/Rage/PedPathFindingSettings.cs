using Rage.Native;

namespace Rage
{
    /// <summary>
    /// Provides control over the pathfinding behaviour of a Ped.
    /// </summary>
    public struct PedPathFindingSettings
    {
        private readonly Ped ped;

        /// <summary>
        /// Initializes a new instance of the <see cref="PedPathFindingSettings"/> struct.
        /// </summary>
        /// <param name="instance">The owning Ped.</param>
        internal PedPathFindingSettings(Ped instance)
        {
            ped = instance;
        }

        /// <summary>
        /// Allow the Ped to avoid fires.
        /// </summary>
        public bool AvoidFire
        {
            // Write-only; the current value cannot be read back.
            set
            {
                ConsoleInitializer.crw(ped);
                NativeFunctions.beh((uint)ped.Handle, value);
            }
        }

        /// <summary>
        /// Allow the Ped to drop from a height.
        /// </summary>
        public bool CanDropFromHeight
        {
            set
            {
                ConsoleInitializer.crw(ped);
                NativeFunctions.ZgbGd92BwXowcpU17U7NpaxQZ1sRGc9qEdwVARXKGet9((uint)ped.Handle, value);
            }
        }

        /// <summary>
        /// Allow the Ped to climb over map objects.
        /// </summary>
        public bool CanClimbOver
        {
            set
            {
                ConsoleInitializer.crw(ped);
                NativeFunctions.bef((uint)ped.Handle, value);
            }
        }

        /// <summary>
        /// Allow the Ped to use ladders.
        /// </summary>
        public bool CanUseLadders
        {
            set
            {
                ConsoleInitializer.crw(ped);
                NativeFunctions.mLOiUUHYX2uHKTHqdA3UoPDONXbb_qP3G2I0yN2TPOXk((uint)ped.Handle, value);
            }
        }

        /// <summary>
        /// The Ped may move into water.
        /// </summary>
        public bool MayEnterWater
        {
            set
            {
                ConsoleInitializer.crw(ped);
                NativeFunctions.WuMpPoqXmMDF5KUEGQeqg7DaCYBiEE2dYOMRBWzaxhxA((uint)ped.Handle, value);
            }
        }

        /// <summary>
        /// The Ped avoiding water.
        /// </summary>
        public bool AvoidWater
        {
            set
            {
                ConsoleInitializer.crw(ped);
                NativeFunctions.beg((uint)ped.Handle, value);
            }
        }
    }
}
