/*
 * Drags from an edge end to choose a vertex that extends the edge. StartTracking stores the shape,
 * the edge, both end vertices and the index of the end being extended, then starts tracking. On
 * left-button release the callback receives the edge, that index and the vertex picked by the
 * inherited handlers.
 */
using System.Drawing;
using System.Windows.Forms;

using WelmeRex.DrawUtil;
using WelmeRex.DrawUtil.DrawFW;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapeMolds;


namespace WelmeRex.ShapeLib.VEShapeEdits
{
	/// <summary>Edge延長用Tracker
	/// </summary>
	[System.Diagnostics.DebuggerDisplay( "Name={GetType()}" )]
	public class EdgeExtendTracker : EdgeEditTracker
	{
		public delegate void EdgeExtendEventHandler( EdgeExtendTracker tracker, IVEEdge edge, int idx, IVEVertex vert );

		/// <summary>
		/// Passed unchanged to the callback; this class does not interpret it.
		/// </summary>
		protected int	extend_vert_idx;
		protected EdgeExtendEventHandler	edge_extend_func;




		public EdgeExtendTracker()
			: base()
		{
		}

		public int ExtendVertexIndex
		{
			get { return extend_vert_idx; }
			set { extend_vert_idx = value; }
		}

		public EdgeExtendTracker.EdgeExtendEventHandler EdgeExtendFunc
		{
			get { return edge_extend_func; }
			set { edge_extend_func = value; }
		}


		public override void SetupHandler()
		{
			base.SetupHandler();

			MouseUp += new Tracker.TrackingMouseEventHandler( OnMoveUp_EdgeExtend );
		}


		public void StartTracking( Control c, Point pt,
			ILogicalUnit arg_lus,
			IVEShape shp,
			IVEEdge edge,
			IVEVertex svert,
			IVEVertex evert,
			int idx
			)
		{
			RefLogicalUnit	= arg_lus;
			// Set before tracking starts because the inherited handlers read these fields.
			RefTrim			= new TrimPosNull();
			//----------------
			RefShape		= shp;
			Vertexes		= shp.Vertexes;
			EdgeOrg			= edge;
			SPVertex		= svert;
			EPVertex		= evert;
			ExtendVertexIndex = idx;

			//----------------
			StartTracking( c, pt );
		}

		//----,----<event handle>--------------------------------------------
		protected void OnMoveUp_EdgeExtend( Tracker tracker, object sender, MouseEventArgs e )
		{
			if (e.Button != MouseButtons.Left) return;
			EdgeExtendTracker	edet = (EdgeExtendTracker)tracker;
			IVEVertex			vert = edet.MovingVertex;

			if (edge_extend_func != null) {
				// MovingVertex goes to the callback without a null check, so the callback must
				// accept null when no vertex was picked during the drag.
				edge_extend_func.Invoke( this, edet.EdgeOrg, edet.ExtendVertexIndex, edet.MovingVertex );
			}
		}
	}
}
