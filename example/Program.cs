using System;
using StandInServer;

/// <summary>
/// Starts the game as the engine would: the stand-in API server on loopback, the scenes and prefabs,
/// then one frame per line of the input script read from standard input.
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
        using (ApiServer server = new ApiServer())
        {
            server.Start();
            Runner runner = new Runner(Console.Out);
            runner.Boot(server.Url, seed, scene);
            runner.Play(Console.In);
        }
        return 0;
    }
}
