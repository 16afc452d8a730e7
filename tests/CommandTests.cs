using System;
using System.IO;
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects.Plugin;
using Xunit;
namespace Tests
{
    /// <summary>Types commands and their answers as at the stand-in host's command line.</summary>
    public class CommandTests
    {
        StringWriter output = new StringWriter();
        static CommandTests()
        {
            foreach (Type type in typeof(ProjectPlugin).Assembly.GetTypes())
                if (type.IsSubclassOf(typeof(Command)))
                    Activator.CreateInstance(type);
        }
        /// <summary>Runs each typed command and returns whether the last one succeeded.</summary>
        bool Run(string typed)
        {
            Console.SetOut(output);
            Console.SetIn(new StringReader(typed));
            bool done = false;
            for (string name; (name = Console.ReadLine()) != null;)
                done = RhinoApp.RunScript(name, false);
            return done;
        }
        [Fact]
        public void EnvelopeTakesTypedValues()
        {
            Assert.True(Run("TNA_envelope\n8\n6\n2\n0.5\n"));
            Assert.Contains("Envelope 8 x 6, rise 2, thickness 0.5", output.ToString());
            Assert.False(Run("TNA_envelope\n4\n4\n1\n"));
        }
        [Fact]
        public void DiagramSupportsAndLoadsAreCounted()
        {
            Assert.True(Run("TNA_envelope\n10\n10\n3\n1\nTNA_formdiagram\n4\n4\nTNA_supports\nTNA_loads\n20\n"));
            Assert.Contains("25 vertices, 40 edges, 16 faces", output.ToString());
            Assert.Contains("16 of 25 vertices", output.ToString());
            Assert.Contains("Total load 2000", output.ToString());
        }
        [Fact]
        public void AnalysisKeepsTheNetworkWithinTheVault()
        {
            Assert.True(Run("TNA_envelope\n2\n2\n1\n1\nTNA_formdiagram\n2\n2\nTNA_supports\nTNA_loads\n\nTNA_analysis\nMinThrust\nTNA_analysis\nMaxThrust\n"));
            Assert.Contains("MinThrust: horizontal thrust 13.33, highest z 1.5", output.ToString());
            Assert.Contains("MaxThrust: horizontal thrust 40, highest z 0.5", output.ToString());
        }
        [Fact]
        public void AnalysisFindsNoNetworkInAThinVault()
        {
            Assert.False(Run("TNA_envelope\n10\n10\n3\n0.5\nTNA_formdiagram\n\n\nTNA_supports\nTNA_loads\n\nTNA_analysis\n\n"));
            Assert.Contains("No thrust network fits", output.ToString());
        }
        [Fact]
        public void FormDiagramNeedsAnEnvelope()
        {
            ProjectPlugin.Envelope = null;
            Assert.False(Run("TNA_formdiagram\n"));
            Assert.Contains("TNA_envelope must run first", output.ToString());
        }
    }
}
