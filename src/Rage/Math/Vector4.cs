using System;
using System.Runtime.InteropServices;

namespace Rage
{
    /// <summary>
    /// A four-component vector.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct Vector4
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Vector4(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        public override string ToString() => FormattableString.Invariant($"X:{X} Y:{Y} Z:{Z} W:{W}");
    }
}
