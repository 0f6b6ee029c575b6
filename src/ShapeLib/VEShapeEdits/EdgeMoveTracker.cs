/*
 * Drives the drag of one vertex of an edge. StartTracking loads the edge, its shape, the shape's
 * vertex list, the two end vertices and the index of the moving vertex into the inherited
 * EdgeEditTracker state, then starts base mouse tracking on the control. SetupHandler must run
 * first so that a MouseUp handler is registered alongside the inherited ones. On a left-button
 * release that handler passes the edge, the index and the inherited MovingVertex to the
 * EdgeMoveFunc callback, where the caller applies the move.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapeElements;
using WelmeRex.ShapeLib.VEShapeMolds;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.DrawUtil.DrawUtils;
using WelmeRex.DrawUtil.DrawFW;

namespace WelmeRex.ShapeLib.VEShapeEdits
{
    public class EdgeMoveTracker : EdgeEditTracker
    {
        /// <summary>
        /// Index handed unchanged to the callback; this class does not check it against the vertex
        /// list.
        /// </summary>
        protected int move_vert_idx = 0;

        protected EdgeMoveEventHandler edge_move_func = null;

        public EdgeMoveTracker()
        {
        }
        public int MoveVertexIndex ///< 移動対象の頂点
        {
            get { return this.move_vert_idx; }
            set { this.move_vert_idx = value; }
        }
        public EdgeMoveEventHandler EdgeMoveFunc///< 移動終了時のコールバック
        {
            get { return this.edge_move_func; }
            set { this.edge_move_func = value; }
        }
        public override void SetupHandler()
        {
            base.SetupHandler();
            // Added after base.SetupHandler, so any MouseUp handlers the base class registered run
            // before this one reads MovingVertex.
            this.MouseUp += new TrackingMouseEventHandler(this.OnMoveUp_EdgeMove);
        }
        /// <summary>
        /// 頂点移動モードに入る
        /// </summary>
        /// <param name="c">基底Tracker指定する</param>
        /// <param name="pt">基底Tracker指定する</param>
        /// <param name="arg_lus">EdgeEditTracker指定する</param>
        /// <param name="shp">EdgeEditTracker指定する</param>
        /// <param name="edge">EdgeEditTracker指定する</param>
        /// <param name="svert">EdgeEditTracker指定する</param>
        /// <param name="evert">EdgeEditTracker指定する</param>
        /// <param name="idx">移動する頂点のインデックス</param>
        public void StartTracking(Control c, Point pt, ILogicalUnit arg_lus, IVEShape shp, IVEEdge edge, IVEVertex svert, IVEVertex evert, int idx)
        {
            this.RefLogicalUnit = arg_lus;
            // Each start replaces the trimmer with a no-op one, so a trimmer set earlier is
            // discarded.
            this.RefTrim = new TrimPosNull();
            //
            this.EdgeOrg = edge;
            this.RefShape = shp;
            this.Vertexes = shp.Vertexes;
            this.SPVertex = svert;
            this.EPVertex = evert;
            this.MoveVertexIndex = idx;
            // Resolves to the two-argument overload, which captures the mouse and hooks the
            // control's events; the fields above are set first so the first MouseMove already sees
            // them.
            this.StartTracking(c, pt);
        }
        protected void OnMoveUp_EdgeMove(Tracker tracker, Object sender, MouseEventArgs e)
        {
            // Other buttons still end tracking in Tracker.OnMouseUp when UpJudgeButtons lets them
            // through, but they fire no callback.
            if (e.Button != MouseButtons.Left) { return; };
            EdgeMoveTracker tkr = (EdgeMoveTracker)tracker;
            //
            if (this.edge_move_func != null)
            {
                this.edge_move_func(this, tkr.EdgeOrg, tkr.MoveVertexIndex, tkr.MovingVertex);
            }
        }

        /// <summary>
        /// Edgeの頂点が移動した時
        /// </summary>
        /// <param name="tracker">移動を行ったトラッカー</param>
        /// <param name="edge">移動対象のEdge</param>
        /// <param name="idx">移動した頂点のインデックス</param>
        /// <param name="vert">移動後の頂点</param>
        public delegate void EdgeMoveEventHandler(EdgeMoveTracker tracker, IVEEdge edge, int idx, IVEVertex vert);
    }
}
