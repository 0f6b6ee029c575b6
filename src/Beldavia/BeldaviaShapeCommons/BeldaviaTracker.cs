namespace WelmeRex.Beldavia.BeldaviaShapeCommons {
	using WelmeRex.DrawUtil.DrawFW;
	using WelmeRex.DrawUtil.LogicalScalings;
	using WelmeRex.GuiLib.DrawingGrids;
	using WelmeRex.ShapeLib.VEShapeEdits;
	using WelmeRex.ShapeLib.VEShapeMolds;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// Beldavia 用 Tracker.
	/// </summary>
	public class BeldaviaTracker :
		VETracker {
		//-------------------------------------------------------------------
		// プロパティ.

		/// <summary>
		/// 引き継ぎ用 EdgeMold Creator を refer で取得・設定.
		/// </summary>
		public BeldaviaEdgeMoldCreator	RefEdgeMoldCreator {
			get;
			set;
		}

		/// <summary>
		/// 引き継ぎ用 ShapeMold Creator を refer で取得・設定.
		/// </summary>
		public BeldaviaShapeMoldCreator	RefShapeMoldCreator {
			get;
			set;
		}

		/// <summary>
		/// キャンセルされた状態になっているか取得・設定.
		/// </summary>
		public bool			IsCancel {
			get;
			set;
		}

		//-------------------------------------------------------------------
		// 構築.

		/// <summary>
		/// 初期化.
		/// </summary>
		public BeldaviaTracker() {
		}

		//-------------------------------------------------------------------
		// 公開処理.


		/// <summary>
		/// 初期化する.
		/// </summary>
		/// <param name="c"> DrawingGridControl instance. </param>
		/// <param name="smc"> refer. Shape Mold Create instance. </param>
		public void	Init(
						DrawingGridControl	c,
						BeldaviaShapeMoldCreator	smc
					) {
			// The control serves as both the ITrimPos and the owner of the scaling, and the edge
			// creator is taken from the shape creator; the cast fails if that creator is not an
			// BeldaviaEdgeMoldCreator.
			this.Init( c, c.RefLus, c, (BeldaviaEdgeMoldCreator)smc.EdgeMoldCreator, smc );
		}

		/// <summary>
		/// 初期化する.
		/// </summary>
		/// <param name="c">対象 Control. </param>
		/// <param name="arg_lus">LogicalUnitScalingBase. </param>
		/// <param name="tp">ITrimPos. </param>
		/// <param name="emc">EdgeMoldCreator. </param>
		/// <param name="smc">refer. Shape Mold Create instance. </param>
		public void Init(
						Control c,
						LogicalUnitScalingBase	arg_lus,
						ITrimPos				tp,
						BeldaviaEdgeMoldCreator		emc,
						BeldaviaShapeMoldCreator	smc
					) {
			this.RefCtrl			= c;
			this.RefLogicalUnit		= arg_lus;
			this.RefTrim			= tp;
			this.RefEdgeMoldCreator	= emc;
			this.RefShapeMoldCreator						= smc;

			// 主に左ボタンを押したときのUpで処理するよう設定.
			this.UpJudgeButtons			= new List<MouseButtons>( 1 );
			this.UpJudgeButtons.Add( MouseButtons.Left );
		}

		/// <summary>
		/// トラッキングを開始する.
		/// </summary>
		/// <param name="pt">開始点(デバイス). </param>
		public void StartTracking( Point pt ) {
			// マウスポイント.
			this.NowPos			= this.BeforePos	= this.StartPos		= pt;			// デバイス.

			Point					tmpLsc	= this.RefLogicalUnit.DP2LP( pt );

			// 論理.
			this.StartPosLP	= this.RefTrim.TrimPosition( tmpLsc );
			this.NowPosLP		= this.BeforePosLP	= this.StartPosLP;

			// This clears any cancel left over from an earlier drag.
			this.IsCancel	= false;
		}

		/// <summary>
		/// 位置情報を更新する.
		/// </summary>
		public void UpdatePos( Point pt ) {
			// 前回座標を記憶.
			this.before_pos		= this.now_pos;
			this.now_pos		= pt;

			Point	tmpLsc;

			// [デバイス->論理] に変換して記憶する..
			tmpLsc	= this.RefLogicalUnit.DP2LP( this.before_pos );
			this.BeforePosLP		= this.RefTrim.TrimPosition( tmpLsc );

			tmpLsc	= this.RefLogicalUnit.DP2LP( this.now_pos );
			this.NowPosLP			= this.RefTrim.TrimPosition( tmpLsc );
		}

		//-------------------------------------------------------------------
		// override.

		/// <summary>
		/// 位置情報を更新する.
		/// </summary>
		/// <param name="sender">イベント送信者. </param>
		/// <param name="e">イベント引数. </param>
		public override void OnMouseMove( object sender, MouseEventArgs e ) {
			// 位置情報を更新.
			this.UpdatePos( e.Location );
		}

		/// <summary>
		/// パスの描画部分.
		/// </summary>
		/// <param name="sender">イベント送信者. </param>
		/// <param name="e">イベント引数. </param>
		public override void OnPaint( object sender, PaintEventArgs e ) {
		}

		/// <summary>
		/// マウスをアップしたアクションを完了する/取り消す.
		/// バッファの置き換え等を行う.
		/// </summary>
		/// <param name="sender">イベント送信者.</param>
		/// <param name="e">イベント引数.</param>
		public override void OnMouseUp( object sender, MouseEventArgs e ) {
			// 有効なボタン以外は取り消し(再描画含む).
			if ( this.UpJudgeButtons != null ) {
				if ( !this.UpJudgeButtons.Contains( e.Button ) ) {
					// Here the mouse capture is not released on a cancel; it is released only
					// after a valid button.
					this.IsCancel	= true;
					return;		// 取り消し.
				}
			}

			// 有効なボタンだった.

			// 位置情報更新.
			this.now_pos	= e.Location;

			this.IsCancel	= false;

			// Capture 解除.
			this.ref_ctrl.Capture	= false;
		}
		//-------------------------------------------------------------------
	}
}
