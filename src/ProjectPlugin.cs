/*
 * Maps each command's Guid to a static method, and keeps in static fields the envelope and form
 * diagram that the commands pass on. The commands run in order: TNA_envelope, then
 * TNA_formdiagram, then TNA_supports and TNA_loads in either order, then TNA_analysis; DEA_export
 * needs only a form diagram and DEA_import only a file. Each prompts through RhinoGet and returns
 * the result of the first prompt that does not succeed. A command whose input is absent goes
 * through Refuse, which names the command to run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Rhino;
using Rhino.Commands;
using Rhino.Input;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>Each command's bundled code, picked by its Guid, and what the commands hand on.</summary>
    public static class ProjectPlugin
    {
        /// <summary>
        /// Built by Initialize; RunCode reads it with no null check, so Initialize must run before
        /// any command.
        /// </summary>
        static Dictionary<Guid, Func<Result>> code;
        public static Envelope Envelope;
        /// <summary>Laid on Envelope; TNA_supports and TNA_loads set its Support and Load.</summary>
        public static FormDiagram FormDiagram;
        public static void Initialize()
        {
            // A second call keeps the existing table.
            if (code != null)
                return;
            code = new()
            {
                [new Guid("ab46f0b7-af18-45e7-9cd2-1a47cf7dc79c")] = TNA_envelope,
                [new Guid("312e6b4e-766e-4928-94a5-6711da712bd5")] = TNA_formdiagram,
                [new Guid("9655de32-90ea-4b80-af34-10886b0d0ce3")] = TNA_supports,
                [new Guid("74893b13-523d-47b4-86f5-d0bd62cb78b8")] = TNA_loads,
                [new Guid("b783b68a-141a-4b2c-a373-37699e641ae3")] = TNA_analysis,
                [new Guid("4c0132e6-98eb-4983-97b9-f846d50143b9")] = DEA_export,
                [new Guid("186141e0-9b54-419b-adce-e06b74e93075")] = DEA_import,
            };
        }
        /// <summary>
        /// Ignores doc and mode; an id with no entry prints the command's name and fails.
        /// </summary>
        public static Result RunCode(Command command, Guid id, RhinoDoc doc, RunMode mode)
        {
            if (code.TryGetValue(id, out Func<Result> run))
                return run();
            RhinoApp.WriteLine(command.EnglishName + " has no bundled code.");
            return Result.Failure;
        }
        static Result TNA_envelope()
        {
            double x = 10, y = 10, rise = 3, thickness = 1;
            Result result = RhinoGet.GetNumber("X size", false, ref x);
            if (result == Result.Success)
                result = RhinoGet.GetNumber("Y size", false, ref y);
            if (result == Result.Success)
                result = RhinoGet.GetNumber("Rise", false, ref rise);
            if (result == Result.Success)
                result = RhinoGet.GetNumber("Thickness", false, ref thickness);
            if (result != Result.Success)
                return result;
            // Reached only when all four prompts succeeded, so a cancelled prompt keeps the
            // previous envelope and diagram.
            Envelope = new() { X = x, Y = y, Rise = rise, Thickness = thickness };
            // The old diagram's bounds came from the previous envelope, so it is dropped and later
            // commands refuse until TNA_formdiagram runs again.
            FormDiagram = null;
            RhinoApp.WriteLine($"Envelope {x} x {y}, rise {rise}, thickness {thickness}");
            return Result.Success;
        }
        static Result TNA_formdiagram()
        {
            if (Envelope == null)
                return Refuse("TNA_envelope");
            double nx = 10, ny = 10;
            Result result = RhinoGet.GetNumber("Faces along X", false, ref nx);
            if (result == Result.Success)
                result = RhinoGet.GetNumber("Faces along Y", false, ref ny);
            if (result != Result.Success)
                return result;
            // Typed counts are truncated toward zero, so 4.7 gives 4; the new diagram has no
            // supports or loads yet.
            FormDiagram diagram = FormDiagram = new(Envelope, (int)nx, (int)ny);
            RhinoApp.WriteLine($"Form diagram: {diagram.Vertices.Length} vertices, {diagram.Edges} edges, {diagram.Faces.Count} faces");
            return Result.Success;
        }
        static Result TNA_supports()
        {
            FormDiagram diagram = FormDiagram;
            if (diagram == null)
                return Refuse("TNA_formdiagram");
            int n = diagram.Vertices.Length, count = 0;
            // Replaces any earlier supports, so running this twice gives the same result.
            diagram.Support = new bool[n];
            // Only the boundary's vertices have fewer than four neighbours.
            for (int i = 0; i < n; i++)
                if (diagram.Support[i] = diagram.Neighbours[i].Count < 4)
                    count++;
            RhinoApp.WriteLine($"{count} of {n} vertices are supports");
            return Result.Success;
        }
        static Result TNA_loads()
        {
            FormDiagram diagram = FormDiagram;
            if (diagram == null)
                return Refuse("TNA_formdiagram");
            double density = 20, total = 0;
            Result result = RhinoGet.GetNumber("Density", false, ref density);
            if (result != Result.Success)
                return result;
            // Rebuilt from zero each run; a vertex shared by several faces collects a quarter of
            // each.
            diagram.Load = new double[diagram.Vertices.Length];
            foreach (int[] face in diagram.Faces)
            {
                double[] a = diagram.Vertices[face[0]], c = diagram.Vertices[face[2]];
                // face[0] is the lower-left corner and face[2] the upper-right, so the differences
                // are plan width and depth: a 10 by 10 envelope with 4 by 4 faces, thickness 1 and
                // density 20 gives each face 20 × 1 × 2.5 × 2.5 = 125, and 2000 in all.
                double weight = density * Envelope.Thickness * (c[0] - a[0]) * (c[1] - a[1]);
                total += weight;
                foreach (int i in face)
                    diagram.Load[i] += weight / 4;
            }
            RhinoApp.WriteLine($"Total load {total:0.##}");
            return Result.Success;
        }
        static Result TNA_analysis()
        {
            FormDiagram diagram = FormDiagram;
            if (diagram == null || diagram.Support == null || diagram.Load == null)
                return Refuse(diagram == null ? "TNA_formdiagram" : diagram.Support == null ? "TNA_supports" : "TNA_loads");
            string objective = "MinThrust";
            Result result = RhinoGet.GetString("Objective", false, ref objective);
            // Any other answer counts as a cancel.
            if (objective != "MinThrust" && objective != "MaxThrust")
                result = Result.Cancel;
            if (result != Result.Success)
                return result;
            // The heights for force density 1, by Gauss-Seidel sweeps (for q they are these over q),
            // and the interval of q that keeps every free vertex within its bounds.
            int n = diagram.Vertices.Length;
            // Each sweep sets a free vertex's z to its load plus its neighbours' z, over its
            // neighbour count, which balances it when every edge has force density 1; supports
            // stay at 0, and values updated earlier in a sweep are used later in it.
            double[] z = new double[n];
            double change = 1, low = 0, high = 0, thrust = 0, top = 0;
            for (int sweep = 0; sweep < 100000 && change > 1e-9; sweep++)
            {
                // The interval is recomputed from scratch each sweep, so after the loop it belongs
                // to the final heights; the loop ends once no vertex moves more than 1e-9, or
                // after 100000 sweeps.
                change = low = 0;
                high = double.PositiveInfinity;
                for (int i = 0; i < n; i++)
                {
                    if (diagram.Support[i])
                        continue;
                    double sum = diagram.Load[i];
                    foreach (int j in diagram.Neighbours[i])
                        sum += z[j];
                    sum /= diagram.Neighbours[i].Count;
                    change = Math.Max(change, Math.Abs(sum - z[i]));
                    z[i] = sum;
                    // z/q at most Upper needs q at least z/Upper; z/q at least Lower needs q at
                    // most z/Lower, a limit only a positive Lower sets.
                    low = Math.Max(low, sum / diagram.Upper[i]);
                    if (diagram.Lower[i] > 0)
                        high = Math.Min(high, sum / diagram.Lower[i]);
                }
            }
            if (low > high)
            {
                RhinoApp.WriteLine("No thrust network fits within the envelope.");
                return Result.Failure;
            }
            // MinThrust takes the smallest allowed q, so the highest network. With a 2 by 2
            // envelope, rise 1, thickness 1, 2 by 2 faces and density 20, only the centre is free:
            // load 20 and z 5, within bounds 0.5 and 1.5, so q is 5/1.5 or 5/0.5, and its four
            // unit edges to supports give thrust 13.33 at height 1.5 or 40 at height 0.5.
            double q = objective == "MinThrust" ? low : high;
            for (int i = 0; i < n; i++)
            {
                double[] a = diagram.Vertices[i];
                // Writes the scaled heights into the diagram's vertices; supports get 0.
                top = Math.Max(top, a[2] = z[i] / q);
                foreach (int j in diagram.Neighbours[i])
                    if (!diagram.Support[i] && diagram.Support[j])
                        thrust += q * double.Hypot(diagram.Vertices[j][0] - a[0], diagram.Vertices[j][1] - a[1]);
            }
            RhinoApp.WriteLine($"{objective}: horizontal thrust {thrust:0.##}, highest z {top:0.##}");
            return Result.Success;
        }
        static Result DEA_export()
        {
            FormDiagram diagram = FormDiagram;
            if (diagram == null)
                return Refuse("TNA_formdiagram");
            string name = "blocks.json";
            Result result = RhinoGet.GetString("File name", false, ref name);
            if (result != Result.Success)
                return result;
            // A block a face: its corners at the intrados, then the same at the extrados.
            double[][][] blocks = new double[diagram.Faces.Count][][];
            // Corners 0 to 3 follow the face at Lower, 4 to 7 repeat them at Upper; the analysis
            // heights are not used.
            for (int b = 0; b < blocks.Length; b++)
            {
                blocks[b] = new double[8][];
                for (int c = 0; c < 8; c++)
                {
                    int i = diagram.Faces[b][c % 4];
                    blocks[b][c] = new[] { diagram.Vertices[i][0], diagram.Vertices[i][1], c < 4 ? diagram.Lower[i] : diagram.Upper[i] };
                }
            }
            // A relative name resolves against the current directory, and an existing file is
            // replaced.
            File.WriteAllText(name, JsonSerializer.Serialize(blocks));
            RhinoApp.WriteLine($"{blocks.Length} blocks written to {name}");
            return Result.Success;
        }
        static Result DEA_import()
        {
            string name = "blocks.json";
            Result result = RhinoGet.GetString("File name", false, ref name);
            if (result != Result.Success)
                return result;
            // Each block's volume by the divergence theorem over its sides, split into triangles.
            int[] sides = { 0, 3, 2, 1, 4, 5, 6, 7, 0, 1, 5, 4, 1, 2, 6, 5, 2, 3, 7, 6, 3, 0, 4, 7 };
            double volume = 0;
            try
            {
                double[][][] blocks = JsonSerializer.Deserialize<double[][][]>(File.ReadAllText(name));
                foreach (double[][] block in blocks)
                {
                    double sum = 0;
                    // Each group of four in sides is one side, bottom reversed so all wind one
                    // way, split into triangles (first, second, third) and (first, third, fourth);
                    // each triple product a·(b×c) is six times a signed tetrahedron volume with
                    // the origin, summing over the closed surface to six times the block's volume.
                    for (int s = 0; s < 24; s += 4)
                        for (int t = s + 1; t < s + 3; t++)
                        {
                            double[] a = block[sides[s]], b = block[sides[t]], c = block[sides[t + 1]];
                            sum += a[0] * (b[1] * c[2] - b[2] * c[1]) + a[1] * (b[2] * c[0] - b[0] * c[2]) + a[2] * (b[0] * c[1] - b[1] * c[0]);
                        }
                    // Abs makes the result independent of the winding direction.
                    volume += Math.Abs(sum) / 6;
                }
                RhinoApp.WriteLine($"Read {blocks.Length} blocks, volume {volume:0.##}");
                return Result.Success;
            }
            catch
            {
                // Any exception lands here: a missing file, JSON not shaped as arrays of point
                // arrays, or a block with too few corners or coordinates.
                RhinoApp.WriteLine($"{name} holds no blocks.");
                return Result.Failure;
            }
        }
        static Result Refuse(string command)
        {
            RhinoApp.WriteLine(command + " must run first.");
            return Result.Failure;
        }
    }
}
