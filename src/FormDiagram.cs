/*
 * Lays a grid of nx by ny equal faces over the envelope's plan and numbers vertices row by row, so
 * vertex k sits at column k % (nx + 1) and row k / (nx + 1), with z 0 and bounds half the
 * thickness either side of the middle surface. Each vertex links to its left and lower neighbours
 * and closes the face to its lower left.
 */
using System.Collections.Generic;
namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    /// <summary>An orthogonal form diagram in plan; Lower and Upper are the vault's z bounds.</summary>
    public class FormDiagram
    {
        public double[][] Vertices;
        public List<int[]> Faces = new();
        public List<int>[] Neighbours;
        public int Edges;
        public double[] Lower, Upper, Load;
        public bool[] Support;
        public FormDiagram(Envelope envelope, int nx, int ny)
        {
            int n = (nx + 1) * (ny + 1);
            Vertices = new double[n][];
            Neighbours = new List<int>[n];
            Lower = new double[n];
            Upper = new double[n];
            for (int k = 0; k < n; k++)
            {
                int i = k % (nx + 1), j = k / (nx + 1);
                double x = envelope.X * i / nx, y = envelope.Y * j / ny, middle = envelope.Middle(x, y);
                Vertices[k] = new[] { x, y, 0 };
                Lower[k] = middle - envelope.Thickness / 2;
                Upper[k] = middle + envelope.Thickness / 2;
                Neighbours[k] = new();
                if (i > 0)
                    Link(k, k - 1);
                if (j > 0)
                    Link(k, k - nx - 1);
                if (i > 0 && j > 0)
                    Faces.Add(new[] { k - nx - 2, k - nx - 1, k, k - 1 });
            }
        }
        /// <summary>
        /// Adds each direction but counts the edge once; 4 by 4 faces give 4·5 + 5·4 = 40.
        /// </summary>
        void Link(int a, int b)
        {
            Neighbours[a].Add(b);
            Neighbours[b].Add(a);
            Edges++;
        }
    }
}
