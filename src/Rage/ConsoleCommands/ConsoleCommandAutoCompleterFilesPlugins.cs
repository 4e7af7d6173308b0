/*
 * Completes files in the top level of the plugins directory that match a fixed search pattern,
 * suggesting only the file name while filtering against the full path.
 */
using System;
using System.IO;

namespace Rage.ConsoleCommands;

public sealed class ConsoleCommandAutoCompleterFilesPlugins : ConsoleCommandAutoCompleterFiles
{
	protected override bool SuggestFullPath => false;

	protected override bool FilterByFullPath => true;

	public ConsoleCommandAutoCompleterFilesPlugins(Type type)
		: base(type)
	{
	}

	protected override string[] GetFilePaths()
	{
		return Directory.GetFiles(GameEngine.PluginsPath, Module.lx<string>(3788095941u), SearchOption.TopDirectoryOnly);
	}
}
