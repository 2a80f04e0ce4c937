using System;
using System.IO;
using UnityEngine;

/// <summary>
/// One scene a test, in its own persistentDataPath, with the console captured and dialogs
/// answered from the given lines; disposing destroys the scene.
/// </summary>
public sealed class SceneFixture : IDisposable
{
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    public SceneFixture(string[] mirrors = null)
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("dp").FullName;
        Console.SetOut(output);
        Scene = new DpScene(mirrors ?? new[] { "http://127.0.0.1:9" });
        Scene.Root.SetActive(true);
        EngineLoop.RunUntilIdle();
    }

    public DpScene Scene { get; }

    public string Output => output.ToString();

    public string Data(string file)
    {
        return Path.Combine(Application.persistentDataPath, file);
    }

    public void Answer(params string[] lines)
    {
        Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
    }

    public void Dispose()
    {
        UnityEngine.Object.DestroyImmediate(Scene.Root);
        Console.SetOut(console);
    }
}
