/*
 * Converts logical units to pixels for a ScrollableControl, taking the view origin from the
 * control's AutoScrollPosition. Every setter for page, zoom, zoom index or unit calls
 * UpdateScrollSize, which recomputes the page's pixel size, makes it the control's
 * AutoScrollMinSize and repaints. The paint matrix scales first and then translates by the scroll
 * position, so scrolling moves content in whole pixels independent of zoom.
 */
namespace WelmeRex.DrawUtil.LogicalScalings {
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using DrawFW = WelmeRex.DrawUtil.DrawFW;

    /// <summary> Drawing Surface On ScrollableContorl </summary>
    public class LogicalUnitScaling4ScrollableContorl : LogicalUnitScalingBase {
        /// <summary> ビューポートコントロール </summary>
        public ScrollableControl ViewControl;

        public LogicalUnitScaling4ScrollableContorl() {
            // With no control, UpdateScrollSize returns early, but reading Position would throw
            // until a control is given.
            this.ViewControl = null;
        }

        public LogicalUnitScaling4ScrollableContorl(LogicalUnit lu, Rectangle rsize, ScrollableControl sc)
            : base(lu, rsize) {
            this.ViewControl = sc;
        }

        /// <summary> 1ページのサイズ (ページサイズの論理単位） </summary>
        public override Rectangle PageRect {
            get {
                return this.pageRect;
            }
            set {
                this.pageRect = value;
                UpdateScrollSize();
            }
        }

        /// <summary> 縮尺 </summary>
        public override float Scaling {
            get {
                return scaling;
            }
            set {
                this.scaling = value;
                // Values outside min_scale and max_scale are clamped, e.g. 20 becomes 10;
                // scaling_idx is left as it was.
                if (this.scaling < this.min_scale) {
                    this.scaling = this.min_scale;
                }
                else if (this.scaling > this.max_scale) {
                    this.scaling = this.max_scale;
                }
                this.UpdateScrollSize();
            }
        }

        /// <summary> 縮尺 順位 </summary>
        public override int ScalingIndex {
            get { return this.scaling_idx; }
            set {
                // An index outside the table, or equal to the current one, changes nothing and
                // triggers no scroll update.
                if (0 <= value && value < this.ScalingValues.Length &&
                    value != this.scaling_idx) {
                    this.scaling_idx = value;
                    this.scaling = this.ScalingValues[this.scaling_idx];
                    this.UpdateScrollSize();
                }
            }
        }

        /// <summary> 単位 </summary>
        public override LogicalUnit Unit {
            get { return this.unit; }
            set {
                this.unit = value;
                this.UpdateScrollSize();
            }
        }

        /// <summary>  描画の原点座標、ビュー原点の座標 </summary>
        public override Point Position {
            get {
                // WinForms reports this position as negative once scrolled, which is why
                // MakePaintMatrix adds it rather than subtracting it.
                return this.ViewControl.AutoScrollPosition;
            }
            // Assignments are dropped; the origin follows the control's scroll bars only.
            set {
            }
        }

        /// <summary>  ペイントマトリクス </summary>
        public override Matrix MakePaintMatrix(float dpix, float dpiy) {
            float dpmx = 1.0f, dpmy = 1.0f;
            this.makeLogicalUnitScaleFromDpi(dpix, dpiy, ref dpmx, ref dpmy);

            Matrix m = new Matrix();
            var pt = Position;
            // Translate then Scale in prepend order applies the scale first: Lometric at 96 dpi,
            // zoom 1, scrolled to (-50,0), maps point (254,0) to 96 pixels and then to 46.
            m.Translate(pt.X, pt.Y);
            // はじめに倍率を加える。Inchとpxの関係から決定される。
            m.Scale(dpmx * this.scaling, dpmy * this.scaling);
            return m;
        }

        /// <summary>  ペイントマトリクス </summary>
        public override Matrix MakePaintMatrix(float dpix, float dpiy, Point pt, float sc) {
            float dpmx = 1.0f, dpmy = 1.0f;
            this.makeLogicalUnitScaleFromDpi(dpix, dpiy, ref dpmx, ref dpmy);
            Matrix m = new Matrix();
            // 倍率を加える。Inchとpxの関係から決定される
            m.Scale(dpmx * sc, dpmy * sc);
            // 指定された位置を原点から引く
            m.Translate((float)-pt.X, (float)-pt.Y);
            return m;
        }

        /// <summary> 表示をコントロールを更新する </summary>
        public override void UpdateScrollSize() {
            if (this.ViewControl == null) {
                return;
            }
            // Only the scale part matters below, since TransformVectors ignores translation; an A4
            // landscape page of 2970 units at 96 dpi and zoom 1 comes out roughly 1122 pixels
            // wide.
            var m = this.MakePaintMatrix(this.ViewControl);
            var r = PageRect;

            // 行列による表示サイズ変更に対して形状を変更する.

            var pts = WelmeRex.DrawUtil.DrawUtils.PointUtil.Size2Pts(r.Size);


            m.TransformVectors(pts);

            Size sz = new Size(pts[0].X, pts[0].Y);
            // This minimum size sets the scroll range, and Invalidate repaints with the new
            // layout.
            ViewControl.AutoScrollMinSize = sz;
            ViewControl.Invalidate();
        }

        /// <summary> 画面あるいは印刷のデバイスコンテキスト取得 </summary>
        public override Control GetControl() {
            return this.ViewControl;
        }

        /// <summary> 画面あるいは印刷のデータコンテキストを取得 </summary>
        protected override System.Drawing.Graphics GetGraphics() {
            return Graphics.FromHwnd(this.GetControl().Handle);
        }
    }  // End of LogicalUnitScaling4ScrollableContorl

} // End of Namespace WelmeRex.DrawUtil.LogicalScalings
