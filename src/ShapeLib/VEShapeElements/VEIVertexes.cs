/*
 * Defines the vertex-collection variant tagged 1, which may hold VEIVertex and plain vertices
 * together in the inherited verts dictionary keyed by Uid. Its instance helpers walk the vertices
 * to test whether an id is referenced and to forward id renames and moved-vertex notices to
 * element sets; the static overloads cast an IVEVertexes to this class and call them. Write emits
 * the type tag, version, count and each vertex, and Read starts after the tag. ConvertVEVertexes
 * and CreateFromVertexes convert to and from the plain VEVertexes, carrying over the UidCreator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.IO;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.StdLib.UniqueIDs;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.ShapeLib.VEShapeCommons;
namespace WelmeRex.ShapeLib.VEShapeElements
{
    public class VEIVertexes : VEVertexes
    {
        public VEIVertexes() : base() { }
        public VEIVertexes(IEnumerable<IVEVertex> sps) : base(sps) { }

        public override int VertexesType
        {
            get
            {
                // This tag is written first by Write and matched by ReadCreate and by the
                // vertex-set switch in the shape serializer.
                return 1;
            }
        }

        /// <summary>
        /// Same rule as VEIVertex.IsReferenceVertex over Verts: a null id gives false, and the
        /// vertex owning vid is skipped.
        /// </summary>
        public bool IsReferenceVertex(String vid)
        {
            if (vid == null)
            {
                return false;
            }
            foreach (var v in Verts)
            {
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
        /// <summary>
        /// Matching ids make this a no-op; otherwise the renamed vertex is skipped and each other
        /// vertex with elements rewrites its references.
        /// </summary>
        public void UpdateRefVertexID(String uid_old, String uid_new)
        {
            if (uid_old == uid_new)
            {
                return ;
            }
            foreach (IVEVertex vt in Verts)
            {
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
            // The cast throws InvalidCastException when vs is some other IVEVertexes
            // implementation; the same holds for the UpdateRefVertexPos overloads below.
            VEIVertexes vsi = (VEIVertexes)vs;
            vsi.UpdateRefVertexID(uid_old, uid_new);
        }
        public void UpdateRefVertexPos(List<String> vids)
        {
            foreach (IVEVertex vt in Verts)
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
        static public void UpdateRefVertexPos(IVEVertexes vs, List<String> vids)
        {
            VEIVertexes vsi = (VEIVertexes)vs;
            vsi.UpdateRefVertexPos(vids);
        }
        static public void UpdateRefVertexPos(IVEVertexes vs, String vid)
        {
            List<String> ls = new List<String>(1);
            ls.Add(vid);
            UpdateRefVertexPos(vs, ls);
        }

        //
        // open-maker用拡張
        //
        public override void Write(System.IO.BinaryWriter w)
        {
            // Layout: type tag, version 1, count, then each vertex's own Write. Read and
            // ReadCreateEdit's tag-1 branch start after the tag.
            w.Write(VertexesType);

            // v1
            int cver = 1;
            w.Write(cver);

            w.Write(verts.Values.Count);
            foreach (IVEVertex v in verts.Values)
            {
                ((VEVertex)v).Write(w);
            }
        }

        public override void Read(System.IO.BinaryReader r)
        {
            // v1
            if (r.ReadInt32() != 1)
            {
                throw new VerException(typeof(VEIVertexes));
            }
            // The dictionary is replaced rather than merged; Dictionary.Add throws
            // ArgumentException when two stored vertices share a Uid.
            int num = r.ReadInt32();
            verts = new Dictionary<String, IVEVertex>(num);
            for (int ii = 0; ii < num; ++ii)
            {
                // Each vertex carries its own type tag, read by VEIVertex.ReadCreate, so plain
                // vertices and VEIVertex entries can be mixed.
                VEVertex vs =  VEIVertex.ReadCreate(r);
                verts.Add(vs.Uid, vs);
            }
        }
        /// <summary>
        /// 読み込みオブジェクト作成
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        static public VEVertexes ReadCreate(System.IO.BinaryReader r)
        {
            // Tag 0 gives a plain VEVertexes and tag 1 a VEIVertexes; any other value throws
            // VerException.
            int vt = r.ReadInt32();
            
            switch (vt)
            {
                case 0:
                     VEVertexes v0 = new VEVertexes();
                     v0.Read(r);
                     return v0;
                case 1:
                     VEIVertexes v1 = new VEIVertexes();
                     v1.Read(r);
                     return v1;
            }
            throw new VerException(typeof(VEIVertexes));
        }
        static public VEIVertexes ReadCreateEdit(System.IO.BinaryReader r)
        {
            // Unlike ReadCreate, a plain set (tag 0) is converted through CreateFromVertexes,
            // which returns null if a vertex has an unknown type.
            int vt = r.ReadInt32();
            switch (vt)
            {
                case 0:
                     VEVertexes v0 = new VEVertexes();
                     v0.Read(r);
                     VEIVertexes vni = CreateFromVertexes(v0);
                     return vni;
                case 1:
                     // v1
                     VEIVertexes v1 = new VEIVertexes();
                     // Repeats Read, but each vertex goes through VEIVertex.ReadCreateEdit, so
                     // plain vertices are wrapped as VEIVertex.
                     if (r.ReadInt32() != 1)
                     {
                         throw new VerException(typeof(VEIVertexes));
                     }
                     int num = r.ReadInt32();
                     v1.verts = new Dictionary<String, IVEVertex>(num);
                     for (int ii = 0; ii < num; ++ii)
                     {
                         VEVertex vs =  VEIVertex.ReadCreateEdit(r);
                         v1.verts.Add(vs.Uid, vs);
                     }
                     return v1;
            }
            throw new VerException(typeof(VEIVertexes));
        }

        /// <summary>
        /// VEVertexの生成
        /// 強制的なので使用側で強制変換する状況を理解すること
        /// </summary>
        /// <returns></returns>
        public VEVertexes ConvertVEVertexes(bool forceConvert)
        {
            // Plain vertices are reused as the same instances, and each VEIVertex is converted. A
            // refusal from ConvertVertex or an unknown type aborts the whole conversion with null,
            // and this set is left unchanged.
            List<IVEVertex> ls = new List<IVEVertex>(verts.Count);
            foreach (IVEVertex vs in Verts)
            {
                VEVertex vt = (VEVertex)vs;
                switch (vt.VertexType)
                {
                    case 0:
                        ls.Add(vt);
                        break;
                    case 1:
                        VEIVertex vti = (VEIVertex)vs;
                        VEVertex vtr = vti.ConvertVertex(forceConvert);
                        if (vtr == null )
                        {
                            return null;
                        }
                        ls.Add(vtr);
                        break;
                    default:
                        return null;
                }
            }
            VEVertexes ret = new VEVertexes(ls);
            ret.UidCreator = this.UidCreator;
            return ret;
        }
        static public VEIVertexes CreateFromVertexes(VEVertexes vs)
        {
            // Type 0 vertices are wrapped with VEIVertex(VEVertex), which passes on only position
            // and Uid; type 1 vertices are reused as they are; any other type returns null.
            List<IVEVertex> ls = new List<IVEVertex>(vs.Count);
            foreach (VEVertex vt in vs.Verts)
            {
                switch (vt.VertexType)
                {
                    case 0:
                        VEIVertex r = new VEIVertex(vt);
                        ls.Add(r);
                        break;
                    case 1:
                        ls.Add(vt);
                        break;
                    default:
                        return null;
                }
            }
            VEIVertexes ret = new VEIVertexes(ls);
            ret.UidCreator = vs.UidCreator;
            return ret;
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
            if (!(src is VEIVertexes))
            {
                return false;
            }
            // Only base members are copied, since this class declares no fields of its own.
            base.CopyMember(src);


            return true;
        }

        /// <summary>
        /// オブジェクト複製
        /// </summary>
        /// <returns></returns>
        public override Object Clone()
        {
            VEIVertexes ret = new VEIVertexes();
            ret.CopyMember(this);
            return ret;
        }

        //
        // equalable
        //
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool Equals(Object obj) // Object.Equalsのオーバーライド
        {
            // Runtime types must match exactly, and the remaining comparison and the hash come
            // from the base collection.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            return this.equals_impl(obj);
        }
        protected override bool equals_impl(Object obj)
        {
            if (!base.equals_impl(obj))
            {
                return false;
            }

            return true;
        }
    }
}
