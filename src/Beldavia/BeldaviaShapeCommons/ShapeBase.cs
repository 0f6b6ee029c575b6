namespace WelmeRex.Beldavia.BeldaviaShapeCommons {
	using WelmeRex.ShapeLib.VEShapeCommons;
	using WelmeRex.ShapeLib.VEShapeElements;
	using WelmeRex.ShapeLib.VEShapes;
	using WelmeRex.StdLib;
	using WelmeRex.StdLib.ExIOs;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;

	/// <summary>
	/// Beldavia Shape 基底.
	/// </summary>
	public abstract class ShapeBase:
		VEIShape {
		//-------------------------------------------------------------------
		// フィールド.

		/// <summary>
		/// true にすると比較を無効にして、全部古いバージョンで読み込まれる.
		/// </summary>
		public static bool	_read_old_ver	= false;
		//
		//-------------------------------------------------------------------
		// プロパティ.

		/// <summary>
		/// Shape の種類を取得.
		/// </summary>
		public abstract int	ShapeKind {
			get;
		}

		/// <summary>
		/// Shape の基本名称を取得.
		/// </summary>
		public abstract string	BaseName {
			get;
		}

		/// <summary>
		/// Shape の名称を取得.
		/// </summary>
		public abstract string	ShapeDispName {
			get;
		}

		/// <summary>
		/// ユーザーデータを取得・設定.
		/// </summary>
		public SortedList<string,string>	CustomData {
			get;
			set;
		}

		/// <summary>
		/// Locked Flag を取得・設定.
		/// </summary>
		public bool			IsLocked {
			get;
			set;
		}
		//
		//-------------------------------------------------------------------
		// 構築.

		/// <summary>
		/// 初期化.
		/// </summary>
		public ShapeBase() {
			// A null CustomData means there are no attributes; the write, clone and compare code
			// all handle null apart from an empty list.
			this.CustomData	= null;
		}
		//
		//-------------------------------------------------------------------
		// 公開処理.

		/// <summary>
		/// vertex id により、形状を維持しながら Shape 内容を更新.
		/// </summary>
		/// <param name="vid"> 対象の頂点 Id. </param>
		/// <returns> 更新した場合は true. </returns>
		public virtual bool UpdateByVertex( string vid ) {
			return	false;
		}

		/// <summary>
		/// vertex が有するObjectにより、形状を維持しながら Shape 内容を更新.
		/// </summary>
		/// <param name="hint"> VertexObjectを渡して Shape で判定できる. </param>
		public virtual void	UpdateByVertex( object hint ) {
		}

		/// <summary>
		/// 全頂点を移動して Shape を移動する.
		/// </summary>
		/// <param name="delt"> 移動量(論理). </param>
		/// <param name="do_disconnect"> 接続解除を行うか(派生クラス用). </param>
		public virtual void MoveIndexed( Point delt, bool do_disconnect = true ) {
			// Each vertex is moved by the same offset, so the shape is shifted without being
			// changed in size or form. The do_disconnect value is not used here.
			this.Vertexes.ForEach(
							delegate( IVEVertex vert ) {
								{
									Point		ptPos	= vert.GetPos( this );
									Point		ptTo	=
											new Point( ptPos.X + delt.X, ptPos.Y + delt.Y );

									vert.SetPos( this, ptTo );
								}
							}
						);
		}

		/// <summary>
		/// 始点の頂点を取得.
		/// </summary>
		/// <returns>始点の頂点. 一般的で無い場合は null. </returns>
		public virtual VEVertex GetVertexSP() {
			return	null;
		}

		/// <summary>
		/// 終点の頂点を取得.
		/// </summary>
		/// <returns>終点の頂点. 一般的で無い場合は null. </returns>
		public virtual VEVertex GetVertexEP() {
			return	null;
		}

		/// <summary>
		/// 主要線を作成する辺を取得.
		/// </summary>
		/// <returns>主要線を作成する辺. 一般的で無い場合は null. </returns>
		public virtual VEEdge GetMainEdge() {
			return	null;
		}

		/// <summary>
		/// 主要線を構成する頂点を取得.
		/// </summary>
		/// <returns> 主要線を構成する頂点. 一般的で無い場合は空配列. </returns>
		public virtual List<VEVertex> GetMainLineVertex() {
			return	new List<VEVertex>();
		}

		/// <summary>
		/// Vertex UID 作成.
		/// </summary>
		/// <param name="pfix"> Vertex ID の前に付ける prefix. </param>
		/// <returns> 決定した Vertex UID. 作成できなかったら null. </returns>
		public virtual string	CreateVertexUID( string pfix = null ) {
			// The search stops below int.MaxValue; it returns the first suffix that is free, e.g.
			// "p_0", then "p_1", and so on. Returns null if all are taken.
			for ( int i = 0 ; i < 2000000000 ; ++i ) {
				string		verId = null;
				if ( !string.IsNullOrEmpty( pfix ) ) {
					// An empty prefix counts as no prefix, so the ids are just "0", "1", and so
					// on.
					verId	= string.Copy( pfix );
					verId	+= "_";
					verId	+= i.ToString();
				} else {
					verId	= i.ToString();
				}

				if ( !this.verts.Dic.ContainsKey( verId ) ) {
					return	verId;
				}
			}

			return	null;
		}
		//
		//-------------------------------------------------------------------
		// override.

		/// <summary>
		/// バイナリに書き込む.
		/// </summary>
		/// <param name="w"> BinaryWriter instance. </param>
		public override void Write( BinaryWriter w ) {
			// ベース.
			base.Write( w );

			// バージョン.
			int	ver	= 2;
			// The version is written after base.Write and before the fields of this class, so Read
			// must read them in the same order.
			w.Write( ver );

			// ベース.
			{
				// 登録式属性.
				this.WriteCustomData( w );

				// ロック.
				w.Write( this.IsLocked );
			}
		}

		/// <summary>
		/// バイナリから読み込む.
		/// </summary>
		/// <param name="r"> BinaryReader instance. </param>
		public override void Read( BinaryReader r ) {
			// ベース.
			base.Read( r );

			// 旧バージョンでは以降を読み込まない. <-- 呼び出し側で指定する.
			if ( _read_old_ver ) {
				return;
			}

			// バージョン.
			int	ver	= r.ReadInt32();
			// Any version other than 2 throws; a new version needs a new branch here and a
			// matching Write.
			if ( ver != 2 ) {
				throw	new VerException( typeof( ShapeBase ) );
			}

			// ベース
			{
				// 登録式属性.
				this.CustomData	= ReadCustomData( r );

				// ロック.
				this.IsLocked		= r.ReadBoolean();
			}
		}

		/// <summary>
		/// 登録式属性 Write.
		/// </summary>
		/// <param name="w"> BinaryWriter instance. </param>
		public void		WriteCustomData( BinaryWriter w ) {
			// 名称 Dic.
			if ( this.CustomData == null ) {
				// A leading bool marks null apart from an empty list, so a null list comes back as
				// null when read.
				w.Write( false );
			} else {
				w.Write( true );
				w.Write( this.CustomData.Count );
				foreach ( string id in this.CustomData.Keys ) {
					string	val	= this.CustomData[id];
					// ID.
					w.Write( id );
					// 名称.
					w.Write( val );
				}
			}
		}

		/// <summary>
		/// 登録式属性 Read.
		/// </summary>
		/// <param name="r"> BinaryReader instance. </param>
		/// <returns> 読みこんだ値. 登録式属性が無ければ null. </returns>
		public static SortedList<string,string>	ReadCustomData( BinaryReader r ) {
			if ( r.ReadBoolean() ) {
				// The count is trusted as written; a corrupt negative value makes the SortedList
				// capacity throw.
				int	ptNum	= r.ReadInt32();
				SortedList<string,string>	res	= new SortedList<string,string>( ptNum );
				for ( int i = 0 ; i < ptNum ; ++i ) {
					// ID.
					string	id	= r.ReadString();
					// 名称.
					string	val	= r.ReadString();

					// A repeated key makes Add throw; a list written by WriteCustomData never has
					// one.
					res.Add( id, val );
				}

				return	res;
			} else {
				return	null;
			}
		}

		/// <summary>
		/// リソースを src からコピー.
		/// </summary>
		/// <param name="src"> コピー元. </param>
		public virtual void	CopyResource( VEShape src ) {
			VEVertexes	verSrc	= (VEVertexes)src.Vertexes;
			VEEdges		edgSrc	= (VEEdges)src.Edges;
			// The vertex and edge lists are cloned, so later edits do not reach back to src.
			this.verts	= (VEVertexes)verSrc.Clone();		// 全部書き込まれる.
			this.edges	= (VEEdges)edgSrc.Clone();		// 全部書き込まれる.

			// ID もコピー.
			this.Uid	= src.Uid;

			// 参照 Shape を更新.
			this.Vertexes.UpdateAllRefShape( this );
			this.Edges.UpdateAllRefShape( this );
			
			// From here on new ids come from the unique-ID tool and not from any creator that came
			// with src.
			this.verts.UidCreator	= StdLib.UniqueIDs.UidStringTool.MakeUniqueID;
			this.edges.UidCreator	= StdLib.UniqueIDs.UidStringTool.MakeUniqueID;
		}

		/// <summary>
		/// メンバのコピー. CopyTo() から使う.
		/// </summary>
		/// <param name="src"> 元になるインスタンス. </param>
		/// <returns> true:成功. </returns>
		public override bool	CopyMember( object src ) {
			if ( !( src is ShapeBase ) ) {
				return	false;
			}
			// The base members are copied first; a src that is not a ShapeBase copies nothing and
			// returns false.
			base.CopyMember( src );

			ShapeBase	shp	= (ShapeBase)src;

			this.CustomData	= CloneCustomData( shp.CustomData );
			this.IsLocked		= shp.IsLocked;

			return	true;
		}

		/// <summary>
		/// 登録式属性複製.
		/// </summary>
		/// <param name="src"> コピー元. </param>
		/// <returns> コピーされた登録式属性. コピー元が null なら null. </returns>
		public static SortedList<string,string>	CloneCustomData(
														SortedList<string,string>	src
													) {
			if ( src == null ) {
				return	null;		// 本当に null.
			}

			SortedList<string,string>	cloned
								= new SortedList<string,string>( src.Count );
			foreach ( string key in src.Keys ) {
				string	val	= src[key];

				// A null value is turned into an empty string, so a clone can differ from src in
				// IsEqualsCustomData when a value was null.
				if ( string.IsNullOrEmpty( val ) ) {
					val	= "";
				}
				cloned.Add( string.Copy( key ), string.Copy( val ) );
			}

			return	cloned;
		}

		/// <summary>
		/// 独自実装された Equals.
		/// </summary>
		/// <param name="obj"> 比較対象. </param>
		/// <returns>
		/// 等しいなら true. 等しく無い場合は false.
		/// 通常は 参照が等しかった場合のみ true. 参照が( null==null ) は true で扱って下さい.
		/// </returns>
		protected override bool	equals_impl(
									object obj
								) {
			if ( !( obj is ShapeBase ) ) {
				return	false;
			}
			if ( !base.equals_impl( obj ) ) {
				return	false;
			}
			ShapeBase	shp	= (ShapeBase)obj;

			// 登録式属性.
			if ( !IsEqualsCustomData( this.CustomData, shp.CustomData ) ) {
				return	false;
			}
			// Locked Flag.
			if ( this.IsLocked != shp.IsLocked ) {
				return	false;
			}

			return	true;
		}

		/// <summary>
		/// 登録式属性の比較.
		/// </summary>
		/// <param name="obj1"> 1つ目. </param>
		/// <param name="obj2"> 2つ目. </param>
		/// <returns>
		/// 等しいなら true. 等しく無い場合は false.
		/// 両方 null の場合は true.
		/// </returns>
		public static bool	IsEqualsCustomData(
								SortedList<string,string>	obj1,
								SortedList<string,string>	obj2
							) {
			// Null and an empty list are not equal here; only null with null, or lists with the
			// same keys and values, count as equal.
			if ( (obj1 == null) && (obj2 == null) ) {
				return	true;
			} else if ( (obj1 != null) && (obj2 != null) ) {
				// 同じ数.
				if ( obj1.Count != obj2.Count ) {
					return	false;
				}

				// 全ての key が一致.
				foreach ( string key in obj1.Keys ) {
					if ( !obj2.ContainsKey( key ) ) {
						return	false;
					}

					string	val1	= obj1[key];
					string	val2	= obj2[key];
					// The values are compared with the string == operator, so the text is compared
					// and not the references.
					if ( val1 != val2 ) {
						return	false;
					}
				}

				return	true;
			} else {
				return	false;
			}
		}

		/// <summary>
		/// Shape がロック状態かどうかを判定する.
		/// </summary>
		/// <param name="shp">Shape.</param>
		/// <returns>true:ロック状態. false:アンロック.
		/// ShapeBase 非対応の Shape は false.
		/// </returns>
		public static bool	IsLockedShape( IVEShape shp ) {
			// A shape that is not a ShapeBase has no lock flag and is always treated as unlocked.
			ShapeBase	shpBase	= shp as ShapeBase;
			if ( shpBase != null ) {
				return	shpBase.IsLocked;
			} else {
				// Locked 非対応 Shape はアンロック扱い.
				return	false;
			}
		}
		//-------------------------------------------------------------------
		// enum, struct.

		#region    Shapeの種類 enum.

		/// <summary>
		/// Shape の種類.
		/// </summary>
		public enum ShapeKinds {
			/// <summary>
			/// 不明.
			/// </summary>
			Unknown		= 0,
			/// <summary>
			/// 線群.
			/// </summary>
			Lines		= 1,
			/// <summary>
			/// 曲線.
			/// </summary>
			Curve		= 2,
			/// <summary>
			/// 多角形.
			/// </summary>
			Polygon		= 3,
			/// <summary>
			/// 閉曲線.
			/// </summary>
			ClosedCurve	= 4,
			/// <summary>
			/// 矩形.
			/// </summary>
			Rectangle	= 5,
			/// <summary>
			/// 楕円.
			/// </summary>
			Ellipse		= 6,
			/// <summary>
			/// 矩形テキスト.
			/// </summary>
			TextRect	= 7,
			/// <summary>
			/// 線テキスト.
			/// </summary>
			TextLine	= 8,
			/// <summary>
			/// Group.
			/// </summary>
			Group		= 100,
			/// <summary>
			/// Meta File.
			/// </summary>
			MetaFile	= 101,
			/// <summary>
			/// Bitmap File.
			/// </summary>
			Bitmap		= 102,
			/// <summary>
			/// Pdf File.
			/// </summary>
			Pdf			= 103,
		}
		#endregion
		//
		//-------------------------------------------------------------------
	}
}
