/*
 * Adds a PDF-rectangle edge kind (feature value 106) to the shape library. The edge holds a PDF's
 * bytes, size and page number. Extended drawers either render that page inside the edge's
 * rectangle or draw a hatched selection frame, and a mold creator builds the matching rectangular
 * boundary. Each extended drawer and mold creator casts the edge's EdgeFeat to ExtEdgeTypes and
 * hands any other value to its base class. The shape drawer factories pair these edge drawers with
 * an optional vertex drawer, and the print and metafile factories set the target on both drawers.
 * A rubber-band tracker picks shapes inside a dragged rectangle, invalidates the old and new
 * areas, and paints the picked shapes with a multi-select drawer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using WelmeRex.DrawUtil.DrawFW;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.DrawUtil.DrawUtils;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapeMolds;
using WelmeRex.ShapeLib.VEShapeDraws;

using PdfiumViewer;

namespace WelmeRex.Beldavia.BeldaviaShapeCommons
{
	/// <summary>
	/// <see cref="VEEdgeDrawer"/>の拡張.
	/// <see cref="WelmeRex.ShapeLib.VEShapeCommons.VEEdgeExtra.EdgeFeat"/>へのパラメータ追加時に書き換える.
	/// </summary>
	public class BeldaviaEdgeDrawer : VEEdgeDrawer
	{
		#region	生成(Create)
		public BeldaviaEdgeDrawer() : base() { }

		/// <summary>
		/// Uses the default pen and brush set and leaves DrawTarget as the base sets it; the print
		/// and metafile factories below change it afterwards.
		/// </summary>
		public static BeldaviaEdgeDrawer CreateDefault(Graphics g, IPoolGdis pool, int arg_def_size)
		{
			return new BeldaviaEdgeDrawer() {
				RefGraphics = g,
				DefaultSize = arg_def_size,
				RefPool = pool,
				EdgeGdis = VEEdgeGdis.CreateDefault(),
			};
		}
		#endregion // 生成(Create)

		#region	描画(Draw)
		/// <summary>
		/// 形状offset付き形状の輪郭を描画
		/// </summary>
		public override void Draw(IVEShape shp, IVEEdge edge)
		{
			int feat = edge.EdgeFeat;

			// Casting an int that names no enum member is legal in C#, so every edge kind other
			// than 106 falls through to the base drawer unchanged.
			switch ((BeldaviaEdgePdf.ExtEdgeTypes)feat)
			{
				case BeldaviaEdgePdf.ExtEdgeTypes.PdfRC:
					DrawPdfRectRC(shp, edge);
					break;
				default:
					base.Draw(shp, edge);
					break;
			}
		}
		#endregion // 描画(Draw)

		#region	描画処理(UI)
		/// <summary>
		/// PDF矩形を描画する
		/// </summary>
		public void DrawPdfRectRC(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = edge.GetPointArray();
			pts = LineChecker.NormalizeLines(pts);

			// An edge that normalizes to a single point draws as a point marker; this case returns
			// before the visibility test below.
			if (pts.Length < 2)
			{
				DrawPoint(shp, edge, pts[0]);
				return;
			}
			if (!IsVisible(shp, edge))
			{
				return;
			}

			// Only the first two normalized points define the rectangle; any further points do not
			// affect it.
			Rectangle rc = RectUtil.Point2Rect(pts[0], pts[1]);

			// draw outer frame
			drawRect(shp, edge, rc);

			// The outer frame is already drawn, so an edge that is not a PDF edge, or has no
			// loaded document, still shows its frame and stops here.
			var edge_pdfrc = edge as BeldaviaEdgePdf;
			if (edge_pdfrc == null || edge_pdfrc.PdfDoc == null) { return; }

			// The target surface's DPI is passed to the renderer so the page is rasterized at that
			// resolution.
			float dpix = RefGraphics.DpiX;
			float dpiy = RefGraphics.DpiY;

			// draw image
			Point[] pts_device =
			{
				rc.Location,
				new Point(rc.Right, rc.Bottom),
			};
			// Converts the shape's corners from world (logical) coordinates to device pixels,
			// because the PDF renderer takes a device rectangle. Every target draws with PageUnit
			// Pixel, so the world matrix alone maps to the device (Mono's libgdiplus does not
			// implement Graphics.TransformPoints for Point arrays).
			using (var mat = RefGraphics.Transform) { mat.TransformPoints(pts_device); }
			// Example: with a world matrix scaling by 2 and offset (10,0), rc (5,5,20,10) has
			// corners (5,5) and (25,15), which map to (20,10) and (60,30), giving a device
			// rectangle of 40 by 20 at (20,10).
			Rectangle rc_device = Rectangle.FromLTRB(pts_device[0].X, pts_device[0].Y, pts_device[1].X, pts_device[1].Y);
			// The last argument is PdfiumViewer's forPrinting flag: true for Print and Metafile
			// targets, false only for Display.
			edge_pdfrc.PdfDoc.Render(edge_pdfrc.PdfPageNo, RefGraphics, dpix, dpiy, rc_device, DrawTarget != VEShapeDrawer.DrawTargets.Display);
		}
		#endregion // 描画処理(UI)
	}

	/// <summary>
	/// <see cref="VEEdgeDrawerSelect"/>の拡張.
	/// <see cref="WelmeRex.ShapeLib.VEShapeCommons.VEEdgeExtra.EdgeFeat"/>へのパラメータ追加時に書き換える.
	/// </summary>
	public class BeldaviaEdgeDrawerSelect : VEEdgeDrawerSelect
	{
		#region	生成(Create)
		public BeldaviaEdgeDrawerSelect() : base() { }
		/// <summary>
		/// Differs from CreateSelectEdge only in the GDI set it installs (CreateSelect versus
		/// CreateSelectEdge).
		/// </summary>
		public static BeldaviaEdgeDrawerSelect CreateSelectShape(Graphics g, IPoolGdis pool, int arg_def_size, float pen_width_lp)
		{
			return new BeldaviaEdgeDrawerSelect()
			{
				RefGraphics = g,
				RefPool = pool,
				DefaultSize = arg_def_size,
				EdgeGdis = VEEdgeGdis.CreateSelect(pen_width_lp),
			};
		}
		public static BeldaviaEdgeDrawerSelect CreateSelectEdge(Graphics g, IPoolGdis pool, int arg_def_size, float pen_width_lp)
		{
			return new BeldaviaEdgeDrawerSelect()
			{
				RefGraphics = g,
				RefPool = pool,
				DefaultSize = arg_def_size,
				EdgeGdis = VEEdgeGdis.CreateSelectEdge(pen_width_lp),
			};
		}
		#endregion // 生成(Create)

		#region	ロックをサポートするためのオーバーライド(UI)
		/// <summary>
		/// Locked shapes get the locked pen; DrawPdfRectRC here uses this, so locked PDF rectangles
		/// get a different frame.
		/// </summary>
		public override Pen GetPen(IVEShape shp, IVEEdge edge)
		{
			if (ShapeBase.IsLockedShape(shp))
			{
				return edge_gdis.LockedPen;
			}
			else
			{
				return edge_gdis.DefaultPen;
			}
		}
		public override Brush GetBrush(IVEShape shp, IVEEdge edge)
		{
			if (ShapeBase.IsLockedShape(shp))
			{
				return edge_gdis.LockedBrush;
			}
			else
			{
				return edge_gdis.DefaultBrush;
			}
		}
		/// <summary>
		/// Text on locked shapes uses the locked font brush, matching the pen and brush rule above.
		/// </summary>
		public override Brush GetFontBrush(IVEShape shp, VETextParameter tp)
		{
			if (ShapeBase.IsLockedShape(shp))
			{
				return edge_gdis.LockedFontBrush;
			}
			else
			{
				return edge_gdis.DefaultFontBrush;
			}
		}
		#endregion // ロックをサポートするためのオーバーライド(UI)

		#region	描画(Draw)
		/// <summary>
		/// 形状offset付き形状の輪郭を描画
		/// </summary>
		public override void Draw(IVEShape shp, IVEEdge edge)
		{
			int feat = edge.EdgeFeat;

			switch ((BeldaviaEdgePdf.ExtEdgeTypes)feat)
			{
				case BeldaviaEdgePdf.ExtEdgeTypes.PdfRC:
					DrawPdfRectRC(shp, edge);
					break;
				default:
					base.Draw(shp, edge);
					break;
			}
		}

		#endregion // 描画(Draw)

		#region	描画処理(UI)
		/// <summary>
		/// PDF矩形の選択枠を描画する
		/// </summary>
		public void DrawPdfRectRC(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = edge.GetPointArray();
			pts = LineChecker.NormalizeLines(pts);

			// Same single-point fallback as the plain drawer; no PDF content is rendered in
			// selection mode.
			if (pts.Length < 2)
			{
				DrawPoint(shp, edge, pts[0]);
				return;
			}
			if (!IsVisible(shp, edge))
			{
				return;
			}

			Rectangle rc = RectUtil.Point2Rect(pts[0], pts[1]);

			var brush = GetBrush(shp, edge);
			// The fill goes first so the outline drawn next stays visible on top of it.
			RefGraphics.FillRectangle(brush, rc);

			var pen = GetPen(shp, edge);
			RefGraphics.DrawRectangle(pen, rc);
		}
		#endregion // 描画処理(UI)
	}

	/// <summary>
	/// <see cref="VEShapeDrawer"/>の拡張.
	/// <see cref="WelmeRex.ShapeLib.VEShapeCommons.VEEdgeExtra.EdgeFeat"/>へのパラメータ追加にそのまま対応(再実装の必要はない.)
	/// </summary>
	public class BeldaviaShapeDrawer : VEShapeDrawer
	{
		public BeldaviaShapeDrawer(Graphics arg_g, VEEdgeDrawer e_drawer, VEVertexDrawer v_drawer) : base(arg_g, e_drawer, v_drawer) { }

		#region	生成(Create)
		/// <summary>
		/// A null vertex drawer means only edges are drawn, with no vertex handles.
		/// </summary>
		public static BeldaviaShapeDrawer CreateDefault(Graphics g, IPoolGdis pool, int arg_def_size)
		{
			BeldaviaEdgeDrawer e_drawer = BeldaviaEdgeDrawer.CreateDefault(g, pool, arg_def_size);

			return new BeldaviaShapeDrawer(g, e_drawer, null);
		}

		public static BeldaviaShapeDrawer CreateSelectMulti(Graphics g, IPoolGdis pool, int arg_def_size, float pen_width_lp)
		{
			BeldaviaEdgeDrawerSelect e_drawer = BeldaviaEdgeDrawerSelect.CreateSelectShape(g, pool, arg_def_size, pen_width_lp);
			return new BeldaviaShapeDrawer(g, e_drawer, null);
		}
		/// <summary>
		/// Edge size and vertex size are separate, so single-selection handles can differ in size
		/// from the edge frame.
		/// </summary>
		public static BeldaviaShapeDrawer CreateSelectSingle(Graphics g, IPoolGdis pool, int arg_edge_size, int arg_vert_size, float pen_width_lp)
		{
			BeldaviaEdgeDrawerSelect e_drawer = BeldaviaEdgeDrawerSelect.CreateSelectShape(g, pool, arg_edge_size, pen_width_lp);
			BeldaviaVertexDrawer v_drawer = BeldaviaVertexDrawer.CreateDefault(g, arg_vert_size);

			return new BeldaviaShapeDrawer(g, e_drawer, v_drawer);
		}

		public static BeldaviaShapeDrawer CreatePrint(Graphics g, IPoolGdis pool, int arg_def_size)
		{
			BeldaviaEdgeDrawer e_drawer = BeldaviaEdgeDrawer.CreateDefault(g, pool, arg_def_size);
			// The edge drawer keeps its own DrawTarget, and DrawPdfRectRC reads it to choose the
			// forPrinting flag, so it is set here as well as on the shape drawer.
			e_drawer.DrawTarget = DrawTargets.Print;
			return new BeldaviaShapeDrawer(g, e_drawer, null)
			{
				DrawTarget = DrawTargets.Print,
			};
		}

		public static BeldaviaShapeDrawer CreateMetafile(Graphics g, IPoolGdis pool, int arg_def_size)
		{
			BeldaviaEdgeDrawer e_drawer = BeldaviaEdgeDrawer.CreateDefault(g, pool, arg_def_size);
			e_drawer.DrawTarget = DrawTargets.Metafile;
			return new BeldaviaShapeDrawer(g, e_drawer, null)
			{
				DrawTarget = DrawTargets.Metafile
			};
		}
		#endregion // 生成(Create)

		public override void Draw(IVEShape shape)
		{
			base.Draw(shape);
		}
	}

	/// <summary>
	/// <see cref="VEShapeMoldCreator"/>の拡張.
	/// <see cref="WelmeRex.ShapeLib.VEShapeCommons.VEEdgeExtra.EdgeFeat"/>へのパラメータ追加時に書き換える.
	/// </summary>
	public class BeldaviaEdgeMoldCreator : VEEdgeMoldCreator
	{
		public BeldaviaEdgeMoldCreator() : base()
		{
		}

		#region	境界作成(Create)
		/// <summary>
		/// 境界を作成する
		/// </summary>
		public override IVEShapeMold CreateMold(IVEShape shp, IVEEdge edge)
		{
			int feat = edge.EdgeFeat;

			// Same dispatch as the drawers: only value 106 gets the PDF boundary, and all other
			// kinds use the base creator.
			switch ((BeldaviaEdgePdf.ExtEdgeTypes)feat)
			{
				case BeldaviaEdgePdf.ExtEdgeTypes.PdfRC:
					return CreateMoldPdfRectRC(shp, edge);
					
				default:
					return base.CreateMold(shp, edge);
			}
		}
		/// <summary>
		/// PDFRC用
		/// </summary>
		public IVEShapeMold CreateMoldPdfRectRC(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = edge.GetPointArray();
			pts = LineChecker.NormalizeLines(pts);
			// A single-point edge gets a point mold, matching how the drawers draw it.
			if (pts.Length < 2)
			{
				return CreateMoldPoint(shp, edge, pts[0]);
			}
			using (GraphicsPath gp = new GraphicsPath(fm))
			{
				// The boundary is the same rectangle the drawers draw, built from the first two
				// normalized points.
				Rectangle rect = RectUtil.Point2Rect(pts[0], pts[1]);
				gp.AddRectangle(rect);

				return CreateMold(gp);
			}
		}
		#endregion // 境界作成(Create)
	}

	/// <summary>
	/// <see cref="VEShapeMoldCreator"/>の拡張.
	/// <see cref="WelmeRex.ShapeLib.VEShapeCommons.VEEdgeExtra.EdgeFeat"/>へのパラメータ追加にそのまま対応(再実装の必要はない.)
	/// </summary>
	public class BeldaviaShapeMoldCreator : VEShapeMoldCreator
	{
		public BeldaviaShapeMoldCreator() : base()
		{
			// Swapping in the extended edge mold creator lets shape molds route PDF edges to
			// CreateMoldPdfRectRC.
			em_creator = new BeldaviaEdgeMoldCreator();
		}

		/// <summary>
		/// Forwards to the edge mold creator, so the pool is set on the object that builds the
		/// paths.
		/// </summary>
		public WelmeRex.DrawUtil.DrawFW.PathPool RefPool
		{
			get { return em_creator.RefPool; }
			set { em_creator.RefPool = value; }
		}
	}

	/// <summary>
	/// PDF矩形
	/// </summary>
	public class BeldaviaEdgePdf : VEEdgeRectExtra, IDisposable
	{
		/// <summary>
		/// エッジ形状の固有パラメータ
		/// </summary>
		public enum ExtEdgeTypes
		{
			/// <summary>
			/// This value is stored through EdgeFeat and matched by every switch in this document.
			/// </summary>
			PdfRC = 106,			// PDF 矩形
		};
		/// <summary>
		/// #rcmf
		/// </summary>
		public override int EdgeFeat
		{
			// Constant for every instance, whatever PDF data it holds.
			get { return (int)ExtEdgeTypes.PdfRC; }
		}

		#region	DefinedMembers
		/// <summary>
		/// PDFドキュメントインスタンス
		/// </summary>
		public PdfiumViewer.PdfDocument PdfDoc { get; protected set; }

		/// <summary>
		/// Raw PDF bytes; they are serialized by Write and are the source PdfDoc is loaded from.
		/// </summary>
		public byte[] PdfByteImage { get; protected set; }

		public double PdfWidthMM { get; protected set; }

		public double PdfHeightMM { get; protected set; }

		public int PdfPageNo { get; protected set; }

		/// <summary>
		/// Stream that PdfDoc was loaded from; it is kept alive with the document and released with
		/// it in disposePdfDoc.
		/// </summary>
		private MemoryStream _msPdf;
		#endregion // DefinedMembers

		#region	生成(Create)
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <remarks>様式：uVzero</remarks>
		public BeldaviaEdgePdf(IEnumerable<string> idx, string id, IVEShape s)
			: base(idx, id, s)
		{

		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <remarks>様式：uS</remarks>
		public BeldaviaEdgePdf(string id) : base(id) { }

		/// <summary>
		/// 未定義用コンストラクタ
		/// </summary>
		public BeldaviaEdgePdf() {
		}
		#endregion // 生成(Create)

		#region	入出力(IO)
		/// <summary>
		/// 書込み
		/// </summary>
		/// <remarks>様式：uV1InI64WpIxAfilepaths...</remarks>
		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			// Layout after the base data: int version, int length, the bytes if length > 0, double
			// width, double height, int page. For a 3-byte image that is 4+4+3+8+8+4 = 31 bytes.
			w.Write(2);		// version
			int length;
			// A null image and an empty array both write length 0 and no bytes.
			if (PdfByteImage == null)
			{
				length = 0;
				w.Write(length);
			}
			else
			{
				length = PdfByteImage.Length;
				w.Write(length);
				w.Write(PdfByteImage);
			}

			w.Write(PdfWidthMM);
			w.Write(PdfHeightMM);
			w.Write(PdfPageNo);
		}

		/// <summary>
		/// 読込み
		/// </summary>
		/// <remarks>様式：uV1InI64WpIxAfilepaths...</remarks>
		public override void Read(BinaryReader r)
		{
			base.Read(r);

			// check version
			int ver = r.ReadInt32();
			// Version 1 lacks the page field; any version other than 1 or 2 throws VerException.
			if (ver != 1 && ver != 2)
			{
				throw new VerException(typeof(VEEdgeMetafile));
			}
			
			int length = r.ReadInt32();
			// Length 0 reads back as null, so an empty array written out returns as null.
			if(length == 0)
			{
				PdfByteImage = null;
			}
			else
			{
				PdfByteImage = r.ReadBytes(length);
			}
			PdfWidthMM = (double )r.ReadDouble();
			PdfHeightMM = (double)r.ReadDouble();
			// Version 1 did not store the page, which always rendered page 0.
			PdfPageNo = (ver == 1) ? 0 : r.ReadInt32();

			// Rebuilds the document from the bytes just read; when there are no bytes, nothing is
			// loaded.
			createPdfDoc();
		}

		protected void createPdfDoc()
		{
			if (PdfByteImage == null) { return; }

			// The stream wraps the byte array and is stored so it outlives the Load call.
			_msPdf = new MemoryStream(PdfByteImage);

			PdfDoc = PdfiumViewer.PdfDocument.Load(_msPdf);
		}

		/// <summary>
		/// Public entry point for setting new PDF content; it assigns all four values, then loads
		/// the document.
		/// </summary>
		public void CreatePdfDoc(byte[] dat, double w, double h, int pageno = 0)
		{
			PdfByteImage = dat;
			PdfWidthMM = w;
			PdfHeightMM = h;
			PdfPageNo = pageno;

			createPdfDoc();
		}

		/// <summary>
		/// Disposes the document before the stream it reads from, and nulls both, so a repeated
		/// call does nothing.
		/// </summary>
		protected void disposePdfDoc()
		{
			if (PdfDoc != null)
			{
				PdfDoc.Dispose();
				PdfDoc = null;
			}
			if (_msPdf != null)
			{
				_msPdf.Dispose();
				_msPdf = null;
			}
		}

		/// <summary>
		/// ファクトリ
		/// </summary>
		public static BeldaviaEdgePdf ReadCreate(BinaryReader r)
		{
			// Uses the parameterless constructor, then fills every field through Read.
			BeldaviaEdgePdf newshp = new BeldaviaEdgePdf();
			newshp.Read(r);

			return (newshp);
		}
		#endregion // 入出力(IO)

		#region	インスタンス複製(Clone)
		/// <summary>
		/// メンバ複製
		/// </summary>
		/// <remarks>
		/// メンバ複写時には<paramref name="src"/>の参照および確保資源をコピーする.
		/// </remarks>
		public override bool CopyMember(object src)
		{
			// Returns false without changing this instance when src is a different type.
			if (!(src is BeldaviaEdgePdf))
			{
				return false;
			}
			BeldaviaEdgePdf src_chk = (BeldaviaEdgePdf)src;

			base.CopyMember(src);

			// PdfRC用
			disposePdfDoc();
			if (src_chk.PdfByteImage != null)
			{
				this.PdfByteImage = (byte[])src_chk.PdfByteImage.Clone();
			}
			else
			{
				this.PdfByteImage = null;
			}

			this.PdfWidthMM = src_chk.PdfWidthMM;
			this.PdfHeightMM = src_chk.PdfHeightMM;
			this.PdfPageNo = src_chk.PdfPageNo;

			createPdfDoc();

			return true;
		}

		/// <summary>
		/// インスタンス複製
		/// </summary>
		public override object Clone()
		{
			// Builds through the id constructor with null, then copies all members, including its
			// own loaded document.
			BeldaviaEdgePdf new_edge = new BeldaviaEdgePdf((string)null);
			new_edge.CopyMember(this);
			return new_edge;
		}

		public virtual void Dispose()
		{
			// Releases the document and its stream; the byte array stays set.
			disposePdfDoc();
		}
		#endregion // インスタンス複製(Clone)

		#region	比較(Equals)
		/// <summary>
		/// ハッシュ値を返す
		/// </summary>
		/// <returns>ハッシュ値</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// 厳密な比較
		/// </summary>
		public override bool Equals(object obj)
		{	// 基本。自クラスと同じなら比較
			// Requires the exact runtime type, so an instance of a subclass never equals a
			// BeldaviaEdgePdf.
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}

			return equals_impl(obj);
		}

		protected override bool equals_impl(object obj)
		{
			if (!base.equals_impl(obj))
			{
				return false;
			}

			if (!(obj is BeldaviaEdgePdf))
			{
				return false;
			}

			BeldaviaEdgePdf chk = (BeldaviaEdgePdf)obj;

			// Size and page are compared exactly; PdfDoc itself is never compared, only the bytes
			// it came from.
			if (this.PdfWidthMM != chk.PdfWidthMM ||
				this.PdfHeightMM != chk.PdfHeightMM ||
				this.PdfPageNo != chk.PdfPageNo)
			{
				return false;
			}

			// Both null counts as equal, one null as unequal, and otherwise the arrays must match
			// in length and byte by byte.
			if (this.PdfByteImage == null && chk.PdfByteImage == null)
			{
			}
			else
			{
				if (this.PdfByteImage == null || chk.PdfByteImage == null)
				{
					return false;
				}
				else
				{
					if (this.PdfByteImage.Length != chk.PdfByteImage.Length)
					{
						return false;
					}
					for (int i = 0; i < this.PdfByteImage.Length; i++)
					{
						if (this.PdfByteImage[i] != chk.PdfByteImage[i])
						{
							return false;
						}
					}
				}
			}
			return true;
		}
		#endregion // 比較(Equals)
	}


	public class BeldaviaSelectShapeTracker : BeldaviaTracker, IDisposable
	{
		#region 生成(Create)
		/// <summary>
		/// Defaults are in device pixels: frame size 5, line width 1, pick margin 3.
		/// </summary>
		public BeldaviaSelectShapeTracker(BeldaviaShapePicker s_picker)
		{
			picker = s_picker;
			EdgeSizeDP = 5;
			EdgeWidthDP = 1;
			Margin = 3;
		}
		#endregion 生成(Create)

		#region 入出力(IO)
		/// <summary>
		/// Candidate shapes that every mouse move scans; StartTracking sets them.
		/// </summary>
		public IEnumerable<VEShape> Shapes { get; set; }
		#endregion 入出力(IO)

		#region 描画(UI)
		/// <summary>
		/// 矩形選択枠の線情報
		/// </summary>
		public Pen RectPen
		{
			get { return rect_pen; }
			set
			{
				// The tracker owns the pen, so replacing it disposes the old one, and assigning
				// null just releases it, which Dispose relies on.
				if (rect_pen != null)
				{
					rect_pen.Dispose();
					rect_pen = null;
				}
				rect_pen = value;
			}
		}

		/// <summary>
		/// 矩形選択枠の面情報
		/// </summary>
		public Brush RectBrush
		{
			get { return rect_brush; }
			set
			{
				// Same ownership rule as RectPen.
				if (rect_brush != null)
				{
					rect_brush.Dispose();
					rect_brush = null;
				}
				rect_brush = value;
			}
		}

		/// <summary>
		/// 選択領域から抽出する形状の画面総量包含裕度(DP)
		/// </summary>
		/// <remarks>
		/// <see cref="Beldavia_DrawTool.BeldaviaAreaFactory.FactoryPlaneAreaMold"/>の初期化に使用される.
		/// </remarks>
		public int Margin { get; set; }

		/// <summary>
		/// 選択枠表示をするための<see cref="VEEdge.EdgeFeat"/>寸法(DP)
		/// </summary>
		/// <remarks>
		/// <see cref="BeldaviaSelectShapeTracker.EdgeWidthDP"/>との調整が必要.
		/// </remarks>
		public int EdgeSizeDP { get; set; }

		/// <summary>
		/// 選択枠表示をするための<see cref="VEEdge.EdgeFeat"/>線寸法(DP)
		/// </summary>
		/// <remarks>
		/// <see cref="BeldaviaSelectShapeTracker.EdgeSizeDP"/>との調整が必要.
		/// </remarks>
		public int EdgeWidthDP { get; set; }

		/// <summary>
		/// 選択枠を<see cref="Control.Invalidate(Rectangle)"/>するための短形拡大(DP)
		/// </summary>
		public int InflateSizeDP
		{
			// Example: size 5 and width 1 inflate invalidated areas by 5 pixels.
			get { return Math.Max(EdgeSizeDP, EdgeWidthDP); }
		}

		/// <summary>
		/// 選択結果の形状集合
		/// </summary>
		public List<VEShape> Selecting
		{
			// The picker's own list, so clearing Selecting clears the picker's results.
			get { return picker.Results; }
		}

		/// <summary>
		/// 選択結果
		/// </summary>
		/// <remarks>
		/// <see cref="Selecting"/>は空の集合.
		/// </remarks>
		public bool IsSelecting
		{
			get
			{
				if (Selecting == null || Selecting.Count == 0) { return false; }
				return true;
			}
		}
		#endregion 描画(UI)

		#region メンバ(Members.)
		protected BeldaviaShapePicker picker;
		protected float edge_size_lp;
		protected float edge_width_lp;
		private Pen rect_pen;
		private Brush rect_brush;
		#endregion メンバ(Members.)

		#region 作成UI差替え領域(UI overridable area.)
		/// <summary>
		/// <see cref="Pen"/>インスタンスを生成し設定する
		/// </summary>
		public void CreateGDIs()
		{
			// OnPaint uses both without null checks, so this must run before the first paint.
			RectPen = new Pen(Color.FromArgb(128, 255, 0, 0), 1);
			RectBrush = new HatchBrush(HatchStyle.Percent25, Color.FromArgb(128, 255, 0, 0), Color.FromArgb(32, 255, 0, 0));
		}

		/// <summary>
		/// 追跡開始
		/// </summary>
		/// <remarks>通常は<see cref="BaseTracker.StartTracking(Point)"/>をオーバーライドしないが,
		/// 強制的に形状選択ライブラリ<see cref="BeldaviaShapePicker"/>の情報を解放するためにオーバーライドしている.</remarks>
		public void StartTracking(Point pt, IEnumerable<VEShape> shps)
		{
			Shapes = shps;

			// Frame sizes are converted to logical units once per drag and later given to the
			// selection drawer in OnPaint.
			edge_size_lp = RefLogicalUnit.DP2LPVec(EdgeSizeDP);
			edge_width_lp = RefLogicalUnit.DP2LPVec(EdgeWidthDP);

			// Clears results left over from a previous drag before tracking starts.
			picker.Results.Clear();

			StartTracking(pt);
		}
		#endregion 作成UI差替え領域(Overridable area for UI creation.)

		#region 更新処理UI差替え領域(Overridable area of update processes about UI.)
		public void InvalidateShapeArea(Rectangle rectSelDP)
		{
			// Collects the union of the picked shapes' mold rectangles in logical units, then
			// merges it with the selection rectangle in device units.
			Rectangle uni_rect = Rectangle.Empty;

			foreach (var shp in Selecting)
			{
				var mold = (VEShapeMold)picker.MoldFunc(shp);
				var chk = mold.RectArea;

				if (uni_rect.IsEmpty)
				{
					uni_rect = chk;
				}
				else
				{
					uni_rect = Rectangle.Union(uni_rect, chk);
				}
			}

			if (!uni_rect.IsEmpty)
			{
				// Example: selection (10,10,20,20) and shapes at (25,5,10,10) after conversion
				// give the union (10,5,25,25), which inflates by 5 to (5,0,35,35).
				var area_uni_rect = RefLogicalUnit.LP2DP(uni_rect);

				var max_rect = Rectangle.Union(rectSelDP, area_uni_rect);
				max_rect.Inflate(InflateSizeDP, InflateSizeDP);

				RefCtrl.Invalidate(max_rect);
			}
			else
			{
				// With no picked shapes, only the selection rectangle plus its frame margin is
				// repainted.
				rectSelDP.Inflate(InflateSizeDP, InflateSizeDP);
				RefCtrl.Invalidate(rectSelDP);
			}
		}

		/// <summary>
		/// マウス移動通知
		/// </summary>
		public override void OnMouseMove(object sender, MouseEventArgs e)
		{
			// 移動先更新
			UpdatePos(e.Location);

			// 前回選択範囲で無効化
			Rectangle rect = RectUtil.Point2Rect(StartPos, BeforePos);
			// Invalidates the previous rectangle and its highlighted shapes before the results are
			// cleared, so stale highlights get repainted.
			InvalidateShapeArea(rect);

			// 選択結果クリア
			Selecting.Clear();

			// 選択ライブラリにコール
			var rc_dp = RectUtil.Point2Rect(StartPos, NowPos);
			// Example: start (100,100), now (140,120) and margin 3 give (97,97,46,26) in device
			// pixels before conversion to logical units.
			rc_dp.Inflate(Margin, Margin);
			var rc_lp = RefLogicalUnit.DP2LP(rc_dp);

			// The picker is set up with the logical rectangle, then each Pick may add the shape to
			// Results.
			picker.Setup(rc_lp);
			foreach (var shape in Shapes)
			{
				picker.Pick(shape);
			}

			// 範囲内の全形状を無効化
			InvalidateShapeArea(rc_dp);
		}
		#endregion 描画更新処理UI差替え領域(Overridable area for update processes about UI.)

		#region 描画処理UI差替え領域(Overridable area for painting about UI.)
		/// <summary>
		/// 領域選択枠を描画する
		/// </summary>
		public override void OnPaint(object sender, PaintEventArgs e)
		{
			// Drawn before any matrix is applied, so the rubber band stays in device pixels.
			var rect_sel = RectUtil.Point2Rect(StartPos, NowPos);
			e.Graphics.FillRectangle(RectBrush, rect_sel);
			e.Graphics.DrawRectangle(RectPen, rect_sel);

			// With no picked shapes only the rubber band is painted.
			if (!IsSelecting) { return; }

			using (PoolGdis pool = new PoolGdis())
			{
				using (Matrix mat = RefLogicalUnit.MakePaintMatrix(e.Graphics))
				{
					using (new MatrixReleaser(e.Graphics, mat))
					{
						// Edge size is rounded to an int for the drawer; pen width stays a float.
						using (BeldaviaShapeDrawer drawer = BeldaviaShapeDrawer.CreateSelectMulti(e.Graphics, pool, (int)Math.Round(edge_size_lp), edge_width_lp))
						{
							Selecting.ForEach(drawer.Draw);
						}
					}
				}
			}
		}
		#endregion 描画処理UI差替え領域(Overridable area for painting about UI.)

		#region イベント内分耕UI差替え領域(Internal separation area of event about UI.)
		/// <summary>
		/// 指定ボタンが押された時は,選択終了
		/// それ以外の時は、キャンセル
		/// </summary>
		public override void OnMouseUp(object sender, MouseEventArgs e)
		{
			// Releases the mouse capture first, whether the drag ends or is cancelled.
			ref_ctrl.Capture = false;

			// A null button set accepts any button; otherwise an unlisted button repaints the
			// whole control and marks the drag cancelled.
			if (UpJudgeButtons != null && !UpJudgeButtons.Contains(e.Button))
			{
				RefCtrl.Invalidate();
				IsCancel = true;
				return;
			}

			// Runs one last move so the results match the release position.
			OnMouseMove(sender, e);

			IsCancel = false;
		}
		#endregion イベント内分耕UI差替え領域(Internal separation area of event about UI.)

		#region IDisposable 成員
		/// <summary>
		/// The property setters dispose the pen and brush when nulled.
		/// </summary>
		public virtual void Dispose()
		{
			// releases for rendering
			RectPen = null;
			RectBrush = null;
		}
		#endregion
	}
}
