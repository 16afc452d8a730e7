// Stand-in for RhinoCommon: see Command.cs.
using System;
using System.Globalization;
using Rhino.Commands;
namespace Rhino.Input
{
    /// <summary>Prompts on the console; an empty line keeps the current value.</summary>
    public static class RhinoGet
    {
        /// <summary>
        /// acceptNothing is ignored in this stub; in RhinoCommon it lets an empty answer return
        /// Result.Nothing, whereas here an empty line keeps the current value and succeeds.
        /// </summary>
        public static Result GetNumber(string prompt, bool acceptNothing, ref double outputNumber)
        {
            string text = outputNumber.ToString(CultureInfo.InvariantCulture);
            Result result = GetString(prompt, acceptNothing, ref text);
            if (result == Result.Success && !double.TryParse(text, CultureInfo.InvariantCulture, out outputNumber))
                return Result.Failure;
            return result;
        }
        public static Result GetString(string prompt, bool acceptNothing, ref string outputString)
        {
            Console.Write($"{prompt} <{outputString}>: ");
            // End of input gives Cancel, which the commands return at once, as a prompt that was
            // escaped would.
            string line = Console.ReadLine()?.Trim();
            if (line == null)
                return Result.Cancel;
            if (line != "")
                outputString = line;
            return Result.Success;
        }
    }
}
