/*
 * Base for mapping logical page coordinates to device pixels: it keeps the unit, the zoom factor
 * with its limits, an index into the ScalingValues table and the page rectangle. The
 * pixels-per-unit factor comes from the DPI: dpi/254 for 0.1 mm, dpi/2540 for 0.01 mm, dpi itself
 * for inches and 1 for pixels, and the static and instance helpers share that table. Derived
 * classes supply the view origin, the control and the scroll update, while the print matrix here
 * uses the unit factor alone, without zoom or origin.
 */
namespace WelmeRex.DrawUtil.LogicalScalings {
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary> PageRectと描画の倍率の関係を示す抽象クラス
    /// 描画物のサイズは寸法で渡されることが多いい
    /// 座標、サイズの論理単位（0.1mmなど）から
    /// ピクセル寸法への座標変換操作のための情報と操作関数を供給する。
    /// 本クラスのMatrixもスクリーンへの描画のためのものである。
    /// 見かけ寸法を縮小することで、描画描画範囲を広げる倍率も担当。
    /// 論理単位とスクリーン寸法との関係は、表示環境や印刷環境による差異が
    /// 生じるため、最終出力に対しての補正情報を供給する
    /// </summary>
    public abstract class LogicalUnitScalingBase : WelmeRex.DrawUtil.DrawFW.LogicalUnitBase {
        /// <summary> 論理単位 0.1mm </summary>
        public const float LogicalUnit_Lometric = 254;
        /// <summary> 論理単位 0.01mm </summary>
        public const float LogicalUnit_Himetric = 2540;

        /// <summary> 倍率の単位 </summary>
        public enum LogicalUnit {
            /// <summary>
            /// Factor 1: coordinates are device pixels and the DPI is ignored.
            /// </summary>
            Pixel,
            /// <summary>
            /// 254 tenths of a millimetre make an inch, so at 96 dpi one unit is about 0.378
            /// pixels.
            /// </summary>
            Lometric,  // 0.1mm
            Himetric,  // 0.01mm
            /// <summary>
            /// The factor is the DPI itself, one pixel per dot.
            /// </summary>
            Inch,

        };

        // 常に、A4 が入るものとする
        public static Size PageSizeLM_A4L = new Size(297 * 10, 210 * 10);
        /// <summary>
        /// A4 portrait, 210 by 297 mm, in 0.1 mm units is 2100 by 2970; the HM sizes below use 0.01
        /// mm units.
        /// </summary>
        public static Size PageSizeLM_A4P = new Size(210 * 10, 297 * 10);
        public static Size PageSizeHM_A4L = new Size(297 * 100, 210 * 100);
        public static Size PageSizeHM_A4P = new Size(210 * 100, 297 * 100);

        /// <summary>
        /// Index 5 of the default table holds 1.0f, matching the starting zoom of 1.0.
        /// </summary>
        protected int scaling_idx;

        // PageRect だけを 保持する
        protected Rectangle pageRect;

        protected LogicalUnit unit;       // 単位 px, 0.1mmなど
        protected float scaling;          // 倍率
        /// <summary>
        /// These limits equal the first and last entries of the default ScalingValues table.
        /// </summary>
        protected float min_scale;
        protected float max_scale;

        /// <summary>  描画の原点座標。
        /// ビュー原点の座標
        /// ビューは左上が原点
        /// ペイントサイズは、0,0。左上が原点
        /// コントロール上に最大に表示されるオブジェクトを示すため。
        /// 
        /// ビュー原点 ＝ 描画の原点ではない。
        /// この変数は、ビュー原点であり
        /// 描画の原点に適用されているかどうかは、ペイントマトリクスの方による。
        /// </summary>
        public abstract Point Position { get; set; }
        /// <summary> 表示をコントロールを更新する </summary>
        public abstract void UpdateScrollSize();
        /// <summary> コントロール取得 </summary>
        public abstract System.Windows.Forms.Control GetControl();

        public delegate Point GetPositionDelegator();
        public delegate void SetScaledPageSize(Rectangle r);

        /// <summary> 倍率の値 </summary>
        public float[] ScalingValues = {
              0.1f,0.2f,0.25f,0.5f,
                0.75f,
              1.0f,
                1.25f,1.5f,2.0f,
                2.5f,3.0f,
              5.0f, 7.5f, 10.0f };

        public LogicalUnitScalingBase() {
            this.unit = LogicalUnit.Pixel;
            this.scaling = 1.0f;
            this.min_scale = 0.1f;
            this.max_scale = 10.0f;
            this.scaling_idx = 5;
            // The default page is A4 landscape in 0.1 mm values, 2970 by 2100, at origin (0,0).
            this.pageRect = new Rectangle(new Point(0, 0), PageSizeLM_A4L);
        }

        public LogicalUnitScalingBase(LogicalUnit lu, Rectangle r_size) {
            this.unit = lu;
            this.scaling = 1.0f;
            this.min_scale = 0.1f;
            this.max_scale = 10.0f;
            this.scaling_idx = 5;
            // The rectangle is stored as given; zoom starts at 1.0 and index 5 as in the default
            // constructor.
            this.pageRect = r_size;
        }

