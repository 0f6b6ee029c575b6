using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.UniqueIDs;
using WelmeRex.StdLib.ExCollections;
using WelmeRex.ShapeLib.VEShapeCommons;


namespace WelmeRex.ShapeLib.VEShapes
{
	/// <summary>
	/// 生成者目的を限定しない矩形を作る辺クラス。
	/// 内部実態は生成時に VEEdgeRectangleRC を使用しています。
	/// </summary>
	public class VEEdgeRectExtra : VEEdgeRectangleRC
	{
		/// <summary>
		/// Edgeオブジェクトの任意特徴を得ます(プロパティ)。
		/// このプロパティはサブクラスで実装されます。
		/// </summary>
		public override int EdgeFeat { get { return (int)EdgeFeatures.RectExtra; } }
		/// <summary>
		/// 図形頂点IDリストからインスタンスを作成します。
		/// </summary>
		/// <param name="idx">図形頂点IDリスト</param>
		/// <param name="id">Edgeオブジェクトの一意ID</param>
		/// <param name="s">このEdgeオブジェクトを所有するshape</param>
		public VEEdgeRectExtra( IEnumerable<string> idx, string id, IVEShape s ) : base( idx, id, s ) { }
		/// <summary>
		/// IDを設定してインスタンスを作成します。
		/// </summary>
		/// <param name="id">Edgeオブジェクトの一意ID</param>
		public VEEdgeRectExtra( string id ) : base( id ) { }
		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public VEEdgeRectExtra( ) : base( ) { }

		#region ファイル入出力サポート
		/// <summary>
		/// インスタンスのバイナリシリアライズデータをストリームに書き込みます。
		/// </summary>
		/// <param name="w">BinaryWriterオブジェクト</param>
		public override void Write( System.IO.BinaryWriter w )
		{
			// This class adds no fields, so only its own version number follows the rectangle
			// data.
			base.Write( w );

			const int version = 1;
			w.Write( version );

			return;
		}
		/// <summary>
		/// バイナリシリアライズされたデータからインスタンスを生成します。
		/// </summary>
		/// <param name="r">BinaryReaderオブジェクト</param>
		public override void Read( System.IO.BinaryReader r )
		{
			// The rectangle data is read first, then this class's version number, matching the
			// order in Write.
			base.Read( r );

			//バージョンチェック
			if( r.ReadInt32( ) != 1 )
				throw new StdLib.ExIOs.VerException( typeof( VEEdgeMetafile ) );

			// Any version other than 1 throws VerException.
			return;
		}
		/// <summary>
		/// インスタンスを生成します(static)。
		/// </summary>
		/// <param name="r">BinaryReaderオブジェクト</param>
		/// <returns>生成対象のインスタンス</returns>
		public static VEEdgeRectExtra ReadCreate( System.IO.BinaryReader r )
		{
			VEEdgeRectExtra t = new VEEdgeRectExtra( );
			t.Read( r );
			return t;
		}
		#endregion
		/// <summary>
		/// 特別版(ソースコード用)。
		/// ICopyMemberの実装メソッドです。
		/// </summary>
		/// <param name="e">コピー対象インスタンス</param>
		public void CopyMemberRectExtra( VEEdgeRectExtra e )
		{
			// This calls the base copy directly, without the type check in the override below.
			base.CopyMember( e );
		}
		/// <summary>
		/// ICopyMemberの実装メソッドです。
		/// </summary>
		/// <param name="src">コピー対象インスタンス</param>
		/// <returns>コピー結果</returns>
		public override bool CopyMember( object src )
		{
			// The source must be a VEEdgeRectExtra; a plain VEEdgeRectangleRC source returns
			// false.
			if( !( src is VEEdgeRectExtra ) ) return false;

			// The base copy clones fill and brush, so nothing more is needed for this class.
			base.CopyMember( src );

			return true;
		}
		/// <summary>
		/// ICloneableの実装メソッドです。
		/// </summary>
		/// <returns>複製物</returns>
		public override object Clone( )
		{
			// A null id is passed, and CopyMember then copies this instance's values into the new
			// one.
			VEEdgeRectExtra t = new VEEdgeRectExtra( (string)null );
			t.CopyMember( this );
			return t;
		}
		/// <summary>
		/// ハッシュ値を計算します。
		/// </summary>
		/// <returns>ハッシュ値</returns>
		public override int GetHashCode( )
		{
			return base.GetHashCode( );
		}
		/// <summary>
		/// equals オーバーライドメソッドです。
		/// </summary>
		/// <param name="obj">比較対象インスタンス</param>
		/// <returns>比較結果(true/false)</returns>
		public override bool Equals( object obj )
		{
			// The exact type must match even though the base class allows the same kind of
			// comparison.
			if( obj == null || GetType( ) != obj.GetType( ) ) return false;

			return equals_impl( obj );
		}
		/// <summary>
		/// 派生クラスが実装する、equals_impl です。
		/// </summary>
		/// <param name="obj">比較対象インスタンス</param>
		/// <returns>比較結果(true/false)</returns>
		protected override bool equals_impl( object obj )
		{
			if( !( obj is VEEdgeRectExtra ) ) return false;
			if( !base.equals_impl( obj ) ) return false;

			return true;
		}
	}
}
