// Stand-in for the Unity engine (UnityEngine): the console log, written to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(Text(message));
        public static void LogError(object message) => Console.Out.WriteLine("Error: " + Text(message));

        // "Exception: Type: message", then the first stack line (method only, no file path).
        public static void LogException(Exception exception)
        {
            string line = "Exception: " + exception.GetType().Name + ": " + exception.Message;
            string stack = exception.StackTrace;
            if (!string.IsNullOrEmpty(stack))
            {
                string first = stack.Split('\n')[0].Trim();
                int at = first.IndexOf(" in ", StringComparison.Ordinal);
                line += Environment.NewLine + "  " + (at > 0 ? first.Substring(0, at) : first);
            }
            Console.Out.WriteLine(line);
        }

        static string Text(object m) => m is Object o ? (o ? o.ToString() : "null") : m?.ToString() ?? "Null";
    }
}
