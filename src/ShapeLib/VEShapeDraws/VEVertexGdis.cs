/*
 * Holds seven pens and seven brushes for vertex marks. They are added in pairs, so the same index
 * in Pens and Brushes belongs to one mark kind. The accessors map index 0 to the default mark, 1
 * to handle, 2 to plug, 3 to socket and 4 to 6 to the extra handle kinds. CreateDefault outlines
 * every mark in black and CreateSelect in red. Fills match between the two except the default
 * mark, gray versus white.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeMolds;


namespace WelmeRex.ShapeLib.VEShapeDraws
{
	public class VEVertexGdis : GdiObjects
	{
		public VEVertexGdis()
		{
		}


		/// <summary>デフォルト
		/// </summary>
		/// <returns></returns>
		public static VEVertexGdis CreateDefault()
		{
			VEVertexGdis	g = new VEVertexGdis();

			// Each pen and brush pair takes the next free index in both lists; adding or removing
			// a pair shifts every accessor after it.
			Pen p1 = new Pen( Color.Black, 1.0f );
			g.Pens.Add( p1 );
			// Gray fill sets the plain vertex mark apart from the white handle, plug and socket
			// fills.
			Brush b1 = new SolidBrush( Color.Gray );
			g.Brushes.Add( b1 );

			Pen p2 = new Pen( Color.Black, 1.0f );
			g.Pens.Add( p2 );
			Brush b2 = new SolidBrush( Color.White );
			g.Brushes.Add( b2 );

			Pen p3 = new Pen( Color.Black, 1.0f );
			g.Pens.Add( p3 );
			Brush b3 = new SolidBrush( Color.White );
			g.Brushes.Add( b3 );

			Pen p4 = new Pen( Color.Black, 1.0f );
			g.Pens.Add( p4 );
			Brush b4 = new SolidBrush( Color.White );
			g.Brushes.Add( b4 );

			Pen p5 = new Pen( Color.Black, 1.0f );
			g.Pens.Add( p5 );
			// Indices 4, 5 and 6 back HandleBrush2 to HandleBrush4; only their fill colors tell
			// those marks apart.
			Brush b5 = new SolidBrush( Color.Yellow );
			g.Brushes.Add( b5 );

			Pen p6 = new Pen( Color.Black, 1.0f );
			g.Pens.Add( p6 );
			Brush b6 = new SolidBrush( Color.Green );
			g.Brushes.Add( b6 );

			Pen p7 = new Pen( Color.Black, 1.0f );
			g.Pens.Add( p7 );
			Brush b7 = new SolidBrush( Color.Blue );
			g.Brushes.Add( b7 );

			return g;
		}

		/// <summary>選択状態
		/// </summary>
		/// <returns></returns>
		public static VEVertexGdis CreateSelect()
		{
			VEVertexGdis	g = new VEVertexGdis();

			// All seven pens are red with width 1, and the default mark gets a white fill instead
			// of gray.
			Pen p1 = new Pen( Color.Red, 1.0f );
			g.Pens.Add( p1 );
			Brush b1 = new SolidBrush( Color.White );
			g.Brushes.Add( b1 );

			Pen p2 = new Pen( Color.Red, 1.0f );
			g.Pens.Add( p2 );
			Brush b2 = new SolidBrush( Color.White );
			g.Brushes.Add( b2 );

			Pen p3 = new Pen( Color.Red, 1.0f );
			g.Pens.Add( p3 );
			Brush b3 = new SolidBrush( Color.White );
			g.Brushes.Add( b3 );

			Pen p4 = new Pen( Color.Red, 1.0f );
			g.Pens.Add( p4 );
			Brush b4 = new SolidBrush( Color.White );
			g.Brushes.Add( b4 );

			Pen p5 = new Pen( Color.Red, 1.0f );
			g.Pens.Add( p5 );
			Brush b5 = new SolidBrush( Color.Yellow );
			g.Brushes.Add( b5 );

			Pen p6 = new Pen( Color.Red, 1.0f );
			g.Pens.Add( p6 );
			Brush b6 = new SolidBrush( Color.Green );
			g.Brushes.Add( b6 );

			Pen p7 = new Pen( Color.Red, 1.0f );
			g.Pens.Add( p7 );
			Brush b7 = new SolidBrush( Color.Blue );
			g.Brushes.Add( b7 );

			return g;
		}


		//----,----<property list>------------------------------------------
		public Pen DefaultPen {
			get { return Pens[0]; }
		}

		public Brush DefaultBrush {
			get { return Brushes[0]; }
		}

		//----------------
		public Pen HandlePen {
			get { return Pens[1]; }
		}

		public Brush HandleBrush {
			get { return Brushes[1]; }
		}

		public Pen PlugPen {
			get { return Pens[2]; }
		}

		public Brush PlugBrush {
			get { return Brushes[2]; }
		}

		public Pen SocketPen {
			get { return Pens[3]; }
		}

		public Brush SocketBrush {
			get { return Brushes[3]; }
		}

		//----
		public Pen HandlePen2 {
			get { return Pens[4]; }
		}

		public Brush HandleBrush2 {
			get { return Brushes[4]; }
		}

		public Pen HandlePen3 {
			get { return Pens[5]; }
		}

		public Brush HandleBrush3 {
			get { return Brushes[5]; }
		}

		public Pen HandlePen4 {
			get { return Pens[6]; }
		}

		public Brush HandleBrush4 {
			get { return Brushes[6]; }
		}

	}
}
