using System;
using System.Runtime.InteropServices;

namespace Rage
{
    /// <summary>
    /// A three-component vector: world positions, directions and velocities. X points east, Y north and Z up.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct Vector3
    {
        public static readonly Vector3 Zero = new Vector3(0f, 0f, 0f);
        public static readonly Vector3 WorldUp = new Vector3(0f, 0f, 1f);
        public static readonly Vector3 WorldDown = new Vector3(0f, 0f, -1f);

        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public float Length => (float)Math.Sqrt(X * X + Y * Y + Z * Z);

        public void Normalize()
        {
            float length = Length;
            if (length > 0f)
            {
                X /= length;
                Y /= length;
                Z /= length;
            }
        }

        public Vector3 ToNormalized()
        {
            Vector3 result = this;
            result.Normalize();
            return result;
        }

        public float DistanceTo(Vector3 position) => Distance(this, position);

        public float DistanceTo2D(Vector3 position) => Distance2D(this, position);

        /// <summary>
        /// The distance to go from here to <paramref name="position"/> over the game's terrain, as the game works it out.
        /// </summary>
        public float TravelDistanceTo(Vector3 position) => NativeFunctions.ComputeDistance(X, Y, Z, position.X, position.Y, position.Z);

        /// <summary>
        /// The part of this vector that lies along <paramref name="direction"/>.
        /// </summary>
        public Vector3 ProjectOnTo(Vector3 direction)
        {
            float lengthSquared = Dot(direction, direction);
            return lengthSquared > 0f ? direction * (Dot(this, direction) / lengthSquared) : Zero;
        }

        /// <summary>
        /// The orientation that looks along this direction, without roll.
        /// </summary>
        public Quaternion ToQuaternion()
        {
            Vector3 direction = ToNormalized();
            float pitch = MathHelper.ConvertRadiansToDegrees(Math.Atan2(direction.Z, Math.Sqrt(direction.X * direction.X + direction.Y * direction.Y)));
            float yaw = MathHelper.ConvertDirectionToHeading(direction);
            return new Rotator(pitch, 0f, yaw).ToQuaternion();
        }

        public MemoryVector ToGtaVector() => new MemoryVector { X = X, Y = Y, Z = Z };

        public static unsafe Vector3 FromMemoryVector(MemoryVector* vector) => new Vector3(vector->X, vector->Y, vector->Z);

        public static float Dot(Vector3 left, Vector3 right) => left.X * right.X + left.Y * right.Y + left.Z * right.Z;

        public static Vector3 Cross(Vector3 left, Vector3 right) =>
            new Vector3(left.Y * right.Z - left.Z * right.Y, left.Z * right.X - left.X * right.Z, left.X * right.Y - left.Y * right.X);

        public static float DistanceSquared(Vector3 left, Vector3 right)
        {
            Vector3 difference = left - right;
            return Dot(difference, difference);
        }

        public static float Distance(Vector3 left, Vector3 right) => (float)Math.Sqrt(DistanceSquared(left, right));

        public static float Distance2D(Vector3 left, Vector3 right)
        {
            float x = left.X - right.X;
            float y = left.Y - right.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }

        /// <summary>
        /// The angle between two directions, in degrees.
        /// </summary>
        public static float Angle(Vector3 from, Vector3 to)
        {
            double cosine = Dot(from.ToNormalized(), to.ToNormalized());
            return MathHelper.ConvertRadiansToDegrees(Math.Acos(MathHelper.Clamp(cosine, -1.0, 1.0)));
        }

        public static Vector3 operator +(Vector3 left, Vector3 right) => new Vector3(left.X + right.X, left.Y + right.Y, left.Z + right.Z);

        public static Vector3 operator -(Vector3 left, Vector3 right) => new Vector3(left.X - right.X, left.Y - right.Y, left.Z - right.Z);

        public static Vector3 operator -(Vector3 value) => new Vector3(-value.X, -value.Y, -value.Z);

        public static Vector3 operator *(Vector3 value, float scale) => new Vector3(value.X * scale, value.Y * scale, value.Z * scale);

        public override string ToString() => FormattableString.Invariant($"X:{X} Y:{Y} Z:{Z}");
    }
}
