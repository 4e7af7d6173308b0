namespace Rage.ConsoleCommands {
    using System;

    /// <summary>
    /// Represents a single option returned by a <see cref="ConsoleCommandAutoCompleter"/>.
    /// </summary>
    [Serializable]
    public sealed class AutoCompletionOption {
        private string _value;
        private string _text;
        private string _description;
        /// <summary>
        /// Defaults to 0, and higher values are preferred when suggestions are shown.
        /// </summary>
        private int _priority;
        private string _filterText;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoCompletionOption"/> class.
        /// </summary>
        /// <param name="value">The value of this <see cref="AutoCompletionOption"/>. Cannot be null.</param>
        /// <param name="text">A shorter version of the value to appear before the description in the autocompletion UI.</param>
        /// <param name="description">A description of the value.</param>
        /// <param name="priority">The priority of this option. Higher priority options are displayed in preference
        /// to lower priority ones.</param>
        public AutoCompletionOption(string value, string text, string description, int priority = 0)
        {
            // Value must never be null, because Text, FilterText and ToString fall back to it.
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            _value = value;
            _text = text;
            _description = description;
            _priority = priority;
        }

        /// <summary>
        /// Gets or sets the value of this <see cref="AutoCompletionOption"/>.
        /// </summary>
        public string Value {
            get { return _value; }
            set {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));

                _value = value;
            }
        }

        /// <summary>
        /// Gets or sets short text appearing before the description in the autocompletion UI. If not set,
        /// <see cref="Value"/> will be used instead.
        /// </summary>
        public string Text {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Gets or sets the description of this <see cref="AutoCompletionOption"/>.
        /// </summary>
        public string Description {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Gets or sets the priority of this option. Options with a higher priority value are preferred to
        /// options with lower values.
        /// </summary>
        public int Priority {
            get { return _priority; }
            set { _priority = value; }
        }

        /// <summary>
        /// Gets or sets the filter text for this option. Options are compared against this property when searching;
        /// only if it matches will the option be included in completion suggestions. If not set, <see cref="Text"/>,
        /// and <see cref="Value"/> will be used instead.
        /// </summary>
        public string FilterText {
            get {
                // Falls back first to Text and then to Value; assigning null restores this
                // fallback.
                if (_filterText == null) return Text ?? Value;
                return _filterText;
            }
            set { _filterText = value; }
        }

        /// <summary>
        /// Returns the <see cref="Text"/>, <see cref="Value"/> and <see cref="Description"/> of this <see cref="AutoCompletionOption"/>.
        /// </summary>
        public override string ToString()
        {
            // With Text null, Value appears twice, e.g. "a: a - desc".
            return (Text ?? Value) + ": " + Value + " - " + Description;
        }
    }
}
