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
        static Dictionary<Guid, Func<Result>> code;
        /// <summary>The vault that TNA_envelope described last.</summary>
        public static Envelope Envelope;
        /// <summary>The form diagram laid on that vault, with its supports and loads.</summary>
        public static FormDiagram FormDiagram;
        public static void Initialize()
        {
            if (code != null)
                return;
            code = new Dictionary<Guid, Func<Result>>
            {
                [new Guid("ab46f0b7-af18-45e7-9cd2-1a47cf7dc79c")] = BundledCode.Envelope,
                [new Guid("312e6b4e-766e-4928-94a5-6711da712bd5")] = BundledCode.FormDiagram,
                [new Guid("9655de32-90ea-4b80-af34-10886b0d0ce3")] = BundledCode.Supports,
                [new Guid("74893b13-523d-47b4-86f5-d0bd62cb78b8")] = BundledCode.Loads,
                [new Guid("b783b68a-141a-4b2c-a373-37699e641ae3")] = BundledCode.Analysis,
            };
        }
        public static Result RunCode(Command command, Guid id, RhinoDoc doc, RunMode mode)
        {
            if (code.TryGetValue(id, out Func<Result> run))
                return run();
            RhinoApp.WriteLine(command.EnglishName + " has no bundled code.");
            return Result.Failure;
        }
    }
}
