/*
 * Choice of enclosing line around an element, either none or a rectangle, defaulting to none, with
 * binary IO, copying and value equality. Write emits the tag 430, version 1 and the enclosure kind
 * as an int. ReadCreate checks the tag and Read checks the version, in the same layout VEElemAlign
 * uses.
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
    public class VEElemEnclose : ICloneable, ICopyMember
    {
        /// <summary>
        /// 囲み線の種類
        /// </summary>
        public enum Encloses
        {
            /// <summary>
            /// Saved as ints, Nothing 0 and Rect 1, so new kinds belong at the end to keep existing
            /// data readable.
            /// </summary>
            Nothing,
            Rect,
        }

        public VEElemEnclose()
        {
            this.EncloseType = Encloses.Nothing;
        }
        public virtual int ElemType { get { return 430; } }
        public Encloses EncloseType { get;set; }

        //---------アクセス系
        #region IO 関係

        public virtual void Write(BinaryWriter w)
        {
            w.Write(this.ElemType);
            int ver=1;
            w.Write(ver);
            // Example: the default writes 430, 1, 0, twelve bytes in total.
            w.Write((int)this.EncloseType);   //囲み線の種類
        }
        public virtual void Read(BinaryReader r)
        {
            // Starts at the version; the tag must already have been consumed by ReadCreate.
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new VerException(typeof(VEElemEnclose));
            }
            else
            {
                // Not range-checked, so a stored 2 would load as an unnamed Encloses value.
                this.EncloseType = (Encloses)r.ReadInt32();        //囲み線の種類
            }
        }

        public static VEElemEnclose ReadCreate(BinaryReader r)
        {
            int typ = r.ReadInt32();
            // Other tags throw VerException, e.g. a stream positioned at a VEElemAlign, whose tag
            // is 410.
            if (typ == 430 )
            {
                VEElemEnclose obj = new VEElemEnclose();
                obj.Read(r);
                return obj;
            }
            throw new VerException(typeof(VEElemEnclose));
        }
        #endregion

        #region ICopyMember Members

        public virtual bool CopyMember(Object src)
        {
            // Returns false and leaves this object unchanged when src is not a VEElemEnclose.
            VEElemEnclose esrc = src as VEElemEnclose;
            if (esrc == null)
            {
                return false;
            }
            this.EncloseType= esrc.EncloseType;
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
            VEElemEnclose obj = new VEElemEnclose();
            obj.CopyMember(this);
            return obj;
        }

        #endregion
        #region 比較

        public override int GetHashCode()
        {
            // Constant 430 for every instance, which stays consistent with Equals because equal
            // objects share ElemType.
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
            VEElemEnclose l_obj = obj as VEElemEnclose;
            if (l_obj == null)
            {
                return false;
            }
            if (this.ElemType != l_obj.ElemType)
            {
                return false;
            }
            if (this.EncloseType != l_obj.EncloseType)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
