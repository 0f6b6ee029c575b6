/*
 * Defines a vertex whose position can come from a VEVertElems set instead of its stored raw
 * position, plus static helpers that keep such references in step across a sequence of vertices.
 * GetPos and SetPos use raw_pos directly only when VertElems is null, and otherwise delegate to
 * the element set together with the shape. The helpers forward id renames and moved-vertex notices
 * to each vertex that has elements, and in the id-based walks they skip the vertex that owns the
 * id. Write and Read add a version and an optional element block after the base data, and the
 * ReadCreate variants choose the class from a leading type tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.IO;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.ShapeLib.VEShapeCommons;
namespace WelmeRex.ShapeLib.VEShapeElements
{
    public class VEIVertex : VEVertex, IHaveVertElems
    {
        /// <summary>
        /// Null means the position is raw_pos; Read assigns this field in both of its branches.
        /// </summary>
        protected VEVertElems vert_elms = null;
        protected Point pos2 = new Point(0, 0);

        public VEIVertex() : base() { }
        public VEIVertex(Point p, String str, IVEShape s) : base(p, str, s) { }
        /// <summary>
        /// Only RawPos and Uid are handed to the base constructor, so other state of v is not
        /// passed on here, and VertElems stays null.
        /// </summary>
        public VEIVertex(VEVertex v) : base(v.RawPos,v.Uid) { }

        public override int VertexType
        {
            get
            {
                // Tag 1 identifies this class in ReadCreate, ReadCreateEdit and the vertex-type
                // switches of VEIVertexes.
                return 1;
            }
        }
        public override Point RawPos
        {
            get
            {
                return raw_pos;
            }
            set
            {
                raw_pos = value;
            }
        }
        public VEVertElems VertElems
        {
            get
            {
                return vert_elms;
            }
            set
            {
                vert_elms = value;
            }
        }

        //
        // さしあたってDefと同義
        //
        public override Point GetPos(IVEShape shp)
        {
            // Without elements the stored raw position is returned unchanged; with elements the
            // set computes the position for the given shape.
            if (this.VertElems == null)
            {
                return raw_pos;
            }
            return this.VertElems.GetIndexedPos(shp, this);
        }

        /// <summary>
        /// 可能な場合相対指定によりズレ防止する
        /// </summary>
        /// <param name="shp"></param>
        /// <param name="pt"></param>
        public override void SetPos(IVEShape shp, Point pt)
        {
            if (this.VertElems == null)
            {
                raw_pos = pt;
                return;
            }
            // The point is handed to the element set, and this method does not write raw_pos
            // itself in this branch.
            this.VertElems.SetByIndexedPos(shp, pt, this, false);
       }
        public virtual bool IsReferenceVertex(String vid)
        {
            if ( VertElems == null )
            {
                return false;
            }
            return VertElems.IsReferenceVertex(vid);
        }
        //
        // open-maker用拡張
        //
        public override void Write(System.IO.BinaryWriter w)
        {
            base.Write(w);

            // v1
            int cver = 1;
            w.Write(cver);
            // A bool flag comes before the element block, so Read knows whether a block follows.
            if (vert_elms == null)
            {
                w.Write((bool)false);
            }
            else
            {
                w.Write((bool)true);
                vert_elms.Write(w);
            }
        }
        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);

            // v1
            if (r.ReadInt32() != 1)
            {
                throw new VerException(typeof(VEIVertex));
            }
            // When the flag is false, a new empty VEVertElems is created. A vertex written with
            // null elements therefore reads back with a non-null set, and GetPos, SetPos and
            // Equals then see that set instead of null.
            if ((bool)r.ReadBoolean() == true)
            {
                vert_elms = VEVertElems.ReadCreate(r);
            }
            else
            {
                vert_elms = new VEVertElems();
            }
        }
        /// <summary>
        ///  読み込みオブジェクト作成
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        static public VEVertex ReadCreate(System.IO.BinaryReader r)
        {
            // Tag 0 gives a plain VEVertex and tag 1 a VEIVertex; any other tag throws
            // VerException. The tag is read here and the body by the instance's Read.
            int vt = r.ReadInt32();
            
            switch (vt)
            {
                case 0:
                     VEVertex v0 = new VEVertex();
                     v0.Read(r);
                     return v0;
                case 1:
                     VEIVertex v1 = new VEIVertex();
                     v1.Read(r);
                     return v1;
            }
            throw new VerException(typeof(VEIVertex));
        }

        /// <summary>
        /// 読み込みエディタ付きオーバーロード
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        static public VEIVertex ReadCreateEdit(System.IO.BinaryReader r)
        {
            // Same as ReadCreate, except that a plain vertex is wrapped into a VEIVertex with no
            // elements, so the result is always a VEIVertex.
            int vt = r.ReadInt32();
            
            switch (vt)
            {
                case 0:
                     VEVertex v0 = new VEVertex();
                     v0.Read(r);
                     VEIVertex r0 = new VEIVertex(v0);
                     return r0;
                case 1:
                     VEIVertex v1 = new VEIVertex();
                     v1.Read(r);
                     return v1;
            }
            throw new VerException(typeof(VEIVertex));
        }

        /// <summary>
        /// 強制的なので使用側で強制変換する状況を理解すること
        /// </summary>
        /// <param name="forceConvert"></param>
        /// <returns></returns>
        public VEVertex ConvertVertex(bool forceConvert)
        {
            // Without force, a vertex with a non-empty element set is refused with null, because
            // its position comes from that set. With force, or when the set is null or empty, a
            // plain vertex is built from RawPos, Uid and Controllable; the elements are dropped
            // and raw_pos is used, not GetPos.
            if (forceConvert == false && VertElems != null && VertElems.IsEmpty == false)
            {
                return null;
            }
            VEVertex nkr = new VEVertex(RawPos, Uid);
            nkr.Controllable = Controllable;
            return nkr;
        }
        static public bool IsReferenceVertex(IEnumerable<IVEVertex> verts, String vid)
        {
            // A null id never counts as referenced.
            if (vid == null)
            {
                return false;
            }
            foreach (var v in verts)
            {
                // The vertex that owns vid is skipped, so a self-reference does not count; the
                // first other vertex whose elements refer to vid gives true.
                if (v.Uid == vid)
                {
                    continue;
                }
                if ((v is IHaveVertElems) == true &&
                    ((IHaveVertElems)v).IsReferenceVertex(vid) == true )
                {
                    return true;
                }
            }
            return false;
        }
        static public void UpdateRefVertexPos(IEnumerable<IVEVertex> vs, List<String> vids)
        {
            // Each vertex with a non-null element set receives the whole id list, and vertices
            // without elements are passed over.
            foreach (IVEVertex vt in vs)
            {
                if (vt is IHaveVertElems)
                {
                    IHaveVertElems ihv = (IHaveVertElems)vt;
                    if (ihv.VertElems != null)
                    {
                        ihv.VertElems.UpdateRefVertex(vids);
                    }
                }
            }
        }
        static public void UpdateRefVertexPos(IEnumerable<IVEVertex> vs, String vid)
        {
            List<String> ls = new List<String>(1);
            ls.Add(vid);
            UpdateRefVertexPos(vs, ls);
        }

        static public void UpdateRefVertexID(IEnumerable<IVEVertex> vs, String uid_old, String uid_new)
        {
            // Renaming an id to itself does nothing.
            if (uid_old == uid_new)
            {
                return ;
            }
            foreach (IVEVertex vt in vs)
            {
                // The vertex being renamed is skipped, and only the other vertices' references are
                // rewritten.
                if (vt.Uid == uid_old)
                {
                    continue ;
                }
                if (vt is IHaveVertElems)
                {
                    IHaveVertElems ihv = (IHaveVertElems)vt;
                    if (ihv.VertElems != null)
                    {
                        ihv.VertElems.UpdateShapeVertID(uid_old,uid_new);
                    }
                }
            }
        }
        static public void UpdateRefVertexID(IVEVertexes vs, String uid_old, String uid_new)
        {
            if (uid_old == uid_new)
            {
                return ;
            }
            // Same walk as the enumerable overload, done through ForEach; the return inside the
            // lambda acts as continue.
            vs.ForEach((IVEVertex v) =>
                {
                    if (v.Uid == uid_old)
                    {
                        return ;
                    }
                    if (v is IHaveVertElems) 
                    {
                        IHaveVertElems ihv = (IHaveVertElems)v;
                        if (ihv.VertElems != null)
                        {
                            ihv.VertElems.UpdateShapeVertID(uid_old,uid_new);
                        }
                    }
                }
                );
        }



        //
        // ICloneable
        //

        /// <summary>
        /// ディープコピー、参照型のフィールドもクローンされて生成される。
        /// 参照型で一部Readonlyなものは、コピー先で非Readonlyフィールド扱いとなる点に注意。
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public override bool CopyMember(object src)
        {
            if (!(src is VEIVertex))
            {
                return false;
            }
            // Base members are copied first; the element set is then cloned, or set to null, so
            // the copy never shares it with the source.
            base.CopyMember(src);

            VEIVertex s = (VEIVertex)src;
            
            if (s.VertElems != null)
            {
                this.VertElems = (VEVertElems)s.vert_elms.Clone();
            }
            else
            {
                this.VertElems = null;
            }
            return true;
        }

        /// <summary>
        /// オブジェクト複製
        /// </summary>
        /// <returns></returns>
        public override Object Clone()
        {
            VEIVertex ret = new VEIVertex();
            ret.CopyMember(this);
            return ret;
        }

        //
        // equalable
        //
        public override int GetHashCode()
        {
            // The hash uses only Uid, with 0 for a null Uid.
            if (Uid == null)
            {
                return 0;
            }
            return this.Uid.GetHashCode();
        }
        public override bool Equals(Object obj) // Object.Equalsのオーバーライド
        {
            // Runtime types must match exactly, so a subclass never equals a VEIVertex.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            return this.equals_impl(obj);
        }
        protected override bool equals_impl(Object obj)
        {
            if (!(obj is VEIVertex))
            {
                return false;
            }
            if (!base.equals_impl(obj))
            {
                return false;
            }

            VEIVertex t = (VEIVertex)obj;
            // With object.Equals a null set matches only another null set, so null and an empty
            // set compare unequal.
            if (!Object.Equals(this.VertElems, t.VertElems))
            {
                return false;
            }
            return true;
        }
    }
}
