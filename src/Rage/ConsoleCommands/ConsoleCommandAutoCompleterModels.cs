/*
 * Builds options once for each valid model that ShouldIncludeModel accepts; this base accepts all
 * of them and subclasses narrow it. Each option suggests the model name and filters on that name
 * with a fixed kind prefix for vehicles, peds or props. It is described by hash.
 */
using System;
using System.Reflection;
using Rage.Attributes;

namespace Rage.ConsoleCommands;

[ConsoleCommandAutoCompleter(new Type[] { typeof(Model) })]
public class ConsoleCommandAutoCompleterModels : ConsoleCommandAutoCompleter
{
	public ConsoleCommandAutoCompleterModels(Type type)
		: base(type)
	{
	}

	protected internal override void UpdateOptions()
	{
		if (Options.Count <= 0)
		{
			Model[] allModels = Model.AllModels;
			foreach (Model model in allModels)
			{
				if (model.IsValid && ShouldIncludeModel(model))
				{
					// The same fixed string starts the vehicle filter prefix and is the second
					// format argument of every description.
					string text = Module.lx<string>(663431135u);
					string text2 = model.Name;
					string text3 = text2;
					if (model.IsVehicle)
					{
						text3 = text + Module.lz<string>(2046863455u) + text3;
					}
					else if (model.IsPed)
					{
						text3 = Module.lw<string>(3925300170u) + text3;
					}
					else if (model.IsProp)
					{
						text3 = Module.lw<string>(2868217221u) + text3;
					}
					string description = string.Format(Module.lx<string>(409360598u), model.Hash, text);
					Options.Add(new AutoCompletionOption(text2, text3, description));
				}
			}
		}
	}

	// Override to restrict the list; it is consulted only while the list is first built.
	protected virtual bool ShouldIncludeModel(Model model)
	{
		return true;
	}
}
