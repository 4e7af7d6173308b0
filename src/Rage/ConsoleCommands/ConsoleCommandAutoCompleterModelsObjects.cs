/*
 * Narrows the model completer to props, so only prop models become options.
 */
using System;

namespace Rage.ConsoleCommands;

public sealed class ConsoleCommandAutoCompleterModelsObjects : ConsoleCommandAutoCompleterModels
{
	public ConsoleCommandAutoCompleterModelsObjects(Type type)
		: base(type)
	{
	}

	protected override bool ShouldIncludeModel(Model model)
	{
		return model.IsProp;
	}
}
