using System;
using Rhino;
using Rhino.Commands;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>
    /// Main entry point for the project command associated with the project "TNA".
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class ProjectCommand_312e6b4e : Command
    {
        /// <summary>
        /// RunCode is handed this Guid to pick the bundled code, so it must stay fixed for this
        /// command.
        /// </summary>
        public Guid CommandId { get; } = new Guid("312e6b4e-766e-4928-94a5-6711da712bd5");
        public ProjectCommand_312e6b4e()
        {
            Instance = this;
        }
        /// <summary>The only instance of this command.</summary>
        public static ProjectCommand_312e6b4e Instance { get; private set; }
        /// <summary>
        /// Typing this name runs the form diagram script; renaming it breaks saved macros and
        /// aliases.
        /// </summary>
        public override string EnglishName => "TNA_formdiagram";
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
