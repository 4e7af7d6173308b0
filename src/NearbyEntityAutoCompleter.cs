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



		NativeScriptContext* pop = GameEngine.State.ScriptTable;
		if (pop == null) { return; }

		// Used to leave the hook's own script thread out of the suggestions.
		int p = GameEngine.ScriptThread.NativePointer->ThreadId;


		for (int i = 0; i < pop->Count; i++)
		{
			NativeHandle* curpool = (NativeHandle*)(void*)(IntPtr)pop->Entries[i];

			// Skips empty slots, entries with a zero address or id, entries whose status is not
			// Warning, and the hook's own script thread.
			if (curpool == null || curpool->ScriptHash == 0 || curpool->ThreadId == 0 || curpool->State != ResultCode.Warning || curpool->ThreadId == p)
			{
				continue;
			}

			string option = curpool->GetScriptName();

			Options.Add(new AutoCompletionOption(option, option, option));
		}


	}
}
