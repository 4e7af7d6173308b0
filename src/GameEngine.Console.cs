using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.CSharp;
using Rage;

/// <summary>
/// The hook's console in the host session: the console itself, the input it reads, the settings file it keeps its
/// aliases, variables and history in, and the C# code its commands compile and run.
/// </summary>
public static partial class GameEngine
{
    private const string SettingsFileName = "Hook.ini";

    private static InputManager input;
    private static InitializationFile settingsFile;
    private static ulong lastConsoleUpdate;

    /// <summary>The host session's console; null in a plug-in session, and until <see cref="StartConsole"/>.</summary>
    internal static GameConsole HostConsole { get; private set; }

    /// <summary>The host session's keyboard and mouse, polled once a frame by <see cref="UpdateConsole"/>.</summary>
    internal static InputManager Input => input ?? (input = new InputManager());

    /// <summary>Whether the hook is shutting down.</summary>
    internal static bool IsShuttingDown { get; set; }

    /// <summary>Whether the game has crashed; the console's forms overlay is then not started again.</summary>
    internal static bool HasCrashed { get; set; }

    /// <summary>Raised when the hook's displays are to start afresh.</summary>
    internal static event EventHandler RefreshRequested;

    /// <summary>Raised for each line the console outputs, so that the start can show it.</summary>
    public static event Action<string> ConsoleOutput;

    /// <summary>
    /// Creates the host session's console, which reads its aliases, variables and history from the settings file.
    /// </summary>
    internal static void StartConsole()
    {
        lastConsoleUpdate = GetTickCount();
        HostConsole = new GameConsole();
    }

    /// <summary>
    /// The console's part of a frame: the input is polled, then the console takes its keys, draws itself and runs
    /// its queued commands.
    /// </summary>
    internal static void UpdateConsole()
    {
        ulong now = GetTickCount();
        float frameTime = (now - lastConsoleUpdate) / 1000f;
        lastConsoleUpdate = now;
        Input.Poll(frameTime);
        HostConsole.Update(frameTime);
    }

    /// <summary>Whether the host's console has run every command queued so far, so the start can type on.</summary>
    public static bool IsConsoleIdle => HostConsole.IsIdle;

    internal static void WriteConsoleOutput(string line)
    {
        ConsoleOutput?.Invoke(line);
    }

    /// <summary>
    /// Runs a command line in the host's console, as if it were typed: its commands are queued and run in the next
    /// frames. With echo the line is printed first; with writeToLog it is logged with who sent it.
    /// </summary>
    internal static void ExecuteCommandLine(string commandLine, bool echo, bool writeToLog, string sender, string senderDetails)
    {
        if (writeToLog)
        {
            Logger.Log(sender + " (" + senderDetails + "): " + commandLine);
        }
        if (echo)
        {
            HostConsole.Print(commandLine);
        }
        HostConsole.EnqueueCommandLine(commandLine);
    }

    /// <summary>The settings file of the hook, beside the start.</summary>
    internal static InitializationFile GetSettingsFile()
    {
        if (settingsFile == null)
        {
            settingsFile = new InitializationFile(Path.Combine(Environment.CurrentDirectory, SettingsFileName));
        }
        return settingsFile;
    }

    /// <summary>Whether the user turned off the message of this name, in the settings file.</summary>
    internal static bool IsMessageDisabled(string name)
    {
        return GetSettingsFile().Read("DisabledMessages", name, false);
    }

    /// <summary>
    /// Starts one of the game's screen overlays, from one value to another; the console starts its own as it
    /// opens. The stand-in game has no overlays, so there is none to start.
    /// </summary>
    internal static void StartOverlay(string overlayName, string state, string style, float from, float to)
    {
    }

    /// <summary>Readies code typed into the console for the compiler: the blanks around it are dropped.</summary>
    internal static string PreprocessCode(string code)
    {
        return code.Trim();
    }

    /// <summary>
    /// Compiles C# code and runs it as a plug-in would: in a fiber of the given name, or at once on the calling
    /// thread when runInline is set. Code that declares no type of its own is the body of the method that runs;
    /// otherwise the first static Main method runs, given argument if it takes one. The code can use the hook and
    /// everything the hook uses. Compile errors are printed to the console, and false is returned.
    /// </summary>
    internal static bool CompileAndRun(string code, bool runInline, bool includeDebugInformation, string name, object argument)
    {
        if (!Regex.IsMatch(code, @"\b(class|struct)\s+\w+"))
        {
            code = "using System; using System.Linq; using Rage; using Rage.Native;\n"
                + "internal static class ConsoleCode { internal static void Main(object argument) {\n" + code + "\n} }";
        }

        CompilerParameters parameters = new CompilerParameters { GenerateInMemory = true, IncludeDebugInformation = includeDebugInformation };
        Assembly hook = typeof(GameEngine).Assembly;
        parameters.ReferencedAssemblies.Add(hook.Location);
        foreach (AssemblyName reference in hook.GetReferencedAssemblies())
        {
            Assembly assembly = Assembly.Load(reference);
            // The compiler references the core library itself.
            if (assembly != typeof(object).Assembly)
            {
                parameters.ReferencedAssemblies.Add(assembly.Location);
            }
        }

        CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, code);
        if (results.Errors.HasErrors)
        {
            foreach (CompilerError error in results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning))
            {
                Game.Console.Print("(" + error.Line + "," + error.Column + "): " + error.ErrorText);
            }
            return false;
        }

        MethodInfo main = results.CompiledAssembly.GetTypes()
            .Select(t => t.GetMethod("Main", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .FirstOrDefault(m => m != null && m.GetParameters().Length <= 1);
        if (main == null)
        {
            Game.Console.Print("The code has no static Main method to run.");
            return false;
        }

        object[] arguments = main.GetParameters().Length == 1 ? new[] { argument } : new object[0];
        if (runInline)
        {
            main.Invoke(null, arguments);
        }
        else
        {
            GameFiber.StartNew(() => main.Invoke(null, arguments), name);
        }
        return true;
    }
}
