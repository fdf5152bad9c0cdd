using System;
using System.IO;
using StandInServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's scenes with an input script, the way a player would, and returns what it printed.
/// The world stays alive afterwards so a test can look at the objects too.
/// </summary>
public static class Play
{
    private static ApiServer server;

    /// <summary>The file where the next server keeps its data (a test's own), or null for memory only.</summary>
    public static string ServerFile;

    static Play()
    {
        // Options are saved in a folder of this test run only.
        EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
        SavingSystem.path = Application.persistentDataPath + "/options.piou";
    }

    /// <summary>The stand-in API server of the running test (loopback, free port).</summary>
    public static string Api
    {
        get
        {
            if (server == null)
            {
                server = new ApiServer(ServerFile);
                server.Start();
            }
            return server.Url;
        }
    }

    public static void StopServer()
    {
        server?.Stop();
        server = null;
    }

    /// <summary>Starts the game (at the scene named, or _preloadscene) and plays the script.</summary>
    public static string Run(string startScene, string script, bool keepOptions = false, int seed = 0)
    {
        if (!keepOptions) File.Delete(SavingSystem.path);
        return Capture(runner => runner.Boot(Api, seed, startScene), script);
    }

    /// <summary>Goes on playing the same world.</summary>
    public static string More(string script) => Capture(runner => { }, script);

    private static string Capture(Action<Runner> start, string script)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Runner runner = new Runner(output);
            start(runner);
            runner.Play(new StringReader(script));
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>Script lines: each repeated n frames.</summary>
    public static string Lines(params string[] lines) => string.Join("\n", lines);
}

/// <summary>Base of the test classes: the server a test started is stopped at its end, and its file forgotten.</summary>
public abstract class PlayTest : IDisposable
{
    public void Dispose()
    {
        Play.StopServer();
        Play.ServerFile = null;
    }
}
