using System;
using System.ComponentModel.Design.Serialization;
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
	/// 辺の半半径を得るクラスです。
	/// </summary>
	public class VEEdgeRadiusParameter : ICopyMember, ICloneable
	{
		/// <summary>
		/// 半径の実態です。
		/// </summary>
		protected int edge_radius = 100;
		/// <summary>
		/// コストラクタ。
		/// </summary>
		public VEEdgeRadiusParameter( ) { }

		#region プロパティ
		/// <summary>
		/// 半径を取得または設定します。
		/// </summary>
		public int Radius
		{
			// The value is not range-checked, so zero or negative radii are stored and saved
			// unchanged.
			get { return edge_radius; }
			set { edge_radius = value; }
		}
		#endregion

		#region ファイル入出力サポート
		/// <summary>
		/// インスタンスのバイナリシリアライズデータをストリームに書き込みます。
		/// </summary>
		/// <param name="w">BinaryWriterオブジェクト</param>
		public void Write( System.IO.BinaryWriter w )
		{
			// ReadCreate rejects any version other than 1, so this number and the field layout
			// after it must change together.
			const int version = 1;//classバージョン
			w.Write( version );

			w.Write( (int)this.Radius );
			return;
		}
		/// <summary>
		/// バイナリシリアライズされたデータからインスタンスを生成します。
		/// </summary>
		/// <param name="r">BinaryReaderオブジェクト</param>
		/// <returns>生成されたオブジェクトインスタンス</returns>
		public static VEEdgeRadiusParameter ReadCreate( System.IO.BinaryReader r )
		{
			//バージョンチェック
			if( r.ReadInt32( ) != 1 )
				throw new VerException( typeof( VEEdgeRadiusParameter ) );

			VEEdgeRadiusParameter t = new VEEdgeRadiusParameter( );
			// The radius is read as one Int32, matching the single int that Write puts after the
			// version.
			t.Radius = r.ReadInt32( );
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
		public bool CopyMember( object src )
		{
			// Any other type returns false and leaves the radius unchanged.
			if( !( src is VEEdgeRadiusParameter ) )
				return false;
			VEEdgeRadiusParameter v = (VEEdgeRadiusParameter)src;
			this.Radius = v.Radius;
			return true;
		}
		/// <summary>
		/// ICloneable の実装 Clone メソッド。
		/// VEEdgeRadiusParameterタイプの複製物を生成する。
		/// </summary>
		/// <returns>複製物</returns>
		public object Clone( )
		{
			VEEdgeRadiusParameter v = new VEEdgeRadiusParameter( );
			v.CopyMember( this );
			return v;
		}
		/// <summary>
		/// ハッシュ値を計算します。
		/// </summary>
		/// <returns>ハッシュ値</returns>
		public override int GetHashCode( )
		{
			// The radius itself is the hash, which agrees with Equals because Equals compares only
			// the radius.
			return Radius;
		}
		/// <summary>
		/// equals オーバーライドメソッド。
		/// </summary>
		/// <param name="obj">比較評価対象のインスタンス</param>
		/// <returns>比較結果(true/false)</returns>
		public override bool Equals( object obj )
		{
			// A subclass instance with the same radius also counts as equal, because this check
			// uses is and not an exact type match.
			if( obj is VEEdgeRadiusParameter )
			{
				VEEdgeRadiusParameter v = (VEEdgeRadiusParameter)obj;
				if( this.Radius == v.Radius )
					return true;
			}

			return false;
		}
		#endregion
	}
}
