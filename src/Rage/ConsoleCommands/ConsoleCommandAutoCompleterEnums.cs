/*
 * Lists each value of the enum Type as an option, building the list once and reusing it on later
 * updates.
 */
using System;

namespace Rage.ConsoleCommands;

[Attributes.ConsoleCommandAutoCompleter(new Type[] { typeof(Enum) })]
public sealed class ConsoleCommandAutoCompleterEnums : ConsoleCommandAutoCompleter
{
	public ConsoleCommandAutoCompleterEnums(Type type)
		: base(type)
	{
	}

	protected internal override void UpdateOptions()
	{
		if (Options.Count > 0)
		{
			return;
		}
		Array array = Enum.GetValues(Type);
		foreach (Enum @enum in array)
		{
			string text = @enum.ToString();
			// Converting to long gives the underlying number, so a member equal to 3 is described
			// as 3.
			string description = Convert.ChangeType(@enum, typeof(long)).ToString();
			Options.Add(new AutoCompletionOption(text, text, description));
		}
	}
}
