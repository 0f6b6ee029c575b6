/*
 * Draws a string centred on the midpoint between two points and turned to follow their direction,
 * swapping the Graphics transform only while drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelmeRex.DrawUtil.DrawUtils
{
    /// <summary>
    /// 矢印をつくるのに必要なユーティリティを集めた物
    /// </summary>
    public class DrawUtil
	{
		/// <summary>
		/// 始点と終点のあいだに回転した文字列を表示する
		/// </summary>
		/// <param name="g"></param>
		/// <param name="f"></param>
		/// <param name="b"></param>
		/// <param name="text"></param>
		/// <param name="sp"></param>
		/// <param name="ep"></param>
		/// <param name="sf"></param>
        public static void DrawRotateString(Graphics g, Font f, Brush b, string text, 
			Point sp, Point ep, StringFormat sf)
        {

            // Integer division happens before the float cast, so halves truncate: sp.X=0 and
            // ep.X=5 give 2, not 2.5.
            PointF p = new PointF( (float ) (sp.X + (ep.X - sp.X) / 2),
									(float) (sp.Y + (ep.Y - sp.Y) / 2));
            // Atan2 gives radians in -π..π, and the next two lines turn them into degrees: sp
            // (0,0), ep (10,10) gives π/4, then 45.
            double ankle = Math.Atan2(ep.Y - sp.Y, ep.X - sp.X);
            ankle = ankle / Math.PI;
            ankle = ankle * 180;
			// Starting from the current transform keeps any scaling or offset already applied to
			// g.
			Matrix mat = g.Transform.Clone();
            mat.Translate(p.X, p.Y);
            // With the default prepend order the rotation applies before the translation, so text
            // turns about the midpoint, not the origin.
            mat.Rotate((float)ankle);
            using (MatrixReleaser mr = new MatrixReleaser(g, mat))
            {
				
				// The origin now sits at the midpoint, so sf alone decides how the text aligns
				// around it.
				g.DrawString(text, f, b, new Point(0, 0), sf);
            }

        }
    }
}
