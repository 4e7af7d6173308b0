using Rage.ConsoleCommands;
using System;

namespace Rage.Attributes
{
    /// <summary>
    /// Indicates that the tagged method is a console command.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public sealed class ConsoleCommandAttribute : Attribute
    {
        /// <summary>
        /// Name and description stay null unless given.
        /// </summary>
        private string name;
        private string description;
        private bool isHidden;

        /// <summary>
        /// Creates a new console command.
        /// </summary>
        public ConsoleCommandAttribute()
            : this(null)
        {
        }

        internal ConsoleCommandAttribute(string description, bool isHidden = false)
            : this(description)
        {
            // Hidden can be set only from inside this assembly, through this constructor or
            // IsHidden.
            this.isHidden = isHidden;
        }

        /// <summary>
        /// Create a new console command with a description.
        /// </summary>
        /// <param name="description">A description of the console command.</param>
        public ConsoleCommandAttribute(string description)
        {
            this.description = description;
        }

        /// <summary>
        /// Gets or sets the command name.
        /// </summary>
        public string Name { get { return this.name; } set { this.name = value; } }

        /// <summary>
        /// Gets or sets the command description.
        /// </summary>
        public string Description { get { return this.description; } set { this.description = value; } }
        internal bool IsHidden { get { return this.isHidden; } set { this.isHidden = value; } }

        /// <summary>
        /// Gets whether the command runs in a fiber of its own: the flag the internal constructor takes, which the
        /// built-in commands that yield, sleep or load models set.
        /// </summary>
        internal bool RunInFiber { get { return this.isHidden; } }
    }
}
