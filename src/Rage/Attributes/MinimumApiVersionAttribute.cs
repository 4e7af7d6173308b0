using System;

namespace Rage.Attributes
{
    /// <summary>
    /// Specifies the minimum version of RPH required to run a plugin.
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
    public sealed class MinimumApiVersionAttribute : Attribute
    {
        /// <summary>
        /// One per assembly. Values are fixed at construction.
        /// </summary>
        private readonly int majorVersion;
        private readonly int minorVersion;
        private readonly bool warningOnly;

        /// <summary>
        /// Creates a new MinimumApiVersionAttribute.
        /// </summary>
        /// <param name="major">Major version of the plugin API.</param>
        /// <param name="minor">Minor version of the plugin API.</param>
        /// <param name="warningOnly">Flag indicating whether a version mismatch is a warning only.</param>
        public MinimumApiVersionAttribute(int major = 2, int minor = 97, bool warningOnly = false)
        {
            // With no arguments the attribute requires 2.97 and treats a mismatch as an error, not
            // a warning.
            this.majorVersion = major;
            this.minorVersion = minor;
            this.warningOnly = warningOnly;
        }

        /// <summary>
        /// Major version of the plugin API.
        /// </summary>
        public int Major { get { return this.majorVersion; } }

        /// <summary>
        /// Minor version of the plugin API.
        /// </summary>
        public int Minor { get { return this.minorVersion; } }

        /// <summary>
        /// Flag indicating whether a version mismatch is a warning only.
        /// </summary>
        public bool WarningOnly { get { return this.warningOnly; } }
    }
}
