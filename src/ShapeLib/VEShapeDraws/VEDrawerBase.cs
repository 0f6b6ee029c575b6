using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.DrawUtil.DrawParameters;
using WelmeRex.DrawUtil.GdiUtils;
namespace WelmeRex.ShapeLib.VEShapeDraws {
	/// <summary>
	/// 図形描画の基本機能. オーバーライドして使います.
	/// </summary>
	public class VEDrawerBase {
		public VEDrawerBase() { }

		/// <summary>
		/// 描画オペレーション
		/// </summary>
		public enum DrwaOperation {
			/// <summary>
			/// 特に指定なし
			/// </summary>
			Default, 
			/// <summary>
			/// 選択中
			/// </summary>
			Select, 
			/// <summary>
			/// 編集中
			/// </summary>
			Editing, 
			/// <summary>
			/// その他
			/// </summary>
			Other, 
		}

		/// <summary>
		/// 参照する描画領域
		/// </summary>
		public Graphics RefGraphics {
			set { this.ref_g = value; }
			get { return this.ref_g; }
		}
		protected Graphics ref_g;

		/// <summary>
		/// 省略値
		/// </summary>
		public int DefaultSize { get { return def_size; } set { def_size = value; } }
		/// <summary>
		/// Default size is 10 unless it is set.
		/// </summary>
		protected int def_size = 10;
		/// <summary>
		/// The default enum value, Default, applies until Operation is set.
		/// </summary>
		protected DrwaOperation draw_operation;

		/// <summary>
		/// グラフィックスの描画オペレーション設定
		/// </summary>
		protected DrwaOperation Operation { get { return draw_operation; } set { draw_operation = value; } }
	}
}
