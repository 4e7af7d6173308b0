using System;
using System.Runtime.InteropServices;

namespace Rage
{
    /// <summary>
    /// A rotation in degrees: pitch about X, roll about Y and yaw about Z, applied roll first and yaw last.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct Rotator
    {
        public float Pitch;
        public float Roll;
        public float Yaw;

        public Rotator(float pitch, float roll, float yaw)
        {
            Pitch = pitch;
            Roll = roll;
            Yaw = yaw;
        }

        public Quaternion ToQuaternion() => Quaternion.FromRotation(this);

        public override string ToString() => FormattableString.Invariant($"Pitch:{Pitch} Roll:{Roll} Yaw:{Yaw}");
    }
}
