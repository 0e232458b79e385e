using System;
using System.IO;
using System.Linq;
using Xunit;

// The program keeps config.txt and its json files in the working directory, shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Splatnet2_Rich_Presence_CSharp.Tests
{
    /// <summary>
    /// What stubs/run.sh test sets up: the results stand-in serving a copy of stubs/data to the
    /// sample cookie, and the Discord stand-in in the output folder, which is the working directory.
    /// </summary>
    static class StandIns
    {
        public const string Cookie = "sample-session-cookie";
        public static readonly string Data = Path.Combine(AppContext.BaseDirectory, "served-data");

        public static void Config(string text)
        {
            File.WriteAllText("config.txt", text);
        }

        /// <summary>Runs the action with the given console input and returns what it printed.</summary>
        public static string Console(string input, Action action)
        {
            return Console(new StringReader(input), output => action());
        }

        /// <summary>The same, with the output so far handed to the action.</summary>
        public static string Console(TextReader input, Action<StringWriter> action)
        {
            var oldIn = System.Console.In;
            var oldOut = System.Console.Out;
            var output = new StringWriter();
            System.Console.SetIn(input);
            System.Console.SetOut(output);
            try
            {
                action(output);
            }
            finally
            {
                System.Console.SetIn(oldIn);
                System.Console.SetOut(oldOut);
            }
            return output.ToString();
        }

        /// <summary>The lines the action adds to the profile the Discord stand-in shows.</summary>
        public static string[] Presence(Action action)
        {
            const string log = "discord-presence.log";
            int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            action();
            return File.ReadAllLines(log).Skip(before).ToArray();
        }
    }
}
