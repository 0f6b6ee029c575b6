/*
 * Extends a vertex-ID line edge into a polygon edge that also carries a fill parameter and a brush
 * parameter. SetDefault, Read and CopyMember put values into both parameters, and Write appends
 * them after the base data. The stream layout is therefore base data, version 1, fill, brush, and
 * Read consumes it in that same order. Equality adds both parameters and IsExtendableRemove to the
 * base comparison, while the hash stays that of the base.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.UniqueIDs;
using WelmeRex.StdLib.ExCollections;
using WelmeRex.DrawUtil.DrawParameters;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeCommons;

namespace WelmeRex.ShapeLib.VEShapes
{
	/// <summary>
	/// 多角形頂点群に基づいた辺オブジェクトです。
	/// IHaveFillParamの実装クラスです。
	/// IHaveBrushParamの実装クラスです。
	/// </summary>
	public class VEEdgePolygon : VEEdgeLines, IHaveFillParam, IHaveBrushParam
	{
		/// <summary>
		/// Edgeオブジェクトの任意特徴を得ます(プロパティ)。
		/// このプロパティはサブクラスで実装されます。
		/// </summary>
		public override int EdgeFeat { get { return (int)EdgeFeatures.Polygon; } }
		/// <summary>
		/// 図形頂点IDリストからインスタンスを作成します。
		/// </summary>
		/// <param name="idx">図形頂点IDリスト</param>
		/// <param name="id">Edgeオブジェクトの一意ID</param>
		/// <param name="s">このEdgeオブジェクトを所有するshape</param>
		public VEEdgePolygon( IEnumerable<string> idx, string id, IVEShape s ) : base( idx, id, s ) { }
		/// <summary>
		/// IDを設定してインスタンスを作成します。
		/// </summary>
		/// <param name="id">Edgeオブジェクトの一意ID</param>
		public VEEdgePolygon( string id ) : base( id ) { }
		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public VEEdgePolygon( ) : base( ) { }
		/// <summary>
		/// 各種描画パラメータをデフォルトに設定します。
		/// </summary>
		public override void SetDefault( )
		{
			// Base defaults are set first. Then both parameters are replaced by fresh objects: a
			// brush with a white foreground, and a fill with both the fill and frame flags on.
			base.SetDefault( );

			GdiBrushParam = new BrushParameter( );
			GdiBrushParam.ForeColor = Color.White;
			FillParam = new FillParameter( );
			FillParam.SetDrawFlagFill( true );
			FillParam.SetDrawFlagFrame( true );

			return;
		}
		#region ファイル入出力サポート
		/// <summary>
		/// インスタンスのバイナリシリアライズデータをストリームに書き込みます。
		/// </summary>
		/// <param name="w">BinaryWriterオブジェクト</param>
		public override void Write( System.IO.BinaryWriter w )
		{
			// Write calls FillParam.Write and GdiBrushParam.Write directly, so both must be
			// non-null. The version number sits between the base data and the parameters.
			base.Write( w );

			const int version = 1;
			w.Write( version );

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
			// The base data is read first, matching Write. A version other than 1 raises
			// VerException before either parameter is read; otherwise both are replaced by newly
			// read objects.
			base.Read( r );

			//バージョンチェック
			if( r.ReadInt32( ) != 1 )
				throw new StdLib.ExIOs.VerException( typeof( VEEdgePolygon ) );

			FillParam = FillParameter.ReadCreate( r );
			GdiBrushParam = BrushParameter.ReadCreate( r );

			return;
		}
		#endregion
		/// <summary>
		/// インスタンスを生成します(static)。
		/// </summary>
		/// <param name="r">BinaryReaderオブジェクト</param>
		/// <returns>生成対象のインスタンス</returns>
		public static VEEdgePolygon ReadCreate( System.IO.BinaryReader r )
		{
			// Built with the parameterless constructor and filled entirely by Read.
			VEEdgePolygon t = new VEEdgePolygon( );
			t.Read( r );
			return t;
		}
		/// <summary>
		/// ICopyMemberの実装メソッドです。
		/// </summary>
		/// <param name="src">コピー対象インスタンス</param>
		/// <returns>コピー結果</returns>
		public override bool CopyMember( object src )
		{
			// Returns false without changing anything when src is not a VEEdgePolygon. Otherwise
			// the base members are copied and both parameters are cloned, so the copy never shares
			// them with src, which must have both set.
			if( !( src is VEEdgePolygon ) ) return false;

			VEEdgePolygon t = (VEEdgePolygon)src;
			base.CopyMember( src );
			FillParam = (FillParameter)t.FillParam.Clone( );
			GdiBrushParam = (BrushParameter)t.GdiBrushParam.Clone( );

			return true;
		}
		/// <summary>
		/// ICloneableの実装メソッドです。
		/// </summary>
		/// <returns>複製物</returns>
		public override object Clone( )
		{
			// Starts from the id-only constructor with a null id and leaves all state to
			// CopyMember.
			VEEdgePolygon t = new VEEdgePolygon( (string)null );
			t.CopyMember( this );
			return t;
		}
		/// <summary>
		/// ハッシュ値を計算します。
		/// </summary>
		/// <returns>ハッシュ値</returns>
		public override int GetHashCode( )
		{
			// Fill and brush are left out of the hash, so instances that differ only there hash
			// alike.
			return base.GetHashCode( );
		}
		/// <summary>
		/// equals オーバーライドメソッドです。
		/// </summary>
		/// <param name="obj">比較対象インスタンス</param>
		/// <returns>比較結果(true/false)</returns>
		public override bool Equals( object obj )
		{
			// Requires the exact same runtime type, so a polygon never equals an instance of a
			// subclass, even one with identical values.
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
			if( !( obj is VEEdgePolygon ) ) return false;
			if( !base.equals_impl( obj ) ) return false;

			VEEdgePolygon t = (VEEdgePolygon)obj;
			// Object.Equals counts two null parameters as equal and a single null as unequal.
			if( !Object.Equals( FillParam, t.FillParam ) ) return false;
			if( !Object.Equals( GdiBrushParam, t.GdiBrushParam ) ) return false;
			// IsExtendableRemove follows the vertex count, so an edge with 3 vertex IDs and one
			// with 4 differ here.
			if( !Object.Equals( IsExtendableRemove, t.IsExtendableRemove ) ) return false;

			return true;
		}
		#region IHaveFillParamの実装と追加プロパティ
		/// <summary>
		/// Polygon描画オプションパラメータを設定/取得します。
		/// </summary>
		public FillParameter FillParam { get; set; }
		#endregion
		#region IHaveBrushParam の実装と追加プロパティ
		/// <summary>
		/// Brush描画オプションパラメータを設定/取得します。
		/// </summary>
		public BrushParameter GdiBrushParam { get; set; }
		#endregion
		#region IHaveVertex (VEEdgeLines) 拡張メソッドの実装
		/// <summary>
		/// VEEdgePolygon の場合、頂点IDの数が 3 より大きい時 true。
		/// </summary>
		public override bool IsExtendableRemove
		{
			get
			{
				// True only for more than three vertex IDs, so removing one still leaves at least
				// three: with 4 IDs the result is true, with 3 it is false.
				if( this.VertexIDs.Count <= 3 )
					return false;
				return true;
			}
		}
		#endregion
	}
}
