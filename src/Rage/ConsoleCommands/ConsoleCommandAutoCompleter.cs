namespace Rage.ConsoleCommands {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Represents an object that can provide autocompletion options for console commands.
    /// </summary>
    public abstract class ConsoleCommandAutoCompleter : HookMarshalByRefObject {
        /// <summary>
        /// A single shared empty array, so no new array is allocated each time empty options are
        /// returned.
        /// </summary>
        private static readonly AutoCompletionOption[] EmptyOptionArray = new AutoCompletionOption[0];

        private Type _type;
        private List<AutoCompletionOption> _noptions;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConsoleCommandAutoCompleter"/> class.
        /// </summary>
        /// <param name="type">The type of argument this <see cref="ConsoleCommandAutoCompleter"/> targets.</param>
        protected internal ConsoleCommandAutoCompleter(Type type)
        {
            _type = type;
            // Created once and never replaced, because the setter is private; derived classes
            // refill it in place.
            _noptions = new List<AutoCompletionOption>();
        }

        public Type Type
        {
            get { return _type; }
            private set { _type = value; }
        }

        public List<AutoCompletionOption> Options
        {
            get { return _noptions; }
            private set { _noptions = value; }
        }

        public static AutoCompletionOption[] EmptyOptions => EmptyOptionArray;

        /// <summary>
        /// Updates the <see cref="Options"/> collection with new options for the specified argument.
        /// </summary>
        /// <param name="currentArgument">The argument currently being entered.</param>
        protected internal virtual void UpdateOptions(string currentArgument)
        {
            // By default the current argument is ignored, and subclasses that don't filter
            // override only the parameterless overload.
            UpdateOptions();
        }

        /// <summary>
        /// Updates the <see cref="Options"/> collection with new options.
        /// </summary>
        protected internal virtual void UpdateOptions()
        {
        }

        /// <summary>
        /// Updates the state of this auto completer.
        /// </summary>
        protected internal virtual void Update(float deltaTime)
        {
        }

        /// <summary>
        /// Renders this auto completer.
        /// </summary>
        protected internal virtual void Render(float deltaTime)
        {
        }
    }
}
