/*
 * Supplies two fixed boolean completion options. They are added only while the list is empty, so
 * they are built on the first update and kept unchanged afterwards.
 */
using System;

namespace Rage.ConsoleCommands;

[Attributes.ConsoleCommandAutoCompleter(new Type[] { typeof(bool) })]
public sealed class ConsoleCommandAutoCompleterBooleans : ConsoleCommandAutoCompleter
{
	public ConsoleCommandAutoCompleterBooleans(Type type)
		: base(type)
	{
	}

	protected internal override void UpdateOptions()
	{
		if (Options.Count <= 0)
		{
			Options.Add(new AutoCompletionOption(Module.lx<string>(1314018053u), Module.lw<string>(487509323u), Module.lz<string>(1641402476u), 1));
			Options.Add(new AutoCompletionOption(Module.lw<string>(4077754653u), Module.ma<string>(2979686335u), Module.lz<string>(685650673u)));
		}
	}
}
