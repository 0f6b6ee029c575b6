/*
 * Draws edges in the selected state. Each factory pairs a drawer with a gdis set: red pen and
 * translucent red fill, or dotted translucent blue. Both draw paths turn an edge into a filled,
 * outlined rectangle. The pen and brush getters ignore the shape and edge and return the set's
 * default entries, so every edge drawn by one instance looks the same. The graphics, pool, size
 * and gdis set must be assigned, as the factories do, before any draw call.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using WelmeRex.DrawUtil.DrawFW;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapeMolds;
using WelmeRex.ShapeLib.VEShapes;


namespace WelmeRex.ShapeLib.VEShapeDraws
{
	/// <summary>	Edgeの作図クラス 選択状態用
	/// </summary>
	public class VEEdgeDrawerSelect : VEEdgeDrawer
	{
		public VEEdgeDrawerSelect()
			: base()
		{
		}

		//----,----<method list>--------------------------------------------
		/// <summary>描画器作成
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pool"></param>
		/// <param name="arg_def_size"></param>
		/// <param name="pen_width_lp"></param>
		/// <returns></returns>
		public static VEEdgeDrawerSelect CreateSelectShape(
			Graphics g, IPoolGdis pool,	int arg_def_size, float pen_width_lp )
		{
			// Uses the set from VEEdgeGdis.CreateSelect: a red pen of the given width over a red
			// fill with alpha 64 of 255, so what lies beneath stays visible.
			VEEdgeDrawerSelect drawer = new VEEdgeDrawerSelect();
			VEEdgeGdis gdis = VEEdgeGdis.CreateSelect( pen_width_lp );

			drawer.RefGraphics	= g;
			drawer.RefPool		= pool;
			drawer.DefaultSize	= arg_def_size;
			drawer.EdgeGdis		= gdis;

			return drawer;
		}

		/// <summary>描画器作成
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pool"></param>
		/// <param name="arg_def_size"></param>
		/// <param name="pen_width_lp"></param>
		/// <returns></returns>
		public static VEEdgeDrawerSelect CreateSelectEdge(
			Graphics g, IPoolGdis pool,	int arg_def_size, float pen_width_lp )
		{
			// Differs from CreateSelectShape only in the gdis set: CreateSelectEdge gives a dotted
			// blue pen at alpha 128 and a blue fill of the same alpha.
			VEEdgeDrawerSelect	drawer = new VEEdgeDrawerSelect();
			VEEdgeGdis			gdis = VEEdgeGdis.CreateSelectEdge( pen_width_lp );

			drawer.RefGraphics	= g;
			drawer.RefPool		= pool;
			drawer.DefaultSize	= arg_def_size;
			drawer.EdgeGdis		= gdis;

			return drawer;
		}

		//----,----<method list>--------------------------------------------

		/// <summary>描画用objPropからペン取得
		/// </summary>
		/// <param name="shp"></param>
		/// <param name="edge"></param>
		/// <returns></returns>
		public override Pen GetPen(IVEShape shp, IVEEdge edge)
		{
			// Reads Pens[0] of the set assigned by the factory; shape and edge are not consulted.
			return edge_gdis.DefaultPen;
		}

		/// <summary>描画用objPropからブラシ取得
		/// </summary>
		/// <param name="shp"></param>
		/// <param name="edge"></param>
		/// <returns></returns>
		public override Brush GetBrush(IVEShape shp, IVEEdge edge)
		{
			return edge_gdis.DefaultBrush;
		}

		/// <summary>描画用objPropからフォントブラシ取得
		/// </summary>
		/// <param name="shp"></param>
		/// <param name="tp"></param>
		/// <returns></returns>
		public override Brush GetFontBrush(IVEShape shp, VETextParameter tp)
		{
			// Brushes[1] of the set, which each factory adds right after the font.
			return edge_gdis.DefaultFontBrush;
		}

		//----,----<method list>----------------------------------------------------------

		/// <summary>Metafileへの描画を行います
		/// </summary>
		/// <param name="shp"></param>
		/// <param name="edge"></param>
		public override void DrawMetafile(IVEShape shp, IVEEdge edge)
		{
			Point[] lp = edge.GetPointArray();
			// Normalized before the count check, so the check counts the points left after
			// normalizing.
			lp = DrawUtil.DrawUtils.LineChecker.NormalizeLines(lp);
			// With fewer than two points there is no second corner for a rectangle, so the edge is
			// handed to DrawPoint instead.
			if (lp.Length < 2)
			{
				DrawPoint( shp, edge, lp[0] );
				return;
			}

			// Tested only after the point case, so DrawPoint is reached without this visibility
			// test.
			if (!IsVisible(shp, edge)) return;

			// Only the first two points shape the rectangle; any further points do not change it.
			Rectangle	r	= DrawUtil.DrawUtils.RectUtil.Point2Rect( lp[0], lp[1] );
			Brush		b	= this.GetBrush( shp, edge );
			// Filled first and outlined after, so the pen line lies on top of the translucent
			// fill.
			RefGraphics.FillRectangle( b, r );

			Pen	p = this.GetPen( shp, edge );
			RefGraphics.DrawRectangle( p, r );

			return;
		}

		/// <summary>描画オブジェクトをビットマップに作図
		/// Metafileへの描画は無い
		/// </summary>
		/// <param name="shp"></param>
		/// <param name="edge"></param>
		public override void DrawBitmap(IVEShape shp, IVEEdge edge)
		{
			// Same steps as DrawMetafile, run for bitmap output; the comments there apply here.
			Point[] lp = edge.GetPointArray();
			lp = DrawUtil.DrawUtils.LineChecker.NormalizeLines(lp);
			if (lp.Length < 2)
			{
				DrawPoint( shp, edge, lp[0] );
				return;
			}

			if (!IsVisible(shp, edge)) return;

			Rectangle	r	= DrawUtil.DrawUtils.RectUtil.Point2Rect( lp[0], lp[1] );
			Brush		b	= this.GetBrush( shp, edge );
			RefGraphics.FillRectangle( b, r );

			Pen	p = this.GetPen( shp, edge );
			RefGraphics.DrawRectangle( p, r );
		}

	}
}
