namespace WelmeRex.Beldavia.BeldaviaShapeCommons {
	using WelmeRex.ShapeLib.VEShapeCommons;
	using WelmeRex.ShapeLib.VEShapeMolds;
	using WelmeRex.ShapeLib.VEShapes;
	using System;
	using System.Drawing;

	/// <summary>
	/// Beldavia 用 Vertex 選択.
	/// </summary>
	public class BeldaviaVertexPicker:
		VEVertexPicker {
		//-------------------------------------------------------------------
		// フィールド.

		/// <summary>
		/// 以前に取得した Vertex のインデックス.
		/// </summary>
		protected int before_vert_idx;
		//
		//-------------------------------------------------------------------
		// プロパティ.
		//
		//-------------------------------------------------------------------
		// 構築.

		/// <summary>
		/// 初期化.
		/// </summary>
		public BeldaviaVertexPicker() {
		}
		//
		//-------------------------------------------------------------------
		// 公開処理.

		/// <summary>
		/// 矩形領域にあるVertexを拾う.
		/// </summary>
		/// <param name="shp"> 対象 Shape. </param>
		/// <param name="rectLP"> x0,y0,x1,y1 の矩形領域(論理) </param>
		/// <param name="bNext"> 以前の次のVERTEXを返すのなら true. false: 一番最初のみを返す. </param>
		/// <returns> ヒットした頂点. ヒットしなかったら null. </returns>
		public VEVertex	PickupVertex(
								VEShape		shp,
								Rectangle	rectLP,
								bool		bNext
							) {
			// Setup runs before picking, so Results holds only the hits for this rectangle.
			this.Setup( rectLP );

			shp.Vertexes.ForEach( v => this.Pick( shp, v ) );

			if ( this.Results.Count == 0 ) {
				return	null;
			}

			VEVertex	res	= null;

			if ( bNext ) {
				// The index moves one step further through the hits and wraps to 0 past the end,
				// so repeated calls cycle through points that overlap; e.g. with 3 hits the
				// indexes run 1, 2, 0, 1.
				this.before_vert_idx++;
				if ( this.Results.Count <= this.before_vert_idx ) {
					this.before_vert_idx	= 0;
				}
				res	= (VEVertex)this.Results[this.before_vert_idx];
			} else {
				// A fresh pick resets the index, so the next bNext call goes on to the second hit.
				res	= (VEVertex)this.Results[0];
				this.before_vert_idx	= 0;
			}

			return	res;
		}
		//
		//-------------------------------------------------------------------
		// override.

		/// <summary>
		/// 条件を満たした特定の VEVertex だけを判定する.
		/// </summary>
		/// <param name="vert">対象ポイント. </param>
		/// <returns>満たした場合はtrue.</returns>
		protected override bool judge_impl( IVEVertex vert ) {
			// 編集可能.
			if ( ((VEVertex)vert).Controllable <= 0 ) {
				return	false;
			}

			return	true;
		}
		//-------------------------------------------------------------------
	}
}
