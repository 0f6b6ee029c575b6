/*
 * Draws vertices as small marks at their positions, with pens and brushes from a VEVertexGdis set.
 * The factories build a drawer with a default or select gdis set, the target graphics and a mark
 * size. Draw places the default mark at the position the vertex reports for its shape. The OnDraw
 * methods build a rectangle of def_size at the point and draw an ellipse for default and handle
 * marks, a crossed square for plugs and a bare cross for sockets. Dispose frees the gdis set.
 */
using System.Drawing;
using System;

using WelmeRex.DrawUtil.DrawUtils;
using DrawUtils = WelmeRex.DrawUtil.DrawUtils;
using WelmeRex.DrawUtil.DrawFW;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapes;
using System.Windows.Forms;


namespace WelmeRex.ShapeLib.VEShapeDraws
{
	/// <summary>Vertex描画クラス
	/// </summary>
	public class VEVertexDrawer : VEDrawerBase, IDisposable
	{
		/// <summary>
		/// Owned by the drawer: Dispose disposes it and sets it to null.
		/// </summary>
		protected VEVertexGdis	vert_gdis;		//	デフォルトペン、ハンドルペン等

		//----,----<method list>--------------------------------------------
		public VEVertexDrawer() : base()
		{
		}

		public static VEVertexDrawer CreateDefault( Graphics g, int vert_size )
		{
			VEVertexDrawer	vd = new VEVertexDrawer();

			VEVertexGdis vg = VEVertexGdis.CreateDefault();
			vd.VertexGdis	= vg;
			vd.RefGraphics	= g;
			vd.DefaultSize	= vert_size;

			return vd;
		}

		/// <summary>
		/// Builds the same gdis set as CreateDefault.
		/// </summary>
		public static VEVertexDrawer CreateEdit( Graphics g, int vert_size )
		{
			VEVertexDrawer	vd = new VEVertexDrawer();

			VEVertexGdis vg = VEVertexGdis.CreateDefault();
			vd.VertexGdis	= vg;
			vd.RefGraphics	= g;
			vd.DefaultSize	= vert_size;

			return vd;
		}

		/// <summary>
		/// Same as CreateDefault except that the gdis set comes from VEVertexGdis.CreateSelect,
		/// which outlines marks in red.
		/// </summary>
		public static VEVertexDrawer CreateSelect( Graphics g, int vert_size )
		{
			VEVertexDrawer	vd = new VEVertexDrawer();

			VEVertexGdis vg = VEVertexGdis.CreateSelect();
			vd.VertexGdis	= vg;
			vd.RefGraphics	= g;
			vd.DefaultSize	= vert_size;

			return vd;
		}

		//----,----<property list>------------------------------------------
		public VEVertexGdis VertexGdis
		{
			get { return vert_gdis; }
			set { vert_gdis = value; }
		}

		//----,----<method list>--------------------------------------------
		/// <summary>頂点作画
		/// </summary>
		/// <param name="shp"></param>
		/// <param name="vert"></param>
		public virtual void Draw(IVEShape shp, IVEVertex vert)
		{
			// IsVisible returns true in this class; subclasses can override it to hide vertices.
			if (!IsVisible(vert)) return;

			bool locked = vert.Controllable > 0;
			if (locked) {
				// A vertex position depends on its shape, so the shape is passed to GetPos.
				Point p = vert.GetPos(shp);
				// Draws on ref_g from the base class, not on a graphics passed in.
				OnDrawDefault(ref_g, p);
			} else {
				Point p = vert.GetPos(shp);
				OnDrawDefault(ref_g, p);
			}
		}

		/// <summary>表示状態判定
		/// </summary>
		/// <param name="vert"></param>
		/// <returns></returns>
		public virtual bool IsVisible(IVEVertex vert)
		{
			return true;
		}






		/// <summary>頂点のデフォルト描画関数
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pt"></param>
		public void OnDrawDefault(Graphics g, Point pt)
		{
			// The mark size is def_size from the base class; filling before outlining keeps the
			// outline visible over the fill.
			Rectangle	r = DrawUtils.RectUtil.Point2Rect( pt, def_size );

			g.FillEllipse( this.VertexGdis.DefaultBrush, r );
			g.DrawEllipse( this.VertexGdis.DefaultPen, r );
		}

		/// <summary>ハンドラ描画関数
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pt"></param>
		public void OnDrawHandle(Graphics g, Point pt)
		{
			// Same steps as OnDrawDefault with the handle pen and brush, Pens[1] and Brushes[1].
			Rectangle r = DrawUtils.RectUtil.Point2Rect(pt, def_size);

			g.FillEllipse(this.VertexGdis.HandleBrush, r);
			g.DrawEllipse(this.VertexGdis.HandlePen, r);
		}


		/// <summary>
		/// Handle variants 2 to 4 use entries 4, 5 and 6 of the gdis lists, which differ only in
		/// fill: yellow, green and blue in both factories.
		/// </summary>
		public void OnDrawHandle2(Graphics g, Point pt)
		{
			Rectangle r = DrawUtils.RectUtil.Point2Rect(pt, def_size);

			g.FillEllipse(this.VertexGdis.HandleBrush2, r);
			g.DrawEllipse(this.VertexGdis.HandlePen2, r);
		}

		public void OnDrawHandle3(Graphics g, Point pt)
		{
			Rectangle r = DrawUtils.RectUtil.Point2Rect(pt, def_size);

			g.FillEllipse(this.VertexGdis.HandleBrush3, r);
			g.DrawEllipse(this.VertexGdis.HandlePen3, r);
		}

		public void OnDrawHandle4(Graphics g, Point pt)
		{
			Rectangle r = DrawUtils.RectUtil.Point2Rect(pt, def_size);

			g.FillEllipse(this.VertexGdis.HandleBrush4, r);
			g.DrawEllipse(this.VertexGdis.HandlePen4, r);
		}



		/// <summary>プラグ描画関数
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pt"></param>
		public void OnDrawPlug(Graphics g, Point pt)
		{
			Rectangle r = DrawUtils.RectUtil.Point2Rect(pt, def_size);

			// The square is filled and outlined, then both diagonals are drawn over it, top-left
			// to bottom-right and top-right to bottom-left, forming an X.
			g.FillRectangle(this.VertexGdis.PlugBrush, r);
			g.DrawRectangle(this.VertexGdis.PlugPen, r);
			g.DrawLine( this.VertexGdis.PlugPen,
				r.Location, DrawUtils.RectUtil.GetRectBR( r ) );
			g.DrawLine( this.VertexGdis.PlugPen,
				DrawUtils.RectUtil.GetRectTR( r ), DrawUtils.RectUtil.GetRectBL( r ) );
		}

		public void OnDrawSocket(Graphics g, Point pt)
		{
			Rectangle r = DrawUtils.RectUtil.Point2Rect(pt, def_size);

			// A socket mark is only the X of the two diagonals, with no fill, so SocketBrush is
			// not used here.
			g.DrawLine( this.VertexGdis.SocketPen,
				r.Location, DrawUtils.RectUtil.GetRectBR( r ) );
			g.DrawLine( this.VertexGdis.SocketPen,
				DrawUtils.RectUtil.GetRectTR( r ), DrawUtils.RectUtil.GetRectBL( r ) );
		}

		//----,----<InterFaceIDisposable>------------------------------------
		public void Dispose()
		{
			// The null check and reset make a second Dispose call do nothing.
			if (vert_gdis != null)
			{
				vert_gdis.Dispose();
				vert_gdis = null;
			}
		}
	}

}
