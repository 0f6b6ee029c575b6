/*
 * Curve edge that reuses the polyline edge's extendable vertex list and pen, and adds only its
 * edge type and a version marker. Write appends the int 1 after the base data, and Read checks for
 * it and throws VerException otherwise. Clone builds an empty instance and fills it through
 * CopyMember.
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
	public class VEEdgeCurve : VEEdgeLines
	{
		public VEEdgeCurve(IEnumerable<string> idx, string id, IVEShape s)
			: base(idx, id, s)
		{
		}
		public VEEdgeCurve(string id)
			: base(id)
		{
		}
		public VEEdgeCurve()
			: base()
		{
		}

		public override int EdgeFeat { get { return (int)VEConst.EdgeTypes.Curve; } }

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
			if (ver != 1) throw new VerException(typeof(VEEdgeCurve));
		}
		public static new VEEdgeCurve ReadCreate(BinaryReader r)
		{
			VEEdgeCurve v = new VEEdgeCurve();
			v.Read(r);
			return v;
		}

		/// <summary>
		/// A source that is a plain VEEdgeLines is refused with false, and this object is left
		/// unchanged.
		/// </summary>
		public override bool CopyMember(object src)
		{
			//	コピー可能でない
			if (!(src is VEEdgeCurve)) return false;

			//	親を呼ぶ
			return base.CopyMember(src);
		}
		public override object Clone()
		{
			VEEdgeCurve ret = new VEEdgeCurve((string)null);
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
			if (!(obj is VEEdgeCurve)) return false;
			//	親クラスの比較
			if (!base.equals_impl(obj)) return false;
			return true;
		}
	}
}
