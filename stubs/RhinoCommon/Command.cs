// Stand-in for RhinoCommon, the SDK of the Rhino CAD program: only what this project calls.
using System.Collections.Generic;
namespace Rhino.Commands
{
    public enum Result { Success, Cancel, Failure }
    public enum RunMode { Interactive }
    public enum Style { ScriptRunner }
    /// <summary>Creating a command registers it under its name, as loading a plug-in does.</summary>
    public abstract class Command
    {
        internal static readonly Dictionary<string, Command> Registered = new();
        protected Command()
        {
            Registered[EnglishName] = this;
        }
        public abstract string EnglishName { get; }
        protected virtual string CommandContextHelpUrl => "";
        protected internal abstract Result RunCommand(RhinoDoc doc, RunMode mode);
    }
}
