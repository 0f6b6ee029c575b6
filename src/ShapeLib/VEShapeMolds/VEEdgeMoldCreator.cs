/*
 * Turns a shape's edge into a mold, an outline of the area the edge covers, by choosing a builder
 * in CreateMold from the edge's feature kind. Most builders normalize the edge's points with
 * LineChecker.NormalizeLines and build a temporary GraphicsPath. Where only the stroke should
 * count, they widen the path by the edge's pen. They then hand it to CreateMold(GraphicsPath), or
 * to the overload that also takes per-segment paths for edges implementing IVEExtendableVertex.
 * Pens, fonts and string formats come from RefPool, which must be set before any builder runs, and
 * text measuring needs RefControl. The default pen, font and string format belong to the creator
 * and are released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.DrawUtil.DrawUtils;
using WelmeRex.DrawUtil.DrawFW;
using WelmeRex.DrawUtil.DrawParameters;

namespace WelmeRex.ShapeLib.VEShapeMolds
{
    /// <summary>
    /// Builds molds for edges and owns the default drawing objects used when an edge carries no
    /// parameters of its own. Subclasses can override any builder or lookup, since all of them are
    /// virtual.
    /// </summary>
    public class VEEdgeMoldCreator : IDisposable
    {
        /// <summary>
        /// Supplies display text at mold-building time for edges whose text behavior is Dynamic.
        /// GetText passes it a clone of the edge's text parameter, so the callback may change and
        /// return that object without touching the edge's stored one.
        /// </summary>
        public delegate VETextParameter DynamicTextGetterFunc(IVEShape shp, IVEEdge edge, VETextParameter txt_param);

        /// <summary>
        /// Pen used by GetPen when the edge has no pen parameter, and used to widen frameless
        /// polygons and closed curves; disposed when replaced or when the creator is disposed.
        /// </summary>
        protected Pen def_pen;
        protected Font def_font;
        protected StringFormat def_strfmt;
        /// <summary>
        /// Fill mode for paths whose builder does not ask the edge for one, and the fallback in
        /// GetFillMode.
        /// </summary>
        protected FillMode fm = FillMode.Winding;
        /// <summary>
        /// Size handed to addPoint for the circle that stands in for an edge with fewer than two
        /// points.
        /// </summary>
        protected int def_size = 10;
        /// <summary>
        /// Backing field that is never read; RefPool is an auto-property with its own storage, so
        /// the pool actually used comes from RefPool.
        /// </summary>
        protected PathPool ref_pool;
        protected DynamicTextGetterFunc dynamic_text_func;

        public VEEdgeMoldCreator()
        {
            def_pen = new Pen(Color.Black, 1f);
            def_font = new Font("ＭＳ Ｐゴシック", 10, GraphicsUnit.Pixel);
            def_strfmt = new StringFormat();
            // The pool starts empty, so callers must assign RefPool before the first mold is
            // built; GetPen, GetFont and GetStringFormat read it without a null check.
            RefPool = null;
        }

        public int DefaultSize { get { return def_size; } set { def_size = value; } }
        /// <summary>
        /// Control whose CreateGraphics supplies the Graphics for MeasureString in CreateMoldTextP2
        /// and in the font-reduction step of addText; it must be set before those run.
        /// </summary>
        public System.Windows.Forms.Control RefControl { get; set; }

        public DynamicTextGetterFunc DynamicTextGetter { get { return dynamic_text_func; } set { dynamic_text_func = value; } }

        /// <summary>
        /// The setter disposes the pen it held before storing the new one, so a pen assigned here
        /// becomes owned by the creator and must not be disposed or reused elsewhere. Assigning
        /// null only releases the current pen.
        /// </summary>
        public Pen DefaultPen { get { return def_pen; } set { if (def_pen != null) { def_pen.Dispose(); } def_pen = value; } }
        /// <summary>
        /// Same ownership rule as DefaultPen: the previous font is disposed on assignment.
        /// </summary>
        public Font DefaultFont { get { return def_font; } set { if (def_font != null) { def_font.Dispose(); } def_font = value; } }
        /// <summary>
        /// Same ownership rule as DefaultPen: the previous string format is disposed on assignment.
        /// </summary>
        public StringFormat DefaultStringFormat { get { return def_strfmt; } set { if (def_strfmt != null) { def_strfmt.Dispose(); } def_strfmt = value; } }
        public PathPool RefPool { get; set; }

        // Shapeのデータから適切なEdgeを生成します
        public virtual IVEShapeMold CreateMold(IVEShape shp, IVEEdge edge)
        {
            // Dispatches on the edge's feature kind. Unknown is handled like Lines, and a kind
            // with no case returns null, so callers must allow for a null mold.
            switch (edge.EdgeFeat)
            {
                case IVEShape.Features.Unknown:
                case IVEShape.Features.Lines:
                    return CreateMoldLines(shp, edge);
                case IVEShape.Features.Polygon:
                    return CreateMoldPolygon(shp, edge);
                case IVEShape.Features.Curve:
                    return CreateMoldCurve(shp, edge);
                case IVEShape.Features.CurveClosed:
                    return CreateMoldClosedCurve(shp, edge);
                case IVEShape.Features.RectangleRC:
                    return CreateMoldRectangleRC(shp, edge);
                case IVEShape.Features.EllipseRC:
                    return CreateMoldEllipseRC(shp, edge);
                case IVEShape.Features.TextRC:
                    return CreateMoldTextRC(shp, edge);
                case IVEShape.Features.TextP2:
                    return CreateMoldTextP2(shp, edge);
                case IVEShape.Features.MetafileRC:
                    return CreateMoldMetafile(shp, edge);
                case IVEShape.Features.BitmapRC:
                    return CreateMoldBitmap(shp, edge);
                case IVEShape.Features.BitmapCP:
                    return CreateMoldBitmapCP(shp, edge);
                case IVEShape.Features.RectangleCP:
                    return CreateMoldRectangleRC(shp, edge);
            }
            return null;
        }

        //----------------------------------
        // 描画ユーティリティ
        //
        protected virtual Pen GetPen(IVEEdge edge)
        {
            // An edge that carries pen parameters gets a pen from the pool. Its dash style is
            // forced to Solid because Widen on a dashed pen would produce separate dash outlines
            // instead of one continuous band.
            if (edge is DrawUtil.GdiUtils.IHavePenParam)
            {
                DrawUtil.GdiUtils.IHavePenParam ihp = (DrawUtil.GdiUtils.IHavePenParam)edge;
                Pen p = RefPool.GetPoolPen(ihp.GdiPenParam);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                return p;
            }
            return DefaultPen;
        }

        // フォント
        public virtual Font GetFont(VETextParameter tp)
        {
            // The font comes from the pool keyed by the text parameter's font parameter, so equal
            // parameters can share one font object; callers do not dispose it.
            return RefPool.GetPoolFont(tp.GdiFontParam);
        }

        public virtual StringFormat GetStringFormat(VETextParameter tp)
        {
            return RefPool.GetPoolStrFmt(tp.TextFormat);
        }

        /// <summary>
        /// Edges without fill parameters count as filled, so their closed shapes keep their
        /// interior in the mold.
        /// </summary>
        protected virtual bool IsFill(IVEEdge edge)
        {
            if (edge is DrawUtil.DrawParameters.IHaveFillParam)
            {
                return ((DrawUtil.DrawParameters.IHaveFillParam)edge).FillParam.IsDrawFlagFill;
            }
            return true;
        }

        /// <summary>
        /// Edges without fill parameters count as framed.
        /// </summary>
        protected virtual bool IsDrawFrame(IVEEdge edge)
        {
            if (edge is DrawUtil.DrawParameters.IHaveFillParam)
            {
                return ((DrawUtil.DrawParameters.IHaveFillParam)edge).FillParam.IsDrawFlagFrame;
            }
            return true;
        }

        /// <summary>
        /// Fill mode from the edge's fill parameter, or the creator's fm field, which starts as
        /// Winding.
        /// </summary>
        public virtual System.Drawing.Drawing2D.FillMode GetFillMode(IVEEdge edge)
        {
            if (edge is DrawUtil.DrawParameters.IHaveFillParam)
            {
                return ((DrawUtil.DrawParameters.IHaveFillParam)edge).FillParam.PolygonFillMode;
            }
            return fm;
        }

        /// <summary>
        /// Returns null for edges that do not carry a text parameter. A Dynamic parameter is only
        /// routed through the callback when one is set; otherwise the stored parameter is returned
        /// as is, even when Dynamic.
        /// </summary>
        public virtual VETextParameter GetText(IVEShape shp, IVEEdge edge)
        {
            if (edge is IHaveTextParam)
            {
                IHaveTextParam iht = (IHaveTextParam)edge;
                if (iht.TextParam.TextBehavior == VETextParameter.TextBehaviors.Dynamic && dynamic_text_func != null)
                {
                    // The clone keeps the callback from changing the parameter stored on the edge.
                    VETextParameter txt_param = (VETextParameter)iht.TextParam.Clone();
                    return dynamic_text_func(shp, edge, txt_param);
                }
                else
                {
                    return iht.TextParam;
                }
            }
            return null;
        }

        /// <summary>
        /// A missing margin becomes a new zero margin, so TrimMargin and CalcMeasureString always
        /// receive an object.
        /// </summary>
        public virtual System.Drawing.Printing.Margins GetMargin(VETextParameter tp)
        {
            if (tp.Margin == null)
            {
                return new System.Drawing.Printing.Margins(0, 0, 0, 0);
            }
            return tp.Margin;
        }

        /// <summary>
        /// False when there is no parameter, no enclosure, or the enclosure type is Nothing.
        /// </summary>
        public virtual bool IsTextEnclose(VETextParameter tp)
        {
            if (tp == null || tp.Enclose == null) return false;
            return tp.Enclose.EncloseType != VETpEnclose.Encloses.Nothing;
        }

        /// <summary>
        /// Overload for the enclosure drawn around TextP2 text: its own pooled pen, or the default
        /// pen. Unlike the edge overload it keeps the pooled pen's dash style.
        /// </summary>
        public virtual Pen GetPen(VETpEnclose tpe)
        {
            if (tpe.GdiPenParam != null)
            {
                return RefPool.GetPoolPen(tpe.GdiPenParam);
            }
            return DefaultPen;
        }

        /// <summary>
        /// Unlike the edge overload, an enclosure without fill parameters counts as not filled.
        /// </summary>
        public virtual bool IsFill(VETpEnclose tpe)
        {
            if (tpe.FillParam != null)
            {
                return tpe.FillParam.IsDrawFlagFill;
            }
            return false;
        }

        /// <summary>
        /// An enclosure without fill parameters counts as not framed, so addTextEnclose adds
        /// nothing for it.
        /// </summary>
        public virtual bool IsDrawFrame(VETpEnclose tpe)
        {
            if (tpe.FillParam != null)
            {
                return tpe.FillParam.IsDrawFlagFrame;
            }
            return false;
        }

        //
        // 描画ユーティリティ
        //----------------------------------


        //-------------------------
        // Mold生成ユーティリティ
        //
        public virtual IVEShapeMold CreateMold(GraphicsPath gp)
        {
            VEShapeMold mold = new VEShapeMold();
            mold.SetMold(gp);
            return mold;
        }

        /// <summary>
        /// Wraps the overall path together with per-segment paths in a polyline mold; used for
        /// edges implementing IVEExtendableVertex.
        /// </summary>
        public virtual IVEShapeMold CreateMold(GraphicsPath gp, List<GraphicsPath> gps)
        {
            VEShapeMoldPolyline mold = new VEShapeMoldPolyline();
            mold.SetMold(gp, gps);
            return mold;
        }
        //
        // Mold生成ユーティリティ
        //-------------------------


        //-----------------------------
        // 基本parts
        //
        public virtual IVEShapeMold CreateMoldPoint(IVEShape shp, IVEEdge edge, Point pt)
        {
            using (GraphicsPath gp = new GraphicsPath(fm))
            {
                addPoint(gp, pt, DefaultSize);
                return CreateMold(gp);
            }
        }

        /// <summary>
        /// A two-point segment widened by the edge's pen, so the mold is the stroke's band rather
        /// than a zero-area line.
        /// </summary>
        public virtual IVEShapeMold CreateMoldLine(IVEShape shp, IVEEdge edge, System.Drawing.Point pts, System.Drawing.Point pte)
        {
            using (GraphicsPath gp = new GraphicsPath(fm))
            {
                gp.AddLine(pts, pte);
                Pen p = GetPen(edge);
                gp.Widen(p);
                return CreateMold(gp);
            }
        }

        /// <summary>
        /// Open polyline mold. With one point after normalization it falls back to a point circle;
        /// with two or more the polyline is widened by the edge's pen.
        /// </summary>
        public virtual IVEShapeMold CreateMoldLines(IVEShape shp, IVEEdge edge)
        {
            System.Drawing.Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
            if (pts.Length < 2)
            {
                return CreateMoldPoint(shp, edge, pts[0]);
            }
            else
            {
                // Extendable edges also get per-segment paths built by PolylineSeparateGP from the
                // same points and pen, so the polyline mold carries each segment alongside the
                // whole outline.
                if (edge is IVEExtendableVertex)
                {
                    using (GraphicsPath gp_draw = new GraphicsPath(fm))
                    {
                        gp_draw.AddLines(pts);
                        Pen p = GetPen(edge);
                        gp_draw.Widen(p);
                        using (PolylineSeparateGP psgp = new PolylineSeparateGP())
                        {
                            psgp.Create(pts, p);
                            return CreateMold(gp_draw, psgp.GPList);
                        }
                    }
                }
                else
                {
                    using (GraphicsPath gp = new GraphicsPath(fm))
                    {
                        gp.AddLines(pts);
                        Pen p = GetPen(edge);
                        gp.Widen(p);
                        return CreateMold(gp);
                    }
                }
            }
        }

        /// <summary>
        /// Polygon mold. One point gives a circle, two points give a widened segment, since a
        /// two-point polygon has no area. Three or more points give a polygon.
        /// </summary>
        public virtual IVEShapeMold CreateMoldPolygon(IVEShape shp, IVEEdge edge)
        {
            System.Drawing.Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
            if (pts.Length < 2)
            {
                return CreateMoldPoint(shp, edge, pts[0]);
            }
            else if (pts.Length == 2)
            {
                return CreateMoldLine(shp, edge, pts[0], pts[1]);
            }
            else
            {
                // Widen replaces the polygon with the outline of its stroke. The polygon is added
                // again afterwards when filled, so the mold holds both the frame band and the
                // interior under the edge's fill mode.
                if (edge is IVEExtendableVertex)
                {
                    using (GraphicsPath gp = new GraphicsPath(GetFillMode(edge)))
                    {
                        Pen p = GetPen(edge);
                        if (IsDrawFrame(edge))
                        {
                            gp.AddPolygon(pts);
                            gp.Widen(p);
                        }
                        else
                        {
                            // Without a frame the outline is still widened, by DefaultPen, so the
                            // mold keeps a thin band along the edges.
                            gp.AddPolygon(pts);
                            Pen p2 = DefaultPen;
                            gp.Widen(p2);
                        }
                        if (IsFill(edge))
                        {
                            gp.AddPolygon(pts);
                        }
                        using (PolylineSeparateGP psgp = new PolylineSeparateGP())
                        {
                            // Segment paths are made with the edge's pen even when the frame is
                            // off and the outline used DefaultPen.
                            psgp.Create(pts, p);
                            return CreateMold(gp, psgp.GPList);
                        }
                    }
                }
                else
                {
                    // Non-extendable polygons keep the plain polygon region when filled. When not
                    // filled they are replaced by the widened outline, so only the border band
                    // counts.
                    using (GraphicsPath gp = new GraphicsPath(GetFillMode(edge)))
                    {
                        gp.AddPolygon(pts);
                        if (IsFill(edge) == false)
                        {
                            Pen p = GetPen(edge);
                            gp.Widen(p);
                        }
                        return CreateMold(gp);
                    }
                }
            }
        }

        /// <summary>
        /// Open curve mold. AddCurve draws a cardinal spline through the normalized points, which
        /// is then widened by the edge's pen; with one point it becomes a point circle.
        /// </summary>
        public virtual IVEShapeMold CreateMoldCurve(IVEShape shp, IVEEdge edge)
        {
            System.Drawing.Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
            if (pts.Length < 2)
            {
                return CreateMoldPoint(shp, edge, pts[0]);
            }
            else
            {
                if (edge is IVEExtendableVertex)
                {
                    using (GraphicsPath gp_draw = new GraphicsPath(fm))
                    {
                        gp_draw.AddCurve(pts);
                        Pen p = GetPen(edge);
                        gp_draw.Widen(p);
                        using (PolylineSeparateGP psgp = new PolylineSeparateGP())
                        {
                            psgp.Create(pts, p);
                            return CreateMold(gp_draw, psgp.GPList);
                        }
                    }
                }
                else
                {
                    using (GraphicsPath gp = new GraphicsPath(fm))
                    {
                        gp.AddCurve(pts);
                        Pen p = GetPen(edge);
                        gp.Widen(p);
                        return CreateMold(gp);
                    }
                }
            }
        }

        /// <summary>
        /// Closed curve mold, built like CreateMoldPolygon but with AddClosedCurve. With exactly
        /// two points it falls back to a straight widened segment.
        /// </summary>
        public virtual IVEShapeMold CreateMoldClosedCurve(IVEShape shp, IVEEdge edge)
        {
            System.Drawing.Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
            if (pts.Length < 2)
            {
                return CreateMoldPoint(shp, edge, pts[0]);
            }
            else if (pts.Length == 2)
            {
                return CreateMoldLine(shp, edge, pts[0], pts[1]);
            }
            else
            {
                if (edge is IVEExtendableVertex)
                {
                    using (GraphicsPath gp = new GraphicsPath(GetFillMode(edge)))
                    {
                        Pen p = GetPen(edge);
                        if (IsDrawFrame(edge))
                        {
                            gp.AddClosedCurve(pts);
                            // The widened frame band comes first. Adding the closed curve
                            // afterwards when filled puts the interior back in, since Widen
                            // discards it.
                            gp.Widen(p);
                        }
                        else
                        {
                            gp.AddClosedCurve(pts);
                            Pen p2 = DefaultPen;
                            gp.Widen(p2);
                        }
                        if (IsFill(edge))
                        {
                            gp.AddClosedCurve(pts);
                        }
                        using (PolylineSeparateGP psgp = new PolylineSeparateGP())
                        {
                            psgp.Create(pts, p);
                            return CreateMold(gp, psgp.GPList);
                        }
                    }
                }
                else
                {
                    using (GraphicsPath gp = new GraphicsPath(GetFillMode(edge)))
                    {
                        gp.AddClosedCurve(pts);
                        if (IsFill(edge) == false)
                        {
                            Pen p = GetPen(edge);
                            gp.Widen(p);
                        }
                        return CreateMold(gp);
                    }
                }
            }
        }

        /// <summary>
        /// Rectangle spanned by the first two normalized points: the whole area when filled, or
        /// only the widened border band when not.
        /// </summary>
        public virtual IVEShapeMold CreateMoldRectangleRC(IVEShape shp, IVEEdge edge)
        {
            System.Drawing.Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
            if (pts.Length < 2)
            {
                return CreateMoldPoint(shp, edge, pts[0]);
            }
            else
            {
                using (GraphicsPath gp = new GraphicsPath(fm))
                {
                    Rectangle rect = RectUtil.Point2Rect(pts[0], pts[1]);
                    gp.AddRectangle(rect);
                    if (IsFill(edge) == false)
                    {
                        Pen p = GetPen(edge);
                        gp.Widen(p);
                    }
                    return CreateMold(gp);
                }
            }
        }

        /// <summary>
        /// Rectangle given by an anchor point, a size and a rotation. The rectangle is built at the
        /// origin and then moved as a whole by the matrix.
        /// </summary>
        public virtual IVEShapeMold CreateMoldRectangleCP(IVEShape shp, IVEEdge edge)
        {
            System.Drawing.Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
            using (GraphicsPath gp = new GraphicsPath(fm))
            {
                using (Matrix mat = new Matrix())
                {
                    // The value comes from GetRotationDegree and is passed straight to
                    // Matrix.Rotate, which takes degrees.
                    double radian = ((IHaveEdgeRotationParam)edge).RotationParam.GetRotationDegree(edge.RefShape);
                    // With the default prepend order, the translate followed by the rotate applies
                    // the rotation first and then the move. For example, size (20,10) at anchor
                    // (100,50) rotated 90 degrees turns about its own corner at the origin and
                    // then lands with that corner on (100,50).
                    mat.Translate(pts[0].X, pts[0].Y);
                    mat.Rotate((float)radian);

                    IHaveEdgeSizeParam p = (IHaveEdgeSizeParam)edge;
                    Rectangle rect = RectUtil.Point2Rect(new Point(0, 0), p.SizeParam.EdgeSize);
                    gp.AddRectangle(rect);
                    if (IsFill(edge) == false)
                    {
                        Pen p2 = GetPen(edge);
                        // The widening happens before the transform, so the band width follows the
                        // pen in the rectangle's own frame and is rotated with it.
                        gp.Widen(p2);
                    }
                    gp.Transform(mat);
                    return CreateMold(gp);
                }
            }
        }

        /// <summary>
        /// Ellipse inscribed in the rectangle spanned by the first two points; filled gives the
        /// whole ellipse, unfilled gives the widened border band.
        /// </summary>
        public virtual IVEShapeMold CreateMoldEllipseRC(IVEShape shp, IVEEdge edge)
        {
            System.Drawing.Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
            if (pts.Length < 2)
            {
                return CreateMoldPoint(shp, edge, pts[0]);
            }
            else
            {
                using (GraphicsPath gp = new GraphicsPath(fm))
                {
                    Rectangle rect = RectUtil.Point2Rect(pts[0], pts[1]);
                    gp.AddEllipse(rect);
                    if (IsFill(edge) == false)
                    {
                        Pen p = GetPen(edge);
                        gp.Widen(p);
                    }
                    return CreateMold(gp);
                }
            }
        }

        /// <summary>
        /// Same anchor, size and rotation scheme as CreateMoldRectangleCP, with an ellipse in place
        /// of the rectangle.
        /// </summary>
        public virtual IVEShapeMold CreateMoldEllipseCP(IVEShape shp, IVEEdge edge)
        {
            System.Drawing.Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
            using (GraphicsPath gp = new GraphicsPath(fm))
            {
                using (Matrix mat = new Matrix())
                {
                    double radian = ((IHaveEdgeRotationParam)edge).RotationParam.GetRotationDegree(edge.RefShape);
                    mat.Translate(pts[0].X, pts[0].Y);
                    mat.Rotate((float)radian);

                    IHaveEdgeSizeParam p = (IHaveEdgeSizeParam)edge;
                    Rectangle rect = RectUtil.Point2Rect(new Point(0, 0), p.SizeParam.EdgeSize);
                    gp.AddEllipse(rect);
                    if (IsFill(edge) == false)
                    {
                        Pen p2 = GetPen(edge);
                        gp.Widen(p2);
                    }
                    gp.Transform(mat);
                    return CreateMold(gp);
                }
            }
        }

        /// <summary>
        /// Text-in-rectangle mold: the rectangle area when filled, or its widened frame when only
        /// framed, followed by the outlines of the text glyphs laid out inside the rectangle.
        /// </summary>
        public virtual IVEShapeMold CreateMoldTextRC(IVEShape shp, IVEEdge edge)
        {
            System.Drawing.Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
            if (pts.Length < 2)
            {
                return CreateMoldPoint(shp, edge, pts[0]);
            }
            else
            {
                using (GraphicsPath gp = new GraphicsPath(fm))
                {
                    Rectangle rect = RectUtil.Point2Rect(pts[0], pts[1]);
                    if (IsFill(edge))
                    {
                        gp.AddRectangle(rect);
                    }
                    else if (IsDrawFrame(edge))
                    {
                        gp.AddRectangle(rect);
                        Pen p = GetPen(edge);
                        gp.Widen(p);
                    }

                    // When addText adds nothing (empty text or the margins leave no room), the
                    // plain rectangle is added, so the mold never ends up empty.
                    if (addText(gp, shp, edge, rect) == false)
                    {
                        gp.AddRectangle(rect);
                    }
                    return CreateMold(gp);
                }
            }
        }

        /// <summary>
        /// Text placed along the line from the first to the second point. The text is measured,
        /// then CalcMeasureString derives the enclosure rectangle, the text rectangle and an
        /// anchor. The enclosure and text are built around the origin, then rotated to the line's
        /// angle and moved to the anchor.
        /// </summary>
        public virtual IVEShapeMold CreateMoldTextP2(IVEShape shp, IVEEdge edge)
        {
            System.Drawing.Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
            // A single point is turned into a segment one pixel long to the right. Atan2 then
            // gives an angle of 0, so the text runs horizontally.
            if (pts.Length < 2)
            {
                System.Drawing.Point pts0 = pts[0];
                pts = new System.Drawing.Point[2];
                pts[0] = pts0;
                pts[1] = pts0;
                pts[1].X += 1;
            }
            VETextParameter txt_param = this.GetText(shp, edge);

            // 始点、終点間の長さを吸収する文字列サイズを取得します。
            System.Drawing.Point p1 = pts[0];
            System.Drawing.Point p2 = pts[1];
            // For example, p1 (0,0) and p2 (10,10) give π/4, which later becomes a 45-degree
            // rotation. Vertical text takes a quarter turn less.
            double rad = Math.Atan2(p2.Y - p1.Y, p2.X - p1.X);
            if (txt_param.IsTextVertical == true)
            {
                rad -= Math.PI / 2.0;
            }

            Font f = GetFont(txt_param);
            StringFormat sf = GetStringFormat(txt_param);
            string txt = txt_param.DispText;
            // An empty text is measured as "O" so the layout still gets a non-zero size. The text
            // actually drawn stays empty, and addText then reports false.
            if (string.IsNullOrEmpty(txt))
            {
                txt = "O";
            }
            SizeF sz_str;
            using (Graphics g = RefControl.CreateGraphics())
            {
                sz_str = g.MeasureString(txt, f, new PointF(0, 0), sf);
            }

            Margins margin = GetMargin(txt_param);
            Pack3 <Rectangle, Rectangle, PointF> ret = VEEdgeTextP2.CalcMeasureString(sz_str, txt_param.TextFormat, margin, p1, p2, txt);
            Rectangle rc_enc = ret.Member1;
            Rectangle rc_str = ret.Member2;
            PointF pnt = ret.Member3;

            // This mold uses Alternate regardless of the edge's fill parameters or the fm field.
            const FillMode FILL_MODE = FillMode.Alternate;
            using (GraphicsPath gp = new GraphicsPath(FILL_MODE))
            {
                using (Matrix mat = new Matrix())
                {
                    mat.Translate(pnt.X, pnt.Y);
                    // The matrix takes degrees, so the radian angle is converted here.
                    mat.Rotate((float)(rad / Math.PI * 180));
                        
                    // 内包矩形描画
                    if (IsTextEnclose(txt_param))
                    {
                        this.addTextEnclose(gp, txt_param.Enclose, rc_enc);
                    }

                    // Only the enclosure is in gp at this point, so this transform moves just the
                    // enclosure. The text path is built separately and gets its own matrix.
                    gp.Transform(mat);

                    // テキスト
                    using (GraphicsPath gpStr = new GraphicsPath(FILL_MODE))
                    {
                        // The text matrix starts from the same rotation and translation as the
                        // enclosure.
                        using (Matrix mStr = mat.Clone())
                        {
                            // 方向が強制的に回転された場合のための処置。
                            if (edge is IHaveDrawGravityParam)
                            {
                                double rad_c = ((IHaveDrawGravityParam)edge).DrawGravityParam.ReviseRadian(rad,txt_param.IsTextVertical);
                                // When the gravity parameter revises the angle, the text is turned
                                // 180 degrees about the centre of its rectangle. The rectangle is
                                // re-centred on the origin and the matrix is translated to the old
                                // centre before the extra half turn. For example, a rectangle at
                                // (10,4) sized 40×12 becomes (-20,-6) sized 40×12, rotated 180 and
                                // moved to (30,10).
                                if (rad != rad_c)
                                {
                                    mStr.Translate(rc_str.X + rc_str.Width / 2, rc_str.Y + rc_str.Height / 2);
                                    mStr.Rotate(180);
                                    int cx = rc_str.Width / 2;
                                    int cy = rc_str.Height / 2;
                                    rc_str = new Rectangle(-cx,-cy,rc_str.Width,rc_str.Height);
                                }
                            }

                            // If no glyphs were added, a point circle is placed at the anchor
                            // instead. It is left untransformed because it is already in absolute
                            // coordinates.
                            if (addText(gpStr, edge, rc_str, f, sf, txt, txt_param) == false)
                            {
                                addPoint(gpStr, System.Drawing.Point.Round(pnt), DefaultSize);
                            }
                            else
                            {
                                gpStr.Transform(mStr);
                            }
                            // The text outlines are appended to the enclosure path, with the
                            // connect flag set, to form the single mold path.
                            gp.AddPath(gpStr, true);
                            return CreateMold(gp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Anchor, size and rotation text box. The rotation is revised by the gravity parameter
        /// when the edge has one. Unlike the other text builders, this adds no glyph outlines: only
        /// the box area when filled, or its widened frame when framed.
        /// </summary>
        public virtual IVEShapeMold CreateMoldTextCP(IVEShape shp, IVEEdge edge)
        {
            System.Drawing.Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
            using (GraphicsPath gp = new GraphicsPath(fm))
            {
                using (Matrix mat = new Matrix())
                {
                    VETextParameter txt_param = this.GetText(shp, edge);

                    IHaveEdgeRotationParam ierp = (IHaveEdgeRotationParam)edge;
                    double radian = ierp.RotationParam.GetRotationDegree(edge.RefShape);
                    if (edge is IHaveDrawGravityParam)
                    {
                        radian = ((IHaveDrawGravityParam)edge).DrawGravityParam.ReviseDegree(radian,txt_param.IsTextVertical);
                    }
                    mat.Translate(pts[0].X, pts[0].Y);
                    mat.Rotate((float)radian);

                    IHaveEdgeSizeParam p = (IHaveEdgeSizeParam)edge;
                    Rectangle rect = RectUtil.Point2Rect(new Point(0, 0), p.SizeParam.EdgeSize);
                    bool IsFillRect = false;
                    if (IsFill(edge))
                    {
                        gp.AddRectangle(rect);
                        IsFillRect = true;
                    }
                    else if (IsDrawFrame(edge))
                    {
                        gp.AddRectangle(rect);
                        Pen pen = GetPen(edge);
                        gp.Widen(pen);
                        IsFillRect = true;
                    }
                    // With no fill, no frame and no text, the bare box is added so the mold is not
                    // empty. With text but no fill or frame, the path stays empty.
                    if (string.IsNullOrEmpty(txt_param.DispText) && IsFillRect == false)
                    {
                        gp.AddRectangle(rect);
                    }
                    gp.Transform(mat);
                    return CreateMold(gp);
                }
            }
        }

        /// <summary>
        /// Metafile mold: the full rectangle between the first two points, never widened, so its
        /// whole area counts regardless of fill settings.
        /// </summary>
        public virtual IVEShapeMold CreateMoldMetafile(IVEShape shp, IVEEdge edge)
        {
            System.Drawing.Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
            if (pts.Length < 2)
            {
                return CreateMoldPoint(shp, edge, pts[0]);
            }
            else
            {
                using (GraphicsPath gp = new GraphicsPath(fm))
                {
                    Rectangle rect = RectUtil.Point2Rect(pts[0], pts[1]);
                    gp.AddRectangle(rect);

                    return CreateMold(gp);
                }
            }
        }

        /// <summary>
        /// Bitmap mold, built the same way as the metafile mold: the full rectangle between the
        /// first two points.
        /// </summary>
        public virtual IVEShapeMold CreateMoldBitmap(IVEShape shp, IVEEdge edge)
        {
            System.Drawing.Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
            if (pts.Length < 2)
            {
                return CreateMoldPoint(shp, edge, pts[0]);
            }
            else
            {
                using (GraphicsPath gp = new GraphicsPath(fm))
                {
                    Rectangle rect = RectUtil.Point2Rect(pts[0], pts[1]);
                    gp.AddRectangle(rect);

                    return CreateMold(gp);
                }
            }
        }

        /// <summary>
        /// Rotated bitmap mold sized by the imported size parameter. The direct cast means the edge
        /// must be a VEEdgeBitmapCP.
        /// </summary>
        public virtual IVEShapeMold CreateMoldBitmapCP(IVEShape shp, IVEEdge edge)
        {
            System.Drawing.Point[] pts = LineChecker.NormalizeLines(edge.GetPointArray());
            VEEdgeBitmapCP bp = (VEEdgeBitmapCP)edge;
            using (GraphicsPath gp = new GraphicsPath(fm))
            {
                using (Matrix mat = new Matrix())
                {
                    double radian = bp.RotationParam.GetRotationDegree(edge.RefShape);
                    mat.Translate(pts[0].X, pts[0].Y);
                    // Rotation is applied first and then the move to the anchor, as in
                    // CreateMoldRectangleCP.
                    mat.Rotate((float)radian);
                    Rectangle rect = RectUtil.Point2Rect(new Point(0, 0), bp.ImportSizeParam.EdgeSize);
                    gp.AddRectangle(rect);
                    gp.Transform(mat);
                    return CreateMold(gp);
                }
            }
        }

        # region 基本描画ユーティリティ関数

        // 円とみなして書出
        protected void addPoint(GraphicsPath gp, Point pt, int size)
        {
            // The rectangle comes from RectUtil.Point2Rect with the point and size, and the
            // ellipse is inscribed in it.
            Rectangle rect = RectUtil.Point2Rect(pt, size);
            gp.AddEllipse(rect);
        }

        /// <summary>
        /// Looks up the edge's text, font and string format, then defers to the full overload. It
        /// returns that overload's result, false meaning no glyphs were added.
        /// </summary>
        protected bool addText(GraphicsPath gp, IVEShape shp, IVEEdge edge, Rectangle rect)
        {
            VETextParameter tp = GetText(shp, edge);
            Font f = GetFont(tp);
            StringFormat sf = GetStringFormat(tp);
            return addText(gp, edge, rect, f, sf, tp.DispText, tp);
        }

        /// <summary>
        /// Enclosure around TextP2 text: its whole rectangle when filled, or its rectangle widened
        /// by the enclosure pen when only framed. Nothing is added otherwise.
        /// </summary>
        protected virtual void addTextEnclose(GraphicsPath gp, VETpEnclose tpe, Rectangle rcEnc)
        {
            Pen enc_pen = GetPen(tpe);
            if (IsFill(tpe))
            {
                gp.AddRectangle(rcEnc);
            }
            else if (IsDrawFrame(tpe))
            {
                gp.AddRectangle(rcEnc);
                gp.Widen(enc_pen);
            }
        }

        /// <summary>
        /// Adds the text's glyph outlines inside the rectangle, less its margins. It returns false,
        /// adding nothing, when the text is empty or the trimmed rectangle is empty; otherwise it
        /// returns true.
        /// </summary>
        protected bool addText(GraphicsPath gpStr, IVEEdge edge, Rectangle rect, Font f, StringFormat sf, string txt, VETextParameter tp)
        {
            if (!string.IsNullOrEmpty(txt))
            {
                Margins margin = GetMargin(tp);
                RectangleF rcTxt = RectUtil.TrimMargin(rect, margin);
                if (!rcTxt.IsEmpty)
                {
                    // 文字描画矩形サイズは、文字列より小さい場合は調整
                    if (tp.TextFormat.Trim == StringFormatParameter.Trimmings.AutoFontSizeReduction)
                    {
                        // Text-along-line edges are skipped here because CreateMoldTextP2 already
                        // sized their rectangle from the measured text.
                        if ((edge is VEEdgeTextP2) == false)
                        {
                            SizeF sz_txt;
                            using (Graphics g = RefControl.CreateGraphics())
                            {
                                sz_txt = g.MeasureString(txt, f, new PointF(0, 0), sf);
                            }

                            // The scale factor starts at -1, meaning the text fits. Otherwise it
                            // becomes the smaller of the width and height ratios over the axes
                            // that overflow. For example, text measuring 200×20 in a 100×40 area
                            // gives 0.5, so a 10-pixel font drops to 5.
                            float colefig = -1;
                            if (sz_txt.Width > rcTxt.Width)
                            {
                                colefig = rcTxt.Width / sz_txt.Width;
                            }
                            if (sz_txt.Height > rcTxt.Height)
                            {
                                float tmp2 = rcTxt.Height / sz_txt.Height;
                                if (colefig > 0)
                                {
                                    if (tmp2 < colefig)
                                    {
                                        colefig = tmp2;
                                    }
                                }
                                else
                                {
                                    colefig = tmp2;
                                }
                            }
                            if (colefig > 0)
                            {
                                float size = f.Size * colefig;
                                FontParameter fp = (FontParameter)tp.GdiFontParam.Clone();
                                // The reduced size never goes below 2.
                                if (size < 2)
                                {
                                    size = 2;
                                }
                                fp.Size = size;
                                // The reduced font comes from the pool using a cloned font
                                // parameter, so the text parameter's own font setting is left
                                // unchanged.
                                f = RefPool.GetPoolFont(fp);
                            }
                        }
                    }

                    // 文字ごとに均等割、あるいは行ごとに均等割の場合
                    if (tp.TextFormat.Vertically == false
                        && tp.TextFormat.Alignment == StringFormatParameter.Alignments.AtEvenInterval)
                    {
                        // Even spacing for horizontal text: each character gets an equal share of
                        // the width. For example, 90 pixels and 3 characters give cells 30 pixels
                        // wide starting at rcTxt.X. The text is not empty here, so the length is
                        // never zero.
                        float fx = rcTxt.Width / txt.Length;
                        float x = rcTxt.X;
                        for (int i = 0; i < txt.Length; i++)
                        {
                            string s = new string(txt[i], 1);
                            RectangleF rf = new RectangleF(x, rcTxt.Y, fx, rcTxt.Height);

                            gpStr.AddString(s, f.FontFamily, (int)f.Style, f.Size, rf, sf);
                            x += fx;
                        }
                        return true;
                    }
                    else if (tp.TextFormat.Vertically == true
                        && tp.TextFormat.LineAlignment == StringFormatParameter.Alignments.AtEvenInterval)
                    {
                        // Even spacing for vertical text splits the height the same way, one
                        // character per cell from the top.
                        float fy = rcTxt.Height / txt.Length;
                        float y = rcTxt.Y;
                        for (int i = 0; i < txt.Length; i++)
                        {
                            string s = new string(txt[i], 1);
                            RectangleF rf = new RectangleF(rcTxt.X,y, rcTxt.Width, fy);

                            gpStr.AddString(s, f.FontFamily, (int)f.Style, f.Size, rf, sf);
                            y += fy;
                        }
                        return true;
                    }
                    else {
                        // 文字描画
                        gpStr.AddString(txt, f.FontFamily, (int)f.Style, f.Size, rcTxt, sf);
                        return true;
                    }

                }
            }
            return false;
        }

        #endregion


        /// <summary>
        /// Assigning null through the properties disposes the default pen, font and string format
        /// through their setters. Pooled objects and RefControl are not released here.
        /// </summary>
        public virtual void Dispose()
        {
            DefaultPen = null;
            DefaultFont = null;
            DefaultStringFormat = null;
        }
    }


}
