// Stand-in for the SF framework's debug console (outside code, served by no registry); Run runs a typed line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SF
{
    public class SDebugConsoleCmds
    {
        static readonly List<SDebugConsoleCmds> sets = new();
        readonly Dictionary<string, Func<SDebugConsoleHandler, int>> cmds = new();

        public static SDebugConsoleCmds Create(string name, bool enabled)
        {
            sets.Add(new());
            return sets[^1];
        }

        public void AddCmd(string name, Func<SDebugConsoleHandler, int> cmd) => cmds[name] = cmd;

        // Runs the longest command name that the line starts with, in each set that holds it.
        public static int Run(string line)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            for (int n = words.Length; n > 0; n--)
            {
                var name = string.Join(" ", words, 0, n);
                var found = sets.Select(s => s.cmds.GetValueOrDefault(name)).Where(c => c != null).ToList();
                int result = 0;
                foreach (var cmd in found)
                {
                    var handler = new SDebugConsoleHandler { args = words[n..] };
                    result = cmd(handler);
                    if (handler.output != null)
                        Console.WriteLine(handler.output);
                }
                if (found.Count > 0)
                    return result;
            }
            SLog.Error("SDebugConsole", "unknown command: " + line);
            return -1;
        }
    }

    public class SDebugConsoleHandler
    {
        public string[] args;
        public string output;

        public string GetArg(int i) => i < args.Length ? args[i] : null;
        public int GetInt(int i) => int.TryParse(GetArg(i), out int value) ? value : 0;
        public int GetArgCount() => args.Length;
    }

    public class SDebugFlags
    {
        public static readonly SDebugFlags Instance = new();
        readonly Dictionary<string, bool> flags = new();

        public bool GetFlag(string name, bool defaultValue) => flags.GetValueOrDefault(name, defaultValue);
        public void ToggleFlag(string name, bool defaultValue) => flags[name] = !GetFlag(name, defaultValue);
    }
}

public static class SLog
{
    public static void Error(string tag, string message) => Console.Error.WriteLine($"[{tag}] {message}");
}
