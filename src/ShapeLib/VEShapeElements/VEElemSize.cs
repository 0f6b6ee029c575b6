/*
 * Defines size elements that report a width and height for a shape, in two concrete kinds: one
 * side length used for both dimensions, or an explicit width and height. Each Write puts the
 * element type code first, then a base version, then the subclass version and fields. ReadCreate
 * reads the type code, builds the matching subclass and lets its Read consume the rest. Neither
 * kind uses the shape passed to GetSize. Copying, cloning and equality are layered so that each
 * level checks its own fields after its base.
 */
using System;
using System.Drawing;
using System.IO;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.ShapeLib.VEShapeElements
{
    /// <summary>
    /// サイズ設定は
    /// 各クラスのメンバ変数に設定をする。
    /// </summary>
    public abstract class VEElemSize : ICloneable, ICopyMember
    {
        public VEElemSize() { }

        /// <summary>
        /// The type code written at the head of the stream, which ReadCreate uses to pick the
        /// subclass. The base returns 0, which ReadCreate does not accept.
        /// </summary>
        public virtual int ElemType { get { return 0; } }

        public virtual void Write(BinaryWriter w)
        {
            w.Write(this.ElemType);

            int VER = 1;
            w.Write(VER);
        }
        /// <summary>
        /// Expects the stream positioned after the type code, because ReadCreate consumes the code
        /// rather than this method.
        /// </summary>
        public virtual void Read(BinaryReader r)
        {
            int VER = r.ReadInt32();
            if (VER != 1) { throw new VerException(typeof(VEElemSize)); }
        }
        /// <summary>
        /// Cases 400 and 401 match VEElemSizeDist and VEElemSizeWH. Any other code throws
        /// VerException, after the code has already been read from the stream.
        /// </summary>
        public static VEElemSize ReadCreate(BinaryReader r)
        {
            int elem_type = r.ReadInt32();
            switch (elem_type)
            {
                case 400:
                    VEElemSizeDist dist = new VEElemSizeDist();
                    dist.Read(r);
                    return dist;

                case 401:
                    VEElemSizeWH wh = new VEElemSizeWH();
                    wh.Read(r);
                    return wh;

                default:
                    break;
            }

            throw new VerException(typeof(VEElemSize));
        }

        public abstract Size GetSize(IVEShape shp);

        public virtual bool CopyMember(object src)
        {
            if (!(src is VEElemSize)) { return false; }
            VEElemSize src2 = (VEElemSize)src;

            return true;
        }

        public abstract object Clone();

        public override int GetHashCode()
        {
            // Equal elements always share a type and so an ElemType, which keeps this hash
            // consistent with Equals even though field values are not hashed.
            return this.ElemType;
        }
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (this.GetType() != obj.GetType()) { return false; }
            return this.equals_impl(obj);
        }
        protected virtual bool equals_impl(object obj)
        {
            if (obj is VEElemSize == false) { return false; }
            VEElemSize obj2 = (VEElemSize)obj;
            if (this.ElemType != obj2.ElemType) { return false; }

            return true;
        }
    }

    /// <summary>
    /// 直径指定のサイズ設定要素
    /// 真円の直径、もしくは正方形の１辺を指定可能
    /// </summary>
    public class VEElemSizeDist : VEElemSize
    {
        public VEElemSizeDist()
        {
            // A new element starts with a side length of 100.
            this.Dist = 100;
        }

        public override int ElemType
        {
            get { return 400; }
        }

        public int Dist { get; set; }

        public override Size GetSize(IVEShape shp)
        {
            // Example: Dist = 100 gives a 100 x 100 size whatever shape is passed.
            return new Size(Dist, Dist);
        }

        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int VER = 1;
            w.Write((int)VER);

            w.Write(this.Dist);

        }

        public override void Read(BinaryReader r)
        {
            // base.Read takes the base version, then this level reads its own version and the side
            // length, matching the order Write used.
            base.Read(r);
            int VER = r.ReadInt32();
            if (VER != 1)
            { throw new VerException(typeof(VEElemSizeDist)); }

            Dist = r.ReadInt32();
        }

        public override bool CopyMember(object src)
        {
            if (!(src is VEElemSizeDist)) { return false; }
            base.CopyMember(src);
            VEElemSizeDist src2 = (VEElemSizeDist)src;

            this.Dist = src2.Dist;
            return true;
        }

        public override object Clone()
        {
            VEElemSizeDist m = new VEElemSizeDist();
            m.CopyMember(this);
            return m;
        }

        public override int GetHashCode()
        {
            return this.ElemType;
        }
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (this.GetType() != obj.GetType()) { return false; }
            return equals_impl(obj);
        }
        protected override bool equals_impl(object obj)
        {
            if (obj is VEElemSizeDist == false) { return false; }
            if (base.equals_impl(obj) == false) { return false; }
            VEElemSizeDist obj2 = (VEElemSizeDist)obj;

            if (this.Dist != obj2.Dist) { return false; }

            return true;
        }
    }
    /// <summary>
    /// 幅x高さ指定のサイズ設定要素
    /// </summary>
    public class VEElemSizeWH : VEElemSize
    {
        public VEElemSizeWH()
        {
            // A new element starts at 100 x 100.
            this.Size = new Size(100, 100);
        }

        public override int ElemType
        {
            get { return 401; }
        }

        public Size Size { get; set; }

        public override Size GetSize(IVEShape shp)
        {
            return this.Size;
        }

        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int VER = 1;
            w.Write((int)VER);

            // Writes width then height, the order in which Read restores them.
            w.Write(this.Size.Width);
            w.Write(this.Size.Height);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int VER = r.ReadInt32();
            if (VER != 1)
            { throw new VerException(typeof(VEElemSizeWH)); }

            int w = r.ReadInt32();
            int h = r.ReadInt32();
            this.Size = new Size(w, h);
        }

        public override bool CopyMember(object src)
        {
            if (!(src is VEElemSizeWH)) { return false; }
            base.CopyMember(src);
            VEElemSizeWH src2 = (VEElemSizeWH)src;

            this.Size = src2.Size;
            return true;
        }

        public override object Clone()
        {
            VEElemSizeWH m = new VEElemSizeWH();
            m.CopyMember(this);
            return m;
        }

        public override int GetHashCode()
        {
            return this.ElemType;
        }
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (this.GetType() != obj.GetType()) { return false; }
            return equals_impl(obj);
        }
        protected override bool equals_impl(object obj)
        {
            if (obj is VEElemSizeWH == false) { return false; }
            if (base.equals_impl(obj) == false) { return false; }
            VEElemSizeWH obj2 = (VEElemSizeWH)obj;

            // Size is a value type, so this compares width and height, not references.
            if (this.Size != obj2.Size) { return false; }

            return true;
        }
    }
}
