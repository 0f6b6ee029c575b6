namespace WelmeRex.Beldavia.BeldaviaShapeCommons {
	using WelmeRex.DrawUtil;
	using WelmeRex.DrawUtil.DrawFW;
	using WelmeRex.DrawUtil.DrawUtils;
	using WelmeRex.DrawUtil.LogicalScalings;
	using WelmeRex.ShapeLib.VEShapes;
	using WelmeRex.ShapeLib.VEShapeMolds;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// Beldavia Shape 用 Move Tracker.
	/// </summary>
	public class BeldaviaShapeMoveTracker :
		BeldaviaTracker {
		//--------------------------------------------------------------------
		// フィールド.

		/// <summary>
		/// ハンドルサイズの内部が参照する値(論理).
		/// </summary>
		protected float	edge_size_lp;

		/// <summary>
		/// ハンドル枠の線幅の内部が参照する値(論理).
		/// </summary>
		protected float	edge_width_lp;

		/// <summary>
		/// 運ぶ Shapes の範囲(デバイス, ハンドル含む).
		/// </summary>
		protected Rectangle	shape_rect_dp;

		//-------------------------------------------------------------------
		// プロパティ.

		/// <summary>
		/// 運ぶ Shapes を取得・設定.
		/// </summary>
		public List<VEShape>	Shapes {
			get;
			set;
		}
		/// <summary>
		/// ハンドルサイズ(デバイス)を取得・設定.
		/// </summary>
		public int	EdgeSizeDP {
			get;
			set;
		}
		/// <summary>
		/// ハンドル枠の幅(デバイス)を取得・設定.
		/// </summary>
		public int	EdgeWidthDP {
			get;
			set;
		}
		/// <summary>
		/// Invalidate 膨らまし量(デバイス)を取得.
		/// </summary>
		public int	InflateSizeDP {
			get {
				return Math.Max( this.EdgeSizeDP, this.EdgeWidthDP );
			}
		}

		//-------------------------------------------------------------------
		// 構築.

		/// <summary>
		/// デフォルト値で初期化.
		/// </summary>
		public BeldaviaShapeMoveTracker() {
			// デフォルト値.
			this.EdgeSizeDP		= 5;
			this.EdgeWidthDP	= 1;
		}
		//-------------------------------------------------------------------
		// 公開処理.

		/// <summary>
		/// 表示用 Gdi オブジェクトを作成.
		/// </summary>
		public void	CreateGDIs() {
		}

		/// <summary>
		/// トラッキングを開始する.
		/// </summary>
		/// <param name="pt">開始点(デバイス). </param>
		/// <param name="shps">運ぶ Shape. </param>
		public void	StartTracking(
						Point			pt,
						List<VEShape>	shps
					) {
			// The list is kept by reference, not copied, so later changes by the caller show up in
			// the next paint.
			this.Shapes		= shps;

			// The handle size and frame width are turned into logical units once per drag, because
			// painting runs under the logical matrix and needs sizes in those units.
			this.edge_size_lp	= this.RefLogicalUnit.DP2LPVec( this.EdgeSizeDP );
			this.edge_width_lp	= this.RefLogicalUnit.DP2LPVec( this.EdgeWidthDP );

			// Shape の範囲を設定.
			this.shape_rect_dp	= this.CalcShapeAreaDP();

			// パラメータ初期化.
			this.StartTracking( pt );
		}

		/// <summary>
		/// トラッキングを開始する.
		/// </summary>
		/// <param name="pt">開始点(デバイス). </param>
		/// <param name="shp">運ぶ Shape. </param>
		public void	StartTracking( Point pt, VEShape shp ) {
			// 引数作成.
			List<VEShape> shps	= new List<VEShape>( 1 );
			shps.Add( shp );

			this.StartTracking( pt, shps );
		}

		/// <summary>
		/// 運ぶ一連の Shape の外枠を取得.
		/// </summary>
		/// <returns>Shape の外枠(デバイス). </returns>
		public Rectangle	CalcShapeAreaDP() {
			// Rectangle.Empty marks that nothing has been added yet; with an empty Shapes list the
			// result stays empty and gets no inflate.
			Rectangle rc	= Rectangle.Empty;
			using ( PathPool pool = new PathPool() ) {
				// Molds take their paths from this pool for the length of the loop; the reference
				// is cleared before the pool is disposed.
				this.RefShapeMoldCreator.RefPool	= pool;

				foreach ( VEShape shp in this.Shapes ) {
					using ( VEShapeMold mold = (VEShapeMold)this.RefShapeMoldCreator.CreateMold(
																					shp
																				) ) {
						Rectangle rcShape	= mold.RectArea;

						// The first rectangle is taken as is; a union with Empty would pull the
						// origin (0,0) into the area.
						if ( rc.IsEmpty ) {	// 最初.
							rc	= rcShape;
						} else {
							rc	= Rectangle.Union( rc, rcShape );
						}
					}
				}
				this.RefShapeMoldCreator.RefPool	= null;
			}
			if ( !rc.IsEmpty ) {
				Rectangle rcDevice	= this.RefLogicalUnit.LP2DP( rc );
				// The area is grown by the larger of handle size and frame width so handles drawn
				// on the edge are repainted too, e.g. max(5,1) = 5 device pixels on each side.
				rcDevice.Inflate( this.InflateSizeDP, this.InflateSizeDP );

				return	rcDevice;
			}
			return	rc;
		}

		/// <summary>
		/// 開始位置から見た指定位置の移動量を求める(論理).
		/// </summary>
		/// <param name="pos">対象位置(論理). </param>
		/// <returns>移動量(論理). </returns>
		public Point	GetDeltaLP( Point pos ) {
			// The difference is taken from the trimmed logical start, so the delta follows the
			// same snapping as the positions.
			int	dx	= pos.X - this.StartPosLP.X;
			int	dy	= pos.Y - this.StartPosLP.Y;

			return	new Point( dx, dy );
		}
		/// <summary>
		/// 開始位置から見た現在の対象位置の移動量を求める(論理).
		/// </summary>
		/// <returns>移動量(論理). </returns>
		public Point	GetDeltaLP() {
			return	this.GetDeltaLP( this.NowPosLP );
		}
		//-------------------------------------------------------------------
		// override.

		/// <summary>
		/// 位置修正とInvalidate.
		/// </summary>
		/// <param name="sender">イベント送信者. </param>
		/// <param name="e">イベント引数. </param>
		public override void	OnMouseMove( object sender, MouseEventArgs e ) {
			// UpdatePos copies the old now-position into the before-position first, so the
			// previous rectangle below is the one painted last time.
			this.UpdatePos( e.Location );

			// 消去する矩形を無効化.

			// 前回の移動先を求める( 論理→デバイス ).
			Point deltBeforeLP	= this.GetDeltaLP( this.BeforePosLP );

			// The rectangle is invalidated where it was last drawn, so the old outline is erased.
			Point deltBeforeDP	= this.RefLogicalUnit.LP2DPVec( deltBeforeLP );

			// 前回矩形を無効化.
			Rectangle	dirtyBefore	= this.shape_rect_dp;
			dirtyBefore.Offset( deltBeforeDP );
			this.RefCtrl.Invalidate( dirtyBefore );

			//--------
			// 次の移動先を求める( 論理→デバイス ).
			Point	deltNowLP	= this.GetDeltaLP( this.NowPosLP );

			// The rectangle is also invalidated at the new offset, so the shapes are painted at
			// their new place.
			Point	deltNowDP	= this.RefLogicalUnit.LP2DPVec( deltNowLP );

			// 次の矩形を無効化.
			Rectangle	dirtyNext	= this.shape_rect_dp;
			dirtyNext.Offset( deltNowDP );
			this.RefCtrl.Invalidate( dirtyNext );
		}

		/// <summary>
		/// 描画制御.
		/// </summary>
		/// <param name="sender">イベント送信者. </param>
		/// <param name="e">イベント引数. </param>
		public override void	OnPaint( object sender, PaintEventArgs e ) {
			using ( PoolGdis pool = new PoolGdis() ) {

				// 現在の移動先を求める.
				Point delt	= this.GetDeltaLP( this.NowPosLP );

				using ( Matrix mtx = this.RefLogicalUnit.MakePaintMatrix(
												e.Graphics
											)
				) {
					// 移動先分を平行移動させる.
					mtx.Translate( delt.X, delt.Y );

					using ( MatrixReleaser relMtx = new MatrixReleaser(
															e.Graphics, mtx
														)
					) {
						// The handle size is rounded to whole logical units because the drawer
						// takes an int here.
						using ( BeldaviaShapeDrawer drw = BeldaviaShapeDrawer.CreateSelectMulti(
															e.Graphics,
															pool,
															(int)Math.Round(
																	this.edge_size_lp
																),
															this.edge_width_lp
														)
						) {
							// 各 Shape を運ぶ.
							foreach ( VEShape shp in this.Shapes ) {
								drw.Draw( shp );
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// マウスをアップしたアクションを完了する/取り消す.
		/// バッファの置き換え等を行う.
		/// </summary>
		/// <param name="sender">イベント送信者. </param>
		/// <param name="e">イベント引数. </param>
		public override void	OnMouseUp( object sender, MouseEventArgs e ) {
			// Capture 解除.
			this.ref_ctrl.Capture	= false;

			// 有効なボタン以外は取り消し(再描画含む).
			if ( this.UpJudgeButtons != null ) {
				if ( !this.UpJudgeButtons.Contains( e.Button ) ) {
					// On a cancel the whole control is repainted, so no part of the drag preview
					// stays on screen.
					this.RefCtrl.Invalidate();
					this.IsCancel	= true;
					return;		// 取り消し.
				}
			}

			// 最後の位置の再描画.
			this.OnMouseMove( sender, e );

			this.IsCancel	= false;
		}
		//-------------------------------------------------------------------
	}
}
