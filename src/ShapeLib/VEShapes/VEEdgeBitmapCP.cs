/*
 * Holds a raster image on an import edge and stores it as PNG bytes next to the inherited pen,
 * brush, fill, size and rotation data. Write emits the base data, a version int of 1, then a
 * length prefix and the encoded bytes, or a single 0 when there is no image. Read follows the same
 * order and rebuilds the image. The BitmapImage setter disposes the bitmap it replaces, so Read,
 * CopyMember and Dispose also free the previous image when they assign through it.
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
	public class VEEdgeBitmapCP : VEEdgeImportCP, IDisposable
	{
		/// <summary>
		/// Owned by this edge; it is replaced or disposed only through BitmapImage.
		/// </summary>
		protected Bitmap bitmap_image;

		public VEEdgeBitmapCP(IEnumerable<string> idx, string id, IVEShape s)
			: base(idx, id, s)
		{
		}
		public VEEdgeBitmapCP(string id)
			: base(id)
		{
		}
		public VEEdgeBitmapCP()
			: base()
		{
		}

		public override int EdgeFeat { get { return (int)VEConst.EdgeTypes.BitmapCP; } }

		public Bitmap BitmapImage { get { return bitmap_image; } set { if (bitmap_image != null) bitmap_image.Dispose(); bitmap_image = value; } }
		/// <summary>
		/// Encodes the bitmap to PNG in memory and returns the bytes, or null for a null bitmap;
		/// Write treats null as no image.
		/// </summary>
		protected byte[] GetBmpByteArray(Bitmap bmp)
		{
			if (bmp == null) return null;

			byte[] bmparray = null;

			using (MemoryStream stream = new MemoryStream())
			{
				bmp.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
				bmparray = stream.ToArray();
			}

			return bmparray;
		}

		public override void Write(BinaryWriter w)
		{
			//	ベース要素の出力
			base.Write(w);

			//	派生要素のバージョン
			int ver = 1;
			w.Write(ver);

			//	ビットマップイメージを出力する
			if (BitmapImage == null)
			{
				// A zero length stands for no image, and Read turns it back into a null
				// BitmapImage.
				w.Write(0);
				return;
			}

			byte[] bmp_array = GetBmpByteArray(BitmapImage);
			if (bmp_array != null)
			{
				w.Write(bmp_array.Length);
				w.Write(bmp_array);
			}
			else
				w.Write(0);
		}
		public override void Read(BinaryReader r)
		{
			//	ベース要素の読み込み
			base.Read(r);

			//	派生要素のバージョンを読む
			int ver = r.ReadInt32();
			if (ver != 1) throw new VerException(typeof(VEEdgeBitmapCP));

			//	ビットマップイメージを読み込む
			int bytes_length = r.ReadInt32();
			if (bytes_length == 0)
			{
				BitmapImage = null;
				return;
			}
			// GDI+ may need the source stream for the whole life of a Bitmap built from it, so the
			// image is copied into a Bitmap that does not depend on this stream.
			using (MemoryStream stream = new MemoryStream(r.ReadBytes(bytes_length)))
			{
                // The temporary bitmap is disposed once the copy is made, so BitmapImage has no
                // tie to the stream.
                using (Bitmap bmp = new Bitmap(stream))
                    BitmapImage = new Bitmap(bmp);
			}
		}
		/// <summary>
		/// Hides the base ReadCreate so the result is typed as this class; the empty instance gets
		/// its values from Read, not from SetDefault.
		/// </summary>
		public static new VEEdgeBitmapCP ReadCreate(BinaryReader r)
		{
			VEEdgeBitmapCP v = new VEEdgeBitmapCP();
			v.Read(r);
			return v;
		}

		public override bool CopyMember(object src)
		{
			//	コピー可能でない
			if (!(src is VEEdgeBitmapCP)) return false;

			VEEdgeBitmapCP cp = (VEEdgeBitmapCP)src;

			//	親を呼ぶ
			base.CopyMember(src);

			//	bitmap objectをdeep copy
			if (cp.BitmapImage != null)
				BitmapImage = (Bitmap)cp.BitmapImage.Clone();
			else
				BitmapImage = null;

			return true;
		}
		public override object Clone()
		{
			VEEdgeBitmapCP ret = new VEEdgeBitmapCP((string)null);
			ret.CopyMember(this);

			return ret;
		}

		public virtual void Dispose()
		{
			// Assigning null through the setter disposes the held bitmap, and a second call finds
			// null and does nothing more.
			BitmapImage = null;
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
			if (!(obj is VEEdgeBitmapCP)) return false;
			//	親クラスの比較
			if (!base.equals_impl(obj)) return false;
			return true;
		}
	}
}
