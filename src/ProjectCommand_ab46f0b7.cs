using System;
using Rhino;
using Rhino.Commands;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>
    /// Main entry point for the project command associated with the project "CT_Envelope".
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class ProjectCommand_ab46f0b7 : Command
    {
        /// <summary>
        /// The same Guid is passed to ProjectPlugin.RunCode on every run, so changing it points
        /// this command at different bundled code.
        /// </summary>
        public Guid CommandId { get; } = new Guid("ab46f0b7-af18-45e7-9cd2-1a47cf7dc79c");
        public ProjectCommand_ab46f0b7()
        {
            Instance = this;
        }
        /// <summary>The only instance of this command.</summary>
        public static ProjectCommand_ab46f0b7 Instance { get; private set; }
        /// <summary>
        /// This is the name typed at the command line to start the envelope script.
        /// </summary>
        public override string EnglishName => "TNA_envelope";
        protected override string CommandContextHelpUrl => "";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // Initialize is called before every run, so RunCode never relies on an earlier command
            // having set the plugin up.
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}
