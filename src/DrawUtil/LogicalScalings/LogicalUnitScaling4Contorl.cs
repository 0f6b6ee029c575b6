/*
 * Converts logical units to pixels for a plain Control whose view origin is stored in view_pos
 * rather than read from scroll bars. The paint matrix shifts a point by the negated origin in
 * logical units and then scales by the unit's pixels-per-unit factor times the zoom. PageSizeDP
 * sends the page size through that matrix to get a pixel size, and UpdateScrollSize does nothing,
 * so changing the page, zoom or unit leaves the control alone.
 */
namespace WelmeRex.DrawUtil.LogicalScalings {
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using DrawFW = WelmeRex.DrawUtil.DrawFW;

    /// <summary> Drawing Surface On Contorl </summary>
    public class LogicalUnitScaling4Contorl : LogicalUnitScalingBase {
        /// <summary> ビューポートコントロール </summary>
        public Control Ctrl;

        /// <summary> 原点座標 </summary>
        public Point view_pos = new Point(0, 0);

        public LogicalUnitScaling4Contorl() {
        }
        public LogicalUnitScaling4Contorl(LogicalUnit lu, Rectangle rs)
            : base(lu, rs) {
        }
        public LogicalUnitScaling4Contorl(LogicalUnit lu, Rectangle rs, Control c)
            : base(lu, rs) {
            Ctrl = c;
        }

        /// <summary> 1ページのサイズ (ページサイズの論理単位） </summary>
        public override Rectangle PageRect {
            get {
                return this.pageRect;
            }
            set {
                this.pageRect = value;
            }
        }

        /// <summary> ページサイズのピクセル単位 </summary>
        public override System.Drawing.Size PageSizeDP {
            get {
                var m = this.MakePaintMatrix(this.Ctrl);
                var r = PageRect;
                var pts = WelmeRex.DrawUtil.DrawUtils.PointUtil.Size2Pts(r.Size);
                // TransformVectors ignores the matrix's translation, so view_pos does not change
                // the returned pixel size.
                m.TransformVectors(pts);
                return new Size(pts[0].X, pts[0].Y);
            }
        }

        /// <summary>  描画の原点座標、ビュー原点の座標 </summary>
        public override Point Position {
            get {
                return this.view_pos;
            }
            set {
                this.view_pos = value;
            }
        }

        /// <summary> コントロール情報更新 </summary>
        public void SetCtrl(Control c) {
            this.Ctrl = c;
        }

        /// <summary>  ペイントマトリクス </summary>
        public override Matrix MakePaintMatrix(float dpix, float dpiy) {
            float dpmx = 1.0f, dpmy = 1.0f;
            this.makeLogicalUnitScaleFromDpi(dpix, dpiy, ref dpmx, ref dpmy);
            Matrix m = new Matrix();
            // Scale and then Translate with the default prepend order means points are shifted
            // first and scaled afterwards: Lometric at 96 dpi, zoom 1, origin (100,0) turns point
            // (354,0) into 254 times 96/254, which is 96 pixels.
            m.Scale(dpmx * this.scaling, dpmy * this.scaling);
            var pt = Position;
            m.Translate(-pt.X, -pt.Y);
            return m;
        }

        /// <summary>  ペイントマトリクス </summary>
        public override Matrix MakePaintMatrix(float dpix, float dpiy, Point pt, float sc) {
            float dpmx = 1.0f, dpmy = 1.0f;
            this.makeLogicalUnitScaleFromDpi(dpix, dpiy, ref dpmx, ref dpmy);

            // 倍率を加える。Inchとpxの関係から決定される
            Matrix m = new Matrix();
            // Same order as the other overload, with the given origin and zoom replacing Position
            // and scaling.
            m.Scale(dpmx * sc, dpmy * sc);

            // 指定された位置を原点から引く
            m.Translate((float)-pt.X, (float)-pt.Y);
            return m;
        }

        /// <summary> 表示をコントロールを更新する </summary>
        public override void UpdateScrollSize() {
            // スクロールしないため処理不要
        }

        /// <summary> 画面あるいは印刷のデバイスコンテキスト取得 </summary>
        public override Control GetControl() {
            return this.Ctrl;
        }

        /// <summary> 画面あるいは印刷のデータコンテキストを取得 </summary>
        protected override System.Drawing.Graphics GetGraphics() {
            // Needs Ctrl to be set; a new Graphics is created on each call.
            return Graphics.FromHwnd(this.GetControl().Handle);
        }
    }  // End of LogicalUnitScaling4Contorl

} // End of Namespace WelmeRex.DrawUtil.LogicalScalings
