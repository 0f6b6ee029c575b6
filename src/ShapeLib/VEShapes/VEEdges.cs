/*
 * Keeps a shape's edges in a TDicList keyed by each edge's Uid, which gives both an ordered
 * sequence and a dictionary over the same edges. Members, ForEach, Write, equality and the hash
 * follow the sequence order, while lookups by ID go through the dictionary. Add asks the
 * UidCreator delegate for a key when an edge arrives without one. Write emits the edges type,
 * version 1, the count and each edge; ReadCreate reads that back and rebuilds the container
 * through the enumerable constructor. CopyMember clones every edge, so copies share no edge
 * objects, but the delegate is shared.
 */
using System;
using System.Collections.Generic;

using WelmeRex.StdLib.UniqueIDs;
using WelmeRex.StdLib.ExCollections;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.ShapeLib.VEShapeCommons;

namespace WelmeRex.ShapeLib.VEShapes
{
	/// <summary>
	/// 辺オブジェクトのコレクションコンテナを提供するクラスです。
	/// </summary>
    public class VEEdges : IVEEdges, ICloneable
    {
		/// <summary>
		/// Listから参照へのDictionary
		/// </summary>
		protected TDicList<string, IVEEdge> edges;
		/// <summary>
		/// プレビュー時の一番最後の図形頂点IDデフォルト名を作成するデリゲート(プロパティ)を定義します。
		/// </summary>
		/// <param name="exist_uids">すでに存在しているuidコレクション</param>
		/// <returns>成功時はユニークID文字列、失敗時はnull</returns>
		public delegate string UidCreateFunc( IEnumerable<string> exist_uids );
		/// <summary>
		/// UidCreateFunc のインスタンスハンドル。
		/// </summary>
		protected UidCreateFunc uid_create_func;
		/// <summary>
		/// デフォルトコンストラクタ。
		/// </summary>
		public VEEdges( )
		{
			edges = new TDicList<string, IVEEdge>
				( TDicList<string, IVEEdge>.StrEquals );
		}
		/// <summary>
		/// leの初期化付きのコンストラクタ。
		/// </summary>
		/// <param name="es">IEnumerator&lt;IVEEdge&gt; オブジェクト</param>
		public VEEdges( IEnumerable<IVEEdge> es )
		{
			edges = new TDicList<string, IVEEdge>( TDicList<string, IVEEdge>.StrEquals );
			// Each edge must implement IUid<string> or the cast throws. Its Uid is used as the key
			// as it stands, since no UidCreator is set in this constructor.
			foreach( var e in es )
			{
				IUid<string> i = (IUid<string>)e;
				edges.Add( i.Uid, e );
			}
		}
		#region IVEEdges の実装
		/// <summary>
		/// Edges辺の状態を得る任意フラグを得ます(プロパティ)。
		/// 0 を返します。
		/// </summary>
		public virtual int EdgesType { get { return (int)BasicEdgesType.Normal; } }
		/// <summary>
		/// IEnumerator インターフェイスを返します(プロパティ)。
		/// == Container.Seq
		/// </summary>
		public IEnumerable<IVEEdge> Members
		{
			get
			{
				// Yields lazily in sequence order, the same order Write, equality and the hash
				// use.
				foreach( IVEEdge v in edges.Seq )
					yield return v;
			}
		}
		/// <summary>
		/// Dic(プロパティ)。
		/// == Container.Dic
		/// </summary>
		public Dictionary<string, IVEEdge> Dic
		{
			get { return edges.Dic; }
		}
		/// <summary>
		/// 内部コンテナを返します(プロパティ)。
		/// </summary>
		public TDicList<string, IVEEdge> Container
		{
			get { return edges; }
		}
		/// <summary>
		/// UidCreateFunc のインスタンスハンドル(プロパティ)。
		/// </summary>
		public VEEdges.UidCreateFunc UidCreator
		{
			set { uid_create_func = value; }
			get { return uid_create_func; }
		}
		/// <summary>
		/// Count(プロパティ)。
		/// </summary>
		public int Count { get { return edges.Dic.Count; } }
		/// <summary>
		/// お手軽ForeEach
		/// </summary>
		/// <param name="act">処理デリゲート</param>
		public void ForEach( Action<IVEEdge> act )
		{
			// Runs act over the sequence in order.
			foreach( var e in edges.Seq )
				act( e );
		}
		/// <summary>
		/// コンテナに追加。
		/// </summary>
		/// <param name="e">追加 edge</param>
		public void Add( IVEEdge e )
		{
			// The edge must implement IUid<string>, or the cast throws.
			IUid<string> idu = (IUid<string>)e;

			// Only an edge with a null Uid asks the delegate, which receives the existing keys.
			// UidCreator must be set before such an edge is added, and the new Uid is written back
			// onto the edge.
			if( idu.Uid == null )
				idu.Uid = uid_create_func( this.edges.Dic.Keys );

			edges.Add( idu.Uid, e );
			return;
		}
		/// <summary>
		/// コンテナに指定IDのオブジェクトが存在するか調べる。
		/// </summary>
		/// <param name="nm">検索ID</param>
		/// <returns>存在するならtrue</returns>
		public bool IsExistByID( string nm )
		{
			return edges.Dic.ContainsKey( nm );
		}
		/// <summary>
		/// 指定IDのオブジェクトを返す。
		/// </summary>
		/// <param name="nm">検索ID</param>
		/// <returns>結果オブジェクト</returns>
		public IVEEdge GetByID( string nm )
		{
			// Uses the dictionary indexer, so a missing ID throws KeyNotFoundException;
			// IsExistByID can be checked first.
			return edges.Dic[nm];
		}
		/// <summary>
		/// 参照される全てのオブジェクトに、引数shp参照を強制注入する。 
		/// </summary>
		/// <param name="shp">参照注入の shape</param>
		public void UpdateAllRefShape( IVEShape shp )
		{
			// Sets RefShape on every edge to shp, overwriting whatever each edge held.
			foreach( var e in this.Members )
				e.RefShape = shp;
		}
		/// <summary>
		/// 指定の頂点を参照するstyleが存在するか調べる
		/// </summary>
		/// <param name="vid">頂点ID</param>
		/// <returns>参照するならtrue</returns>
		public bool IsReferenceVertex( string vid )
		{
			// A null ID returns false without scanning. Otherwise each edge must implement
			// IVEEdgeRefVertexIDs, and the scan stops at the first edge whose VertexIDs contains
			// vid.
			if( vid == null ) return false;

			foreach( var e in this.Members )
			{
				if( ( (IVEEdgeRefVertexIDs)e ).VertexIDs.Contains( vid ) )
					return true;
			}

			return false;
		}
		#endregion
		#region ファイル読み書き
		/// <summary>
		/// インスタンスのバイナリシリアライズデータをストリームに書き込みます。
		/// </summary>
		/// <param name="w">BinaryWriterオブジェクト</param>
		public virtual void Write( System.IO.BinaryWriter w )
		{
			// The layout is edges type, version 1, edge count, then each edge's own data. Every
			// member must be a VEEdge for the cast to succeed.
			w.Write( EdgesType );
			const int version = 1;
			w.Write( version );
			w.Write( edges.Seq.Count );
			foreach( var v in edges.Seq )
				((VEEdge)v).Write( w );
			return;
		}
		/// <summary>
		/// バイナリシリアライズされたストリームからインスタンスを生成します。
		/// </summary>
		/// <param name="r">BinaryReaderオブジェクト</param>
		/// <returns>生成対象のインスタンス</returns>
		public static VEEdges ReadCreate( System.IO.BinaryReader r )
		{
			// Only an edges type of 0 is accepted; any other value raises VerException before the
			// version is read.
			if( r.ReadInt32( ) != 0 ) //edgesType
				throw new VerException( typeof( VEEdges ) );

			//バージョンチェック
			if( r.ReadInt32( ) != 1 )
				throw new VerException( typeof( VEEdges ) );

			// The count from the stream sizes the list and bounds the loop.
			int i = r.ReadInt32( );
			var x = new System.Collections.Generic.List<IVEEdge>( i );
			for( int j = 0; j < i; j++ )
			{
				// Each entry must begin with 0, and the next integer is passed to
				// VEEdge.ReadCreate. A null result, or any other leading value, raises
				// VerException and ends the read.
				int v = r.ReadInt32( );
				//辺タイプの判別 basic
				if( v == 0 )
				{
					int v2 = r.ReadInt32( );
					var ve = VEEdge.ReadCreate( r, v2 );
					if( ve == null )
						throw new VerException( typeof( VEEdges ) );
					x.Add( ve );
				}
				else throw new VerException( typeof( VEEdges ) );
			}
			// The result has no UidCreator, so one must be set before adding an edge without a
			// Uid.
			return new VEEdges( x );
		}
		#endregion
		#region ICopyMember, ICloneable, Object Members の実装
		/// <summary>
		/// ICopyMemberの実装メソッドです。
		/// </summary>
		/// <param name="src">コピー対象インスタンス</param>
		/// <returns>コピー結果</returns>
		public virtual bool CopyMember( object src )
		{
			if( !( src is VEEdges ) ) return false;

			VEEdges t = (VEEdges)src;
			// Existing edges are dropped first. Then each source edge is cloned and stored under
			// the clone's own Uid, with the sequence presized to the source count.
			this.edges.Clear( );
			this.edges.Seq.Capacity = t.Count;
			foreach( var e in t.Members )
			{
				var i = (IVEEdge)((ICloneable)e).Clone( );//clone
				IUid<string> u = (IUid<string>)i;
				this.edges.Add( u.Uid, i );
			}
			// The delegate is copied by reference, so both containers call the same UidCreator.
			this.uid_create_func = t.uid_create_func;
			return true;
		}
		/// <summary>
		/// ICloneableの実装メソッドです。
		/// </summary>
		/// <returns>複製物</returns>
		public virtual object Clone( )
		{
			VEEdges e = new VEEdges( );
			e.CopyMember( this );
			return e;
		}
		/// <summary>
		/// ハッシュ値を計算します。
		/// </summary>
		/// <returns>ハッシュ値</returns>
		public override int GetHashCode( )
		{
			// Only the first edge in sequence order feeds the hash; an empty container or a null
			// first entry gives 0. Equal containers have equal first edges, so they hash alike
			// when the edges' own hashes agree with their Equals.
			if( this.edges.Seq.Count == 0 ) return 0;
			//先頭ハッシュを返す
			var v = this.edges.Seq[0];
			if( v == null ) return 0;
			return v.GetHashCode( );
		}
		/// <summary>
		/// equals オーバーライドメソッドです。
		/// </summary>
		/// <param name="obj">比較対象インスタンス</param>
		/// <returns>比較結果(true/false)</returns>
		public override bool Equals( object obj )
		{
			// The runtime types must match exactly before equals_impl runs.
			if( obj == null || GetType( ) != obj.GetType( ) ) return false;

			return equals_impl( obj );
		}
		/// <summary>
		/// 派生クラスが実装する、equals_impl です。
		/// </summary>
		/// <param name="obj">比較対象インスタンス</param>
		/// <returns>比較結果(true/false)</returns>
		protected virtual bool equals_impl( object obj )
		{
			if( !( obj is VEEdges ) ) return false;

			VEEdges x = (VEEdges)obj;
			// Both the dictionary and sequence counts must agree. Then edges are compared position
			// by position, so the same edges in a different order are unequal.
			if( this.edges.Dic.Count != x.edges.Dic.Count ) return false;
			if( this.edges.Seq.Count != x.edges.Seq.Count ) return false;


			for( int i = 0; i < this.edges.Seq.Count; i++ )
			{
				var v = this.edges.Seq[i];
				var e = x.edges.Seq[i];
				if( !Object.Equals( v, e ) ) return false;
			}
			return true;
		}
		#endregion
	}
}
