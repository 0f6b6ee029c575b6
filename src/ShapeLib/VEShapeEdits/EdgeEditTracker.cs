/*
 * Base tracker for dragging edge ends between vertices. On every mouse move and release it
 * repaints the rubber-band lines from the fixed end vertices to the cursor. It also picks the
 * first vertex inside a small box around the cursor as MovingVertex. Paint draws those lines with
 * RefPen, or with a pen made from SelectPenParam. Subclasses fill the vertex and shape fields
 * before tracking and read MovingVertex on release.
 */
using System.Drawing;
using System.Windows.Forms;

using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeEdits;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapeMolds;
using WelmeRex.DrawUtil.DrawUtils;
using DrawUtils = WelmeRex.DrawUtil.DrawUtils;


namespace WelmeRex.ShapeLib.VEShapeEdits
{
	/// <summary>Edge編集用Tracker
	/// </summary>
	[System.Diagnostics.DebuggerDisplay( "Name={GetType()}" )]
	public class EdgeEditTracker : VETracker
	{
		//----,----<variable list>-------------------------------------------
		public IVEVertex	MovingVertex;
		/// <summary>
		/// SPVertex and EPVertex are the fixed ends; either may be null, and then no line is drawn
		/// from it.
		/// </summary>
		public IVEVertex	SPVertex;
		public IVEVertex	EPVertex;
		public IVEEdge		EdgeOrg;

		public IVEVertexes	Vertexes;

		/// <summary>
		/// Margin in device pixels on each side of the pick box: 3 grows the 1 by 1 box at the
		/// cursor to 7 by 7.
		/// </summary>
		public int	SelectMargin = 3;

		/// <summary>
		/// Used as given and not disposed by the tracker.
		/// </summary>
		private Pen	ref_pen;

		private PenParameter	ppSel;



		//----,----<method list>--------------------------------------------
		public EdgeEditTracker()
			: base()
		{
			RefShape = null;
		}

		//----,----<property list>------------------------------------------
		public Pen RefPen
		{
			get { return ref_pen; }
			set { ref_pen = value; }
		}

		public PenParameter SelectPenParam
		{
			get { return ppSel; }
			set { ppSel = value; }
		}
		
		public IVEShape RefShape
		{
			get;
			set;
		}






		//----,----<method list>--------------------------------------------
		public override void SetupHandler()
		{
			base.SetupHandler();

			// The same handler serves move and release, so the pick also runs at the final
			// position.
			MouseMove += new Tracker.TrackingMouseEventHandler( OnMoveUp_EdgeEdit );
			MouseUp += new Tracker.TrackingMouseEventHandler( OnMoveUp_EdgeEdit );
			Paint += new Tracker.TrackingPaintEventHandler( OnPaint_EdgeEdit );
		}

		//----,----<event handle>--------------------------------------------
		protected void OnMoveUp_EdgeEdit(Tracker tracker, object sender, MouseEventArgs e)
		{
			Point spp = new Point();
			if (SPVertex != null) {
				spp = RefLogicalUnit.LP2DP( SPVertex.GetPos( RefShape ) );
				// Lines to both the previous and the current cursor position are invalidated, so
				// the old line is erased and the new one painted.
				Invalidate( spp, BeforePos );
				Invalidate( spp, NowPos );
			}
			Point epp = new Point();
			if (EPVertex != null) {
				epp = RefLogicalUnit.LP2DP( EPVertex.GetPos( RefShape ) );
				Invalidate( epp, BeforePos );
				Invalidate( epp, NowPos );
			}

			Rectangle	prct = new Rectangle( NowPos, new Size(1,1) );
			// Inflate moves the corner back by the margin and widens each side by twice it, e.g.
			// cursor (100,50) gives the box at (97,47) with size 7 by 7.
			prct.Inflate( SelectMargin, SelectMargin );

			// Converted to logical units, in which the picker compares vertex positions.
			Rectangle	lrct = RefLogicalUnit.DP2LP( prct );

			var	picker = new VEVertexPicker();

			picker.Setup( lrct );

			Vertexes.ForEach( (v) => picker.Pick( RefShape, v ) );

			// A miss leaves MovingVertex unchanged, so the last snapped vertex stays until another
			// is hit.
			if (picker.Results.Count > 0) {
				if (MovingVertex != null) {
					Point	p = RefLogicalUnit.LP2DP( MovingVertex.GetPos( RefShape ) );
					if (SPVertex != null) Invalidate( spp, p );
					if (EPVertex != null) Invalidate( epp, p );
				}
				// Only the first result is used when several vertices fall inside the box.
				MovingVertex = picker.Results[0];
				Point p2 = RefLogicalUnit.LP2DP( MovingVertex.GetPos( RefShape ) );
				if (SPVertex != null) Invalidate( spp, p2 );
				if (EPVertex != null) Invalidate( epp, p2 );
			}
		}

		private void Invalidate( Point sp, Point ep )
		{
			Rectangle	rct = DrawUtils.RectUtil.Point2Rect( sp, ep );
			// Grown by one pixel per side so pixels on the rectangle border are repainted too.
			rct.Inflate( 1, 1 );
			RefCtrl.Invalidate( rct );
		}



		protected void OnPaint_EdgeEdit(Tracker tracker, object sender, PaintEventArgs e)
		{
			if (RefPen != null) {
				drawEdgeLine(e.Graphics, RefPen);
			} else {
				// A temporary pen is built for this paint and disposed right after it.
				using (var p = SelectPenParam.CreateGdiObject()) {
					drawEdgeLine(e.Graphics, p);
				}
			}
		}

		protected void drawEdgeLine(Graphics g, Pen p)
		{
			if (SPVertex != null) {
				Point	sp = RefLogicalUnit.LP2DP( SPVertex.GetPos( RefShape ) );
				// The line to the cursor and the line to the snapped vertex are both drawn.
				g.DrawLine( p, sp, NowPos );
				if (MovingVertex != null) {
					Point	mp = RefLogicalUnit.LP2DP( MovingVertex.GetPos( RefShape ) );
					g.DrawLine( p, sp, mp );
				}
			}

			if (EPVertex != null) {
				Point	ep = RefLogicalUnit.LP2DP( EPVertex.GetPos( RefShape ) );
				g.DrawLine( p, ep, NowPos );
				if (MovingVertex != null) {
					Point	mp = RefLogicalUnit.LP2DP( MovingVertex.GetPos( RefShape ) );
					g.DrawLine( p, ep, mp );
				}
			}
		}
	}
}
