/*
 * Single-segment edge drawn with one pen. The pen parameter follows the base data and a version
 * int of 1 in the stream. Read throws VerException for any other version and then recreates the
 * pen with PenParameter.ReadCreate. CopyMember clones the source's pen so the two edges hold
 * separate pens, and Equals adds a null-tolerant pen comparison to the base check.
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
    public class VEEdgeLine : VEEdge, IHavePenParam
	{
		public VEEdgeLine(IEnumerable<string> idx, string id, IVEShape s)
			: base(idx, id, s)
		{
		}
		public VEEdgeLine(string id)
			: base(id)
		{
		}
		public VEEdgeLine()
			: base()
		{
		}

		public override int EdgeFeat { get { return (int)VEConst.EdgeTypes.Line; } }


        public PenParameter GdiPenParam { get; set; }

		/** メンバ関数 **/
		public override void SetDefault()
		{
			base.SetDefault();

			// The pen width starts at 10; Write calls Write on the pen, so SetDefault or Read must
			// run before it.
			GdiPenParam = new PenParameter();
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
			if (ver != 1) throw new VerException(typeof(VEEdgeLine));

			GdiPenParam = PenParameter.ReadCreate(r);
		}
		/// <summary>
		/// Hides the base ReadCreate to return this type; the empty instance gets its values from
		/// Read, not from SetDefault.
		/// </summary>
		public static new VEEdgeLine ReadCreate(BinaryReader r)
		{
			VEEdgeLine v = new VEEdgeLine();
			v.Read(r);
			return v;
		}

		public override bool CopyMember(object src)
		{
			//	コピー可能でない
			if (!(src is VEEdgeLine)) return false;

			VEEdgeLine cp = (VEEdgeLine)src;
			//	親を呼ぶ
			base.CopyMember(src);

            // The source pen must be non-null, since Clone is called on it.
            GdiPenParam = (PenParameter)cp.GdiPenParam.Clone();
			return true;
		}
		public override object Clone()
		{
			VEEdgeLine ret = new VEEdgeLine((string)null);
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
			if (!(obj is VEEdgeLine)) return false;
			//	親クラスの比較
			if (!base.equals_impl(obj)) return false;

			VEEdgeLine cp = (VEEdgeLine)obj;
			if (!object.Equals(GdiPenParam, cp.GdiPenParam)) return false;

			return true;
		}
	}
}
