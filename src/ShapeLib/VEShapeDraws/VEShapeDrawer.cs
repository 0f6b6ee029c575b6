/*
 * Draws a whole shape by handing each of its edges to an edge drawer, then each vertex to an
 * optional vertex drawer. Both drawers are supplied at construction, can be swapped through
 * properties and are disposed with this object. DrawTarget starts as Display and is only stored
 * here.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using WelmeRex.ShapeLib;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.DrawUtil.DrawFW;
using WelmeRex.ShapeLib.VEShapeMolds;
using WelmeRex.DrawUtil.DrawUtils;
using System.Drawing.Text;


namespace WelmeRex.ShapeLib.VEShapeDraws
{
	/// <summary>Shapeオブジェクトの作図関数
	/// </summary>
	public class VEShapeDrawer : IDisposable
	{
		/// <summary>
		/// Destination kind kept in DrawTarget; this class never branches on it.
		/// </summary>
		public enum DrawTargets : int
		{
			Display	= 0,
			Print	= 1,
			Metafile	= 2,
		}

		protected Graphics	ref_g;

		protected VEEdgeDrawer	edge_drawer;
		protected VEVertexDrawer	vert_drawer;

		//----,----<method list>--------------------------------------------
		public VEShapeDrawer( Graphics	arg_g,
			VEEdgeDrawer	e_drawer,
			VEVertexDrawer	v_drawer )
		{
			this.ref_g			= arg_g;
			this.edge_drawer	= e_drawer;
			this.vert_drawer	= v_drawer;
			DrawTarget			= DrawTargets.Display;
		}


		//----,----<property list>------------------------------------------
		/// <summary>エッジ作図関数
		/// </summary>
		public VEEdgeDrawer EdgeDrawer
		{
			get { return this.edge_drawer; }
			set { this.edge_drawer = value; }
		}

		/// <summary>頂点作図関数
		/// </summary>
		public VEVertexDrawer VertexDrawer
		{
			get { return this.vert_drawer; }
			set { this.vert_drawer = value; }
		}

		/// <summary>作図先
		/// </summary>
		public DrawTargets	DrawTarget
		{
			get;
			set;
		}




		//----,----<method list>--------------------------------------------
		/// <summary>shapeの作図
		/// shapeのEdgeの作図
		/// shapeの頂点の作図
		/// </summary>
		/// <param name="shape"></param>
		public virtual void Draw(IVEShape shape)
		{
			// Edges go first so vertices drawn after them appear on top. The edge drawer has no
			// null check, so it must be set before Draw.
			shape.Edges.ForEach((e) => {
				edge_drawer.Draw( shape, e );
			});

			// A null vertex drawer skips the vertices and draws edges only.
			if (vert_drawer != null) {
				shape.Vertexes.ForEach((v) => {
					vert_drawer.Draw( shape, v );
				});
			}
		}

		/// <summary>
		/// Disposes both drawers, including ones set through the properties, and nulls the fields
		/// so a second call does nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (edge_drawer != null)
			{
				edge_drawer.Dispose();
				edge_drawer = null;
			}
			if (vert_drawer != null)
			{
				vert_drawer.Dispose();
				vert_drawer = null;
			}
		}
	}

}
