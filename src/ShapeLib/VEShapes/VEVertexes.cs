/*
 * Keeps a shape's vertices in a dictionary keyed by each vertex's Uid, with lookup, replacement,
 * removal and ordered position extraction, plus versioned binary storage, deep copying and value
 * comparison. Add fills a missing Uid through the UidCreator delegate, which is given the keys
 * already in use. Write emits a type tag, a version and a count before the vertices. ReadCreate
 * checks the tag, and then Read rebuilds the dictionary from VEVertex.ReadCreate, keying every
 * vertex by its Uid.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.StdLib.UniqueIDs;
using WelmeRex.DrawUtil.GdiUtils;

namespace WelmeRex.ShapeLib.VEShapes {

	/// <summary>
	/// 図形の要素のコンテナ
	/// ENT
	/// </summary>
	public class VEVertexes 
		: IVEVertexes, ICloneable {
		public VEVertexes() {
			this.verts = new Dictionary<string, IVEVertex>();
		}

		public VEVertexes(IEnumerable<IVEVertex> sps) {
			// Each item must implement IUid<string> and carry a distinct, non-null Uid; otherwise
			// the cast or the dictionary's Add throws.
			this.SetVertexes(sps);
		}

		/// <summary>
		/// 空きのUIDを作成するデリゲート
		/// </summary>
		public delegate string UidCreateFunc(IEnumerable<string> exist_uids);

		public virtual int VertexesType { get { return 0; } }

		protected Dictionary<string, IVEVertex> verts;

		/// <summary>
		/// 要素
		/// </summary>
		public IEnumerable<IVEVertex> Verts { get { return this.verts.Values; } }

		/// <summary>
		/// 空きのUIDを抽出するメソッド
		/// </summary>
		public UidCreateFunc UidCreator { get { return this.uid_create_func; } set { this.uid_create_func = value; } }
		protected UidCreateFunc uid_create_func;

		/// <summary>
		/// This hands out the live dictionary, so changes made through it bypass Add and its Uid
		/// filling.
		/// </summary>
		public Dictionary<string, IVEVertex> Dic { get { return this.verts; } }
		public int Count { get { return this.verts.Count; } }

		public void ForEach(Action<IVEVertex> act) {
			foreach (IVEVertex v in this.verts.Values) {
				act(v);
			}
		}

		/// <summary>
		/// 差し替え
		/// </summary>
		public void SetVertexes(IEnumerable<IVEVertex> sps) {
			this.verts = new Dictionary<string, IVEVertex>();
			foreach (IVEVertex e in sps) {
				IUid<string> es = (IUid<string>)e;
				this.verts.Add(es.Uid, e);
			}
		}
		/// <summary>
		/// 追加
		/// </summary>
		public void Add(IVEVertex nsp) {
			IUid<string> nies = (IUid<string>)nsp; // UIDを持つ オブジェクトに変換
			if (nies.Uid == null) {
				// The creator sees the current keys, and its result becomes both the vertex's Uid
				// and its key; a duplicate key still makes Add throw.
				nies.Uid = uid_create_func(this.verts.Keys);
			}
			this.verts.Add(nies.Uid, nsp); // 辞書に登録
		}
		/// <summary>
		/// UIDで探す
		/// </summary>
		/// <param name="id"></param>
		public bool IsExistByID(string id) {
			return this.verts.ContainsKey(id);
		}
		public IVEVertex GetByID(string id) {
			// An unknown id throws KeyNotFoundException rather than returning null, so check with
			// IsExistByID first.
			return this.verts[id];
		}
		/// <summary>
		/// インデックスで探す
		/// </summary>
		public bool IsExistByIdx(int idx) {
			throw new Exception();
		}
		public IVEVertex GetByIdx(int idx) {
			throw new Exception();
		}
		public void SetByID(string id, IVEVertex v) {
			// Inserts or replaces under id without checking that it matches v's own Uid.
			this.verts[id] = v;
		}
		/// <summary>
		/// 削除
		/// </summary>
		public void RemoveByID(string id) {
			// Removing an absent id does nothing.
			verts.Remove(id);
		}

		/// <summary>
		/// 配列として取り出す
		/// </summary>
		public Point[] PointArray(IVEShape shp, string[] idx) {
			Point[] r = new Point[idx.Length];
			for (int i = 0; i < idx.Length; ++i) {
				// Points come back in the order of idx. For example, {"a","c"} yields a's position
				// and then c's, and an unknown id throws.
				IVEVertex v = this.verts[idx[i]];
				r[i] = v.GetPos(shp);
			}
			return r;
		}

		#region バインド
		/// <summary>
		/// 各頂点の参照シェイプの更新
		/// </summary>
		public void UpdateAllRefShape(IVEShape shp) {
			foreach (IVEVertex v in this.verts.Values) {
			}
		}

		#endregion
		#region 入出力
		/// <summary>
		/// 書き出し
		/// </summary>
		/// <param name="w"></param>
		public virtual void Write(System.IO.BinaryWriter w) {
			w.Write(this.VertexesType);
			int ver = 1;
			w.Write(ver);
			w.Write(this.verts.Values.Count);
			// Every stored vertex must be a VEVertex, because the loop casts each one before
			// writing it.
			foreach (VEVertex v in this.verts.Values) {
				v.Write(w);
			}
		}
		/// <summary>
		/// 読み込み
		/// </summary>
		public virtual void Read(System.IO.BinaryReader r) {
			int ver = r.ReadInt32();
			if (ver != 1) { throw new VerException(typeof(VEVertexes)); }
			int c = r.ReadInt32();
			// Read starts at the version, because ReadCreate has already consumed the type tag.
			this.verts = new Dictionary<string, IVEVertex>(c);
			for (int i = 0; i < c; ++i) {
				VEVertex vr = VEVertex.ReadCreate(r);
				this.verts.Add(vr.Uid, vr);
			}
		}
		/// <summary>
		/// 読み込み
		/// </summary>
		public static VEVertexes ReadCreate(System.IO.BinaryReader r) {
			int idt = r.ReadInt32();
			if (idt == 0) {
				VEVertexes cverts = new VEVertexes(); cverts.Read(r); return cverts;
			}
			throw new VerException(typeof(VEVertexes));
		}
		#endregion

		#region ICopyMember ICloneable
		/// <summary>
		/// 値のコピー
		/// </summary>
		public virtual bool CopyMember(object src) {
			if (!(src is VEVertexes)) { return false; }
			VEVertexes csp = (VEVertexes)src;
			verts.Clear();
			foreach (IVEVertex v in csp.Verts) {
				// Each vertex is cloned and re-added through Add, so the copy owns separate vertex
				// objects.
				IVEVertex nv = (IVEVertex)((ICloneable)v).Clone();
				this.Add(nv);
			}
			this.uid_create_func = csp.uid_create_func;
			return true;
		}
		/// <summary>
		/// ディープコピー生成
		/// </summary>
		public virtual object Clone() {
			VEVertexes ren = new VEVertexes();
			ren.CopyMember(this); return ren;
		}

		/// <summary>
		/// ハッシュ値
		/// </summary>
		public override int GetHashCode() {
			if (this.Count == 0) { return 0; }
			foreach (IVEVertex v in verts.Values) {
				// The loop returns on its first pass. The hash is therefore that of the first
				// vertex the dictionary yields, or 0 when that entry is null or the set is empty.
				if (v == null) { return 0; } else { return v.GetHashCode(); }
			}
			return 0;
		}
		/// <summary>
		/// 同値比較.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null || this.GetType() != obj.GetType()) { return false; }
			return this.equals_impl(obj);
		}
		/// <summary>
		/// 同値比較細則
		/// </summary>
		protected virtual bool equals_impl(object obj) { 
			if (!(obj is VEVertexes)) { return false; }
			VEVertexes cvs = (VEVertexes)obj;
			// Once the counts match, checking that every key of this set exists in the other with
			// an equal vertex is enough for the two sets to match.
			if (this.Count != cvs.Count) { return false; }
			foreach (String vsk in this.verts.Keys) {
				// 中身が同じ?
				IVEVertex v1 = this.verts[vsk];
				// メンバにない?
				if (cvs.verts.ContainsKey(vsk) == false) { return false; }
				IVEVertex v2 = cvs.verts[vsk];
				if (v1.Equals(v2) == false) { return false; }
			}
			return true;
		}
		#endregion
	} // class VEVertexes
}
