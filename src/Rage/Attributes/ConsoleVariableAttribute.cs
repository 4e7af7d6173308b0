using System;

namespace Rage.Attributes
{
    /// <summary>
    /// Indicates that a property should be used to generate console variables.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = true)]
    public sealed class ConsoleVariableAttribute : Attribute
    {
        private string name;
        private string description;
        private bool isHidden;
        /// <summary>
        /// Defaults to false unless set through the named property.
        /// </summary>
        private bool isTransient;
        /// <summary>
        /// Held as object. No check against the tagged property's type is made here.
        /// </summary>
        private object defaultValue;

        /// <summary>
        /// Create a new Console Variable Attribute.
        /// </summary>
        public ConsoleVariableAttribute()
            : this(null)
        {
        }

        internal ConsoleVariableAttribute(string description, bool isHidden = false)
            : this(description)
        {
            // Hidden can be set only from inside this assembly, through this constructor or
            // IsHidden.
            this.isHidden = isHidden;
        }

        /// <summary>
        /// Create a new Console Variable Attribute with a description.
        /// </summary>
        /// <param name="description">The attached description.</param>
        public ConsoleVariableAttribute(string description)
        {
            this.description = description;
        }

        /// <summary>
        /// Gets or sets the variable name.
        /// </summary>
        public string Name { get { return this.name; } set { this.name = value; } }

        /// <summary>
        /// Gets or sets the variable description.
        /// </summary>
        public string Description { get { return this.description; } set { this.description = value; } }
        internal bool IsHidden { get { return this.isHidden; } set { this.isHidden = value; } }

        /// <summary>
        /// Gets whether the variable runs in a fiber of its own: the flag the internal constructor takes, which the
        /// built-in variables that yield, sleep or load models set.
        /// </summary>
        internal bool RunInFiber { get { return this.isHidden; } }

        /// <summary>
        /// Gets or sets whether the variable is transient.
        /// </summary>
        public bool IsTransient { get { return this.isTransient; } set { this.isTransient = value; } }

        /// <summary>
        /// Gets or sets the variable's default value.
        /// </summary>
        public object DefaultValue { get { return this.defaultValue; } set { this.defaultValue = value; } }
    }
}
