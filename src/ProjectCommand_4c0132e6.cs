using System;
using Rhino;
using Rhino.Commands;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>
    /// Main entry point for the project command associated with the project "TNA".
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class ProjectCommand_4c0132e6 : Command
    {
        /// <summary>
        /// This Guid tells RunCode which bundled code to run, so it must not change for this
        /// command.
        /// </summary>
        public Guid CommandId { get; } = new Guid("4c0132e6-98eb-4983-97b9-f846d50143b9");
        public ProjectCommand_4c0132e6()
        {
            Instance = this;
        }
        /// <summary>The only instance of this command.</summary>
        public static ProjectCommand_4c0132e6 Instance { get; private set; }
        /// <summary>
        /// Typing this name runs the export to discrete block analysis; renaming it breaks saved
        /// macros and aliases.
        /// </summary>
        public override string EnglishName => "DEA_export";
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
