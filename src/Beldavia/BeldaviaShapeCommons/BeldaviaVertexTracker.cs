namespace WelmeRex.Beldavia.BeldaviaShapeCommons {
	using WelmeRex.DrawUtil;
	using WelmeRex.DrawUtil.DrawFW;
	using WelmeRex.DrawUtil.DrawUtils;
	using WelmeRex.DrawUtil.LogicalScalings;
	using WelmeRex.ShapeLib.VEShapes;
	using WelmeRex.ShapeLib.VEShapeMolds;
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
		
	/// <summary>
	/// Beldavia 用 頂点 Tracker.
	/// </summary>
	public class BeldaviaVertexTracker:
		BeldaviaTracker {
		//-------------------------------------------------------------------
		// フィールド.

		/// <summary>
		/// ハンドル枠の線幅の内部が参照する値(論理).
		/// </summary>
		protected float	edge_width_lp	= 10;
		//
		//-------------------------------------------------------------------
		// プロパティ.

		/// <summary>
		/// 運ぶ Shape を取得・設定.
		/// </summary>
		public VEShape	Shape {
			get;
			set;
		}

		/// <summary>
		/// 運ぶ 頂点 を取得・設定.
		/// </summary>
		public VEVertex	Vertex {
			get;
			set;
		}

		/// <summary>
		/// ハンドルサイズ(デバイス)を取得・設定.
		/// </summary>
		public int		EdgeSizeDP {
			get;
			set;
		}
		/// <summary>
		/// ハンドル枠の幅(デバイス)を取得・設定.
		/// </summary>
		public int		EdgeWidthDP {
			get;
			set;
		}

		/// <summary>
		/// Invalidate 膨らまし量(デバイス)を取得.
		/// </summary>
		public int	InflateSizeDP {
			get {
				return	Math.Max( this.EdgeSizeDP, this.EdgeWidthDP );
			}
		}

		//
		//-------------------------------------------------------------------
		// 構築.

		/// <summary>
		/// デフォルト値で初期化.
		/// </summary>
		public BeldaviaVertexTracker() {
			// デフォルト値.
			this.EdgeSizeDP		= 5;
			this.EdgeWidthDP	= 1;
		}
		//
		//-------------------------------------------------------------------
		// 公開処理.

		/// <summary>
		/// トラッキングを開始する.
		/// </summary>
		/// <param name="pt">開始点(デバイス). </param>
		/// <param name="shp">運ぶ Shape. </param>
		/// <param name="vert">運ぶ 頂点. </param>
		public void	StartTracking(
						Point		pt,
						VEShape	shp,
						VEVertex	vert
					) {
			this.Shape	= shp;
			this.Vertex	= vert;

			// ポイントを論理に直して記憶.
			Point	pos	= this.RefLogicalUnit.DP2LP( pt );
			// The logical start is set here, and set again by the base StartTracking below; both
			// set it to the same trimmed point.
			this.StartPosLP	= this.RefTrim.TrimPosition( pos );
			this.NowPosLP		= this.BeforePosLP	= this.StartPosLP;
			
			// ハンドルの編集時線幅.
			this.edge_width_lp	= this.RefLogicalUnit.DP2LPVec(
											this.EdgeWidthDP
										);

			// パラメータ初期化.
			this.StartTracking( pt );
		}

		/// <summary>
		/// Shape1つの外枠を包んでいる一番外側の長方形と頂点の周囲を無効化(デバイス).
		/// Mold の作成が重いかも知れないので、頻繁に使わないように気をつけて..
		/// このクラスではカーソル移動のたびに呼ばれる.
		/// </summary>
		protected void	InvalidateShapeArea() {
			// A mold is built and disposed on every call, and the pool reference is cleared before
			// the pool itself is disposed.
			using ( PathPool pool = new PathPool() ) {
				this.RefShapeMoldCreator.RefPool	= pool;

				// Invalidate する Shape 領域.
				using ( VEShapeMold mold = (VEShapeMold)this.RefShapeMoldCreator.CreateMold(
																		this.Shape
																	) ) {
					Rectangle	rcShape	= mold.RectArea;
					Rectangle	rcDevice	= this.RefLogicalUnit.LP2DP( rcShape );
					rcDevice.Inflate( this.InflateSizeDP, this.InflateSizeDP );

					// Invalidate.
					this.RefCtrl.Invalidate( rcDevice ) ;
				}

				// Invalidate する頂点.
				{
					// The area around the vertex is invalidated as well, because its handle can
					// reach beyond the shape's bounding rectangle.
					Point	vertPos	= this.Vertex.GetPos( this.Shape );
					{
						Rectangle	rcVert	= RectUtil.Point2Rect(
														this.RefLogicalUnit.LP2DP( vertPos ),
														this.InflateSizeDP
													);

						// Invalidate.
						this.RefCtrl.Invalidate( rcVert ) ;
					}
				}
					
				this.RefShapeMoldCreator.RefPool	= null;
			}
		}

		//
		//-------------------------------------------------------------------
		// override.

		/// <summary>
		/// 位置修正して Shapeのあった領域と移動後の領域を無効化.
		/// ※Shape の範囲を全て無効化する. 範囲が広くても無効化しているので、
		/// 描画に時間がかかってしまう.
		/// </summary>
		/// <param name="sender">イベント送信者. </param>
		/// <param name="e">イベント引数. </param>
		public override void	OnMouseMove( object sender, MouseEventArgs e ) {
			// 移動前の Shape の位置を無効化.
			this.InvalidateShapeArea();

			// 新しい位置情報.
			this.UpdatePos( e.Location );

			// 頂点を移動.
			this.Vertex.SetPos( this.Shape, this.NowPosLP );

			// 新しい Shape の位置を無効化.
			this.InvalidateShapeArea();
		}

		/// <summary>
		/// 描画制御.
		/// </summary>
		/// <param name="sender">イベント送信者. </param>
		/// <param name="e">イベント引数. </param>
		public override void	OnPaint( object sender, PaintEventArgs e ) {
			using ( PoolGdis pool = new PoolGdis() ) {
				using ( Matrix mtx = this.RefLogicalUnit.MakePaintMatrix( e.Graphics ) ) {
					using ( new MatrixReleaser( e.Graphics, mtx ) ) {
						// The transform is set here in addition to the releaser, so drawing uses
						// the logical matrix.
						e.Graphics.Transform	= mtx;

						using ( BeldaviaShapeDrawer drw = BeldaviaShapeDrawer.CreateSelectMulti(
															e.Graphics,
															pool,
															this.EdgeSizeDP,
															this.edge_width_lp
														)
						) {
							// Shape を描画.
							drw.Draw( this.Shape );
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
