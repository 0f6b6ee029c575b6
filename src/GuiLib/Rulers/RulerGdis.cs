/*
 * Builds GDI+ pens, a brush and a font from a RulerGdiResources by calling CreateGdiObject on each
 * parameter in list order, so the slots line up: pen 0 is the frame bottom, 1 the frame side, 2
 * the major division and 3 the minor division. The objects are made once, in the constructor, so
 * later changes to the resources only show in a new instance.
 */
using System.Drawing;

using WelmeRex.StdLib.ExIOs;
using WelmeRex.DrawUtil.GdiUtils;

namespace WelmeRex.GuiLib.Rulers
{
	public class RulerGdis : GdiObjects
	{
		public RulerGdis(RulerGdiResources res)
			:	base()
		{
			pen_lst.Capacity = 4;
			brs_lst.Capacity = 1;
			font_lst.Capacity = 1;

			foreach (PenParameter pa in res.PenParams)
			{
				pen_lst.Add(pa.CreateGdiObject());
			}

			foreach (BrushParameter ba in res.BrushParams)
			{
				brs_lst.Add(ba.CreateGdiObject());
			}

			foreach (FontParameter fba in res.FontParams)
			{
				font_lst.Add(fba.CreateGdiObject());
			}
		}

		public System.Drawing.Pen FrameBottomPen
		{
			get { return pen_lst[0]; }
			set { pen_lst[0] = value; }
		}

		/// <summary>
		/// Slot 1, built from FrameSidePenParam.
		/// </summary>
		public System.Drawing.Pen FrameSizePen
		{
			get { return pen_lst[1]; }
			set { pen_lst[1] = value; }
		}

		public System.Drawing.Pen DivMajorPen
		{
			get { return pen_lst[2]; }
			set { pen_lst[2] = value; }
		}

		public System.Drawing.Pen DivMinorPen
		{
			get { return pen_lst[3]; }
			set { pen_lst[3] = value; }
		}

		public System.Drawing.Brush DivFontBrush
		{
			get { return brs_lst[0]; }
			set { brs_lst[0] = value; }
		}

		public System.Drawing.Font DivFont
		{
			get { return font_lst[0]; }
			set { font_lst[0] = value; }
		}
	}
}
