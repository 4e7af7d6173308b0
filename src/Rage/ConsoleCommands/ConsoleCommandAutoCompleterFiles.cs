/*
 * Base for completers whose options are file paths returned by GetFilePaths, rebuilt on each
 * update. Two flags choose whether the suggestion and the filter text use the full path or just
 * the file name; the full path is always the description.
 */
using System;
using System.IO;

namespace Rage.ConsoleCommands;

public abstract class ConsoleCommandAutoCompleterFiles : ConsoleCommandAutoCompleter
{
	protected abstract bool SuggestFullPath { get; }

	protected abstract bool FilterByFullPath { get; }

	protected abstract string[] GetFilePaths();

	public ConsoleCommandAutoCompleterFiles(Type type)
		: base(type)
	{
	}

	protected internal override void UpdateOptions()
	{
		Options.Clear();
		bool suggestFullPath = SuggestFullPath;
		bool filterByFullPath = FilterByFullPath;
		string[] filePaths = GetFilePaths();
		foreach (string text in filePaths)
		{
			// With SuggestFullPath false and FilterByFullPath true, dir\a.dll is suggested as
			// a.dll but matched against dir\a.dll.
			string suggestion = (suggestFullPath ? text : Path.GetFileName(text));
			string filterText = (filterByFullPath ? text : Path.GetFileName(text));
			Options.Add(new AutoCompletionOption(suggestion, filterText, text));
		}
	}
}
