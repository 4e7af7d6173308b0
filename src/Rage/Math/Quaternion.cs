using System;
using System.Runtime.InteropServices;

namespace Rage
{
    /// <summary>
    /// An orientation. Its axes are the rotated X (right), Y (forward) and Z (up) unit vectors.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct Quaternion
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        public void Normalize()
        {
            float length = (float)Math.Sqrt(X * X + Y * Y + Z * Z + W * W);
            if (length > 0f)
            {
                X /= length;
                Y /= length;
                Z /= length;
                W /= length;
            }
        }

        public Vector3 GetAxis(Axis axis)
        {
            switch (axis)
            {
                case Axis.X:
                    return new Vector3(1f - 2f * (Y * Y + Z * Z), 2f * (X * Y + Z * W), 2f * (X * Z - Y * W));
                case Axis.Y:
                    return new Vector3(2f * (X * Y - Z * W), 1f - 2f * (X * X + Z * Z), 2f * (Y * Z + X * W));
                case Axis.Z:
                    return new Vector3(2f * (X * Z + Y * W), 2f * (Y * Z - X * W), 1f - 2f * (X * X + Y * Y));
                default:
                    throw new ArgumentOutOfRangeException(nameof(axis));
            }
        }

        public void GetAxes(out Vector3 x, out Vector3 y, out Vector3 z)
        {
            x = GetAxis(Axis.X);
            y = GetAxis(Axis.Y);
            z = GetAxis(Axis.Z);
        }

        /// <summary>
        /// The direction this orientation faces: its forward axis.
        /// </summary>
        public Vector3 ToVector() => GetAxis(Axis.Y);

        public Rotator ToRotation()
        {
            GetAxes(out Vector3 x, out Vector3 y, out Vector3 z);
            double pitch = Math.Atan2(y.Z, Math.Sqrt(y.X * y.X + y.Y * y.Y));
            double roll, yaw;
            if (Math.Abs(y.Z) < 0.99999f)
            {
                roll = Math.Atan2(-x.Z, z.Z);
                yaw = Math.Atan2(-y.X, y.Y);
            }
            else
            {
                roll = 0.0;
                yaw = Math.Atan2(x.Y, x.X);
            }
            return new Rotator(MathHelper.ConvertRadiansToDegrees(pitch), MathHelper.ConvertRadiansToDegrees(roll), MathHelper.ConvertRadiansToDegrees(yaw));
        }

        public static Quaternion FromRotation(Rotator rotation) =>
            Multiply(Multiply(AboutAxis(0f, 0f, 1f, rotation.Yaw), AboutAxis(1f, 0f, 0f, rotation.Pitch)), AboutAxis(0f, 1f, 0f, rotation.Roll));

        /// <summary>
        /// The orientation whose X, Y and Z axes are the given orthonormal vectors.
        /// </summary>
        public static Quaternion FromAxes(Vector3 x, Vector3 y, Vector3 z)
        {
            float trace = x.X + y.Y + z.Z;
            Quaternion result;
            if (trace > 0f)
            {
                float s = (float)Math.Sqrt(trace + 1f) * 2f;
                result = new Quaternion((y.Z - z.Y) / s, (z.X - x.Z) / s, (x.Y - y.X) / s, 0.25f * s);
            }
            else if (x.X > y.Y && x.X > z.Z)
            {
                float s = (float)Math.Sqrt(1f + x.X - y.Y - z.Z) * 2f;
                result = new Quaternion(0.25f * s, (y.X + x.Y) / s, (z.X + x.Z) / s, (y.Z - z.Y) / s);
            }
            else if (y.Y > z.Z)
            {
                float s = (float)Math.Sqrt(1f + y.Y - x.X - z.Z) * 2f;
                result = new Quaternion((y.X + x.Y) / s, 0.25f * s, (z.Y + y.Z) / s, (z.X - x.Z) / s);
            }
            else
            {
                float s = (float)Math.Sqrt(1f + z.Z - x.X - y.Y) * 2f;
                result = new Quaternion((z.X + x.Z) / s, (z.Y + y.Z) / s, 0.25f * s, (x.Y - y.X) / s);
            }
            return result;
        }

        private static Quaternion AboutAxis(float x, float y, float z, float degrees)
        {
            double half = degrees * Math.PI / 360.0;
            float sine = (float)Math.Sin(half);
            return new Quaternion(x * sine, y * sine, z * sine, (float)Math.Cos(half));
        }

        private static Quaternion Multiply(Quaternion a, Quaternion b) => new Quaternion(
            a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
            a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
            a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W,
            a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z);

        public override string ToString() => FormattableString.Invariant($"X:{X} Y:{Y} Z:{Z} W:{W}");
    }
}
