/*
 * Defines an edge kind that draws a text string tied to a two-point line, adding a text parameter
 * and a draw-gravity parameter to what the base edge holds. SetDefault fills both parameters with
 * a starting configuration. Write and Read store them after the base record behind version number
 * 1. CopyMember, Clone and equals_impl extend the base behaviour to cover the two parameters. The
 * two static CalcMeasureString overloads turn a measured text size, a format, margins and the
 * line's end points into a margin-including box, a text box and the line's midpoint, with both
 * boxes given as offsets from that midpoint.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Collections.Generic;

using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.UniqueIDs;
using WelmeRex.StdLib.ExIOs;

using WelmeRex.DrawUtil;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.DrawUtil.DrawParameters;

using WelmeRex.ShapeLib.VEShapeCommons;


namespace WelmeRex.ShapeLib.VEShapes {
	public class VEEdgeTextP2 : VEEdge, IHaveTextParam, IHaveDrawGravityParam {
		public VEEdgeTextP2(IEnumerable<string> idx, string id, IVEShape s) : base(idx, id, s) { }
		public VEEdgeTextP2(string id) : base(id) { }
		public VEEdgeTextP2() : base() { }

		public override int EdgeFeat { get { return (int)VEConst.EdgeTypes.TextP2; } }

		public VETextParameter TextParam { get; set; }
		public DrawGravityParameter DrawGravityParam { get; set;}

		/// <summary>
		/// Calls the base defaults first, then replaces both parameters with new objects, so any
		/// text or gravity settings held before are discarded.
		/// </summary>
		public override void SetDefault() {
			base.SetDefault();
			
			TextParam = new VETextParameter();
			
			TextParam.DispText = "TEXT";
			var fp = FontParameter.CreateDefaultMSM();
			// The unit is set to Pixel, so 500 here means 500 pixels rather than points.
			fp.Size = 500.0f;
			fp.Unit = GraphicsUnit.Pixel;
			TextParam.GdiFontParam = fp;

			TextParam.GdiFontBrushParam = new BrushParameter();
			TextParam.TextFormat = new StringFormatParameter();
			// These two flags are set only here; VEEdgeTextRect leaves them at their defaults.
			TextParam.TextFormat.IsNoWrap = true;
			TextParam.TextFormat.IsNoClip = true;

			TextParam.Margin = new Margins(0, 0, 0, 0);

			DrawGravityParam = new DrawGravityParameter();

			TextParam.Enclose = new VETpEnclose();
			TextParam.Enclose.EncloseType = VETpEnclose.Encloses.Nothing;
			// The pen, brush and fill are created even while the enclose type is Nothing, so the
			// enclosure carries non-null settings from the start.
			TextParam.Enclose.GdiPenParam = new PenParameter();
			TextParam.Enclose.GdiPenParam.Width = 10.0f;
			TextParam.Enclose.GdiBrushParam = new BrushParameter(Color.White);
			TextParam.Enclose.FillParam = new FillParameter(true, true);
		}

		/// <summary>
		/// The record is the base edge's fields, version 1, then TextParam and DrawGravityParam.
		/// Read consumes them in the same order and rejects any version but 1, so a layout change
		/// here must be matched there.
		/// </summary>
		public override void Write(BinaryWriter w) {
			base.Write(w);
			int ver = 1;
			w.Write(ver);
			TextParam.Write(w);
			DrawGravityParam.Write(w);
		}
		public override void Read(BinaryReader r) {
			base.Read(r);
			// The version check comes after the base fields have already been consumed from the
			// stream.
			if (r.ReadInt32() != 1) {
				throw new VerException(typeof(VEEdgeTextP2));
			}
			TextParam = VETextParameter.ReadCreate(r);
			DrawGravityParam = DrawGravityParameter.ReadCreate(r);
		}
		/// <summary>
		/// Builds an empty edge and lets Read fill it. The reader must sit just past the edge-kind
		/// number, as readVEEdge in VEShapeSerializer leaves it.
		/// </summary>
		public static VEEdgeTextP2 ReadCreate(BinaryReader r) {
			VEEdgeTextP2 obj = new VEEdgeTextP2();
			obj.Read(r);
			return (obj);
		}
		/// <summary>
		/// Returns false without changing anything when src is not a VEEdgeTextP2. Otherwise it
		/// copies the base members and replaces both parameters with the results of their Clone
		/// methods.
		/// </summary>
		public override bool CopyMember(Object src) {
			if (!(src is VEEdgeTextP2)) { return (false); }
			VEEdgeTextP2 editSrc = (VEEdgeTextP2)src;
			
			base.CopyMember(src);
			TextParam = (VETextParameter)editSrc.TextParam.Clone();
			DrawGravityParam = (DrawGravityParameter)editSrc.DrawGravityParam.Clone();
			return (true);
		}
		/// <summary>
		/// Builds the copy through the id constructor with a null id, then overwrites its members
		/// from this edge via CopyMember.
		/// </summary>
		public override Object Clone() {
			VEEdgeTextP2 obj = new VEEdgeTextP2(null);
			obj.CopyMember(this);
			
			return (obj);
		}
		/// <summary>
		/// Delegates entirely to the base hash, so TextParam and DrawGravityParam do not affect it.
		/// </summary>
		public override int GetHashCode() {
			return (base.GetHashCode());
		}
		public override bool Equals(Object obj) {
			// The exact same runtime type is required, so a subclass instance never equals a
			// VEEdgeTextP2 even if every compared field matches.
			if (obj == null || GetType() != obj.GetType()) { return (false); }
			return (equals_impl(obj));
		}
		protected override bool equals_impl(Object obj) {
			if (!(obj is VEEdgeTextP2)) { return (false); }
			if (!base.equals_impl(obj)) { return (false); }

			VEEdgeTextP2 rhs = (VEEdgeTextP2)obj;
			// Object.Equals counts two null parameters as equal and a null on only one side as
			// unequal.
			if (!Object.Equals(TextParam, rhs.TextParam)) { return (false); }
			if (!Object.Equals(DrawGravityParam, rhs.DrawGravityParam)) { return (false); }
			return (true);
		}

		/// <summary>
		/// Takes the alignments from a GDI+ StringFormat and the mode from isVertical. The line's
		/// half length is built from half-deltas already rounded to integers, so it can differ from
		/// the other overload. For sp (0,0) and ep (3,3), the halves 1.5 round to even as 2, giving
		/// round(sqrt(8)) = 3, where the other overload gives round(sqrt(4.5)) = 2.
		/// </summary>
		public static Pack3<Rectangle, Rectangle, PointF> CalcMeasureString(SizeF szf, StringFormat sf, Margins m, Point sp, Point ep, string txt, bool isVertical) {
			// 矢印中心位置は、矢印線の中点位置とする。
			float fcx = (float)(ep.X - sp.X) / 2.0f;
			float fcy = (float)(ep.Y - sp.Y) / 2.0f;
			// The midpoint keeps fractions: sp (0,0) and ep (301,400) give center (150.5, 200).
			PointF ptfcenter = new PointF(sp.X + fcx, sp.Y + fcy);

			// 矢印線の距離 = sqrt(fcx * fcx + fcy * fcy)
			int icx = (int)Math.Round(fcx);
			int icy = (int)Math.Round(fcy);

			// Rounding up keeps the text box at least as large as the measured text: 80.3 by 20.1
			// becomes 81 by 21.
			Size szTxt = new Size((int)Math.Ceiling(szf.Width), (int)Math.Ceiling(szf.Height));
			Point ptPenPos = new Point(0, 0);
			Point ptFontFrontLeftPos = new Point(0, 0);

			// A null margin counts as zero on every side; only the local parameter is replaced.
			if (m == null) { m = new Margins(0, 0, 0, 0); }

			//指示線に直行する配置位置、文字列枠を求める
			if (!isVertical) {
				// In horizontal mode LineAlignment sets the Y offset across the line. Near starts
				// the pen box at Y 0, Far ends it at Y 0, and any other value centres it.
				switch (sf.LineAlignment) {
				case StringAlignment.Near:
					ptPenPos.Y = 0;
					ptFontFrontLeftPos.Y = m.Top + 0;
					break;
				case StringAlignment.Far:
					ptPenPos.Y = -(m.Top + szTxt.Height + m.Bottom);
					ptFontFrontLeftPos.Y = -(szTxt.Height + m.Bottom);
					break;
				default:
					// Integer halving drops the remainder: a height of 21 gives 10, so a centred
					// box reaches one pixel further on the positive side.
					ptPenPos.Y = -(szTxt.Height / 2 + m.Top);
					ptFontFrontLeftPos.Y = -(szTxt.Height / 2);
					break;
				}
				//指示線に沿う配置位置を求める
				switch (sf.Alignment) {
				// Along the line, Near starts the pen box at minus the half length and Far ends it
				// at plus the half length. With sp (0,0), ep (300,400) the half length is 250; for
				// an 81-wide text with 5-pixel margins, Near gives pen X -250 and text X -245, and
				// Far gives pen X 159 and text X 164.
				case StringAlignment.Near:
					int disExt = (int)Math.Round(Math.Sqrt(Math.Pow(icx, 2) + Math.Pow(icy, 2)));
					ptPenPos.X = -disExt;
					ptFontFrontLeftPos.X = (ptPenPos.X + m.Left + 0);
					break;
				case StringAlignment.Far:
					int disExt2 = (int)Math.Round(Math.Sqrt(Math.Pow(icx, 2) + Math.Pow(icy, 2)));
					ptPenPos.X = disExt2 - (szTxt.Width + m.Left + m.Right);
					ptFontFrontLeftPos.X = disExt2 - (szTxt.Width + m.Right);
					break;
				default:
					ptPenPos.X = -(szTxt.Width / 2 + m.Left);
					ptFontFrontLeftPos.X = -(szTxt.Width / 2);
					break;
				}
			} else {
				//指示線に直行する配置位置、文字列枠を求める
				switch (sf.Alignment) {
				// In vertical mode the roles swap: Alignment sets the X offset across the line and
				// LineAlignment sets the Y offset along it, using the same half length.
				case StringAlignment.Near:
					ptPenPos.X = 0;
					ptFontFrontLeftPos.X = (ptPenPos.X + m.Left + 0);
					break;
				case StringAlignment.Far:
					ptPenPos.X = -(m.Left + szTxt.Width + m.Right);
					ptFontFrontLeftPos.X = -(szTxt.Width + m.Right);
					break;
				default:
					ptPenPos.X = -(szTxt.Width / 2 + m.Left);
					ptFontFrontLeftPos.X = -(szTxt.Width / 2);
					break;
				}
				//指示線に沿う配置位置を求める
				switch (sf.LineAlignment) {
				case StringAlignment.Near:
					int disExt = (int)Math.Round(Math.Sqrt(Math.Pow(icx, 2) + Math.Pow(icy, 2)));
					ptPenPos.Y = -disExt;
					ptFontFrontLeftPos.Y = ptPenPos.Y + m.Top + 0;
					break;
				case StringAlignment.Far:
					int disExt2 = (int)Math.Round(Math.Sqrt(Math.Pow(icx, 2) + Math.Pow(icy, 2)));
					ptPenPos.Y = disExt2 - (szTxt.Height + m.Top + m.Bottom);
					ptFontFrontLeftPos.Y = disExt2 - (szTxt.Height + m.Bottom);
					break;
				default:
					ptPenPos.Y = -(szTxt.Height / 2 + m.Top);
					ptFontFrontLeftPos.Y = -szTxt.Height / 2;
					break;
				}
			}

			// The pen box adds the margins on each side of the text box. In every case the text
			// box sits inside it, offset by the left and top margins.
			Rectangle rcPen = new Rectangle(ptPenPos, new Size(szTxt.Width + m.Left + m.Right, szTxt.Height + m.Top + m.Bottom));
			Rectangle rcFontFront = new Rectangle(ptFontFrontLeftPos, szTxt);
			// Returns the pen box, the text box and the midpoint, in that order.
			return (new Pack3<Rectangle, Rectangle, PointF>(rcPen, rcFontFront, ptfcenter));
		}

		/// <summary>
		/// Lays the boxes out like the other overload, but reads the mode from sfp.Vertically, adds
		/// AtEvenInterval for the along-line alignment, and takes the half length from unrounded
		/// half-deltas.
		/// </summary>
		public static Pack3<Rectangle, Rectangle, PointF> CalcMeasureString(SizeF szf, StringFormatParameter sfp, Margins m, Point sp, Point ep, string txt) {
			// 矢印中心位置は、矢印線の中点位置とする。
			float fcx = (float)(ep.X - sp.X) / 2.0f;
			float fcy = (float)(ep.Y - sp.Y) / 2.0f;
			PointF ptfcenter = new PointF(sp.X + fcx, sp.Y + fcy);

			// 矢印線の距離 = sqrt(fcx * fcx + fcy * fcy)
			double dcx = (double)(ep.X - sp.X) / 2.0;
			double dcy = (double)(ep.Y - sp.Y) / 2.0;
			int extDistance = (int)Math.Round(Math.Sqrt(Math.Pow(dcx, 2) + Math.Pow(dcy, 2)));

			Size szTxt = new Size((int)Math.Ceiling(szf.Width), (int)Math.Ceiling(szf.Height));
			Point ptPenPos = new Point(0, 0);
			Point ptFontFrontLeftPos = new Point(0, 0);

			if (m == null) { m = new Margins(0, 0, 0, 0); }

			if (!sfp.Vertically) {
				//指示線に直行する配置位置を求める
				switch (sfp.LineAlignment) {
				case StringFormatParameter.Alignments.Near:
					ptPenPos.Y = 0;
					ptFontFrontLeftPos.Y = (ptPenPos.Y + m.Top);
					break;
				case StringFormatParameter.Alignments.Far:
					ptPenPos.Y = -(m.Top + szTxt.Height + m.Bottom);
					ptFontFrontLeftPos.Y = -(szTxt.Height + m.Bottom);
					break;
				// AtEvenInterval has no case across the line, so here it centres like any other
				// unlisted value.
				default:
					ptPenPos.Y = -(szTxt.Height / 2 + m.Top);
					ptFontFrontLeftPos.Y = -(szTxt.Height / 2);
					break;
				}
				//指示線に沿う配置位置を求める
				switch (sfp.Alignment) {
				case StringFormatParameter.Alignments.Near:
					ptPenPos.X = -extDistance;
					ptFontFrontLeftPos.X = (ptPenPos.X + m.Left);
					break;
				case StringFormatParameter.Alignments.Far:
					ptPenPos.X = extDistance - (szTxt.Width + m.Left + m.Right);
					ptFontFrontLeftPos.X = extDistance - (szTxt.Width + m.Right);
					break;
				// AtEvenInterval stretches the box over the whole line, from minus to plus the
				// half length, and returns at once. With half length 250 and 5-pixel margins, the
				// pen box is X -250 width 500 and the text box X -245 width 490.
				case StringFormatParameter.Alignments.AtEvenInterval:
					ptPenPos.X = -extDistance;
					ptFontFrontLeftPos.X = -extDistance + m.Left;
					Rectangle rcPen0 = new Rectangle(ptPenPos, new Size(extDistance * 2, szTxt.Height + m.Top + m.Bottom));
					Rectangle rcFontFront0 = new Rectangle(ptFontFrontLeftPos, new Size((extDistance * 2) - m.Left - m.Right, szTxt.Height));
					return (new Pack3<Rectangle,Rectangle, PointF>(rcPen0, rcFontFront0, ptfcenter));
				default:
					ptPenPos.X = -(szTxt.Width / 2 + m.Left);
					ptFontFrontLeftPos.X = -(szTxt.Width / 2);
					break;
				}
			} else {
				//指示線に直行する配置位置を求める
				switch (sfp.Alignment) {
				case StringFormatParameter.Alignments.Near:
					ptPenPos.X = 0;
					ptFontFrontLeftPos.X = (ptPenPos.X + m.Left);
					break;
				case StringFormatParameter.Alignments.Far:
					ptPenPos.X = -(m.Left + szTxt.Width + m.Right);
					ptFontFrontLeftPos.X = -(szTxt.Width + m.Right);
					break;
				// As in horizontal mode, AtEvenInterval across the line falls through to centring.
				default:
					ptPenPos.X = -(szTxt.Width / 2 + m.Left);
					ptFontFrontLeftPos.X = -(szTxt.Width / 2);
					break;
				}
				//指示線に沿う配置位置を求める
				switch (sfp.LineAlignment) {
				case StringFormatParameter.Alignments.Near:
					ptPenPos.Y = -extDistance;
					ptFontFrontLeftPos.Y = (ptPenPos.Y + m.Top);
					break;
				case StringFormatParameter.Alignments.Far:
					ptPenPos.Y = extDistance - (szTxt.Height + m.Top + m.Bottom);
					ptFontFrontLeftPos.Y = extDistance - (szTxt.Height + m.Bottom);
					break;
				// The vertical counterpart stretches along Y instead and keeps the text width
				// across the line.
				case StringFormatParameter.Alignments.AtEvenInterval:
					ptPenPos.Y = -extDistance;
					ptFontFrontLeftPos.Y = -extDistance + m.Top;
					Rectangle rcPen1 = new Rectangle(ptPenPos, new Size(szTxt.Width + m.Left + m.Right, extDistance * 2));
					Rectangle rcFontFront1 = new Rectangle(ptFontFrontLeftPos, new Size(szTxt.Width, (extDistance * 2) - m.Top - m.Bottom));
					return (new Pack3<Rectangle, Rectangle, PointF>(rcPen1, rcFontFront1, ptfcenter));
				default:
					ptPenPos.Y = -(szTxt.Height / 2 + m.Top);
					ptFontFrontLeftPos.Y = -szTxt.Height / 2;
					break;
				}
			}

			Rectangle rcPen = new Rectangle(ptPenPos, new Size(szTxt.Width + m.Left + m.Right, szTxt.Height + m.Top + m.Bottom));
			Rectangle rcFontFront = new Rectangle(ptFontFrontLeftPos, szTxt);
			return (new Pack3<Rectangle,Rectangle, PointF>(rcPen, rcFontFront, ptfcenter));
		}
	}
}
