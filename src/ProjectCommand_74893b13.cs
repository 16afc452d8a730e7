using System;
using Rhino;
using Rhino.Commands;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>
    /// Main entry point for the project command associated with the project "TNA".
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class ProjectCommand_74893b13 : Command
    {
        /// <summary>
        /// This Guid tells RunCode which bundled code to run, so it must not change for this
        /// command.
        /// </summary>
        public Guid CommandId { get; } = new Guid("74893b13-523d-47b4-86f5-d0bd62cb78b8");
        public ProjectCommand_74893b13()
        {
            Instance = this;
        }
        /// <summary>The only instance of this command.</summary>
        public static ProjectCommand_74893b13 Instance { get; private set; }
        /// <summary>
        /// Typing this name runs the loads script; renaming it breaks saved macros and aliases.
        /// </summary>
        public override string EnglishName => "TNA_loads";
        protected override string CommandContextHelpUrl => "";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // Initialize runs first on each call, so this command does not depend on whether
            // another command ran before it.
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}
