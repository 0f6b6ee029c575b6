/*
 * Holds a ruler's drawing parameters in fixed slots: four pen parameters, one brush parameter and
 * one font parameter. The constructor adds them in the order the PenIDs, BrushIDs and FontIDs
 * enums list them. Each named property then reads or replaces its slot by the matching literal
 * index, and RulerGdis turns the lists into GDI+ objects in the same order.
 */
using WelmeRex.StdLib.ExIOs;
using WelmeRex.DrawUtil.GdiUtils;

namespace WelmeRex.GuiLib.Rulers
{
	public class RulerGdiResources : GdiParams
	{
		/// <summary>
		/// Values follow the slot order, and NPenIDs, as the last member, equals the pen count of
		/// 4.
		/// </summary>
		public enum	PenIDs
		{ 
			FrameBottom,
			FrameSide,
			DivMajor,
			DivMinor,
			NPenIDs
		}

		public enum BrushIDs
		{ 
			DivFontBrush = 0, 
			NBrushIDs
		}

		public enum FontIDs
		{ 
			DivFont = 0,
			NFontIDs
		}

		public RulerGdiResources()
			:	base()
		{
			pen_res_lst.Capacity = 4;
			PenParameter pa = new PenParameter();
			pen_res_lst.Add(pa);
			PenParameter pb = new PenParameter();
			pen_res_lst.Add(pb);
			PenParameter pm = new PenParameter();
			pen_res_lst.Add(pm);
			PenParameter ps = new PenParameter();
			pen_res_lst.Add(ps);

			brs_res_lst.Capacity = 1;
			BrushParameter divfb = new BrushParameter();
			brs_res_lst.Add(divfb);

			font_res_lst.Capacity = 1;
			FontParameter divf = FontParameter.CreateDefaultMSPG();
			font_res_lst.Add(divf);
		}

		// convenient propeties
		public PenParameter FrameBottomPenParam
		{
			get { return pen_res_lst[0]; }
			set { pen_res_lst[0] = value; }
		}

		public PenParameter FrameSidePenParam
		{
			get { return pen_res_lst[1]; }
			set { pen_res_lst[1] = value; }
		}

		public PenParameter DivMajorPenParam
		{
			get { return pen_res_lst[2]; }
			set { pen_res_lst[2] = value; }
		}

		public PenParameter DivMinorPenParam
		{
			get { return pen_res_lst[3]; }
			set { pen_res_lst[3] = value; }
		}

		public BrushParameter DivFontBrushParam
		{
			get { return brs_res_lst[0]; }
			set { brs_res_lst[0] = value; }
		}

		public FontParameter DivFontParam
		{
			get { return font_res_lst[0]; }
			set { font_res_lst[0] = value; }
		}
	}
}
