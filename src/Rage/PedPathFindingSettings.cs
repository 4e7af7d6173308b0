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
                HandleValidator.Validate(ped);
                NativeFunctions.Native4455517B28441E60((uint)ped.Handle, value);
            }
        }

        /// <summary>
        /// Allow the Ped to drop from a height.
        /// </summary>
        public bool CanDropFromHeight
        {
            set
            {
                HandleValidator.Validate(ped);
                NativeFunctions.NativeE361C5C71C431A4F((uint)ped.Handle, value);
            }
        }

        /// <summary>
        /// Allow the Ped to climb over map objects.
        /// </summary>
        public bool CanClimbOver
        {
            set
            {
                HandleValidator.Validate(ped);
                NativeFunctions.Native8E06A6FE76C9EFF4((uint)ped.Handle, value);
            }
        }

        /// <summary>
        /// Allow the Ped to use ladders.
        /// </summary>
        public bool CanUseLadders
        {
            set
            {
                HandleValidator.Validate(ped);
                NativeFunctions.Native77A5B103C87F476E((uint)ped.Handle, value);
            }
        }

        /// <summary>
        /// The Ped may move into water.
        /// </summary>
        public bool MayEnterWater
        {
            set
            {
                HandleValidator.Validate(ped);
                NativeFunctions.NativeF35425A4204367EC((uint)ped.Handle, value);
            }
        }

        /// <summary>
        /// The Ped avoiding water.
        /// </summary>
        public bool AvoidWater
        {
            set
            {
                HandleValidator.Validate(ped);
                NativeFunctions.Native38FE1EC73743793C((uint)ped.Handle, value);
            }
        }
    }
}
