/*
 * Defines an index element that yields a point for a shape vertex, with one concrete kind,
 * VEElemIndexPos, which stores a fixed point and ignores the vertex. Persistence is split between
 * two calls: Write emits the kind code from ElemType and then a version, while Read expects the
 * stream to begin after that code. A stored element is therefore restored through ReadCreate,
 * which reads the code, builds the matching kind and then calls its Read. Each kind chains
 * CopyMember, Write, Read and equals_impl to the base before handling its own fields, and Clone is
 * a new instance filled by CopyMember.
 */
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace WelmeRex.ShapeLib.VEShapeElements
{
    /// <summary>
    /// 図形頂点のインデックスの設定
    /// </summary>
    public abstract class VEElemIndex : ICloneable, ICopyMember
    {
        /// <summary>
        /// 頂点インデックスの座標を返す
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public abstract Point GetIndexPos(IVEVertex v);

        /// <summary>
        /// 指定した座標を頂点位置として設定する。
        /// 設定出来ない場合は例外を発生する。
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="v"></param>
        public abstract void SetByIndexedPos(Point pt, IVEVertex v);

        /// <summary>
        /// 要素のタイプを返す。
        /// </summary>
        public virtual int ElemType { get { return 0; } }

        /// <summary>
        /// 図形に登録されている頂点が変更された場合に通知される。
        /// </summary>
        /// <param name="uid_old"></param>
        /// <param name="uid_new"></param>
        public virtual void UpdateShapeVertID(string uid_old, string uid_new)
        { }

        /// <summary>
        /// 参照している頂点を指定されたリストから探す。
        /// </summary>
        /// <param name="vids"></param>
        public virtual void UpdateRefVertex(List<string> vids)
        { }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="w"></param>
        public virtual void Write(BinaryWriter w)
        {
            // The kind code goes first so ReadCreate can pick the class before any version or
            // field is read; derived Write methods call this first and then append their own
            // version and fields.
            w.Write(this.ElemType);
            int version = 1;
            w.Write(version);
        }

        /// <summary>
        /// 復元
        /// </summary>
        /// <param name="r"></param>
        public virtual void Read(BinaryReader r)
        {
            // Only the version is read here, because ReadCreate has already consumed the kind code
            // written by Write; calling Read on a stream still positioned at that code would take
            // the code as the version and throw.
            int version = r.ReadInt32();
            if (version != 1) throw new VerException(typeof(VEElemIndex));
        }

        /// <summary>
        /// 復元
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static VEElemIndex ReadCreate(BinaryReader r)
        {
            // Only code 100 is known; it yields a VEElemIndexPos, and any other code throws
            // VerException before anything is built.
            int tp = r.ReadInt32();
            switch (tp)
            {
                case 100: // PtIndex
                    VEElemIndexPos ei = new VEElemIndexPos();
                    ei.Read(r);
                    return ei;

                default:
                    throw new VerException(typeof(VEElemIndex));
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
            // A source that is null or not an index element returns false. The base holds no
            // fields, so a true result copies nothing and only confirms the type for derived
            // overrides.
            if (!(src is VEElemIndex))
                return false;

            VEElemIndex elemSrc = (VEElemIndex)src;

            return true;
        }

        //
        // Object
        //
        public override int GetHashCode()
        {
            // Equal objects always share ElemType, since Equals demands the same runtime type, so
            // this hash agrees with Equals and stays fixed when a field is edited.
            return ElemType;
        }
        public override bool Equals(object obj)
        {
            // The exact runtime-type test stops a base-typed instance from equalling a derived
            // one; equals_impl then adds the field checks of each level.
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return this.equals_impl(obj);
        }
        protected virtual bool equals_impl(object obj)
        {
            if (!(obj is VEElemIndex)) return false;

            VEElemIndex svi = (VEElemIndex)obj;
            if (this.ElemType != svi.ElemType) return false;
            return true;
        }


        #region ICloneable メンバー
        public abstract object Clone();
        #endregion
    }

    /// <summary>
    /// 図形座標の頂点指定を、指定座標とする
    /// </summary>
    public class VEElemIndexPos : VEElemIndex
    {
        public VEElemIndexPos()
        {
        }

        public override int ElemType
        {
            get { return 100; }
        }

        public Point IndexPos { get; set; }

        /// <summary>
        /// The vertex argument is ignored and the stored point is returned unchanged.
        /// </summary>
        public override Point GetIndexPos(IVEVertex v)
        {
            return this.IndexPos;
        }

        /// <summary>
        /// Any point is accepted, so this never throws, and the vertex is not touched.
        /// </summary>
        public override void SetByIndexedPos(Point pt, IVEVertex v)
        {
            IndexPos = pt;
        }

        /// <summary>
        /// 図形に登録されている頂点が変更された場合に通知される。
        /// </summary>
        /// <param name="uid_old"></param>
        /// <param name="uid_new"></param>
        public override void UpdateShapeVertID(string uid_old, string uid_new)
        {
            // This kind holds no vertex IDs, so a vertex rename has nothing to update.
            return;
        }

        /// <summary>
        /// 参照している頂点を指定されたリストから探す。
        /// </summary>
        /// <param name="vids"></param>
        public override void UpdateRefVertex(List<string> vids)
        { }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="w"></param>
        public override void Write(System.IO.BinaryWriter w)
        {
            // After the base's code and version come this class's version and then X and Y as
            // 32-bit ints, in the order Read consumes them.
            base.Write(w);
            int version = 1;
            w.Write(version);
            w.Write(IndexPos.X);
            w.Write(IndexPos.Y);
        }

        /// <summary>
        /// 復元
        /// </summary>
        /// <param name="r"></param>
        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);
            // The base version is checked first and then this class's own version; each must be 1,
            // or VerException is thrown before any coordinate is read.
            int version = r.ReadInt32();
            if (version != 1) throw new VerException(typeof(VEElemPosP1));
            int x = r.ReadInt32();
            int y = r.ReadInt32();
            IndexPos = new Point(x, y);
        }

        //
        // ICopyMember
        //  
        /// <summary>
        /// 違いをコピーする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public override bool CopyMember(object src)
        {
            // The type test runs before the base call, so a wrong source leaves this object
            // unchanged and returns false.
            if (!(src is VEElemIndexPos))
                return false;

            base.CopyMember(src);

            VEElemIndexPos elemSrc = (VEElemIndexPos)src;

            this.IndexPos = elemSrc.IndexPos;

            return true;
        }

        //
        // ICloneable
        //
        /// <summary>
        /// 複製する。
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            VEElemIndexPos cp = new VEElemIndexPos();
            // IndexPos is transferred by CopyMember; Point is a value type, so the clone shares no
            // state with the original.
            cp.CopyMember(this);
            return cp;
        }

        //
        // Object
        //
        public override int GetHashCode()
        {
            return ElemType;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return this.equals_impl(obj);
        }
        protected override bool equals_impl(object obj)
        {
            if (!(obj is VEElemIndexPos)) return false;
            if (!base.equals_impl(obj)) return false;

            VEElemIndexPos sti = (VEElemIndexPos)obj;
            // Points compare by X and Y, so two instances holding the same coordinates are equal.
            if (this.IndexPos != sti.IndexPos) return false;
            return true;
        }
    }
}
