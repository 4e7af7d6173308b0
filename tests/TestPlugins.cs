using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using Microsoft.CSharp;

/// <summary>Small plug-in assemblies for the tests, compiled from source against the hook.</summary>
public static class TestPlugins
{
    /// <summary>Compiles a plug-in whose classes are <paramref name="body"/>; returns its file.</summary>
    public static string Build(string body, string attribute = "[assembly: Rage.Attributes.Plugin(\"Test Plugin\")]")
    {
        string directory = Path.Combine(Path.GetTempPath(), "hook-test-plugins");
        Directory.CreateDirectory(directory);
        string path = Path.Combine(directory, "TestPlugin" + Guid.NewGuid().ToString("N") + ".dll");
        var parameters = new CompilerParameters { OutputAssembly = path };
        parameters.ReferencedAssemblies.AddRange(new[] { typeof(GameEngine).Assembly.Location, "System.dll", "System.Core.dll", "System.Drawing.dll" });
        CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
            "using System; using Rage; using Rage.Attributes;\n" + attribute + "\n" + body);
        if (results.Errors.HasErrors)
            throw new InvalidOperationException(string.Join("\n", results.Errors.Cast<CompilerError>()));
        return path;
    }

    /// <summary>
    /// Runs frames until the condition holds, at most the given number; in real time, at the game's pace, for what
    /// waits on the world outside (the network).
    /// </summary>
    public static bool RunUntil(Func<bool> condition, int maxFrames = 300, bool realTime = false)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (condition())
                return true;
            Start.Host.Frame();
            if (realTime)
                System.Threading.Thread.Sleep((int)GameHost.FrameTime);
        }
        return condition();
    }

    public static string Log => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Logger.FileName));
}
