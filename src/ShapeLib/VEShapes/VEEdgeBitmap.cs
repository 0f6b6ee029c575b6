/*
 * Adds an owned bitmap to a rectangle edge. Serialization appends a version to the base record,
 * then the PNG-encoded image length and bytes, where length 0 means no image; Read decodes these
 * into a fresh bitmap. Copies clone the image so each edge owns its own, and Dispose releases it.
 * Equality and hashing ignore the image.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.StdLib.UniqueIDs;

using WelmeRex.ShapeLib.VEShapeCommons;

namespace WelmeRex.ShapeLib.VEShapes
{
    public class VEEdgeBitmap : VEEdgeRectangleRC, IDisposable
	{
        protected Bitmap bitmap_image;

		public VEEdgeBitmap(IEnumerable<string> idx, string id, IVEShape s)
			:	base(idx, id, s)
		{
		}

        public VEEdgeBitmap(string id)
            : base(id)
		{
		}

        public VEEdgeBitmap()
            : base()
		{
		}

		public override int EdgeFeat
		{
			get { return (int)VEConst.EdgeTypes.BitmapRC; }
		}

		/// <summary>
		/// The edge owns the stored bitmap: setting a new one or calling Dispose disposes the
		/// previous one, so callers must not keep using a bitmap once it is replaced.
		/// </summary>
		public Bitmap BitmapImage
		{
            get { return bitmap_image; }
            set
            {
                if (bitmap_image != null) bitmap_image.Dispose();
                bitmap_image = value;
            }
		}

        /// <summary>
        /// Encodes the bitmap as PNG in memory; a null bitmap gives null.
        /// </summary>
        protected byte[] GetBmpByteArray(Bitmap bmp)
        {
            if (bmp == null) return null;

            byte[]  bmpdatar    = null;

            using (MemoryStream ms = new MemoryStream()) {
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

                bmpdatar  = ms.ToArray();
            }

            return bmpdatar;
        }

        /// <summary>
        /// The base record comes first, and Read consumes the fields in the same order.
        /// </summary>
        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int mvers = 1;
            w.Write(mvers);
            if (BitmapImage == null)
            {
                w.Write(0);
                return;
            }

            byte[] bmpdatar = GetBmpByteArray(BitmapImage);

            if (bmpdatar != null)
            {
                // length
                w.Write(bmpdatar.Length);
                // bitmap data
                w.Write(bmpdatar);
            }
            else {
                w.Write(0);
            }
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);

            int mvers = r.ReadInt32();
            if (mvers != 1) {
                throw new WelmeRex.StdLib.ExIOs.VerException(typeof(VEEdgeBitmap));
            }

            int bmpbytelen = r.ReadInt32();
            if (bmpbytelen == 0)
            {
                BitmapImage = null;
                return;
            }

            if (bmpbytelen < 0) {
                throw new InvalidDataException("Invalid bitmap data length.");
            }

            Stream bs = r.BaseStream;
            if (bs.CanSeek) {
                // When the stream can seek, the length is capped at the bytes left, so a large
                // length field cannot allocate more than the stream holds.
                bmpbytelen = (int)Math.Min((long)bmpbytelen, Math.Max(0L, bs.Length - bs.Position));
            }

            byte[] bmpdatar = r.ReadBytes(bmpbytelen);

            // GDI+ needs the stream behind a stream-built Bitmap to stay open while the image
            // lives. The copy made by new Bitmap(src) lets both the stream and src be disposed
            // here.
            using (MemoryStream ms = new MemoryStream(bmpdatar)) {
                using (Bitmap src = new Bitmap(ms)) {
                    Bitmap bmp = new Bitmap(src);
                    BitmapImage = bmp;
                }
            }
        }

        public static VEEdgeBitmap ReadCreate(BinaryReader r)
        {
            VEEdgeBitmap teh = new VEEdgeBitmap();

            teh.Read(r);

            return teh;
        }

		public override bool CopyMember(object src)
		{
			if (!(src is VEEdgeBitmap)) return false;

			VEEdgeBitmap se = (VEEdgeBitmap)src;

			// Base members are copied first, then the image is cloned, so disposing one edge
			// leaves the other's image intact.
			base.CopyMember(src);
			
            if (se.BitmapImage != null)
				BitmapImage = (Bitmap)se.BitmapImage.Clone();
			else
				BitmapImage = null;

			return true;
		}

		public override object Clone()
		{
			// CopyMember replaces the null Uid.
			VEEdgeBitmap ntb = new VEEdgeBitmap((string)null);
			ntb.CopyMember(this);

			return ntb;
		}

        public virtual void Dispose()
        {
            BitmapImage = null;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            if (GetType() != obj.GetType()) return false; // classes are not same

            return equals_impl(obj);
        }

        protected override bool equals_impl(object obj)
        {
            if (!(obj is VEEdgeBitmap)) return false;

            if (!base.equals_impl(obj)) return false;

            // bitmap do not check...
            return true;
        }
	}
}
