using Rhino;
using Rhino.Commands;
using Rhino.Input;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>The code that ProjectPlugin.RunCode runs for each command.</summary>
    public static class BundledCode
    {
        public static Result Envelope(RhinoDoc doc, RunMode mode)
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
            RhinoApp.WriteLine($"Envelope {x} x {y}, rise {rise}, thickness {thickness}");
            return Result.Success;
        }
    }
}
