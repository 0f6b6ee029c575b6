/*
 * Builds and indexes the pen, brush, font and string-format lists used to draw edges. Each factory
 * adds objects in a fixed order, and the accessors below read fixed positions in those lists, so
 * an entry's meaning comes only from where it was added. CreateDefault gives black on white,
 * CreateSelect translucent reds and CreateSelectEdge dotted translucent blues.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeMolds;


namespace WelmeRex.ShapeLib.VEShapeDraws
{
	public class VEEdgeGdis : GdiObjects
	{
		public VEEdgeGdis()
		{
		}

		/// <summary>デフォルト
		/// </summary>
		/// <returns></returns>
		public static VEEdgeGdis CreateDefault()
		{
			VEEdgeGdis	eg = new VEEdgeGdis();

			// Brushes[0] is the area fill; the brush added after the font becomes Brushes[1], the
			// font brush.
			Pen p1 = new Pen( Color.Black, 1.0f );
			eg.Pens.Add( p1 );
			Brush b1 = new SolidBrush( Color.White );
			eg.Brushes.Add( b1 );

			Font	f	= new Font( "ＭＳ 明朝", 12.0f );
			eg.Fonts.Add( f );
			Brush b2 = new SolidBrush( Color.Black );
			eg.Brushes.Add( b2 );

			StringFormat sf1 = new StringFormat();
			eg.StringFormats.Add( sf1 );
			
			return eg;
		}

		/// <summary>選択状態
		/// </summary>
		/// <returns></returns>
		public static VEEdgeGdis CreateSelect( float pen_width )
		{
			VEEdgeGdis	eg = new VEEdgeGdis();

			// Alpha values set how much shows through: 64 for the fill, 255 for the text brush,
			// 128 for the second pen and 32 for the last two brushes.
			Pen p1 = new Pen( Color.Red, pen_width );
			eg.Pens.Add( p1 );
			Brush b1 = new SolidBrush( Color.FromArgb(64,255,0,0) );
			eg.Brushes.Add( b1 );

			Font	f	= new Font( "ＭＳ 明朝", 12.0f );
			eg.Fonts.Add( f );
			Brush b2 = new SolidBrush( Color.FromArgb(255,255,0,0) );
			eg.Brushes.Add( b2 );

			StringFormat sf1 = new StringFormat();
			eg.StringFormats.Add( sf1 );

			// This pen and the next two brushes fill Pens[1], Brushes[2] and Brushes[3], the
			// positions read by the Locked accessors.
			Pen p2 = new Pen( Color.FromArgb(128,255,0,0), pen_width );
			eg.Pens.Add( p2 );
			Brush b3 = new SolidBrush( Color.FromArgb(32,255,0,0) );
			eg.Brushes.Add( b3 );
			Brush b4 = new SolidBrush( Color.FromArgb(32,255,0,0) );
			eg.Brushes.Add( b4 );

			return eg;
		}

		/// <summary>選択状態
		/// </summary>
		/// <returns></returns>
		public static VEEdgeGdis CreateSelectEdge( float pen_width )
		{
			VEEdgeGdis	eg = new VEEdgeGdis();

			// This factory adds a single pen, so Pens holds one entry here.
			Pen p1 = new Pen( Color.FromArgb(128,0,0,255), pen_width );
			// Dot dash style gives the selected edge a dotted outline.
			p1.DashStyle = DashStyle.Dot;
			Brush b1 = new SolidBrush( Color.FromArgb(128,0,0,255) );
			eg.Pens.Add( p1 );
			eg.Brushes.Add( b1 );

			Font	f	= new Font( "ＭＳ 明朝", 12.0f );
			eg.Fonts.Add( f );
			Brush b2 = new SolidBrush( Color.FromArgb(128,0,0,255) );
			eg.Brushes.Add( b2 );

			StringFormat sf1 = new StringFormat();
			eg.StringFormats.Add( sf1 );

			Brush b3 = new SolidBrush( Color.FromArgb(128,0,128,255) );
			Brush b4 = new SolidBrush( Color.FromArgb(128,0,128,255) );
			eg.Brushes.Add( b3 );
			eg.Brushes.Add( b4 );

			return eg;
		}

		//----,----<property list>------------------------------------------
		public Pen DefaultPen {
			get { return this.Pens[0]; }
		}

		public Brush DefaultBrush {
			get { return this.Brushes[0]; }
		}

		public Font DefaultFont {
			get { return this.Fonts[0]; }
		}

		public Brush DefaultFontBrush {
			get { return this.Brushes[1]; }
		}

		public StringFormat DefaultStringFormat {
			get { return this.StringFormats[0]; }
		}

		//----------------
		public Pen LockedPen {
			get { return Pens[1]; }
		}

		public Brush LockedBrush {
			get { return Brushes[2]; }
		}

		public Brush LockedFontBrush {
			get { return Brushes[3]; }
		}
	}
}
