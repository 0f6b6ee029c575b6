using System;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.IO;

using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.UniqueIDs;
using WelmeRex.StdLib.ExCollections;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.DrawUtil.DrawParameters;
using WelmeRex.ShapeLib.VEShapeCommons;


namespace WelmeRex.ShapeLib.VEShapes
{
	/// <summary>
	/// 辺の半シエチを得るクラスです。
	/// </summary>
	public class VEEdgeSizeParameter : ICopyMember, ICloneable
	{
		/// <summary>
		/// 半シエチの実態です。
		/// </summary>
		protected Size edge_size = new Size( 100, 100 );
		/// <summary>
		/// コストラクタ。
		/// </summary>
		public VEEdgeSizeParameter( ) { }
		/// <summary>
		/// コストラクタ。
		/// </summary>
		/// <param name="w">Size.Width パラメータ</param>
		/// <param name="h">Size.Height パラメータ</param>
		public VEEdgeSizeParameter( int w, int h )
		{
			// The size is stored as given, with no range check; zero or negative values are kept.
			this.edge_size.Width = w;
			this.edge_size.Height = h;
		}

		#region プロパティ
		/// <summary>
		/// 半シエチを取得または設定します。
		/// </summary>
		public Size EdgeSize
		{
			get { return this.edge_size; }
			set { this.edge_size = value; }
		}
		#endregion

		#region ファイル入出力サポート
		/// <summary>
		/// インスタンスのバイナリシリアライズデータをストリームに書き込みます。
		/// virtual method です。
		/// </summary>
		/// <param name="w">BinaryWriterオブジェクト</param>
		public virtual void Write( System.IO.BinaryWriter w )
		{
			// Read accepts only version 1, followed by width and then height.
			const int version = 1;//classバージョン
			w.Write( version );

			w.Write( this.EdgeSize.Width );
			w.Write( this.EdgeSize.Height );
		}
		/// <summary>
		/// バイナリシリアライズされたストリームからインスタンスを生成します。
		/// virtual method です。
		/// </summary>
		/// <param name="r">BinaryReaderオブジェクト</param>
		public virtual void Read( System.IO.BinaryReader r )
		{
			//バージョンチェック
			if( r.ReadInt32( ) != 1 )
				throw new VerException( typeof( VEEdgeSizeParameter ) );

			// The stream values replace the current size, so the defaults are overwritten.
			this.edge_size.Width = r.ReadInt32( );
			this.edge_size.Height = r.ReadInt32( );
		}
		/// <summary>
		/// バイナリシリアライズされたストリームからインスタンスを生成します。
		/// </summary>
		/// <param name="r">BinaryReaderオブジェクト</param>
		/// <returns>生成対象のインスタンス</returns>
		public static VEEdgeSizeParameter ReadCreate( System.IO.BinaryReader r )
		{
			VEEdgeSizeParameter t = new VEEdgeSizeParameter( );
			t.Read( r );
			return t;
		}
		#endregion
		#region ICopyMember の実装
		/// <summary>
		/// ICopyMemberの実装コピーメソッドです。
		/// 複製可能インスタンスから、値をコピーします。
		/// </summary>
		/// <param name="src">コピー対象インスタンス</param>
		/// <returns>成功失敗(true/false)</returns>
		public virtual bool CopyMember( object src )
		{
			if( !( src is VEEdgeSizeParameter ) )
				return false;
			VEEdgeSizeParameter v = (VEEdgeSizeParameter)src;
			// Size is a value type, so copying width and height leaves no shared state between the
			// two instances.
			this.edge_size.Width = v.EdgeSize.Width;
			this.edge_size.Height = v.EdgeSize.Height;
			return true;
		}
		/// <summary>
		/// ICloneable の実装 Clone メソッド。
		/// VEEdgeSizeParameterタイプの複製物を生成する。
		/// </summary>
		/// <returns>複製物</returns>
		public virtual object Clone( )
		{
			VEEdgeSizeParameter v = new VEEdgeSizeParameter( );
			v.CopyMember( this );
			return v;
		}
		/// <summary>
		/// ハッシュ値を計算します。
		/// </summary>
		/// <returns>ハッシュ値</returns>
		public override int GetHashCode( )
		{
			// This uses the Size hash, so instances that compare equal get the same hash.
			return this.EdgeSize.GetHashCode( );
		}
		/// <summary>
		/// equals オーバーライド。
		/// </summary>
		/// <param name="obj">比較評価対象のインスタンス</param>
		/// <returns>比較結果(true/false)</returns>
		public override bool Equals( object obj )
		{
			// The exact type must match, so a subclass with the same size does not count as equal.
			if( obj == null || GetType( ) != obj.GetType( ) ) return false;

			return equals_impl( obj );
		}
		/// <summary>
		/// equals メソッドが classのGetTypeで判定して
		/// 同一クラスであると判定したあと実行される メソッドです。
		/// virtual です。
		/// </summary>
		/// <param name="obj">比較評価対象のインスタンス</param>
		/// <returns>比較結果(true/false)</returns>
		protected virtual bool equals_impl( object obj )
		{
			if( obj is VEEdgeSizeParameter )
			{
				VEEdgeSizeParameter v = (VEEdgeSizeParameter)obj;
				if( this.EdgeSize != v.EdgeSize )
					return false;
				return true;
			}

			return false;
		}
		#endregion
	}
}
