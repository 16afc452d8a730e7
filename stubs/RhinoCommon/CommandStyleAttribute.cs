// Stand-in for RhinoCommon: see Command.cs.
namespace Rhino.Commands
{
    public class CommandStyleAttribute : System.Attribute
    {
        public CommandStyleAttribute(Style style)
        {
        }
    }
}
