namespace Rage
{
    /// <summary>
    /// Provides extension methods for setting single components of a rotation.
    /// </summary>
    public static class RotatableExtensions
    {
        /// <summary>
        /// Sets the pitch of the rotation value.
        /// </summary>
        /// <param name="this">The <see cref="IRotatable" /> instance.</param>
        /// <param name="value">The pitch.</param>
        public static void SetRotationPitch(this IRotatable @this, float value)
        {
            // Rotation is read and written back whole, since Rotator appears to be a value type
            // and changing a copy alone would change nothing.
            Rotator rot = @this.Rotation;
            rot.Pitch = value;
            @this.Rotation = rot;
        }

        /// <summary>
        /// Sets the roll of the rotation value.
        /// </summary>
        /// <param name="this">The <see cref="IRotatable" /> instance.</param>
        /// <param name="value">The roll value.</param>
        public static void SetRotationRoll(this IRotatable @this, float value)
        {
            Rotator rot = @this.Rotation;
            rot.Roll = value;
            @this.Rotation = rot;
        }

        /// <summary>
        /// Sets the yaw component of the rotation value.
        /// </summary>
        /// <param name="this">The <see cref="IRotatable" /> instance.</param>
        /// <param name="value">The yaw value.</param>
        public static void SetRotationYaw(this IRotatable @this, float value)
        {
            Rotator rot = @this.Rotation;
            rot.Yaw = value;
            @this.Rotation = rot;
        }
    }
}
