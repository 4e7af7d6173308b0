// Stand-in for the game's script programs: the programs the game has (as the host adds them), which a script
// requests (loaded at once), starts as a new script thread (StandInGame.cs runs it each frame) and terminates by
// the thread's id. State in the host AppDomain.
using System;
using System.Collections.Generic;

public sealed unsafe partial class StandInGame
{
    private readonly HashSet<string> scriptPrograms = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    private readonly HashSet<string> loadedScripts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    /// <summary>Gives the game a script program, which scripts can then load and start.</summary>
    public void AddScriptProgram(string name)
    {
        lock (scriptPrograms)
            scriptPrograms.Add(name);
    }

    private bool HasScriptProgram(string name)
    {
        lock (scriptPrograms)
            return name != null && scriptPrograms.Contains(name);
    }

    [Native(0xFC04745FBE67C19A)]
    private void DoesScriptExist(NativeCall call) => call.Return(HasScriptProgram(call.String(0)));

    [Native(0x6EB5F71AA68F2E8E)]
    private void RequestScript(NativeCall call)
    {
        if (HasScriptProgram(call.String(0)))
            loadedScripts.Add(call.String(0));
    }

    [Native(0xE6CC9F3BA0FB9EF1)]
    private void HasScriptLoaded(NativeCall call) => call.Return(loadedScripts.Contains(call.String(0) ?? string.Empty));

    /// <summary>Starts a thread running a loaded program; its id, or 0 when the program is not loaded.</summary>
    [Native(0xE81651AD79516E48)]
    private void StartNewScript(NativeCall call)
    {
        string name = call.String(0);
        call.Return(name != null && loadedScripts.Contains(name) ? ((ScriptThread*)CreateScriptThread(name))->ThreadId : 0);
    }

    [Native(0xC8B189ED9138BCD4)]
    private void TerminateThread(NativeCall call) => TerminateScriptThread(call.Int(0));
}
