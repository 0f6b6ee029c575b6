/*
 * Splits a polyline into one widened GraphicsPath per segment, shaped by the given pen, and holds
 * those paths until Dispose releases them. GPList is null until Create runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.DrawUtil.DrawUtils;

namespace WelmeRex.ShapeLib.VEShapeMolds
{
    class PolylineSeparateGP : IDisposable
    {
        protected List<GraphicsPath> gp_lst;

        public PolylineSeparateGP()
        {
        }
        public List<GraphicsPath> GPList { get { return gp_lst; } }

        /// <summary>
        /// n points give n-1 paths, with path i covering pts[i] to pts[i+1]; for example, 4 points
        /// give 3 paths. A single point yields an empty list.
        /// </summary>
        public void Create(Point[] pts, Pen p)
        {
            int n = pts.Length - 1;
            gp_lst = new List<GraphicsPath>(n);

            for (int i = 0; i < n; i++)
            {
                Point pt1 = pts[i];
                Point pt2 = pts[i + 1];

                GraphicsPath gp = new GraphicsPath();
                gp.AddLine(pt1, pt2);
                // Widen replaces the line with the outline the pen would paint, so the path covers
                // the stroke's area rather than a zero-width line.
                gp.Widen(p);

                gp_lst.Add(gp);
            }
        }

        /// <summary>
        /// Disposes every path and then empties the list, so a second call finds nothing left to
        /// dispose.
        /// </summary>
        public void Dispose()
        {
            if (gp_lst != null)
            {
                foreach (GraphicsPath gp in gp_lst)
                {
                    gp.Dispose();
                }
                gp_lst.Clear();
            }
        }
    }
}
