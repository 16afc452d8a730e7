// Stand-in for RhinoCommon: see Command.cs.
namespace Rhino
{
    public class RhinoDoc
    {
        public static RhinoDoc ActiveDoc { get; } = new();
    }
}
