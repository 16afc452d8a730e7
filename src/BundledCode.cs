using System;
using Rhino;
using Rhino.Commands;
using Rhino.Input;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>The code that ProjectPlugin.RunCode runs for each command.</summary>
    public static class BundledCode
    {
        public static Result Envelope()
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
            ProjectPlugin.Envelope = new Envelope { X = x, Y = y, Rise = rise, Thickness = thickness };
            ProjectPlugin.FormDiagram = null;
            RhinoApp.WriteLine($"Envelope {x} x {y}, rise {rise}, thickness {thickness}");
            return Result.Success;
        }
        public static Result FormDiagram()
        {
            if (ProjectPlugin.Envelope == null)
                return Refuse("TNA_envelope");
            double nx = 10, ny = 10;
            Result result = RhinoGet.GetNumber("Faces along X", false, ref nx);
            if (result == Result.Success)
                result = RhinoGet.GetNumber("Faces along Y", false, ref ny);
            if (result != Result.Success)
                return result;
            FormDiagram diagram = ProjectPlugin.FormDiagram = new FormDiagram(ProjectPlugin.Envelope, (int)nx, (int)ny);
            RhinoApp.WriteLine($"Form diagram: {diagram.Vertices.Length} vertices, {diagram.Edges} edges, {diagram.Faces.Count} faces");
            return Result.Success;
        }
        public static Result Supports()
        {
            FormDiagram diagram = ProjectPlugin.FormDiagram;
            if (diagram == null)
                return Refuse("TNA_formdiagram");
            int n = diagram.Vertices.Length, count = 0;
            diagram.Support = new bool[n];
            // Only the boundary's vertices have fewer than four neighbours.
            for (int i = 0; i < n; i++)
                if (diagram.Support[i] = diagram.Neighbours[i].Count < 4)
                    count++;
            RhinoApp.WriteLine($"{count} of {n} vertices are supports");
            return Result.Success;
        }
        public static Result Loads()
        {
            FormDiagram diagram = ProjectPlugin.FormDiagram;
            if (diagram == null)
                return Refuse("TNA_formdiagram");
            double density = 20, total = 0;
            Result result = RhinoGet.GetNumber("Density", false, ref density);
            if (result != Result.Success)
                return result;
            diagram.Load = new double[diagram.Vertices.Length];
            foreach (int[] face in diagram.Faces)
            {
                double[] a = diagram.Vertices[face[0]], c = diagram.Vertices[face[2]];
                double weight = density * ProjectPlugin.Envelope.Thickness * (c[0] - a[0]) * (c[1] - a[1]);
                total += weight;
                foreach (int i in face)
                    diagram.Load[i] += weight / 4;
            }
            RhinoApp.WriteLine($"Total load {total:0.##}");
            return Result.Success;
        }
        public static Result Analysis()
        {
            FormDiagram diagram = ProjectPlugin.FormDiagram;
            if (diagram == null || diagram.Support == null || diagram.Load == null)
                return Refuse(diagram == null ? "TNA_formdiagram" : diagram.Support == null ? "TNA_supports" : "TNA_loads");
            string objective = "MinThrust";
            Result result = RhinoGet.GetString("Objective", false, ref objective);
            if (objective != "MinThrust" && objective != "MaxThrust")
                result = Result.Cancel;
            if (result != Result.Success)
                return result;
            // The heights for force density 1, by Gauss-Seidel sweeps; for q they are these over q.
            int n = diagram.Vertices.Length;
            double[] z = new double[n];
            double change = 1, low = 0, high = double.PositiveInfinity, thrust = 0, top = 0;
            for (int sweep = 0; sweep < 100000 && change > 1e-9; sweep++)
            {
                change = 0;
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
                }
            }
            // The values of q that keep every free vertex within its bounds form an interval.
            for (int i = 0; i < n; i++)
                if (!diagram.Support[i])
                {
                    low = Math.Max(low, z[i] / diagram.Upper[i]);
                    if (diagram.Lower[i] > 0)
                        high = Math.Min(high, z[i] / diagram.Lower[i]);
                }
            if (low > high)
            {
                RhinoApp.WriteLine("No thrust network fits within the envelope.");
                return Result.Failure;
            }
            double q = objective == "MinThrust" ? low : high;
            for (int i = 0; i < n; i++)
            {
                double[] a = diagram.Vertices[i];
                top = Math.Max(top, a[2] = z[i] / q);
                foreach (int j in diagram.Neighbours[i])
                    if (!diagram.Support[i] && diagram.Support[j])
                        thrust += q * double.Hypot(diagram.Vertices[j][0] - a[0], diagram.Vertices[j][1] - a[1]);
            }
            RhinoApp.WriteLine($"{objective}: horizontal thrust {thrust:0.##}, highest z {top:0.##}");
            return Result.Success;
        }
        static Result Refuse(string command)
        {
            RhinoApp.WriteLine(command + " must run first.");
            return Result.Failure;
        }
    }
}
