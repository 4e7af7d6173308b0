namespace Rage.ConsoleCommands {
    using System;

    /// <summary>
    /// Parses an argument to a <see cref="ConsoleCommand"/> instance.
    /// </summary>
    public abstract class ConsoleCommandArgumentParser {
        /// <summary>
        /// The type set at construction, which the derived parsers branch on.
        /// </summary>
        private Type _type;

        /// <summary>
        /// Converts the specified argument to the proper type for this <see cref="ConsoleCommandArgumentParser"/>.
        /// </summary>
        /// <param name="argument">The argument to convert.</param>
        public abstract object Parse(string argument);

        /// <summary>
        /// Initializes a new instance of the <see cref="ConsoleCommandArgumentParser"/> class.
        /// </summary>
        /// <param name="type">The type which this parser targets.</param>
        protected ConsoleCommandArgumentParser(Type type)
        {
            _type = type;
        }

        /// <summary>
        /// The private setter is never used, so the type is fixed at construction.
        /// </summary>
        public Type TargetType
        {
            get { return _type; }
            private set { _type = value; }
        }
    }
}
