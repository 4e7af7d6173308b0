/*
 * Narrows the model completer to peds, so only ped models become options.
 */
using System;

namespace Rage.ConsoleCommands;

public sealed class ConsoleCommandAutoCompleterModelsPeds : ConsoleCommandAutoCompleterModels
{
	public ConsoleCommandAutoCompleterModelsPeds(Type type)
		: base(type)
	{
	}

	protected override bool ShouldIncludeModel(Model model)
	{
		return model.IsPed;
	}
}
