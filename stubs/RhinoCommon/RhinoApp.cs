// Stand-in for RhinoCommon: see Command.cs.
using System;
using Rhino.Commands;
namespace Rhino
{
    public static class RhinoApp
    {
        public static void WriteLine(string message) => Console.WriteLine(message);
        /// <summary>
        /// Unlike Rhino, which uses echo to show the script on the command line, this stub ignores
        /// echo and runs only an exact registered command name.
        /// </summary>
        public static bool RunScript(string script, bool echo)
        {
            if (Command.Registered.TryGetValue(script, out Command command))
                return command.RunCommand(RhinoDoc.ActiveDoc, RunMode.Interactive) == Result.Success;
            WriteLine("Unknown command: " + script);
            return false;
        }
    }
}
