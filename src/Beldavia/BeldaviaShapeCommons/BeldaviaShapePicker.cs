namespace WelmeRex.Beldavia.BeldaviaShapeCommons {
	using WelmeRex.ShapeLib.VEShapeMolds;
	using WelmeRex.ShapeLib.VEShapes;
	using System.Collections.Generic;

	/// <summary>
	/// 対象Shape Mold 選択処理.
	/// </summary>
	public class BeldaviaShapePicker :
		VEShapePicker<VEShape> {
		//-------------------------------------------------------------------
		// フィールド.

		/// <summary>
		/// refer. 対象の Shape Mold を構築する.
		/// </summary>
		protected VEShapeMoldCreator	ref_mold_creator;

		/// <summary>
		/// refer. Shape Molds.
		/// </summary>
		protected Dictionary<string,VEShapeCompositeMold>	ref_molds;

		/// <summary>
		/// refer. Mold 取得 Function.
		/// </summary>
		protected BeldaviaShapePicker.GetMoldDelegator	mold_func;

		//
		//-------------------------------------------------------------------
		// プロパティ.

		/// <summary>
		/// refer. Shape Molds を取得・設定.
		/// </summary>
		public Dictionary<string,VEShapeCompositeMold>	RefMolds {
			get {
				return	this.ref_molds;
			}
			set {
				// The dictionary is kept by reference and is not read by any code in this class.
				this.ref_molds	= value;
			}
		}

		/// <summary>
		/// refer. Mold 取得 Function を取得・設定.
		/// </summary>
		public BeldaviaShapePicker.GetMoldDelegator	MoldFunc {
			get {
				return	this.mold_func;
			}
			set {
				this.mold_func	= value;
			}
		}

		//
		//-------------------------------------------------------------------
		// 構築.

		/// <summary>
		/// 対象Shape Mold 作成クラスを設定して初期化.
		/// </summary>
		/// <param name="mc">対象の Shape Mold を構築する. </param>
		public BeldaviaShapePicker( VEShapeMoldCreator mc ) {
			// Only CreateMold uses this creator; with the other constructor it stays null.
			this.ref_mold_creator	= mc;
		}
		
		/// <summary>
		/// Function を指定して初期化.
		/// </summary>
		/// <param name="func">Shape から Mold を取得する Function. </param>
		public BeldaviaShapePicker( BeldaviaShapePicker.GetMoldDelegator func ) {
			// Only GetMold uses this function; with the other constructor it stays null.
			this.mold_func	= func;
		}

		//
		//-------------------------------------------------------------------
		// 非公開処理.

		/// <summary>
		/// Shape に対応する Mold を取得.
		/// </summary>
		/// <param name="shp">対象 Shape. </param>
		/// <returns>対応する Mold. 作成していない場合は null. </returns>
		protected override IVEShapeMold GetMold( VEShape shp ) {
			// 設定されている Function から処理させる.
			return	this.mold_func( shp );
		}

		/// <summary>
		/// 対応する Mold が作成されていない場合に、そのための処理.
		/// </summary>
		/// <param name="shp">対象 Shape. </param>
		/// <returns>作成した Mold. null の場合は GetMold 不要. </returns>
		protected override IVEShapeMold CreateMold( VEShape shp ) {
			// The creator is called with no null check, so it must be given through the
			// constructor before a mold has to be built.
			return	this.ref_mold_creator.CreateMold( shp );
		}

		/// <summary>
		/// 選択対象である状態か判定.
		/// </summary>
		/// <param name="shp">対象 Shape. </param>
		/// <returns>
		/// 選択対象である状態なら true.
		/// 選択対象外なら false. リストに残さず抜ける.
		/// 無条件で選択対象にする場合は、常に true を返すようにして下さい.
		/// </returns>
		protected override bool	IsSelectable( VEShape shp ) {
			// Beldavia では Locked も選択可能なので無視.
			return	true;
		}

		//
		//-------------------------------------------------------------------
		// delegate.

		/// <summary>
		/// Shape から Mold を取得する Function.
		/// </summary>
		/// <param name="shp">対象 Shape. </param>
		/// <returns>対応する Mold. </returns>
		public delegate IVEShapeMold GetMoldDelegator( VEShape shp );

		//-------------------------------------------------------------------
	}
}
