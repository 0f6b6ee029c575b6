/*
 * Import edge that carries pen, brush, fill, import-size and rotation parameters, plus the size
 * parameter class used for them. SetDefault creates all five parameter objects. Write streams them
 * after the base data and a version int of 1, and Read recreates them in the same order through
 * each type's ReadCreate. CopyMember replaces each one with a clone of the source's, and Equals
 * compares them pair by pair with object.Equals, so two null parameters count as equal. The size
 * parameter keeps the size recorded at import, apart from the edge size held by its base, along
 * with a keep-aspect flag.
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
	public class VEEdgeImportCP : VEEdge, IHavePenParam, IHaveBrushParam, IHaveFillParam, IHaveEdgeImportSizeParam, IHaveEdgeRotationParam
	{
		public VEEdgeImportCP(IEnumerable<string> idx, string id, IVEShape s)
			: base(idx, id, s)
		{
		}
		public VEEdgeImportCP(string id)
			: base(id)
		{
		}
		public VEEdgeImportCP()
			: base()
		{
		}

        public PenParameter GdiPenParam { set; get; }
        public BrushParameter GdiBrushParam { set; get; }
        public FillParameter FillParam { set; get; }
        public VEEdgeImportSizeParameter ImportSizeParam { set; get; }
        public VEEdgeRotationParameter RotationParam { set; get; }

		public override void SetDefault()
		{
			base.SetDefault();

			// Defaults are a pen width of 10, a white brush foreground, and both fill and frame
			// drawing turned off.
			GdiPenParam = new PenParameter();
			GdiPenParam.Width = 10.0F;

			GdiBrushParam = new BrushParameter();
			GdiBrushParam.ForeColor = Color.White;

			FillParam = new FillParameter();
			FillParam.SetDrawFlagFill(false);
			FillParam.SetDrawFlagFrame(false);

			// RotationParam is set here, since Write and CopyMember dereference it.
			ImportSizeParam = new VEEdgeImportSizeParameter(300, 300);
			RotationParam = new VEEdgeRotationParameter();
		}
		public override void Write(BinaryWriter w)
		{
			//	ベース要素の出力
			base.Write(w);

			//	派生要素のバージョン
			int ver = 1;
			w.Write(ver);

			// Write is called on each parameter, so all five must be non-null here; SetDefault or
			// Read leaves all five set.
			GdiPenParam.Write(w);
			GdiBrushParam.Write(w);
			FillParam.Write(w);
			ImportSizeParam.Write(w);
			RotationParam.Write(w);

		}
		public override void Read(BinaryReader r)
		{
			//	ベース要素の読み込み
			base.Read(r);

			//	派生要素のバージョンを読む
			int ver = r.ReadInt32();
			if (ver != 1) throw new VerException(typeof(VEEdgeImportCP));

			GdiPenParam = PenParameter.ReadCreate(r);
			GdiBrushParam = BrushParameter.ReadCreate(r);
			FillParam = FillParameter.ReadCreate(r);
			ImportSizeParam = VEEdgeImportSizeParameter.ReadCreate(r);
			RotationParam = VEEdgeRotationParameter.ReadCreate(r);
		}

		public override bool CopyMember(object src)
		{
			//	コピー可能でない
			if (!(src is VEEdgeImportCP)) return false;

			VEEdgeImportCP cp = (VEEdgeImportCP)src;

			//	親を呼ぶ
			base.CopyMember(src);

            // All of the source's parameters must be non-null, since Clone is called on each, and
            // the clones stop later edits from reaching the source.
            GdiPenParam = (PenParameter)cp.GdiPenParam.Clone();
            GdiBrushParam = (BrushParameter)cp.GdiBrushParam.Clone();
            FillParam = (FillParameter)cp.FillParam.Clone();
            ImportSizeParam = (VEEdgeImportSizeParameter)cp.ImportSizeParam.Clone();
            RotationParam = (VEEdgeRotationParameter)cp.RotationParam.Clone();

			return true;
		}
		public override object Clone()
		{
			VEEdgeImportCP ret = new VEEdgeImportCP((string)null);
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
			if (!(obj is VEEdgeImportCP)) return false;
			//	親クラスの比較
			if (!base.equals_impl(obj)) return false;

			VEEdgeImportCP cp = (VEEdgeImportCP)obj;

			if (!object.Equals(GdiPenParam, cp.GdiPenParam)) return false;
			if (!object.Equals(GdiBrushParam, cp.GdiBrushParam)) return false;
			if (!object.Equals(FillParam, cp.FillParam)) return false;
			if (!object.Equals(ImportSizeParam, cp.ImportSizeParam)) return false;
			if (!object.Equals(RotationParam, cp.RotationParam)) return false;

			return true;
		}
	}

	/// <summary>
	/// エッジの取り込みサイズパラメータと、補助パラメータを合成したクラス。
	/// </summary>
	/// <remarks>
	/// 基本的に、高さ、幅と、縦横比を維持するか否かのフラグを設定します。
	/// </remarks>
	public class VEEdgeImportSizeParameter : VEEdgeSizeParameter
	{
		/// <summary>
		/// This is 100 by 100 after the parameterless constructor, and the (w, h) constructor sets
		/// it equal to the edge size.
		/// </summary>
		protected Size org_import_size = new Size(100, 100);	//	取り込んだサイズ
		protected decimal scale_x = (decimal)1.0;
		protected decimal scale_y = (decimal)1.0;
		protected bool is_keep_aspect = false;					//	縦横比を維持するか否か

		public VEEdgeImportSizeParameter()
			: base()
		{
		}
		public VEEdgeImportSizeParameter(int w, int h)
			: base(w, h)
		{
			// Size is a value type, so Width and Height are set on the field itself; the same
			// assignment through the ImportSize property would not compile.
			org_import_size.Width = w;
			org_import_size.Height = h;
		}

		/** プロパティ **/
		public Size ImportSize { get { return org_import_size; } set { org_import_size = value; } }

		/// <summary>
		/// アスペクト比が維持されるか否かのフラグ
		/// </summary>
		public bool IsKeepAspect { get { return is_keep_aspect; } set { is_keep_aspect = value; } }

		public override void Write(BinaryWriter w)
		{
			//	ベース要素の出力
			base.Write(w);

			//	派生要素のバージョン
			int ver = 1;
			w.Write(ver);

			//	変数の出力
			w.Write(ImportSize.Width);
			w.Write(ImportSize.Height);

			w.Write(IsKeepAspect);
		}
		public override void Read(BinaryReader r)
		{
			//	ベース要素の読み込み
			base.Read(r);

			//	派生要素のバージョンを読む
			int ver = r.ReadInt32();
			if (ver != 1) throw new VerException(typeof(VEEdgeImportSizeParameter));

			//	変数の入力
			org_import_size.Width = r.ReadInt32();
			org_import_size.Height = r.ReadInt32();

			is_keep_aspect = r.ReadBoolean();
		}
		public static VEEdgeImportSizeParameter ReadCreate(BinaryReader r)
		{
			VEEdgeImportSizeParameter v = new VEEdgeImportSizeParameter();
			v.Read(r);
			return v;
		}

		public override bool CopyMember(object src)
		{
			//	コピー可能でない
			if (!(src is VEEdgeImportSizeParameter)) return false;

			VEEdgeImportSizeParameter cp = (VEEdgeImportSizeParameter)src;

			//	親を呼ぶ
			base.CopyMember(src);

			//	import size
			this.org_import_size.Width = cp.org_import_size.Width;
			this.org_import_size.Height = cp.org_import_size.Height;

			this.is_keep_aspect = cp.is_keep_aspect;

			return true;
		}
		public override object Clone()
		{
			VEEdgeImportSizeParameter ret = new VEEdgeImportSizeParameter();
			ret.CopyMember(this);

			return ret;
		}

		public override int GetHashCode()
		{
			// The hash uses only the base EdgeSize, so the import size and the keep-aspect flag do
			// not change it.
			return EdgeSize.GetHashCode();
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
			if (!(obj is VEEdgeImportSizeParameter)) return false;
			//	親クラスの比較
			if (!base.equals_impl(obj)) return false;

			VEEdgeImportSizeParameter cp = (VEEdgeImportSizeParameter)obj;
			// Size equality compares width and height, so 300x300 and 300x200 differ.
			if (this.ImportSize != cp.ImportSize) return false;
			if (this.IsKeepAspect != cp.IsKeepAspect) return false;

			return true;
		}
	}
}
