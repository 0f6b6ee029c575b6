/*
 * Polyline edge made of an extendable vertex list with a count range, drawn with one pen. The
 * stream holds the base edge data, the extendable-vertex fields, a version int of 1 and then the
 * pen, and Read takes them in that order. CopyMember copies the vertex limits through the base and
 * clones the pen. Equals compares the pen with object.Equals after the base check.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;

using WelmeRex.DrawUtil.DrawParameters;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.ExIOs;


namespace WelmeRex.ShapeLib.VEShapes
{
  public class VEEdgeLines : VEEdgeExtendableVertex, IHavePenParam
	{
		public VEEdgeLines(IEnumerable<string> idx, string id, IVEShape s)
			: base(idx, id, s)
		{
		}
		public VEEdgeLines(string id)
			: base(id)
		{
		}
		public VEEdgeLines()
			: base()
		{
		}

		/// <summary>
		/// This is the same edge type value the abstract base reports; subclasses such as
		/// VEEdgeCurve override it.
		/// </summary>
		public override int EdgeFeat { get { return (int)VEConst.EdgeTypes.Lines; } }


        public PenParameter GdiPenParam { get; set; }

		/** メンバ関数 **/
		public override void SetDefault()
		{
			base.SetDefault();

			GdiPenParam = new PenParameter();
			// This runs after the base defaults, and the pen must exist before Write, which calls
			// Write on it.
			GdiPenParam.Width = 10.0F;

		}
		public override void Write(BinaryWriter w)
		{
			//	ベース要素の出力
			base.Write(w);

			//	派生要素のバージョン
			int ver = 1;
			w.Write(ver);

			GdiPenParam.Write(w);
		}
		public override void Read(BinaryReader r)
		{
			//	ベース要素の読み込み
			base.Read(r);

			//	派生要素のバージョンを読む
			int ver = r.ReadInt32();
			if (ver != 1) throw new VerException(typeof(VEEdgeLines));

			GdiPenParam = PenParameter.ReadCreate(r);
		}
		public static new VEEdgeLines ReadCreate(BinaryReader r)
		{
			VEEdgeLines v = new VEEdgeLines();
			v.Read(r);
			return v;
		}

		public override bool CopyMember(object src)
		{
			//	コピー可能でない
			if (!(src is VEEdgeLines)) return false;

			VEEdgeLines cp = (VEEdgeLines)src;
			//	親を呼ぶ
			base.CopyMember(src);

            GdiPenParam = (PenParameter)cp.GdiPenParam.Clone();
			return true;
		}
		public override object Clone()
		{
			VEEdgeLines ret = new VEEdgeLines((string)null);
			ret.CopyMember(this);

			return ret;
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
			if (!(obj is VEEdgeLines)) return false;
			//	親クラスの比較
			if (!base.equals_impl(obj)) return false;

			VEEdgeLines cp = (VEEdgeLines)obj;
			if (!object.Equals(GdiPenParam, cp.GdiPenParam)) return false;

			return true;
		}
	}
}
