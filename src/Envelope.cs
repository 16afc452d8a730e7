using System;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>
    /// A pavilion vault over the rectangle from (0, 0) to (X, Y); the intrados lies Thickness/2
    /// below its middle surface and the extrados Thickness/2 above.
    /// </summary>
    public class Envelope
    {
        public double X, Y, Rise, Thickness;
        /// <summary>The height of the middle surface at x, y.</summary>
        public double Middle(double x, double y)
        {
            double u = x / X, v = y / Y;
            return Rise * Math.Min(4 * u * (1 - u), 4 * v * (1 - v));
        }
    }
}
