using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>
    /// Runs each command's bundled code, picked by the command's Guid, and holds what the commands
    /// hand on to each other.
    /// </summary>
    public static class ProjectPlugin
    {
        static Dictionary<Guid, Func<RhinoDoc, RunMode, Result>> code;
        /// <summary>The vault that TNA_envelope described last.</summary>
        public static Envelope Envelope;
        public static void Initialize()
        {
            if (code != null)
                return;
            code = new Dictionary<Guid, Func<RhinoDoc, RunMode, Result>>
            {
                [new Guid("ab46f0b7-af18-45e7-9cd2-1a47cf7dc79c")] = BundledCode.Envelope,
            };
        }
        public static Result RunCode(Command command, Guid id, RhinoDoc doc, RunMode mode)
        {
            if (code.TryGetValue(id, out Func<RhinoDoc, RunMode, Result> run))
                return run(doc, mode);
            RhinoApp.WriteLine(command.EnglishName + " has no bundled code.");
            return Result.Failure;
        }
    }
}
