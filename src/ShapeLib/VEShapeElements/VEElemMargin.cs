/*
 * Holds four margin sides in a System.Drawing.Printing.Margins object and stores and restores them
 * on a binary stream under kind code 420. As with the other element classes, Write emits the code
 * first, and ReadCreate consumes it before calling Read, which then reads a version and the four
 * sides. Clone and CopyMember give the copy its own Margins instance, and Equals compares the four
 * sides by value.
 */
using System;
using System.Drawing.Printing;
using System.IO;

using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.ShapeLib.VEShapeElements
{
    /// <summary>
    /// 余白を管理するクラス
    /// </summary>
    public class VEElemMargin : ICloneable, ICopyMember
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VEElemMargin()
        {
            // Read assigns into the existing Margins instead of replacing it, so an instance must
            // exist before Read runs.
            this.Margin = new Margins();
        }

        /// <summary>
        /// タイプを返す
        /// </summary>
        public virtual int ElemType
        {
            get { return 420; }
        }

        public Margins Margin { get; set; }

        #region 保存・復元
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="w"></param>
        public virtual void Write(BinaryWriter w)
        {
            w.Write(ElemType);
            int version = 1;
            w.Write(version);

            // Sides are stored in the order Left, Top, Right, Bottom, and Read consumes them in
            // the same order.
            w.Write(Margin.Left);
            w.Write(Margin.Top);
            w.Write(Margin.Right);
            w.Write(Margin.Bottom);
        }

        /// <summary>
        /// 復元
        /// </summary>
        /// <param name="r"></param>
        public virtual void Read(BinaryReader r)
        {
            int version = r.ReadInt32();
            if (version != 1) throw new VerException(typeof(VEElemPosition));

            // Each side is set on the current Margins object, so anything else holding a reference
            // to that object also sees the restored values.
            this.Margin.Left = r.ReadInt32();
            this.Margin.Top = r.ReadInt32();
            this.Margin.Right = r.ReadInt32();
            this.Margin.Bottom = r.ReadInt32();
        }

        /// <summary>
        /// 復元
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static VEElemMargin ReadCreate(BinaryReader r)
        {
            int tp = r.ReadInt32();

            switch (tp)
            {
                // Only code 420 is known; any other code throws VerException.
                case 420: // Default
                    VEElemMargin em = new VEElemMargin();
                    em.Read(r);
                    return em;

                default:
                    throw new VerException(typeof(VEElemMargin));
            }
        }

        //
        // ICopyMember
        //  
        /// <summary>
        /// 違いをコピーする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public virtual bool CopyMember(object src)
        {
            if (!(src is VEElemMargin))
                return false;

            VEElemMargin elemSrc = (VEElemMargin)src;

            // Cloning the source's Margins keeps the two elements from sharing one mutable object,
            // so a later change to one side affects only this element.
            this.Margin = (Margins)elemSrc.Margin.Clone();

            return true;
        }
        #endregion

        // Object
        public override int GetHashCode()
        {
            return ElemType;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return this.equals_impl(obj);
        }
        protected virtual bool equals_impl(object obj)
        {
            if (!(obj is VEElemMargin)) return false;

            VEElemMargin em = (VEElemMargin)obj;
            if (this.ElemType != em.ElemType) return false;
            // Sides are compared one by one, so two elements with separate Margins objects holding
            // the same four numbers are equal.
            if (this.Margin.Left != em.Margin.Left) return false;
            if (this.Margin.Right != em.Margin.Right) return false;
            if (this.Margin.Top != em.Margin.Top) return false;
            if (this.Margin.Bottom != em.Margin.Bottom) return false;
            return true;
        }

        #region ICloneable メンバー
        /// <summary>
        /// クローンを作る
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            VEElemMargin cp = new VEElemMargin();
            cp.CopyMember(this);
            return cp;
        }
        #endregion
    }
}
