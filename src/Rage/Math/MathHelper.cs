using System;

namespace Rage
{
    /// <summary>
    /// Maths helpers. Headings are in degrees, 0 facing north (+Y) and 90 facing west (-X).
    /// </summary>
    public static class MathHelper
    {
        private static readonly Random random = new Random();

        public static T Choose<T>(params T[] items)
        {
            lock (random)
            {
                return items[random.Next(items.Length)];
            }
        }

        public static T Clamp<T>(T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0)
                return min;
            if (value.CompareTo(max) > 0)
                return max;
            return value;
        }

        public static float Lerp(float from, float to, float amount) => from + (to - from) * amount;

        /// <summary>
        /// The inverse of <see cref="Lerp"/>: where <paramref name="value"/> lies between the two ends, as a fraction.
        /// </summary>
        public static float Unlerp(float from, float to, float value) => (value - from) / (to - from);

        public static float ConvertRadiansToDegrees(double radians) => (float)(radians * 180.0 / Math.PI);

        public static float ConvertDirectionToHeading(Vector3 direction)
        {
            float heading = ConvertRadiansToDegrees(Math.Atan2(-direction.X, direction.Y));
            return heading < 0f ? heading + 360f : heading;
        }

        public static Vector3 ConvertHeadingToDirection(float heading)
        {
            double radians = heading * Math.PI / 180.0;
            return new Vector3((float)-Math.Sin(radians), (float)Math.Cos(radians), 0f);
        }

        /// <summary>
        /// Moves <paramref name="from"/> towards <paramref name="to"/> by <paramref name="speed"/> times the elapsed
        /// time's share of the remaining distance, without overshooting.
        /// </summary>
        public static Vector3 InterpolateTo(Vector3 from, Vector3 to, float elapsedSeconds, float speed) =>
            from + (to - from) * Clamp(elapsedSeconds * speed, 0f, 1f);

        /// <summary>
        /// How many milliseconds a reader needs for <paramref name="text"/> at <paramref name="wordsPerMinute"/>.
        /// </summary>
        public static uint EstimateReadingSpeed(string text, uint wordsPerMinute)
        {
            int words = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Length;
            return (uint)((ulong)words * 60000UL / wordsPerMinute);
        }
    }
}
