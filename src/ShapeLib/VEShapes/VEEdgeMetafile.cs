/*
 * Rectangle-bounded edge that holds a vector metafile and saves it as EMF bytes. After the base
 * rectangle data and a version int of 1, Write emits a length and the bytes, or a single 0 when
 * there is no metafile or the conversion gives null. Read turns 0 into a null image and otherwise
 * rebuilds the metafile from the bytes through MetafileTool. The MetafileImage setter disposes the
 * metafile it replaces, and Read, CopyMember and Dispose rely on it to free the old one.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;

using WelmeRex.DrawUtil.DrawParameters;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.DrawUtil.MetafileTools;



namespace WelmeRex.ShapeLib.VEShapes
{
	public class VEEdgeMetafile : VEEdgeRectangleRC, IDisposable
	{
		protected Metafile metafile_image;

		public VEEdgeMetafile(IEnumerable<string> idx, string id, IVEShape s)
			: base(idx, id, s)
		{
		}
		public VEEdgeMetafile(string id)
			: base(id)
		{
		}
		public VEEdgeMetafile()
			: base()
		{
		}

		public override int EdgeFeat { get { return (int)VEConst.EdgeTypes.MetafileRC; } }

		public Metafile MetafileImage { get { return metafile_image; } set { if (metafile_image != null) metafile_image.Dispose(); metafile_image = value; } }

		public override void Write(BinaryWriter w)
		{
			//	ベース要素の出力
			base.Write(w);

			//	派生要素のバージョン
			int ver = 1;
			w.Write(ver);

			//	メタファイルを転送する
			if (metafile_image == null)
			{
				w.Write(0);
				return;
			}
			// The byte conversion works on a clone, disposed at the end of the block, so the held
			// metafile is not handed to the converter.
			using (Metafile sv_met = (Metafile)metafile_image.Clone())
			{
				byte[] met_bits = MetafileTool.GetEMFByteArray(sv_met);
				if (met_bits != null)
				{
					w.Write(met_bits.Length);
					w.Write(met_bits);
				}
				else
					w.Write(0);
			}
		}
		public override void Read(BinaryReader r)
		{
			//	ベース要素の読み込み
			base.Read(r);

			//	派生要素のバージョンを読む
			int ver = r.ReadInt32();
			if (ver != 1) throw new VerException(typeof(VEEdgeMetafile));

			//	メタファイルを読む
			int bytes_length = r.ReadInt32();
			if (bytes_length == 0)
			{
				MetafileImage = null;
				return;
			}
			byte[] met_bits = r.ReadBytes(bytes_length);
			MetafileImage = MetafileTool.CreateMetafileFromBits(met_bits);
		}
		public static new VEEdgeMetafile ReadCreate(BinaryReader r)
		{
			VEEdgeMetafile v = new VEEdgeMetafile();
			v.Read(r);
			return v;
		}


		public override bool CopyMember(object src)
		{
			//	コピー可能でない
			if (!(src is VEEdgeMetafile)) return false;

			// This edge gets its own clone of the source metafile, and the setter disposes the one
			// it held before.
			VEEdgeMetafile em = (VEEdgeMetafile)src;

			//	親を呼ぶ
			base.CopyMember(src);

			//	メタファイル
			if (em.MetafileImage != null) MetafileImage = (Metafile)em.MetafileImage.Clone();
			else MetafileImage = null;

			return true;
		}
		public override object Clone()
		{
			VEEdgeMetafile ret = new VEEdgeMetafile((string)null);
			ret.CopyMember(this);

			return ret;
		}

		public virtual void Dispose()
		{
			// Assigning null through the setter disposes the held metafile, and later calls find
			// null and do nothing more.
			MetafileImage = null;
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
			if (!(obj is VEEdgeMetafile)) return false;
			//	親クラスの比較
			if (!base.equals_impl(obj)) return false;

			return true;
		}
	}
}
