using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets its own save folder and drives the scenes as the host builds them.</summary>
public abstract class SceneTest : IDisposable
{
    protected readonly string saves = Directory.CreateTempSubdirectory().FullName;

    protected SceneTest()
    {
        Application.persistentDataPath = saves;
    }

    public void Dispose()
    {
        Directory.Delete(saves, true);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Player.Do(command);
        }
    }

    protected static T Find<T>(string name, int n = 1)
    {
        return Player.Find(name, n).GetComponent<T>();
    }

    protected string Read(string file)
    {
        return File.ReadAllText(Path.Combine(saves, file));
    }

    protected void Save(string file, string json)
    {
        File.WriteAllText(Path.Combine(saves, file), json);
    }
}
