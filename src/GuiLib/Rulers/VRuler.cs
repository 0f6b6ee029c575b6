/*
 * Draws a vertical ruler: a line down the right edge, lines across the top and bottom, and a tick
 * at every SubStep of the ref_rs scale, with a longer tick and a number turned on its side at each
 * MainStep multiple. Resizing pins the control at Y 16 and sets dp_font_size from the width.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;


using WelmeRex.StdLib.ExIOs;
using WelmeRex.DrawUtil.GdiUtils;

namespace WelmeRex.GuiLib.Rulers
{
	public class VRuler : RulerBase
	{
		public VRuler()
			:	base()
		{
			Resize += new EventHandler(ResizeFunc);
		}

		protected override void DrawFrameBottom(Graphics g, RulerGdis gdis, Rectangle rect)
		{
			Pen        pen = gdis.FrameBottomPen;

			Point ptt = new Point(rect.Right, rect.Top);
			Point ptb = new Point(rect.Right, rect.Bottom);

			g.DrawLine(pen, ptt, ptb);
		}

		protected override void DrawFrameSide(Graphics g, RulerGdis gdis, Rectangle rect)
		{
			Pen        pen = gdis.FrameSizePen;

			Point pa = new Point(rect.Left, rect.Top);
			Point pb = new Point(rect.Right, rect.Top);

			Point pc = new Point(rect.Left, rect.Bottom);
			Point pd = new Point(rect.Right, rect.Bottom);

			g.DrawLine(pen, pa, pb);
			g.DrawLine(pen, pc, pd);
		}

		protected override void DrawDiv(Graphics g, RulerGdis gdis, Rectangle rect)
		{
			Pen			divmajorpen	= gdis.DivMajorPen;
			Pen			divminorpen	= gdis.DivMinorPen;

			Font       divfont = gdis.DivFont;
			Brush      fontbrs = gdis.DivFontBrush;

			int x = rect.Left;

			int r = rect.Right;
			int l = rect.Right - rect.Left;
			// Major ticks start three quarters across and minor ticks halfway, both ending at the
			// right edge; the division comes first, so width 22 gives 22 / 4 * 3 = 15.
			int m = rect.Left + l / 4 * 3;

			int n = rect.Left + l / 2;
			int mtop = rect.Top;
			int mbottom = rect.Bottom;

			// Moves the first tick to a SubStep multiple: with SubStep 1000, top 2300 gives 3000
			// and top -2300 gives -3000, because C# % keeps the dividend's sign (-300 there).
			int tremain = mtop % ref_rs.SubStep;
            if (0 <= mtop)
			    mtop += ref_rs.SubStep - tremain;
            else
                mtop += -ref_rs.SubStep - tremain;

			int md = mtop;
			while (md < mbottom)
			{
				if (md % ref_rs.MainStep == 0)
				{
					// draw main div
					Point ptm = new Point(m, md);
					Point ptr = new Point(r, md);

					g.DrawLine(divmajorpen, ptm, ptr);

					
					// The label is the position divided by 100, so a tick at 5000 reads 50.
					int divval = md / 100;
					SizeF sod = g.MeasureString(divval.ToString(), divfont);

					PointF ptstart = new PointF(-sod.Width / 2, 0);

                    // The transform is saved so that the shift and the -90 degree turn touch only
                    // this label; the start point at -width/2 centres the text on the tick.
                    Matrix matold = g.Transform;
                    g.TranslateTransform(x, md);
                    g.RotateTransform(-90);
                    g.DrawString(divval.ToString(), divfont, fontbrs, ptstart);
                    g.Transform = matold;
				}
				else
				{
					// draw minor div
					Point ptlminor = new Point(n, md);
					Point ptrminor = new Point(r, md);

					g.DrawLine(divminorpen, ptlminor, ptrminor);
				}

				md += ref_rs.SubStep;
			}
		}

		protected void ResizeFunc(object sender, EventArgs e)
		{
			Point lefttop = Location;
			lefttop.X = Location.X;
			lefttop.Y = 16;

			Location = lefttop;

			Rectangle cr = ClientRectangle;

			dp_font_size = cr.Width * 0.6f;

			Invalidate();
		}
	}
}
