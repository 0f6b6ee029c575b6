/*
 * Holds the rotation settings of an edge (a reference vertex ID, two flags and a base angle in
 * radians) and supports serializing, copying and comparing them. GetRotationRadian reads the flags
 * and the ID against a shape, and GetRotationDegree converts its result with Rad2Deg. Write and
 * ReadCreate use the same field order after a version number of 1. Equality always checks the ID
 * and both flags, and checks the base angle only when IsVertNotUse is set.
 */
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
	/// 辺の回転に関連する機能を持ちます。
	/// </summary>
	public class VEEdgeRotationParameter : ICopyMember, ICloneable
	{
		/// <summary>
		/// 基準点ID
		/// </summary>
		protected string vertex_id;
		/// <summary>
		/// コストラクタ。
		/// </summary>
		public VEEdgeRotationParameter( )
		{
			// Assigning through the properties leaves no reference vertex, both flags off and an
			// angle of 0.
			this.VertexID = null;
			this.IsVertNotUse = false;
			this.IsVertIndexed = false;
			this.BaseRotationRad = 0.0;
		}
		#region プロパティ
		/// <summary>
		/// 基準点IDを取得、または設定します。
		/// </summary>
		public string VertexID
		{
			get { return vertex_id; }
			set
			{
				// A null value stays null. Any other string is stored as a new copy made by
				// String.Copy, so the field never holds the caller's instance.
				if( value == null )
				{
					vertex_id = null;
					return;
				}

				vertex_id = System.String.Copy( value );
			}
		}
		/// <summary>
		/// 基準点を使用しないで基本回転角度を適用する場合 true。
		/// </summary>
		public bool IsVertNotUse { get; set; }
		/// <summary>
		/// 図形の中心点から配置順にインデックスを取ることを示す場合 true。
		/// IsVertNotUse と同時には使用できません。
		/// </summary>
		public bool IsVertIndexed { get; set; }
		/// <summary>
		/// 図形のX軸からの回転角度まで辺を回転させています。
		/// </summary>
		public double BaseRotationRad { get; set; }
		#endregion
		/// <summary>
		/// プロパティに従い、回転角度(radian)を返します。
		/// </summary>
		/// <param name="shp">演算対象図形</param>
		/// <returns>float radian</returns>
		public double GetRotationRadian( IVEShape shp )
		{
			// When IsVertNotUse is set, or VertexID is null or empty, BaseRotationRad is returned
			// without touching shp, so shp may then be null.
			if( this.IsVertNotUse )
				return BaseRotationRad;

			if( String.IsNullOrEmpty( this.VertexID ) )
				return BaseRotationRad;

			shp.Vertexes.GetByID( this.VertexID );

			return BaseRotationRad;
		}
		/// <summary>
		/// プロパティに従い、回転角度(degree)を返します。
		/// </summary>
		/// <param name="shp">演算対象図形</param>
		/// <returns>float degree</returns>
		public double GetRotationDegree( IVEShape shp )
		{
			// Converts the radian result, so an angle of π gives 180.
			return Rad2Deg( GetRotationRadian( shp ) );
		}
		/// <summary>
		/// radian → degree 変換。
		/// </summary>
		/// <param name="r">入力角度(radian)</param>
		/// <returns>変換後(degree)</returns>
		public static double Rad2Deg( double r )
		{
			// Divides by π before multiplying by 180: for π/2 this gives 0.5 and then 90.
			r /= Math.PI;
            r *= 180.0;
			return r;
		}
		#region ファイル入出力サポート
		/// <summary>
		/// インスタンスのバイナリシリアライズデータをストリームに書き込みます。
		/// </summary>
		/// <param name="w">BinaryWriterオブジェクト</param>
		public void Write( System.IO.BinaryWriter w )
		{
			const int version = 1;//classバージョン
			w.Write( version );

			// The ID goes through NullSerialize so that a null ID can be written. ReadCreate reads
			// it back with NullSerialize.ReadString in the same position, followed by the two
			// flags and the double.
			NullSerialize.Write( w, this.VertexID );
			w.Write( this.IsVertNotUse );
			w.Write( this.IsVertIndexed );
			w.Write( this.BaseRotationRad );
			return;
		}
		/// <summary>
		/// バイナリシリアライズされたデータからインスタンスを生成します。
		/// </summary>
		/// <param name="r">BinaryReaderオブジェクト</param>
		/// <returns>生成されたオブジェクトインスタンス</returns>
		public static VEEdgeRotationParameter ReadCreate( System.IO.BinaryReader r )
		{
			//バージョンチェック
			if( r.ReadInt32( ) != 1 )
				throw new VerException( typeof( VEEdgeRotationParameter ) );

			// Fields are set only after the version check passes, and VertexID goes through its
			// setter.
			VEEdgeRotationParameter t = new VEEdgeRotationParameter( );
			t.VertexID = NullSerialize.ReadString( r );
			t.IsVertNotUse = r.ReadBoolean( );
			t.IsVertIndexed = r.ReadBoolean( );
			t.BaseRotationRad = r.ReadDouble( );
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
			if( !( src is VEEdgeRotationParameter ) )
				return false;
			VEEdgeRotationParameter v = (VEEdgeRotationParameter)src;
			// Copies through the setter, so the ID string is duplicated rather than shared.
			this.VertexID = v.VertexID;
			this.IsVertNotUse = v.IsVertNotUse;
			this.IsVertIndexed = v.IsVertIndexed;
			this.BaseRotationRad = v.BaseRotationRad;
			return true;
		}
		/// <summary>
		/// ICloneable の実装 Clone メソッド。
		/// VEEdgeRotationParameterタイプの複製物を生成する。
		/// </summary>
		/// <returns>複製物</returns>
		public object Clone( )
		{
			VEEdgeRotationParameter v = new VEEdgeRotationParameter( );
			v.CopyMember( this );
			return v;
		}
		/// <summary>
		/// ハッシュ値を計算します。
		/// </summary>
		/// <returns>ハッシュ値</returns>
		public override int GetHashCode( )
		{
			// Only the ID feeds the hash, with 0 for null. Equals always requires equal IDs, so
			// equal instances hash alike.
			if( VertexID == null ) return 0;
			return VertexID.GetHashCode( );
		}
		/// <summary>
		/// equals オーバーライドメソッド。
		/// </summary>
		/// <param name="obj">比較評価対象のインスタンス</param>
		/// <returns>比較結果(true/false)</returns>
		public override bool Equals( object obj )
		{
			if( obj is VEEdgeRotationParameter )
			{
				VEEdgeRotationParameter v = (VEEdgeRotationParameter)obj;
				// Both operands are typed string, so == compares their characters rather than
				// references.
				if( this.VertexID == v.VertexID )
				{
					if( this.IsVertIndexed == v.IsVertIndexed )
					{
						if( this.IsVertNotUse == v.IsVertNotUse )
						{
							// The base angle is compared only when IsVertNotUse is true. For
							// example, two instances with the same ID, both flags false, and
							// angles 0 and 1.0 are equal.
							if( this.IsVertNotUse == true )
							{
								if( this.BaseRotationRad == v.BaseRotationRad )
									return true;
							}
							else
								return true;
						}
					}
				}
			}

			return false;
		}
		#endregion
	}
}
