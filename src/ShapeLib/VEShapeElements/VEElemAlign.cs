/*
 * Horizontal and vertical alignment choice for an element, Center on both axes by default, with
 * binary IO, copying and value equality. Write puts out the type tag 410, version 1 and the two
 * enum values as ints. ReadCreate checks the tag, and Read checks the version before reading the
 * values back in the same order.
 */
using System;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml.Serialization;

using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapeMolds;
using WelmeRex.ShapeLib.VEShapeElements;
using WelmeRex.DrawUtil.DrawUtils;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.ShapeLib.VEShapeElements
{
    /// <summary>
    /// このエレメントの図形要素のアラインタイプを決める
    /// </summary>
    public class VEElemAlign : ICloneable, ICopyMember
    {
        /// <summary>
        /// Stored as their underlying ints, Left 0, Center 1, Right 2, so reordering the members
        /// changes the meaning of saved data.
        /// </summary>
        public enum AlignXs{
            Left,		    //左
            Center,			//中央
            Right,			//右
        }
        public enum AlignYs{
            Top,		    //上
            Center,			//中央
            Bottom,			//下
        }
        public VEElemAlign()
        {
            this.AlignX = AlignXs.Center;
            this.AlignY = AlignYs.Center;
        }
        public virtual int ElemType { get { return 410; } }
        public AlignXs AlignX { get;set; }
        public AlignYs AlignY { get;set; }
        //---------アクセス系
        #region IO 関係

        public virtual void Write(BinaryWriter w)
        {
            w.Write(this.ElemType);
            int ver=1;
            w.Write(ver);
            // Example: the default writes 410, 1, 1, 1 as four 4-byte little-endian ints, 16 bytes
            // in all.
            w.Write((int)this.AlignX);
            w.Write((int)this.AlignY);
        }
        public virtual void Read(BinaryReader r)
        {
            // The tag is read by ReadCreate beforehand; calling Read directly expects the stream
            // to start at the version.
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new VerException(typeof(VEElemAlign));
            }
            else
            {
                // The casts are not range-checked, so an unknown int becomes an unnamed enum value
                // rather than an error.
                this.AlignX = (AlignXs)r.ReadInt32();
                this.AlignY = (AlignYs)r.ReadInt32();
            }
        }

        public static VEElemAlign ReadCreate(BinaryReader r)
        {
            int typ = r.ReadInt32();
            // Any other tag throws VerException without reading further.
            if (typ == 410 )
            {
                VEElemAlign obj = new VEElemAlign();
                obj.Read(r);
                return obj;
            }
            throw new VerException(typeof(VEElemAlign));
        }
        #endregion

        #region ICopyMember Members

        public virtual bool CopyMember(Object src)
        {
            VEElemAlign esrc = src as VEElemAlign;
            if (esrc == null)
            {
                return false;
            }
            // Plain value copies; for a src of another type it returns false and changes nothing.
            this.AlignX= esrc.AlignX;
            this.AlignY= esrc.AlignY;
            return true;
        }

        #endregion

        #region ICloneable メンバ
        /// <summary>
        /// クローンして値が同値のエレメントを返す
        /// </summary>
        /// <returns></returns>
        public virtual Object Clone()
        {
            VEElemAlign obj = new VEElemAlign();
            obj.CopyMember(this);
            return obj;
        }

        #endregion
        #region 比較

        public override int GetHashCode()
        {
            // Every instance hashes to 410, which stays consistent with Equals because equal
            // objects have the same ElemType.
            return this.ElemType;
        }
        /// <summary>
        /// 値の比較
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            return this.equals_impl(obj);
        }
        protected virtual bool equals_impl(Object obj)
        {
            VEElemAlign l_obj = obj as VEElemAlign;
            if (l_obj == null)
            {
                return false;
            }
            if (this.ElemType != l_obj.ElemType)
            {
                return false;
            }
            if (this.AlignX != l_obj.AlignX)
            {
                return false;
            }
            if (this.AlignY != l_obj.AlignY)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
