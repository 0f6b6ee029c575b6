/*
 * Groups optional size, rotation and alignment settings for an edge; any of them may be null.
 * Write emits type number 0 and version 1, then a presence flag for each element followed by that
 * element's own serialized form. ReadCreate checks the type number, and Read checks the version
 * and rebuilds each element through its type's ReadCreate. CopyMember and Clone replace each
 * element with a clone, and Equals compares the three elements with null-safe equality between
 * objects of the same runtime type.
 */
using System;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapeMolds;
using WelmeRex.ShapeLib.VEShapeElements;
using WelmeRex.DrawUtil.DrawUtils;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.ShapeLib.VEShapeElements
{
    public class VEEdgeElems : ICloneable, ICopyMember
    {
        public VEEdgeElems(){
            this.ElmSize=null;
            this.ElmRot=null;
            this.ElmAlign=null;
        }
        /// <summary>
        /// Type tag written first by Write and checked by ReadCreate; an overriding type can report
        /// its own.
        /// </summary>
        public virtual int EdgeElemsType { get { return 0; } }
        public VEElemSize  ElmSize { get;set; }
        public VEElemRotation ElmRot { get;set; }
        public VEElemAlign ElmAlign { get;set; }

        /// <summary>
        /// Do nothing at this level; they are virtual hooks for overriding types.
        /// </summary>
        public virtual void UpdateShapeVertID(String uid_old, String uid_new) { }
        public virtual void UpdateRefVertex(List<String> vids) { }

        #region IO 関係

        public virtual void Write(BinaryWriter w)
        {
            w.Write(this.EdgeElemsType);
            int ver = 1;
            w.Write(ver);
            // A null element is written as a single false byte; a present one as true followed by
            // its data, so the reader knows whether more bytes follow.
            if (this.ElmSize == null)
            {
                w.Write(false);
            }
            else
            {
                w.Write(true);
                this.ElmSize.Write(w);
            }
            if (this.ElmRot == null)
            {
                w.Write(false);
            }
            else
            {
                w.Write(true);
                this.ElmRot.Write(w);
            }
            if (this.ElmAlign == null)
            {
                w.Write(false);
            }
            else
            {
                w.Write(true);
                this.ElmAlign.Write(w);
            }
        }
        /// <summary>
        /// Expects the type number already consumed, as ReadCreate does; the next int must be
        /// version 1, otherwise VerException.
        /// </summary>
        public virtual void Read(BinaryReader r)
        {
            //リード部

            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new VerException(typeof(VEEdgeElems));
            }
            else
            {
                bool ret = r.ReadBoolean();
                if (ret)
                {
                    VEElemSize  e = VEElemSize.ReadCreate(r);
                    this.ElmSize = e;
                }
                else
                {
                    this.ElmSize = null;
                }

                ret = r.ReadBoolean();
                if (ret)
                {
                    VEElemRotation e = VEElemRotation.ReadCreate(r);
                    this.ElmRot= e;
                }
                else
                {
                    this.ElmRot = null;
                }

                ret = r.ReadBoolean();
                if (ret)
                {
                    // VEElemAlign.ReadCreate consumes the 410 tag that VEElemAlign.Write put
                    // first, right after the flag.
                    VEElemAlign e = VEElemAlign.ReadCreate(r);
                    this.ElmAlign = e;
                }
                else
                {
                    this.ElmAlign = null;
                }
            }
        }

        public static VEEdgeElems ReadCreate(BinaryReader r)
        {
            int typ = r.ReadInt32();
            // Only type 0 is accepted; data tagged with another EdgeElemsType is rejected with
            // VerException.
            if (typ != 0 )
            {
                throw new VerException(typeof(VEEdgeElems));
            }
            VEEdgeElems obj = new VEEdgeElems();
            obj.Read(r);
            return obj;
        }
        #endregion

        #region ICopyMember Members

        public virtual bool CopyMember(Object src)
        {
            // Returns false and leaves this object unchanged when src is null or not a
            // VEEdgeElems.
            VEEdgeElems esrc = src as VEEdgeElems;
            if (esrc == null)
            {
                return false;
            }
            if (esrc.ElmSize != null)
            {
                // Each present element is replaced by the result of its Clone(), not by the source
                // instance.
                this.ElmSize = (VEElemSize )esrc.ElmSize.Clone();
            }
            else
            {
                this.ElmSize = null;
            }

            if (esrc.ElmRot != null)
            {
                this.ElmRot= (VEElemRotation)esrc.ElmRot.Clone();
            }
            else
            {
                this.ElmRot= null;
            }

            if (esrc.ElmAlign != null)
            {
                this.ElmAlign = (VEElemAlign )esrc.ElmAlign.Clone();
            }
            else
            {
                this.ElmAlign = null;
            }
            return true;
        }

        #endregion
        /// <summary>
        /// クローン コピーした値を持ったものを返す
        /// </summary>
        /// <returns></returns>
        public virtual Object Clone()
        {
            // Builds a plain VEEdgeElems, so an overriding type needs its own Clone to keep its
            // runtime type.
            VEEdgeElems obj = new VEEdgeElems();
            obj.CopyMember(this);
            return obj;
        }
        /// <summary>
        /// ハッシュコード
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Depends only on the type tag, so objects that Equals treats as equal share a hash.
            return this.EdgeElemsType.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // An exact runtime type match is required, so a VEEdgeElems never equals an instance
            // of a derived type.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            return this.equals_impl(obj);
        }
        protected virtual bool equals_impl(Object obj)
        {
            VEEdgeElems l_obj = obj as VEEdgeElems;
            if (l_obj == null)
            {
                return false;
            }
            // Object.Equals treats two nulls as equal, and a null against a present element as
            // different.
            if (!Object.Equals(this.ElmSize, l_obj.ElmSize))
            {
                return false;
            }
            if (!Object.Equals(this.ElmRot, l_obj.ElmRot))
            {
                return false;
            }
            if (!Object.Equals(this.ElmAlign, l_obj.ElmAlign))
            {
                return false;
            }
            return true;
        }
    }

}