        /// <summary>  ページサイズ Matrixで変換して返却する </summary>
        virtual public Rectangle PageRect {
            get {
                return this.pageRect;
            }
            set {
                this.pageRect = value;
            }
        }

        /// <summary>  獲得可能なDP単位でのページサイズ Matrixで変換して返却する </summary>
        virtual public System.Drawing.Size PageSizeDP {
            get {
                // Returns the logical size unchanged; the control-bound classes override this to
                // convert it to pixels.
                return this.pageRect.Size;
            }
        }

        /// <summary> スケーリングの取得、設定 </summary>
        virtual public float Scaling {
            get { return scaling; }
            set {
                // The value is clamped into min_scale and max_scale, e.g. 0.05 becomes 0.1, and
                // scaling_idx is not updated.
                this.scaling = value;
                if (this.scaling < this.min_scale) {
                    this.scaling = this.min_scale;
                }
                else if (this.scaling > max_scale) {
                    this.scaling = max_scale;
                }
            }
        }

        /// <summary> スケーリングの取得、設定 </summary>
        virtual public int ScalingIndex {
            get { return this.scaling_idx; }
            set {
                // A valid new index also sets the zoom from the table, e.g. index 8 gives 2.0;
                // other values are ignored.
                if (0 <= value && value < this.ScalingValues.Length &&
                    value != this.scaling_idx) {
                    this.scaling_idx = value;
                    this.scaling = this.ScalingValues[this.scaling_idx];
                }
            }
        }

        /// <summary>  スケーリング最小の取得 </summary>
        virtual public bool IsSclingIndexMin {
            get {
                if (scaling_idx == 0) {
                    return true;
                }
                return false;
            }
        }

        /// <summary>  スケーリング最大の取得 </summary>
        virtual public bool IsSclingIndexMax {
            get {
                // With the default table of 14 entries this is true only at index 13, zoom 10.
                if (ScalingValues.Length - 1 == scaling_idx) {
                    return true;
                }
                return false;
            }
        }

        /// <summary> データの単位を取得、設定する </summary>
        virtual public LogicalUnit Unit {
            get { return this.unit; }
            set {
                this.unit = value;
            }
        }

        /// <summary> プリンタマトリクス </summary>
        public override Matrix MakePrintMatrix(float dpix, float dpiy) {
            // Only the unit factor is applied: at 600 dpi with Lometric one unit becomes 600/254,
            // about 2.36 device units, with no zoom or origin shift.
            float dpmx = 1.0f, dpmy = 1.0f;
            this.makeLogicalUnitScaleFromDpi(dpix, dpiy, ref dpmx, ref dpmy);
            Matrix m = new Matrix();

            // プリンタ座標上での論理単位
            m.Scale(dpmx, dpmy);
            return m;
        }

        /// <summary> 論理単位、スケールとスクリーン単位の関係から
        /// 表示物または、印刷物などのDP単位を取得する。
        /// Matrix生成に利用する場所として使用する
        /// 
        /// コントローラーに合わされたDPの倍率。
        /// </summary>
        static public System.Drawing.SizeF MakeLogicalUnitScaleFromDpi(float dpix, float dpiy, LogicalUnitScalingBase.LogicalUnit lu) {

            float dpmx = 1.0f;
            float dpmy = 1.0f;

            // Uses the unit passed in rather than this.unit, so it can be called without an
            // instance; Pixel and unknown values give (1,1).
            switch (lu) {
                case LogicalUnit.Lometric:
                    dpmx = dpix / LogicalUnit_Lometric;
                    dpmy = dpiy / LogicalUnit_Lometric;
                    break;
                case LogicalUnit.Himetric:
                    dpmx = dpix / LogicalUnit_Himetric;
                    dpmy = dpiy / LogicalUnit_Himetric;
                    break;
                case LogicalUnit.Inch:
                    dpmx = dpix;
                    dpmy = dpiy;
                    break;
                default:
                    dpmx = 1.0f;
                    dpmy = 1.0f;
                    break;
            }
            return new SizeF(dpmx, dpmy);
        }

        /// <summary> ppi から DPから論理単位への変換係数を求める。 </summary>
        protected void makeLogicalUnitScaleFromDpi(float dpix, float dpiy, ref float dpmx, ref float dpmy) {
            // Same table as the static helper but keyed on this.unit; every branch overwrites both
            // ref outputs, so their incoming values never matter.
            switch (this.unit) {
                case LogicalUnit.Lometric:
                    dpmx = dpix / LogicalUnit_Lometric;
                    dpmy = dpiy / LogicalUnit_Lometric;
                    break;
                case LogicalUnit.Himetric:
                    dpmx = dpix / LogicalUnit_Himetric;
                    dpmy = dpiy / LogicalUnit_Himetric;
                    break;
                case LogicalUnit.Inch:
                    dpmx = dpix;
                    dpmy = dpiy;
                    break;
                default:
                    dpmx = 1.0f;
                    dpmy = 1.0f;
                    break;
            }
        }
    }  // End of LogicalUnitScalingBase

} // End of Namespace WelmeRex.DrawUtil.LogicalScalings
