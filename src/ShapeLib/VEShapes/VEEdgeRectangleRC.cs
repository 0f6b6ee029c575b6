/*
 * Defines a line-based rectangle edge that adds a fill parameter and a brush parameter to its
 * base. SetDefault, Read and CopyMember are what set both parameters. Write appends a version
 * number and the two parameters after the base data, and Read consumes them in that same order.
 * Equality adds the two parameters to the base comparison and requires identical runtime types,
 * while the hash is left to the base.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.UniqueIDs;
using WelmeRex.StdLib.ExCollections;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeCommons;


namespace WelmeRex.ShapeLib.VEShapes
{
	/// <summary>
	/// Refered Center(RC)の矩形タイプ辺クラス。
	/// IHaveFillParamの実装クラスです。	
	/// </summary>
	public class VEEdgeRectangleRC : VEEdgeLine, DrawUtil.DrawParameters.IHaveFillParam, IHaveBrushParam
	{
		/// <summary>
		/// Edgeオブジェクトの任意特徴を得ます(プロパティ)。
		/// このプロパティはサブクラスで実装されます。
		/// </summary>
		public override int EdgeFeat { get { return (int)EdgeFeatures.RectRC; } }
		/// <summary>
		/// 図形頂点IDリストからインスタンスを作成します。
		/// </summary>
		/// <param name="idx">図形頂点IDリスト</param>
		/// <param name="id">Edgeオブジェクトの一意ID</param>
		/// <param name="s">このEdgeオブジェクトを所有するshape</param>
		public VEEdgeRectangleRC( IEnumerable<string> idx, string id, IVEShape s ) : base( idx, id, s ) { }
		/// <summary>
		/// IDを設定してインスタンスを作成します。
		/// </summary>
		/// <param name="id">Edgeオブジェクトの一意ID</param>
		public VEEdgeRectangleRC( string id ) : base( id ) { }
		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public VEEdgeRectangleRC( ) : base( ) { }
		/// <summary>
		/// 各種描画パラメータをデフォルトに設定します。
		/// </summary>
		public override void SetDefault( )
		{
			// After the base defaults, a white-foreground brush and a fill with both the fill and
			// frame flags on replace any existing parameters.
			base.SetDefault( );

			GdiBrushParam = new BrushParameter( );
			GdiBrushParam.ForeColor = Color.White;
			FillParam = new DrawUtil.DrawParameters.FillParameter( );
			FillParam.SetDrawFlagFill( true );
			FillParam.SetDrawFlagFrame( true );
		}

		#region ファイル入出力サポート
		/// <summary>
		/// インスタンスのバイナリシリアライズデータをストリームに書き込みます。
		/// </summary>
		/// <param name="w">BinaryWriterオブジェクト</param>
		public override void Write( System.IO.BinaryWriter w )
		{
			base.Write( w );

			const int version = 1;
			w.Write( version );

			// Both parameters are written without null checks, so SetDefault, Read or CopyMember
			// must have set them first.
			FillParam.Write( w );
			GdiBrushParam.Write( w );

			return;
		}
		/// <summary>
		/// バイナリシリアライズされたデータからインスタンスを生成します。
		/// </summary>
		/// <param name="r">BinaryReaderオブジェクト</param>
		public override void Read( System.IO.BinaryReader r )
		{
			// Base data comes first, then the version must be 1 or VerException is raised. Only
			// after that are the two parameters read, fill before brush, as Write wrote them.
			base.Read( r );

			//バージョンチェック
			if( r.ReadInt32( ) != 1 )
				throw new StdLib.ExIOs.VerException( typeof( VEEdgeRectangleRC ) );

			FillParam = DrawUtil.DrawParameters.FillParameter.ReadCreate( r );
			GdiBrushParam = BrushParameter.ReadCreate( r );

			return;
		}
		/// <summary>
		/// インスタンスを生成します(static)。
		/// </summary>
		/// <param name="r">BinaryReaderオブジェクト</param>
		/// <returns>生成対象のインスタンス</returns>
		public static VEEdgeRectangleRC ReadCreate( System.IO.BinaryReader r )
		{
			// Built with the parameterless constructor and filled entirely by Read.
			VEEdgeRectangleRC t = new VEEdgeRectangleRC( );
			t.Read( r );
			return t;
		}
		#endregion
		/// <summary>
		/// ICopyMemberの実装メソッドです。
		/// </summary>
		/// <param name="src">コピー対象インスタンス</param>
		/// <returns>コピー結果</returns>
		public override bool CopyMember( object src )
		{
			// A src that is not a VEEdgeRectangleRC gives false and leaves this unchanged.
			// Otherwise the base members are copied and both parameters are cloned rather than
			// shared, so src must have both set.
			if( !( src is VEEdgeRectangleRC ) ) return false;

			VEEdgeRectangleRC t = (VEEdgeRectangleRC)src;
			base.CopyMember( src );
			FillParam = (DrawUtil.DrawParameters.FillParameter)t.FillParam.Clone( );
			GdiBrushParam = (BrushParameter)t.GdiBrushParam.Clone( );

			return true;
		}
		/// <summary>
		/// ICloneableの実装メソッドです。
		/// </summary>
		/// <returns>複製物</returns>
		public override object Clone( )
		{
			// A null id is passed, and CopyMember supplies the state.
			VEEdgeRectangleRC t = new VEEdgeRectangleRC( (string)null );
			t.CopyMember( this );
			return t;
		}
		/// <summary>
		/// ハッシュ値を計算します。
		/// </summary>
		/// <returns>ハッシュ値</returns>
		public override int GetHashCode( )
		{
			// The hash ignores fill and brush, so instances that differ only there hash alike.
			return base.GetHashCode( );
		}
		/// <summary>
		/// equals オーバーライドメソッドです。
		/// </summary>
		/// <param name="obj">比較対象インスタンス</param>
		/// <returns>比較結果(true/false)</returns>
		public override bool Equals( object obj )
		{
			// An exact type match is required before equals_impl runs, so an instance of a
			// subclass never equals one of this type.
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
			if( !( obj is VEEdgeRectangleRC ) ) return false;
			if( !base.equals_impl( obj ) ) return false;

			VEEdgeRectangleRC t = (VEEdgeRectangleRC)obj;
			// Null parameters on both sides count as equal through Object.Equals.
			if( !Object.Equals( FillParam, t.FillParam ) ) return false;
			if( !Object.Equals( GdiBrushParam, t.GdiBrushParam ) ) return false;

			return true;
		}
		#region IHaveFillParamの実装と追加プロパティ
		/// <summary>
		/// Rectangle 描画オプションパラメータを設定/取得します。
		/// </summary>
		public DrawUtil.DrawParameters.FillParameter FillParam { get; set; }
		#endregion
		#region IHaveBrushParam の実装と追加プロパティ
		/// <summary>
		/// Brush描画オプションパラメータを設定/取得します。
		/// </summary>
		public BrushParameter GdiBrushParam { get; set; }
		#endregion
	}
}
