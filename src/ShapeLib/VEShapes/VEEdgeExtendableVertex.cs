/*
 * Base for edges whose list of vertex IDs can grow and shrink within a minimum and a maximum
 * count. IsExtendableAdd and IsExtendableRemove test the count, and the ExtendVertex methods check
 * them before they insert or remove IDs. ExtendVertexGetPoints turns two neighbouring IDs into
 * points through the referenced shape's vertexes. The fixed flag and both limits are written after
 * the base data and a version int of 1, read back in the same order, copied, and compared in
 * Equals.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

using WelmeRex.DrawUtil.DrawParameters;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.ShapeLib.VEShapes
{
	public abstract class VEEdgeExtendableVertex : VEEdge, IVEExtendableVertex
	{
		/// <summary>
		/// Zero or less means there is no upper limit on the vertex count.
		/// </summary>
		protected int vert_num_max;
		protected bool is_fixed = true;
		/// <summary>
		/// IsExtendableRemove refuses when the count is at or below this minimum.
		/// </summary>
		protected int vert_num_min = 2;

		public VEEdgeExtendableVertex(IEnumerable<string> idx, string id, IVEShape s)
			: base(idx, id, s)
		{
		}
		public VEEdgeExtendableVertex(string id)
			: base(id)
		{
		}
		public VEEdgeExtendableVertex()
			: base()
		{
		}

		public override int EdgeFeat { get { return (int)VEConst.EdgeTypes.Lines; } }

		public bool IsFixed { get { return is_fixed; } set { is_fixed = value; } }
		public int MinVertexNum { get { return vert_num_min; } set { vert_num_min = value; } }
		public int MaxVertexNum { get { return vert_num_max; } set { vert_num_max = value; } }


		//	単純にエッジのExtendableVertexが有効かどうか
		public virtual bool IsExtendableAdd
		{
			// The count is tested with ">=", so a list already at the maximum allows no more
			// vertices.
			get
			{
				//	最大数が指定されていないと無限に追加できる
				if (MaxVertexNum <= 0) return true;
				//	最大数指定。多かったら追加できない。
				if (VertexIDs.Count >= MaxVertexNum) return false;
				//	追加可能
				return true;
			}
		}
		//	単純にエッジのExtendableVertexが有効かどうか
		public virtual bool IsExtendableRemove
		{
			// Example: with MinVertexNum 2, the IDs [a,b] refuse removal, while [a,b,c] allow one
			// more.
			get
			{
				//	ポイント削ると最小オーダーより頂点数が小さくならないか?
				if (VertexIDs.Count <= MinVertexNum) return false;
				//	削除可能
				return true;
			}
		}

		//	後ろに追加
		public virtual bool ExtendVertexAdd(int idx, string add_vert_id)
		{
			//	そもそも追加できない
			if (!IsExtendableAdd) return false;
			//	範囲外
			if (idx >= VertexIDs.Count) return false;
			//	同じだったら追加不要
			if (VertexIDs[idx] == add_vert_id) return false;
			//	最後尾でない && 直後に同じ
			if (idx < VertexIDs.Count - 1 && VertexIDs[idx + 1] == add_vert_id) return false;

			//	追加
			VertexIDs.Insert(idx + 1, String.Copy(add_vert_id));	//	複製
			// Example: with IDs [a,b,c], ExtendVertexAdd(1, "x") gives [a,b,x,c], while
			// ExtendVertexAdd(1, "c") returns false because c already follows b.
			return true;
		}
		//	前に追加
		public virtual bool ExtendVertexInsert(int idx, string add_vert_id)
		{
			//	そもそも追加できない
			if (!IsExtendableAdd) return false;
			//	範囲外
			if (idx >= VertexIDs.Count) return false;
			//	同じだったら追加不要
			if (VertexIDs[idx] == add_vert_id) return false;
			//	最先頭でない && 直前に同じ
			if (idx > 0 && VertexIDs[idx - 1] == add_vert_id) return false;

			//	追加
			VertexIDs.Insert(idx, String.Copy(add_vert_id));	//	複製
			// Example: with IDs [a,b,c], ExtendVertexInsert(1, "x") gives [a,x,b,c]; for idx 0
			// there is no earlier ID to check.
			return true;
		}
		//	このエッジに存在する頂点IDを削除
		public virtual bool ExtendVertexRemove(int idx)
		{
			//	そもそも削除できない
			if (!IsExtendableRemove) return false;

			//	削除
			VertexIDs.RemoveAt(idx);
			// Removal succeeds whenever the count is above the minimum; idx goes straight to
			// RemoveAt.
			return true;
		}
		//	[idx]と[idx+1]の頂点のポイントを得る. 範囲外だと null を返す
		public virtual Point[] ExtendVertexGetPoints(IVEShape shp, int idx)
		{
			//	全体を超える
			if (idx >= VertexIDs.Count - 1) return null;
			//	とっくに終わっている
			if (idx < 0) return null;

			// Example: with three IDs, idx 0 pairs [0] and [1], idx 1 pairs [1] and [2], and idx 2
			// has already returned null above.
			string[] idx2 = { VertexIDs[idx], VertexIDs[idx + 1] };
			return ((VEVertexes)this.RefShape.Vertexes).PointArray(shp, idx2);
		}

		public override void Write(BinaryWriter w)
		{
			//	ベース要素の出力
			base.Write(w);

			//	派生要素のバージョン
			int ver = 1;
			w.Write(ver);

			//	変数を出力
			w.Write(IsFixed);
			// Read expects these in the same order: the bool, then the minimum, then the maximum.
			w.Write(MinVertexNum);
			w.Write(MaxVertexNum);
		}
		public override void Read(BinaryReader r)
		{
			//	ベース要素の読み込み
			base.Read(r);

			//	派生要素のバージョンを読む
			int ver = r.ReadInt32();
			if (ver != 1) throw new VerException(typeof(VEEdgeExtendableVertex));

			//	変数を読み込む
			IsFixed = r.ReadBoolean();
			MinVertexNum = r.ReadInt32();
			MaxVertexNum = r.ReadInt32();
		}


		public override bool CopyMember(object src)
		{
			//	コピー不可
			if (!(src is VEEdgeExtendableVertex)) return false;
			//	簡易キャスト
			VEEdgeExtendableVertex cp = (VEEdgeExtendableVertex)src;
			base.CopyMember(src);
			//
			IsFixed = cp.IsFixed;
			MinVertexNum = cp.MinVertexNum;
			MaxVertexNum = cp.MaxVertexNum;

			return true;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			if (obj == null ||
				this.GetType() != obj.GetType()
			) return false;

			return equals_impl(obj);
		}
		protected override bool equals_impl(object obj)
		{
			//	クラスが違う
			if (!(obj is VEEdgeExtendableVertex)) return false;
			//	親クラスの比較
			if (!base.equals_impl(obj)) return false;
			//	簡易キャスト
			VEEdgeExtendableVertex bs = (VEEdgeExtendableVertex)obj;
			//
			if (IsFixed != bs.IsFixed) return false;
			if (MinVertexNum != bs.MinVertexNum) return false;
			if (MaxVertexNum != bs.MaxVertexNum) return false;

			return true;
		}
	}
}
