// Stand-in for RhinoCommon, the SDK of the Rhino CAD program, which can't run here: only what the
// plug-in and the stand-in host call.
using System.Collections.Generic;
namespace Rhino.Commands
{
    public enum Result { Success, Cancel, Failure }
    public enum RunMode { Interactive }
    public enum Style { ScriptRunner }
    /// <summary>
    /// A command typed at the command line; creating one registers it under its EnglishName, as
    /// Rhino does when it loads a plug-in.
    /// </summary>
    public abstract class Command
    {
        internal static readonly Dictionary<string, Command> Registered = new Dictionary<string, Command>();
        protected Command()
        {
            Registered[EnglishName] = this;
        }
        public abstract string EnglishName { get; }
        protected virtual string CommandContextHelpUrl => "";
        protected abstract Result RunCommand(RhinoDoc doc, RunMode mode);
        internal Result Run(RhinoDoc doc) => RunCommand(doc, RunMode.Interactive);
    }
}
