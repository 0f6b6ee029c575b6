/*
 * Closed-curve edge that takes all its data and behaviour from the polygon edge and adds only its
 * own edge type and a version marker. Write appends the int 1 after the base data. Read reads the
 * base data, expects that 1, and throws VerException for any other value. Clone builds an empty
 * instance and fills it through CopyMember, which accepts only sources of this type.
 */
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
    /// <summary>
    /// 閉曲線エッジ群クラス
    /// </summary>
    public class VEEdgeClosedCurve : VEEdgePolygon
	{
		public VEEdgeClosedCurve(IEnumerable<string> idx, string id, IVEShape s)
			: base(idx, id, s)
		{
		}
		public VEEdgeClosedCurve(string id)
			: base(id)
		{
		}
		public VEEdgeClosedCurve()
			: base()
		{
		}

		public override int EdgeFeat { get { return (int)VEConst.EdgeTypes.ClosedCurve; } }

		public override void Write(BinaryWriter w)
		{
			//	ベース要素の出力
			base.Write(w);

			//	派生要素のバージョン
			int ver = 1;
			w.Write(ver);
		}
		public override void Read(BinaryReader r)
		{
			//	ベース要素の読み込み
			base.Read(r);

			//	派生要素のバージョンを読む
			int ver = r.ReadInt32();
			if (ver != 1) throw new VerException(typeof(VEEdgeClosedCurve));
		}
		public static new VEEdgeClosedCurve ReadCreate(BinaryReader r)
		{
			VEEdgeClosedCurve v = new VEEdgeClosedCurve();
			v.Read(r);
			return v;
		}

		public override bool CopyMember(object src)
		{
			//	コピー可能でない
			if (!(src is VEEdgeClosedCurve)) return false;

			//	親を呼ぶ
			return base.CopyMember(src);
		}
		public override object Clone()
		{
			VEEdgeClosedCurve ret = new VEEdgeClosedCurve((string)null);
			ret.CopyMember(this);

			return ret;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			// The exact runtime types must match, so a plain polygon edge with the same vertices
			// does not equal a closed curve.
			if (obj == null ||
				this.GetType() != obj.GetType()
			) return false;

			return equals_impl(obj);
		}
		protected override bool equals_impl(object obj)
		{
			//	クラスが違う
			if (!(obj is VEEdgeClosedCurve)) return false;
			//	親クラスの比較
			if (!base.equals_impl(obj)) return false;
			return true;
		}
	}
}
