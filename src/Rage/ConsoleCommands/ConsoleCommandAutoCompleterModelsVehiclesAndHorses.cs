namespace Rage.ConsoleCommands {
    using System;

    /// <summary>
    /// A <see cref="ConsoleCommandAutoCompleter"/> used to display all loaded vehicle and horse models.
    /// </summary>
    public sealed class ConsoleCommandAutoCompleterModelsVehiclesAndHorses : ConsoleCommandAutoCompleterModels {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConsoleCommandAutoCompleterModelsVehiclesAndHorses"/> class.
        /// </summary>
        /// <param name="type">The type of argument this <see cref="ConsoleCommandAutoCompleter"/> targets.</param>
        public ConsoleCommandAutoCompleterModelsVehiclesAndHorses(Type type) : base(type)
        {
        }

        /// <summary>
        /// Requests whether the specified <see cref="Model"/> should be included in the list.
        /// </summary>
        /// <param name="model">The model to examine.</param>
        protected override bool ShouldIncludeModel(Model model)
        {
            // Keeps a model if it is a vehicle or a horse; every other model is left out of the
            // list.
            return model.IsVehicle || model.IsHorse;
        }
    }
}
