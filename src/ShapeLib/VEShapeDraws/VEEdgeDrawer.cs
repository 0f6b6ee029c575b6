/*
 * Renders one edge of a shape onto the GDI+ Graphics held by the base class. Draw switches on the
 * edge's feature kind and calls one per-kind method. Most of those methods normalize the edge's
 * points, fall back to a dot or a plain line when too few points remain, check visibility, then
 * fill and frame with pens and brushes taken from the shared pool or from the defaults in
 * edge_gdis. Text paths resolve a text parameter, which a dynamic delegate may rewrite, measure
 * it, and draw it into a rectangle trimmed by margins. Center-point and segment-text variants
 * clone the current transform, translate and rotate it, and draw around a local origin.
 * RefGraphics, RefPool and EdgeGdis must all be set before drawing, as CreateDefault does.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

using WelmeRex.StdLib.BaseUtil;
using WelmeRex.DrawUtil.DrawFW;
using WelmeRex.DrawUtil.DrawUtils;
using WelmeRex.DrawUtil.DrawParameters;
using WelmeRex.DrawUtil.GdiUtils;

using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapes;

namespace WelmeRex.ShapeLib.VEShapeDraws
{
	/*!
	 * Teシェイプ描画クラス
	 */
	public class VEEdgeDrawer : VEDrawerBase, IDisposable
	{
		public delegate int DynamicDrawFunc(IVEEdge edge, Point[] pts, VEEdgeDrawer drawer);    //!< Teラインを動的に描画させる場合に使用する。
		/// <summary>
		/// GetText invokes this only when the edge's text behavior is Dynamic and a delegate is
		/// set. It receives a clone of the edge's TextParam, and whatever it returns is what gets
		/// drawn.
		/// </summary>
		public delegate VETextParameter DynamicTextGetterFunc(IVEShape shp, IVEEdge edge, VETextParameter txt_param);    //!< Te図形に動的に設定する場合に使用する。

		/// <summary>
		/// Supplies the fallback pen and brush when an edge or enclose carries no parameter of its
		/// own. This drawer owns it: Dispose releases it.
		/// </summary>
		protected VEEdgeGdis edge_gdis;

		/// <summary>
		/// Source of pooled pens, brushes, fonts and string formats, looked up by parameter
		/// objects. Dispose does not release it.
		/// </summary>
		protected IPoolGdis ref_pool;

		// Te図形の内容を動的に変更できるようにする
		protected DynamicTextGetterFunc dynamic_text_func;
		protected DynamicDrawFunc dynamic_draw_func;


		//! コンストラクタ
		public VEEdgeDrawer()
		{
			// Every new instance starts out targeting the display; callers switch it for other
			// output by setting DrawTarget.
			DrawTarget = VEShapeDrawer.DrawTargets.Display;
		}


		//! デフォルトのインスタンスを得る。
		public static VEEdgeDrawer CreateDefault(Graphics g, IPoolGdis pool, int arg_def_size)
		{
			// Builds a ready-to-use drawer in one step by setting the Graphics, pool, dot size and
			// a fresh default GDI set. Leaving any of these unset makes the draw methods fail on
			// first use.
			return new VEEdgeDrawer() { RefGraphics = g, RefPool = pool, DefaultSize = arg_def_size, EdgeGdis = VEEdgeGdis.CreateDefault(), };
		}


		//
		public VEEdgeGdis EdgeGdis
		{
			get { return edge_gdis; }
			set { edge_gdis = value; }
		}


		//
		public IPoolGdis RefPool
		{
			get { return ref_pool; }
			set { ref_pool = value; }
		}


		//
		public DynamicTextGetterFunc DynamicTextGetter
		{
			get { return dynamic_text_func; }
			set { dynamic_text_func = value; }
		}

		public DynamicDrawFunc DynamicDrawFunction
		{
			get { return dynamic_draw_func; }
			set { dynamic_draw_func = value; }
		}


		//! 描画ターゲット
		public VEShapeDrawer.DrawTargets DrawTarget { get; set; }



		//! 図形描画
		public virtual void Draw(IVEShape shp, IVEEdge edge)
		{
			// Edge kinds without a case here draw nothing. This switch never reaches
			// DrawRectangleCP, DrawEllipseCP or DrawTextCP.
			switch (edge.EdgeFeat)
			{
				case VEEdge.Features.Line: this.DrawLine(shp, edge); break;
				case VEEdge.Features.Lines: this.DrawLines(shp, edge); break;
				case VEEdge.Features.Polygon: this.DrawPolygon(shp, edge); break;
				case VEEdge.Features.Curve: this.DrawCurve(shp, edge); break;
				case VEEdge.Features.ClosedCurve: this.DrawClosedCurve(shp, edge); break;
				case VEEdge.Features.RectangleRC: this.DrawRectangleRC(shp, edge); break;
				case VEEdge.Features.EllipseRC: this.DrawEllipseRC(shp, edge); break;
				case VEEdge.Features.TextRC: this.DrawTextRC(shp, edge); break;
				case VEEdge.Features.TextP2: this.DrawTextP2(shp, edge); break;
				case VEEdge.Features.Metafile: this.DrawMetafile(shp, edge); break;
				case VEEdge.Features.Bitmap: this.DrawBitmap(shp, edge); break;
				case VEEdge.Features.BitmapCP: this.DrawBitmapCP(shp, edge); break;

				// A soft-edge rectangle is drawn exactly like a plain rectangle, with no softening
				// effect.
				case VEEdge.Features.RectangleRC_SoftEdge:
					this.DrawRectangleRC(shp, edge);
					break;
				// Command-list edges are accepted but produce no output.
				case VEEdge.Features.CommandList:
					break;
			}
		}



		//! デフォルトPenの取得
		public virtual Pen GetPen(IVEShape shp, IVEEdge edge)
		{
			// Edges that carry their own pen parameter get a pooled pen built from it; any other
			// edge falls back to the shared default pen.
			if (edge is IHavePenParam)
			{
				IHavePenParam eHavePen = (IHavePenParam)edge;
				return RefPool.GetPoolPen(eHavePen.GdiPenParam);
			}
			else
			{
				return edge_gdis.DefaultPen;
			}
		}


		//! デフォルトBrushの取得
		public virtual Brush GetBrush(IVEShape shp, IVEEdge edge)
		{
			if (edge is IHaveBrushParam)
			{
				IHaveBrushParam eHaveBrush = (IHaveBrushParam)edge;
				return RefPool.GetPoolBrush(eHaveBrush.GdiBrushParam);
			}
			else
			{
				return edge_gdis.DefaultBrush;
			}
		}


		//! デフォルトFontの取得
		public virtual Font GetFont(IVEShape shp, VETextParameter tp)
		{
			return RefPool.GetPoolFont(tp.GdiFontParam);
		}

		//! デフォルトFontBrushの取得
		public virtual Brush GetFontBrush(IVEShape shp, VETextParameter tp)
		{
			return RefPool.GetPoolBrush(tp.GdiFontBrushParam);
		}

		//! デフォルトStringFormatの取得
		public virtual StringFormat GetStringFormat(IVEShape shp, VETextParameter tp)
		{
			return RefPool.GetPoolStrFmt(tp.TextFormat);
		}


		//! Edgeの描画フラグを調べる [Fill]
		public virtual bool IsFill(IVEEdge edge)
		{
			// Edges without fill parameters are both filled and framed. The enclose overloads
			// further down default to false instead.
			if (edge is IHaveFillParam)
			{
				return ((IHaveFillParam)edge).FillParam.IsDrawFlagFill;
			}
			return true;
		}


		//! Edgeの描画フラグを調べる [DrawFrame]
		public virtual bool IsDrawFrame(IVEEdge edge)
		{
			if (edge is IHaveFillParam)
			{
				return ((IHaveFillParam)edge).FillParam.IsDrawFlagFrame;
			}
			return true;
		}


		//! 多角形の内部状態
		public virtual FillMode GetFillMode(IVEEdge edge)
		{
			if (edge is IHaveFillParam)
			{
				return ((IHaveFillParam)edge).FillParam.PolygonFillMode;
			}
			// Alternate is GDI+'s even-odd rule, so overlapping regions of a self-crossing polygon
			// stay unfilled unless the edge asks for Winding.
			return FillMode.Alternate;
		}


		//! Edgeの可視性
		public virtual bool IsVisible(IVEShape shp, IVEEdge edge)
		{
			return true;
		}


		//! TextParamの取得
		public virtual VETextParameter GetText(IVEShape shp, IVEEdge edge)
		{
			// Returns null for edges with no text parameter. Callers such as drawText dereference
			// the result, so they must only be used with text-bearing edges.
			if (edge is IHaveTextParam)
			{
				IHaveTextParam eHaveText = (IHaveTextParam)edge;

				// Text関係
				if (eHaveText.TextParam.TextBehavior == VETextParameter.TextBehaviors.Dynamic && dynamic_text_func != null)
				{
					// The clone goes to the delegate so that edits made for this one draw are made
					// on a copy, not on the TextParam object stored on the edge.
					VETextParameter txt_dyn = (VETextParameter)eHaveText.TextParam.Clone();
					return dynamic_text_func(shp, edge, txt_dyn);	// custom process!
				}
				else
				{
					return eHaveText.TextParam;
				}
			}
			return null;
		}


		//! マージン取得
		public virtual Margins GetMargin(VETextParameter tp)
		{
			if (tp.Margin != null) { return tp.Margin; }
			// A missing margin is treated as zero on all four sides.
			return new Margins(0, 0, 0, 0);
		}


		//! テキストエンクローズの有無
		public virtual bool IsTextEnclose(VETextParameter tp)
		{
			// Enclosing is drawn only when a parameter exists, it has an enclose, and that
			// enclose's type is something other than Nothing.
			if (tp == null) { return false; }
			if (tp.Enclose == null) { return false; }
			if (tp.Enclose.EncloseType == VETpEnclose.Encloses.Nothing) { return false; }
			return true;
		}


		//! 矩形Enclose用Pen
		public virtual Pen GetPen(IVEShape shp, VETpEnclose tpe)
		{
			// With no pen parameter on the enclose, the frame uses the same default pen as edges
			// do.
			if (tpe.GdiPenParam != null)
			{
				return RefPool.GetPoolPen(tpe.GdiPenParam);
			}
			return edge_gdis.DefaultPen;
		}


		//! 矩形Enclose用Brush
		public virtual Brush GetBrush(IVEShape shp, VETpEnclose tpe)
		{
			if (tpe.GdiBrushParam != null)
			{
				return RefPool.GetPoolBrush(tpe.GdiBrushParam);
			}
			return edge_gdis.DefaultBrush;
		}


		//
		public virtual bool IsFill(VETpEnclose tpe)
		{
			// Unlike the edge overload, an enclose without fill parameters is neither filled nor
			// framed.
			if (tpe.FillParam == null) { return false; }
			return tpe.FillParam.IsDrawFlagFill;
		}

		public virtual bool IsDrawFrame(VETpEnclose tpe)
		{
			if (tpe.FillParam == null) { return false; }
			return tpe.FillParam.IsDrawFlagFrame;
		}


		//! 点(DrawをCallしない)
		public virtual void DrawPoint(IVEShape shp, IVEEdge edge, Point pt)
		{
			if (!IsVisible(shp, edge)) { return; }

			// The dot is a small ellipse around the point whose size comes from DefaultSize, so
			// single-point edges stay visible.
			Rectangle rc = RectUtil.Point2Rect(pt, DefaultSize);

			// Fill goes first and the frame second, so the outline is drawn on top of the fill.
			if (IsFill(edge))
			{
				Brush br = GetBrush(shp, edge);
				RefGraphics.FillEllipse(br, rc);
			}

			if (IsDrawFrame(edge))
			{
				Pen p = GetPen(shp, edge);
				RefGraphics.DrawEllipse(p, rc);
			}
		}


		//! 線分(DrawをCallしない)
		public virtual void DrawLine(IVEShape shp, IVEEdge edge, Point pts, Point pte)
		{
			if (!IsVisible(shp, edge)) { return; }

			Pen p = GetPen(shp, edge);
			RefGraphics.DrawLine(p, pts, pte);
		}


		//! 線分
		public virtual void DrawLine(IVEShape shp, IVEEdge edge)
		{
			// A normalized array with one point is drawn as a dot. Only the first two points are
			// used for the segment; any others are ignored.
			Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
			if (pts.Length < 2)
			{
				DrawPoint(shp, edge, pts[0]);
				return;
			}

			if (!IsVisible(shp, edge)) { return; }

			Pen p = GetPen(shp, edge);
			RefGraphics.DrawLine(p, pts[0], pts[1]);
		}


		//! 線分連続
		public virtual void DrawLines(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
			if (pts.Length < 2)
			{
				DrawPoint(shp, edge, pts[0]);
				return;
			}

			if (!IsVisible(shp, edge)) { return; }

			Pen p = GetPen(shp, edge);
			// Draws connected segments through all normalized points in order, without closing the
			// path.
			RefGraphics.DrawLines(p, pts);
		}


		//! 曲線
		public virtual void DrawCurve(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
			if (pts.Length < 2)
			{
				DrawPoint(shp, edge, pts[0]);
				return;
			}

			if (!IsVisible(shp, edge)) { return; }

			Pen p = GetPen(shp, edge);
			// GDI+ draws a cardinal spline that passes through every point.
			RefGraphics.DrawCurve(p, pts);
		}


		//! 多角形
		public virtual void DrawPolygon(IVEShape shp, IVEEdge edge)
		{
			// The polygon normalization is used here rather than the line one. Two surviving
			// points degrade to a single outline segment with no fill.
			Point[] pts = LineChecker.NormalizePolygon(edge.GetPointArray());
			if (pts.Length < 2)
			{
				DrawPoint(shp, edge, pts[0]);
				return;
			}
			if (pts.Length == 2)
			{
				DrawLine(shp, edge, pts[0], pts[1]);
				return;
			}

			if (!IsVisible(shp, edge)) { return; }

			if (IsFill(edge))
			{
				Brush br = GetBrush(shp, edge);
				// Fill comes before frame so the outline is not covered by the fill.
				RefGraphics.FillPolygon(br, pts, GetFillMode(edge));
			}
			if (IsDrawFrame(edge))
			{
				Pen p = GetPen(shp, edge);
				RefGraphics.DrawPolygon(p, pts);
			}
		}


		//! Closed Curve
		public virtual void DrawClosedCurve(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = LineChecker.NormalizePolygon(edge.GetPointArray());
			if (pts.Length < 2)
			{
				DrawPoint(shp, edge, pts[0]);
				return;
			}
			if (pts.Length == 2)
			{
				DrawLine(shp, edge, pts[0], pts[1]);
				return;
			}

			if (!IsVisible(shp, edge)) { return; }

			if (IsFill(edge))
			{
				Brush br = GetBrush(shp, edge);
				// Same flow as DrawPolygon, but the outline is a closed cardinal spline through
				// the points instead of straight sides.
				RefGraphics.FillClosedCurve(br, pts, GetFillMode(edge));
			}
			if (IsDrawFrame(edge))
			{
				Pen p = GetPen(shp, edge);
				RefGraphics.DrawClosedCurve(p, pts);
			}
		}


		//! 矩形
		public virtual void DrawRectangleRC(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
			if (pts.Length < 2)
			{
				DrawPoint(shp, edge, pts[0]);
				return;
			}

			if (!IsVisible(shp, edge)) { return; }

			// The first two points act as opposite corners of the rectangle.
			Rectangle rc = RectUtil.Point2Rect(pts[0], pts[1]);
			drawRect(shp, edge, rc);
		}


		//! 矩形(Center-Point)
		public virtual void DrawRectangleCP(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());

			if (!IsVisible(shp, edge)) { return; }

			// 矩形サイズ
			IHaveEdgeSizeParam eSizeParam = (IHaveEdgeSizeParam)edge;

			// 回転角度
			float ang = (float)((IHaveEdgeRotationParam)edge).RotationParam.GetRotationDegree(edge.RefShape);

			// Clone Matrix
			using (Matrix mat = RefGraphics.Transform.Clone())
			{
				// 平行移動と回転
				mat.Translate(pts[0].X, pts[0].Y);
				// Matrix.Translate and Matrix.Rotate prepend by default, so calling them in this
				// order rotates the shape about pts[0]. Reversing the order would swing the shape
				// around the previous origin instead.
				mat.Rotate(ang);	// 回転は平行移動の後！： ここ重要

				Point org = new Point(0, 0);
				// mat is handed to a MatrixReleaser together with RefGraphics. All drawing for
				// this edge happens inside its using scope, with coordinates relative to the
				// rotated origin.
				using (MatrixReleaser rel = new MatrixReleaser(RefGraphics, mat))
				{
					// 変形して描画
					Rectangle rc = RectUtil.Point2Rect(org, eSizeParam.SizeParam.EdgeSize);
					drawRect(shp, edge, rc);
				}
			}
		}



		//! 円
		public virtual void DrawEllipseRC(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
			if (pts.Length < 2)
			{
				DrawPoint(shp, edge, pts[0]);
				return;
			}

			if (!IsVisible(shp, edge)) { return; }

			Rectangle rc = RectUtil.Point2Rect(pts[0], pts[1]);
			// Same corner-point handling as DrawRectangleRC, but the bounding rectangle is filled
			// and framed as an ellipse.
			drawEllipse(shp, edge, rc);
		}


		//! 円(Center-Point)
		public virtual void DrawEllipseCP(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());

			if (!IsVisible(shp, edge)) { return; }

			// 矩形サイズ
			IHaveEdgeSizeParam eSizeParam = (IHaveEdgeSizeParam)edge;

			// 回転角度
			float ang = (float)((IHaveEdgeRotationParam)edge).RotationParam.GetRotationDegree(edge.RefShape);

			// Clone Matrix
			using (Matrix mat = RefGraphics.Transform.Clone())
			{
				// 平行移動と回転
				mat.Translate(pts[0].X, pts[0].Y);
				mat.Rotate(ang);	// 回転は平行移動の後！： ここ重要

				Point org = new Point(0, 0);
				using (MatrixReleaser rel = new MatrixReleaser(RefGraphics, mat))
				{
					// 変形して描画
					Rectangle rc = RectUtil.Point2Rect(org, eSizeParam.SizeParam.EdgeSize);
					drawEllipse(shp, edge, rc);
				}
			}
		}


		//! テキスト(矩形)
		public virtual void DrawTextRC(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
			if (pts.Length < 2)
			{
				DrawPoint(shp, edge, pts[0]);
				return;
			}

			if (!IsVisible(shp, edge)) { return; }

			Rectangle rc = RectUtil.Point2Rect(pts[0], pts[1]);
			// The rectangle is drawn first so the text lands on top of it.
			drawRect(shp, edge, rc);
			drawText(shp, edge, rc);
		}


		//! テキスト(P2) : 矩形エンクローズを範囲とする
		public virtual void DrawTextP2(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
			if (pts.Length < 2)
			{
				// A lone point is widened into a one-pixel horizontal segment. Atan2(0, 1) is then
				// 0, so the text is drawn unrotated.
				Point tmp_p = pts[0];
				pts = new Point[2];
				pts[0] = tmp_p;
				pts[1] = tmp_p;
				pts[1].X += 1;
			}

			if (!IsVisible(shp, edge)) { return; }

			VETextParameter tpr = GetText(shp, edge);

			Point ip = pts[0];
			Point p0 = pts[1];

			//
			double t_theta = Math.Atan2(p0.Y - ip.Y, p0.X - ip.X);	// @note 線分の回転角度は、Y軸方向を０度として回転方向は時計回り
			// Example: ip=(0,0), p0=(10,10) gives π/4, which is 45 degrees. With vertical text,
			// subtracting π/2 makes it −45 degrees.
			if (tpr.IsTextVertical) { t_theta -= System.Math.PI / 2.0; }	//	tpr.IsTextVertical = true の場合、回転方向は反時計回り

			// StringFormat計算には、テキストを矩形エンクローズに表示するためのマージンを考慮しない
			Font fnt = GetFont(shp, tpr);
			StringFormat stf = GetStringFormat(shp, tpr);

			// nullは不可
			string dispTxt = tpr.DispText;
			if (dispTxt == null) dispTxt = "";

			// The text is measured with no layout bounds, so the size reflects the whole unwrapped
			// string.
			SizeF cntSize = RefGraphics.MeasureString(dispTxt, fnt, new PointF(), stf);
			Margins mgn = GetMargin(tpr);

			// VEEdgeTextP2.CalcMeasureString内でEnclose.Alignmentを考慮していない
			Pack3<Rectangle, Rectangle, PointF> rmt_pair = VEEdgeTextP2.CalcMeasureString(cntSize, tpr.TextFormat, mgn, ip, p0, dispTxt);
			Rectangle rcEnc = rmt_pair.Member1;
			Rectangle rcMea = rmt_pair.Member2;
			PointF ofsEnc = rmt_pair.Member3;

			// Base面での回転
			using (Matrix mat = RefGraphics.Transform.Clone())
			{
				mat.Translate(ofsEnc.X, ofsEnc.Y);
				// Converts the radian angle to the degrees Matrix.Rotate expects; for example π/4
				// becomes 45.
				mat.Rotate((float)(t_theta / Math.PI * 180.0));

				using (MatrixReleaser rel = new MatrixReleaser(RefGraphics, mat))
				{
					// まず、矩形Enclose部分の描画
					if (IsTextEnclose(tpr))
					{
						// The enclose is drawn before the text so the text sits on top of its
						// fill.
						DrawTextEnclose(shp, tpr.Enclose, rcEnc);
					}

					// 重力を考慮する場合の補正
					if (edge is IHaveDrawGravityParam)
					{
						// エンクローズ対象の矩形エッジの描画状態によって文字角度を変える。
						double new_theta = ((IHaveDrawGravityParam)edge).DrawGravityParam.ReviseRadian(t_theta, tpr.IsTextVertical);
						// A different angle from the gravity parameter means the text would read
						// upside down, so the frame is flipped 180 degrees about the centre of the
						// measured rectangle.
						if (t_theta != new_theta)
						{
							mat.Translate(rcMea.X + (rcMea.Width / 2), rcMea.Y + (rcMea.Height / 2));
							mat.Rotate(180);
							// Graphics.Transform stores a copy of the matrix it is given, so the
							// later Translate and Rotate only take effect once mat is assigned
							// again.
							RefGraphics.Transform = mat;

							// 座標もUpdate
							int w2 = rcMea.Width / 2;
							int h2 = rcMea.Height / 2;
							// Example: rcMea=(0,0,100,20) gives w2=50 and h2=10. An rcEnc of
							// (0,0,100,20) becomes (-50,-10,100,20), centred on the new origin.
							rcEnc = new Rectangle(rcMea.X + w2 - rcEnc.Right, rcMea.Y + h2 - rcEnc.Bottom, rcEnc.Width, rcEnc.Height);
							rcMea.X = -w2;
							rcMea.Y = -h2;
						}
					}

					// 文字描画
					drawText(shp, edge, rcEnc);	// centering
				}
			}
		}


		//! テキスト(点)
		public virtual void DrawTextCP(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());

			if (!IsVisible(shp, edge)) { return; }

			VETextParameter tpr = GetText(shp, edge);

			Font fnt = GetFont(shp, tpr);
			Brush bsh = GetFontBrush(shp, tpr);

			SizeF dispsize = RefGraphics.MeasureString(tpr.DispText, fnt);
			// Places the text so that its bottom-right corner lands on the point. Example: point
			// (100,50) and size (40.4,12.6) give an origin of (60,37).
			int ofs_x = pts[0].X - (int)Math.Round(dispsize.Width);
			int ofs_y = pts[0].Y - (int)Math.Round(dispsize.Height);
			Point ofs = new Point(ofs_x, ofs_y);

			RefGraphics.DrawString(tpr.DispText, fnt, bsh, (PointF)ofs);
		}


		//!
		public virtual void DrawMetafile(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
			if (pts.Length < 2)
			{
				DrawPoint(shp, edge, pts[0]);
				return;
			}

			if (!IsVisible(shp, edge)) { return; }

			Rectangle rc = RectUtil.Point2Rect(pts[0], pts[1]);

			// Fill rectangle
			if (IsFill(edge))
			{
				Brush br = GetBrush(shp, edge);
				RefGraphics.FillRectangle(br, rc);
			}

			// Metafile
			VEEdgeMetafile eMetafile = (VEEdgeMetafile)edge;
			if (eMetafile.MetafileImage != null)
			{
				try
				{
					// Any failure from DrawImage is swallowed so the frame below still gets drawn.
					RefGraphics.DrawImage(eMetafile.MetafileImage, rc);
				}
				catch (Exception) { /* ignore */ }
			}


			// Draw frame
			if (IsDrawFrame(edge))
			{
				Pen p = GetPen(shp, edge);
				RefGraphics.DrawRectangle(p, rc);
			}
		}


		//!
		public virtual void DrawBitmap(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
			if (pts.Length < 2)
			{
				DrawPoint(shp, edge, pts[0]);
				return;
			}

			if (!IsVisible(shp, edge)) { return; }

			// Fill, then image, then frame, so the frame outlines the bitmap and the fill shows
			// only where the image is transparent.
			Rectangle rc = RectUtil.Point2Rect(pts[0], pts[1]);

			// Fill rectangle
			if (IsFill(edge))
			{
				Brush br = GetBrush(shp, edge);
				RefGraphics.FillRectangle(br, rc);
			}

			// Bitmap
			VEEdgeBitmap eBitmap = (VEEdgeBitmap)edge;
			if (eBitmap.BitmapImage != null)
			{
				// Unlike DrawMetafile, failures while drawing the bitmap are not caught here.
				RefGraphics.DrawImage(eBitmap.BitmapImage, rc);
			}


			// Draw frame
			if (IsDrawFrame(edge))
			{
				Pen p = GetPen(shp, edge);
				RefGraphics.DrawRectangle(p, rc);
			}
		}


		//!
		public virtual void DrawBitmapCP(IVEShape shp, IVEEdge edge)
		{
			Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());

			if (!IsVisible(shp, edge)) { return; }

			VEEdgeBitmapCP eBitmap = (VEEdgeBitmapCP)edge;

			// 回転角度
			float ang = (float)(eBitmap.RotationParam.GetRotationDegree(edge.RefShape));


			using (Matrix mat = RefGraphics.Transform.Clone())
			{
				mat.Translate(pts[0].X, pts[0].Y);
				mat.Rotate(ang);	// 回転は平行移動の後！： ここ重要

				// Image
				Point org = new Point(0, 0);
				using (MatrixReleaser rel = new MatrixReleaser(RefGraphics, mat))
				{
					// The size comes from the bitmap's import size, and the image is stretched to
					// fit it at the rotated origin.
					Rectangle rc = RectUtil.Point2Rect(org, eBitmap.ImportSizeParam.EdgeSize);

					// Fill rectangle
					if (IsFill(edge))
					{
						Brush br = GetBrush(shp, edge);
						RefGraphics.FillRectangle(br, rc);
					}

					// Bitmap
					if (eBitmap.BitmapImage != null)
					{
						RefGraphics.DrawImage(eBitmap.BitmapImage, rc);
					}

					// Draw frame
					if (IsDrawFrame(edge))
					{
						Pen p = GetPen(shp, edge);
						RefGraphics.DrawRectangle(p, rc);
					}
				}
			} // using
		}




		//
		protected void drawRect(IVEShape shp, IVEEdge edge, Rectangle rect)
		{
			// Shared fill-then-frame helper for the rectangle, text-rectangle and center-point
			// rectangle paths.
			if (IsFill(edge))
			{
				Brush br = GetBrush(shp, edge);
				RefGraphics.FillRectangle(br, rect);
			}
			if (IsDrawFrame(edge))
			{
				Pen p = GetPen(shp, edge);
				RefGraphics.DrawRectangle(p, rect);
			}
		}


		//
		protected void drawEllipse(IVEShape shp, IVEEdge edge, Rectangle rect)
		{
			if (IsFill(edge))
			{
				Brush br = GetBrush(shp, edge);
				RefGraphics.FillEllipse(br, rect);
			}
			if (IsDrawFrame(edge))
			{
				Pen p = GetPen(shp, edge);
				RefGraphics.DrawEllipse(p, rect);
			}
		}


		//
		protected void drawText(IVEShape shp, IVEEdge edge, Rectangle rect)
		{
			// Nothing is drawn when the display text is null or empty, or when the margins leave
			// no room.
			VETextParameter tpr = GetText(shp, edge);

			if (!String.IsNullOrEmpty(tpr.DispText))
			{
				Margins mgn = GetMargin(tpr);
				StringFormat stf = GetStringFormat(shp, tpr);
				RectangleF drc = RectUtil.TrimMargin(rect, mgn);

				if (!drc.IsEmpty)
				{
					Font fnt = GetFont(shp, tpr);
					Brush bsh = GetFontBrush(shp, tpr);

					// テキスト幅チェック： 線分テキスト以外
					if (tpr.TextFormat.Trim == StringFormatParameter.Trimmings.AutoFontSizeReduction && !(edge is VEEdgeTextP2))
					{
						SizeF cntSize = RefGraphics.MeasureString(tpr.DispText, fnt, new PointF(), stf);
						float ratio = -1.0f;

						if (cntSize.Width > drc.Width)
						{
							// Example: a 200-wide text in a 100-wide box gives a ratio of 0.5. If
							// the height also overflows, the smaller of the two ratios wins, and
							// -1 means the text already fits.
							ratio = (drc.Width / cntSize.Width);
						}
						if (cntSize.Height > drc.Height)
						{
							float r2 = (drc.Height / cntSize.Height);
							if (ratio > 0)
							{
								ratio = (r2 < ratio) ? r2 : ratio;
							}
							else
							{
								ratio = r2;
							}
						}
						if (ratio > 0.0f)
						{
							float sz = fnt.Size * ratio;
							FontParameter new_param = (FontParameter)tpr.GdiFontParam.Clone();
							// The scaled size never drops below 2 points. A 12-point font at ratio
							// 0.5 becomes 6, and a 3-point font at ratio 0.1 is clamped to 2.
							if (sz < 2.0f) { sz = 2.0f; }
							new_param.Size = sz;
							// The reduced font comes from the pool, so it is not created or
							// disposed here.
							fnt = RefPool.GetPoolFont(new_param);
						}
					}

					// バラバラ文字
					if (!tpr.TextFormat.Vertically && tpr.TextFormat.Alignment == StringFormatParameter.Alignments.AtEvenInterval)
					{
						// Each character gets an equal slot. Example: a width of 90 and "abc"
						// gives 30 per character, drawn at x, x+30 and x+60.
						float w_inv = drc.Width / (float)tpr.DispText.Length;
						float x = drc.X;
						for (int i = 0; i < tpr.DispText.Length; ++i)
						{
							string aChar = new String(tpr.DispText[i], 1);
							RectangleF char_rect = new RectangleF(x, drc.Y, w_inv, drc.Height);
							try
							{
								RefGraphics.DrawString(aChar, fnt, bsh, char_rect, stf);
							}
							catch (System.Runtime.InteropServices.ExternalException)
							{
								// StringFormatがアラインメント("At Even"で)毎の文字列指定をした場合
								// 特異的にExternalException例外になることがあり
								// とりあえず、とらえてスルー
							}
							x += w_inv;
						}
						// Returning here skips the single whole-string draw below.
						return;
					}
					else if (tpr.TextFormat.Vertically && tpr.TextFormat.LineAlignment == StringFormatParameter.Alignments.AtEvenInterval)
					{
						// The vertical counterpart splits the height evenly, one row per
						// character.
						float h_inv = drc.Height / (float)tpr.DispText.Length;
						float y = drc.Y;
						for (int i = 0; i < tpr.DispText.Length; ++i)
						{
							string aChar = new String(tpr.DispText[i], 1);
							RectangleF char_rect = new RectangleF(drc.X, y, drc.Width, h_inv);
							try
							{
								RefGraphics.DrawString(aChar, fnt, bsh, char_rect, stf);
							}
							catch (System.Runtime.InteropServices.ExternalException)
							{
								// StringFormatがアラインメント("At Even"で)毎の文字列指定をした場合
								// 特異的にExternalException例外になることがあり
								// とりあえず、とらえてスルー
							}
							y += h_inv;
						}
						return;
					}
					//テキストを長方形内にフィットするように描画
					try
					{
						// The ordinary path draws the whole string into the trimmed rectangle and
						// lets the StringFormat handle alignment and wrapping.
						RefGraphics.DrawString(tpr.DispText, fnt, bsh, drc, stf);
					}
					catch (System.Runtime.InteropServices.ExternalException)
					{
						// StringFormatがアラインメント("At Even"で)毎の文字列指定をした場合
						// 特異的にExternalException例外になることがあり
						// とりあえず、とらえてスルー
					}
				}
			}
		}


		// TpEncloseの描画
		public virtual void DrawTextEnclose(IVEShape shp, VETpEnclose tpe, Rectangle rcEnc)
		{
			// The pen and brush are resolved before the flags are checked, falling back to
			// edge_gdis defaults when the enclose has none.
			Pen pen = GetPen(shp, tpe);
			Brush bsh = GetBrush(shp, tpe);

			if (IsFill(tpe))
			{
				RefGraphics.FillRectangle(bsh, rcEnc);
			}
			if (IsDrawFrame(tpe))
			{
				RefGraphics.DrawRectangle(pen, rcEnc);
			}
		}


		//! IDisposableインターフェースの実装
		public virtual void Dispose()
		{
			if (edge_gdis != null)
			{
				// The field is set to null after disposal so that a repeated Dispose call does
				// nothing. The pool and Graphics are left to their owners.
				edge_gdis.Dispose();
				edge_gdis = null;
			}
		}
	}
}
