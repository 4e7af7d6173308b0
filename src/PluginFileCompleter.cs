/*
 * Offers the assembly path of each plugin that is not loaded, labelled with its plugin name, after
 * making sure console initialization has run.
 */
using System;
using System.Collections.Generic;
using Rage.ConsoleCommands;

internal sealed class PluginFileCompleter : ConsoleCommandAutoCompleter
{
	internal PluginFileCompleter(Type type)
		: base(type)
	{
	}

	protected internal override void UpdateOptions()
	{
		ConsoleInitializer.EnsureInitialized();
		Options.Clear();
		// Paths are compared upper-cased, so two plugins whose paths differ only in case yield a
		// single option.
		HashSet<string> seenPaths = new HashSet<string>();
		foreach (PluginHost plugin in GameEngine.Plugins)
		{
			if (!plugin.IsLoaded)
			{
				string path = plugin.AssemblyPath;
				string key = path.ToUpper();
				if (seenPaths.Contains(key))
				{
					continue;
				}
				seenPaths.Add(key);
				string pluginName = plugin.PluginName;
				Options.Add(new AutoCompletionOption(path, pluginName, path));
			}
		}
	}
}
