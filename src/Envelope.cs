using System;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>A pavilion vault over the rectangle from (0, 0) to (X, Y).</summary>
    public class Envelope
    {
        public double X, Y, Rise, Thickness;
        /// <summary>The middle surface's z; the vault is Thickness thick about it.</summary>
        public double Middle(double x, double y)
        {
            double u = x / X, v = y / Y;
            return Rise * Math.Min(4 * u * (1 - u), 4 * v * (1 - v));
        }
    }
}
