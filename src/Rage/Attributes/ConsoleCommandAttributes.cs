using Rage.ConsoleCommands;
using System;

namespace Rage.Attributes
{
    /// <summary>
    /// Indicates that the tagged class is a console command argument parser.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public sealed class ConsoleCommandArgumentParserAttribute : Attribute
    {
        private readonly Type[] supportedTypes;

        /// <summary>
        /// Creates a new console command argument parser attribute.
        /// </summary>
        /// <param name="supportedTypes">Types that can be supported by the parser.</param>
        public ConsoleCommandArgumentParserAttribute(params Type[] supportedTypes)
        {
            // The caller's array is stored as given. With no arguments params gives an empty
            // array, and with an explicit null SupportedTypes returns null.
            this.supportedTypes = supportedTypes;
        }

        /// <summary>
        /// Gets the types that the parser supports.
        /// </summary>
        public Type[] SupportedTypes { get { return this.supportedTypes; } }
    }

    /// <summary>
    /// Indicates that a class is a console command auto-completer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public sealed class ConsoleCommandAutoCompleterAttribute : Attribute
    {
        private readonly Type[] supportedTypes;

        /// <summary>
        /// Creates a new console command auto-completer attribute.
        /// </summary>
        /// <param name="supportedTypes">Types that can be supported by the auto-completer.</param>
        public ConsoleCommandAutoCompleterAttribute(params Type[] supportedTypes)
        {
            // Same as the parser attribute: the array is stored uncopied, and an explicit null
            // stays null.
            this.supportedTypes = supportedTypes;
        }

        /// <summary>
        /// Gets the types that the auto-completer supports.
        /// </summary>
        public Type[] SupportedTypes { get { return this.supportedTypes; } }
    }

    /// <summary>
    /// Indicates that a method parameter is a console command parameter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = true, AllowMultiple = true)]
    public sealed class ConsoleCommandParameterAttribute : Attribute
    {
        /// <summary>
        /// All three fields stay null unless set, including description under the parameterless
        /// constructor.
        /// </summary>
        private string name;
        private string description;
        private Type autoCompleterType;

        /// <summary>
        /// Creates a new console command parameter attribute.
        /// </summary>
        public ConsoleCommandParameterAttribute()
        {
        }

        /// <summary>
        /// Creates a new console command parameter attribute with a specified description.
        /// </summary>
        /// <param name="description">The parameter's description.</param>
        public ConsoleCommandParameterAttribute(string description)
        {
            // Only the description is set here. Name and AutoCompleterType come from named
            // arguments.
            this.description = description;
        }

        /// <summary>
        /// Gets or sets the parameter's name.
        /// </summary>
        public string Name { get { return this.name; } set { this.name = value; } }

        /// <summary>
        /// Gets or sets the parameter's description.
        /// </summary>
        public string Description { get { return this.description; } set { this.description = value; } }

        /// <summary>
        /// Gets or sets the parameter's auto-completer type.
        /// </summary>
        public Type AutoCompleterType { get { return this.autoCompleterType; } set { this.autoCompleterType = value; } }
    }
}
