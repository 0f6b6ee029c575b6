/*
 * Lets the user drag from one vertex to another to add an edge. StartTracking records the shape,
 * edge and start vertex and begins tracking. The inherited handlers snap to vertices near the
 * cursor. On left-button release the callback gets the edge with the start vertex and the picked
 * end vertex. Nothing is reported when no vertex was picked or the start vertex was picked again.
 */
using System.Drawing;
using System.Windows.Forms;

using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeEdits;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.DrawUtil.DrawFW;
using WelmeRex.ShapeLib.VEShapeMolds;


namespace WelmeRex.ShapeLib.VEShapeEdits
{
	/// <summary>Edge追加用Tracker
	/// </summary>
	[System.Diagnostics.DebuggerDisplay( "Name={GetType()}" )]
	public class EdgeAddTracker : EdgeEditTracker
	{
		public delegate void EdgeAddEventHandler( EdgeAddTracker tracker, IVEEdge edge, IVEVertex sp_vert, IVEVertex ep_vert );

		/// <summary>
		/// Called on release; when null, the release has no effect.
		/// </summary>
		protected EdgeAddEventHandler	edge_add_func;

		public EdgeAddTracker()
			: base()
		{
		}

		//----,----<property list>------------------------------------------
		public EdgeAddTracker.EdgeAddEventHandler EdgeAddFunc
		{
			get { return edge_add_func; }
			set { edge_add_func = value; }
		}


		//----,----<method list>--------------------------------------------
		public override void SetupHandler()
		{
			base.SetupHandler();

			// Registered after the base handlers, which set MovingVertex from the pick under the
			// cursor.
			MouseUp += new Tracker.TrackingMouseEventHandler( OnMoveUp_EdgeAdd );
		}

		public void StartTracking(
			Control c,
			Point pt,
			ILogicalUnit arg_lus,
			IVEShape shp,
			IVEEdge edge,
			IVEVertex vert
			)
		{
			RefLogicalUnit	= arg_lus;
			// TrimPosNull serves as the position trim for this drag.
			RefTrim			= new TrimPosNull();

			//----------------
			SPVertex		= vert;
			EdgeOrg			= edge;
			RefShape		= shp;
			Vertexes		= shp.Vertexes;

			//----------------
			StartTracking( c, pt );
		}
		//----,----<event handle>----------------------------------------
		protected void OnMoveUp_EdgeAdd( Tracker tracker, object sender, MouseEventArgs e )
		{
			if (e.Button != MouseButtons.Left) return;
			EdgeEditTracker	edet = (EdgeEditTracker)tracker;

			if (edet.MovingVertex == null) return;
			// Dropping on the start vertex would join a vertex to itself, so it is ignored.
			if (edet.MovingVertex == edet.SPVertex) {
				return;
			}

			if (edge_add_func != null) {
				edge_add_func( this, edet.EdgeOrg,
					edet.SPVertex, edet.MovingVertex );
			}
		}
	}
}
