/*
 * Rebuilds the autocomplete list on every update. It adds one option per command registered with
 * the host console, then every option each plugin supplies for its commands, then one option per
 * saved setting, keyed by its name.
 */
using System.Collections.Generic;
using Rage.ConsoleCommands;

internal sealed class CommandParser : ConsoleCommandAutoCompleter
{
	internal CommandParser()
		: base(null)
	{
	}

	protected internal override void UpdateOptions()
	{
		Options.Clear();
		foreach (ConsoleCommand command in GameEngine.HostConsole.Commands)
		{
			Options.Add(new AutoCompletionOption(command.Name, null, command.Description));
		}
		List<PluginHost> plugins = GameEngine.Plugins;
		// Holds the shared plugin list's lock while the loop walks it and collects each plugin's
		// options.
		lock (plugins)
		{
			foreach (PluginHost plugin in plugins)
			{
				Options.AddRange(plugin.Plugin.GetAutoCompleteOptionsForConsoleCommands());
			}
		}
		foreach (KeyValuePair<string, string> alias in GameEngine.HostConsole.SavedSettings)
		{
			Options.Add(new AutoCompletionOption(alias.Key, alias.Key, alias.Value));
		}
	}
}
