/*
 * Narrows the model completer to vehicles, so only vehicle models become options.
 */
using System;

namespace Rage.ConsoleCommands;

public sealed class ConsoleCommandAutoCompleterModelsVehicles : ConsoleCommandAutoCompleterModels
{
	public ConsoleCommandAutoCompleterModelsVehicles(Type type)
		: base(type)
	{
	}

	protected override bool ShouldIncludeModel(Model model)
	{
		return model.IsVehicle;
	}
}
