using System;

using Rage.ConsoleCommands;

internal sealed class NearbyEntityAutoCompleter : ConsoleCommandAutoCompleter
{
	internal NearbyEntityAutoCompleter(Type type) : base(type)
	{
	}

	protected internal override unsafe void UpdateOptions()
	{
		ConsoleInitializer.EnsureInitialized();

		// The list is rebuilt from scratch on each update, so stale entities do not remain.
		Options.Clear();



		NativeScriptContext* pop = GameEngine.Current.ScriptContext;
		if (pop == null) { return; }

		// Used to leave the player's own entity out of the suggestions.
		int p = GameEngine.PlayerInfo.Entity->Id;


		for (int i = 0; i < pop->Count; i++)
		{
			NativeHandle* curpool = (NativeHandle*)(void*)(IntPtr)pop->Entries[i];

			// Skips empty slots, entries with a zero address or id, entries whose status is not
			// Warning, and the player.
			if (curpool == null || curpool->Address == 0 || curpool->Id == 0 || curpool->Status != ResultCode.Warning || curpool->Id == p)
			{
				continue;
			}

			string option = curpool->GetName();

			Options.Add(new AutoCompletionOption(option, option, option));
		}


	}
}
