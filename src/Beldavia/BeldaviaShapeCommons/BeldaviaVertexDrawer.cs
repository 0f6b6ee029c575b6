namespace WelmeRex.Beldavia.BeldaviaShapeCommons {
	using WelmeRex.ShapeLib.VEShapeCommons;
	using WelmeRex.ShapeLib.VEShapeDraws;
	using System.Drawing;

	/// <summary>
	/// Beldavia 用 Vertex Drawer.
	/// </summary>
	public class BeldaviaVertexDrawer :
		VEVertexDrawer {
		//-------------------------------------------------------------------
		// フィールド.
		//-------------------------------------------------------------------
		// プロパティ.
		//-------------------------------------------------------------------
		// 構築.

		/// <summary>
		/// 初期化.
		/// </summary>
		public BeldaviaVertexDrawer() {
		}

		//-------------------------------------------------------------------
		// 公開処理.

		/// <summary>
		/// インスタンスを作成して初期化.
		/// </summary>
		/// <param name="g"> [AddRef] Graphics. </param>
		/// <param name="vert_size"> デフォルトサイズ(デバイス単位). </param>
		/// <returns> BeldaviaVertexDrawer instance. </returns>
		public static BeldaviaVertexDrawer	CreateDefault(
											Graphics	g,
											int			vert_size
								) {
			BeldaviaVertexDrawer	res	= new BeldaviaVertexDrawer();
			// The drawer keeps the new GDI set; the Graphics is held by reference only.
			VEVertexGdis		gdis	= VEVertexGdis.CreateDefault();
			res.VertexGdis	= gdis;
			res.RefGraphics	= g;
			res.DefaultSize	= vert_size;

			return	res;
		}

		//-------------------------------------------------------------------
		// override.

		/// <summary>
		/// 描画する.
		/// </summary>
		/// <param name="shp">対象の shape. 位置取得等に使う. </param>
		/// <param name="vert">対象の頂点. </param>
		public override void Draw( IVEShape shp, IVEVertex vert ) {
			// 描画しない判定.
			if ( !this.IsVisible( vert ) ) {
				return;
			}
			
			// 可変.
			int typeMove	= vert.Controllable;
			// ハンドル.
			if ( typeMove == (int)VertexControllables.Handle ) {
				// Shape がロックされていればハンドルではなく簡易描画.
				if ( ShapeBase.IsLockedShape( shp ) ) {
					// 描画.
					OnDrawDefault( this.ref_g, vert.GetPos( shp ) );
				} else {
					// 描画.
					OnDrawHandle( this.ref_g, vert.GetPos( shp ) );
				}

			// 簡易描画.
			} else {
				// 描画.
				OnDrawDefault( this.ref_g, vert.GetPos( shp ) );
			}
		}
		//-------------------------------------------------------------------
	}
}
