using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the built player in its own process, with its own saved data, and returns what it printed.</summary>
public sealed class PlayerProcess : IDisposable
{
    public readonly string dataPath = Path.Combine(Path.GetTempPath(), "dqgame-test-" + Guid.NewGuid().ToString("N"));

    public string Run(string commands, string args = "", string env = null)
    {
        ProcessStartInfo psi = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\" " + args)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        psi.Environment["UNITY_PERSISTENT_DATA_PATH"] = dataPath;
        psi.Environment.Remove("ADS_NO_FILL");
        psi.Environment.Remove("ADS_CLOSE_EARLY");
        if (env != null) psi.Environment[env] = "1";
        using (Process p = Process.Start(psi))
        {
            p.StandardInput.Write(commands.Replace(";", "\n") + "\n");
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(60000), "the player did not end");
            return output;
        }
    }

    /// <summary>The saved data, as PlayerPrefs keeps it.</summary>
    public string saved
    {
        get { return File.ReadAllText(Path.Combine(dataPath, "PlayerPrefs.json")); }
        set
        {
            Directory.CreateDirectory(dataPath);
            File.WriteAllText(Path.Combine(dataPath, "PlayerPrefs.json"), value);
        }
    }

    public void Dispose()
    {
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }
}

/// <summary>For tests that call the game's classes in this process: saved data goes to a folder of its own.</summary>
public static class InProcess
{
    static InProcess()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "dqgame-rules-" + Guid.NewGuid().ToString("N")));
    }

    public static void Ready() { }
}
