// Stand-in for RhinoCommon: see Command.cs.
using System;
namespace Rhino.Commands
{
    public class CommandStyleAttribute : Attribute
    {
        public CommandStyleAttribute(Style style)
        {
        }
    }
}
