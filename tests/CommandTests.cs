using System;
using System.IO;
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects.Plugin;
using Xunit;
namespace Tests
{
    /// <summary>Runs the plug-in's commands as the stand-in host does, typing their answers.</summary>
    public class CommandTests
    {
        static string output;
        static CommandTests()
        {
            foreach (Type type in typeof(ProjectPlugin).Assembly.GetTypes())
                if (type.IsSubclassOf(typeof(Command)))
                    Activator.CreateInstance(type);
        }
        static bool Run(string command, string typed)
        {
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            Console.SetIn(new StringReader(typed));
            bool done = RhinoApp.RunScript(command, false);
            output = writer.ToString();
            return done;
        }
        [Fact]
        public void EnvelopeTakesTypedValues()
        {
            Assert.True(Run("TNA_envelope", "8\n6\n2\n0.5\n"));
            Assert.Contains("Envelope 8 x 6, rise 2, thickness 0.5", output);
            Assert.False(Run("TNA_envelope", "4\n4\n1\n"));
            Assert.Equal(8, ProjectPlugin.Envelope.X);
        }
    }
}
