using System;
using Rhino;
using Rhino.Commands;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>
    /// Main entry point for the project command associated with the project "TNA".
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class ProjectCommand_b783b68a : Command
    {
        /// <summary>
        /// This Guid tells RunCode which bundled code to run, so it must not change for this
        /// command.
        /// </summary>
        public Guid CommandId { get; } = new Guid("b783b68a-141a-4b2c-a373-37699e641ae3");
        public ProjectCommand_b783b68a()
        {
            Instance = this;
        }
        /// <summary>The only instance of this command.</summary>
        public static ProjectCommand_b783b68a Instance { get; private set; }
        /// <summary>
        /// Typing this name runs the equilibrium analysis script; renaming it breaks saved macros
        /// and aliases.
        /// </summary>
        public override string EnglishName => "TNA_analysis";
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
