/*
 * Registers every command once, then types command names and answers through the console and
 * checks what is printed and whether the last command succeeded. The plugin's static fields
 * persist between tests, so each test builds the envelope it needs or clears it first.
 */
using System;
using System.IO;
using Rhino;
using Rhino.Commands;
using RhinoCodePlatform.Rhino3D.Projects.Plugin;
using Xunit;
namespace Tests
{
    public class CommandTests
    {
        /// <summary>
        /// Creating a command registers it, so this runs once per test class.
        /// </summary>
        static CommandTests()
        {
            foreach (Type type in typeof(ProjectPlugin).Assembly.GetTypes())
                if (type.IsSubclassOf(typeof(Command)))
                    Activator.CreateInstance(type);
        }
        /// <summary>Types commands and their answers; returns what they print.</summary>
        static string Run(string typed, bool lastSucceeds)
        {
            StringWriter output = new();
            Console.SetOut(output);
            Console.SetIn(new StringReader(typed));
            bool done = false;
            // Prompts read from the same reader, so answers are consumed by the command that asks
            // and the next line read is a command name; done keeps only the last result.
            for (string name; (name = Console.ReadLine()) != null;)
                done = RhinoApp.RunScript(name, false);
            Assert.Equal(lastSucceeds, done);
            return output.ToString();
        }
        [Fact]
        public void EnvelopeTakesTypedValues()
        {
            Assert.Contains("Envelope 8 x 6, rise 2, thickness 0.5", Run("TNA_envelope\n8\n6\n2\n0.5\n", true));
            // The thickness prompt meets end of input and cancels.
            Run("TNA_envelope\n4\n4\n1\n", false);
        }
        [Fact]
        public void DiagramSupportsAndLoadsAreCounted()
        {
            // Cleared because an earlier test may have left an envelope.
            ProjectPlugin.Envelope = null;
            Assert.Contains("TNA_envelope must run first", Run("TNA_formdiagram\n", false));
            string printed = Run("TNA_envelope\n10\n10\n3\n1\nTNA_formdiagram\n4\n4\nTNA_supports\nTNA_loads\n20\n", true);
            // 4 by 4 faces: 25 vertices, 40 edges, 16 boundary supports, and 16 faces of 125 each.
            Assert.Contains("25 vertices, 40 edges, 16 faces", printed);
            Assert.Contains("16 of 25 vertices", printed);
            Assert.Contains("Total load 2000", printed);
        }
        [Fact]
        public void AnalysisKeepsTheNetworkWithinTheVault()
        {
            string printed = Run("TNA_envelope\n2\n2\n1\n1\nTNA_formdiagram\n2\n2\nTNA_supports\nTNA_loads\n\nTNA_analysis\nMinThrust\nTNA_analysis\nMaxThrust\n", true);
            Assert.Contains("MinThrust: horizontal thrust 13.33, highest z 1.5", printed);
            Assert.Contains("MaxThrust: horizontal thrust 40, highest z 0.5", printed);
            // Empty answers keep the defaults: 10 by 10 faces, density 20 and MinThrust.
            printed = Run("TNA_envelope\n10\n10\n3\n0.5\nTNA_formdiagram\n\n\nTNA_supports\nTNA_loads\n\nTNA_analysis\n\n", false);
            Assert.Contains("No thrust network fits", printed);
        }
        [Fact]
        public void BlocksGoToAFileAndComeBack()
        {
            string file = Path.GetTempFileName();
            // Six unit faces, each a block 0.4 thick, give 2.4.
            Assert.Contains("Read 6 blocks, volume 2.4", Run($"TNA_envelope\n3\n2\n2\n0.4\nTNA_formdiagram\n3\n2\nDEA_export\n{file}\nDEA_import\n{file}\n", true));
            // Numbers where point arrays belong cannot deserialize, so the import fails.
            File.WriteAllText(file, "[[1, 2]]");
            Run($"DEA_import\n{file}\n", false);
        }
    }
}
