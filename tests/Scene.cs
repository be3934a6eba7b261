using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts an empty scene in a fresh folder, as the example is started in one,
/// and reads what the run prints.</summary>
public abstract class Scene : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    readonly string folder = Directory.CreateTempSubdirectory().FullName;

    protected Scene()
    {
        Directory.SetCurrentDirectory(folder);
        Environment.SetEnvironmentVariable("SCREEN_MODES", null);
        PlayerLoop.Reset();
        Console.SetOut(output);
    }

    /// <summary>Everything printed so far.</summary>
    protected string Output { get { return output.ToString(); } }

    /// <summary>A first frame, then a frame for each input line, as the example runs them.</summary>
    protected string Run(params string[] lines)
    {
        PlayerLoop.Run(new System.IO.StringReader(string.Concat(lines.Select(line => line + "\n"))));
        return Output;
    }

    protected static T Add<T>(GameObject go) where T : Component
    {
        return (T)go.AddComponent(typeof(T));
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.SetCurrentDirectory(Path.GetTempPath());
        Directory.Delete(folder, true);
    }
}
