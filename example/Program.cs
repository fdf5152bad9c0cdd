using System;
using System.IO;
using StandInServer;

/// <summary>
/// Starts the game as the engine would: the stand-in API server on loopback (its data kept in the temp
/// folder's api-server.json), the scenes and prefabs, then one frame per line of the input script read
/// from standard input.
/// Usage: dotnet run --project example -- [scene] [--seed N] &lt; script
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string scene = null;
        int seed = 0;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--seed") seed = int.Parse(args[++i]);
            else scene = args[i];
        }
        // The server keeps its accounts and scores beside the game's saved options; deleting the file empties it.
        using (ApiServer server = new ApiServer(Path.Combine(Path.GetTempPath(), "api-server.json")))
        {
            server.Start();
            Runner runner = new Runner(Console.Out);
            runner.Boot(server.Url, seed, scene);
            runner.Play(Console.In);
        }
        return 0;
    }
}
