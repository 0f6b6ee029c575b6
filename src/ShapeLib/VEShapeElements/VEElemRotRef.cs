/*
 * Takes its rotation angle from another vertex of the same shape: GetAngleRad finds the vertex
 * named by BaseVertexID and asks that vertex's own rotation element for its angle. Each missing
 * link yields 0: no ID, no such vertex, a vertex without vertex elements, or no rotation element.
 * A private flag set around the nested call stops a chain of references that cycles back to this
 * element. Only the base vertex ID is serialized, copied and compared.
 */
using System.IO;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.ShapeLib.VEShapeElements
{
    public class VEElemRotRef : VEElemRotation
    {
        public VEElemRotRef() { }

        /// <summary>
        /// True only while this instance is inside its own nested GetAngleRad call. It is cleared
        /// in a finally block, so an exception from the referenced element does not leave it set.
        /// </summary>
        private bool resolving_angle;

        public override int ElemType
        {
            get { return 302; }
        }

        protected string base_vert_id;
        /// <summary>
        /// 基準頂点ID
        /// </summary>
        public string BaseVertexID
        {
            get { return base_vert_id; }
            set
            {
                if (value == null) { base_vert_id = null; return; }

                base_vert_id = string.Copy(value);
            }
        }

        public override double GetAngleRad(IVEShape shp)
        {
            // 基準頂点を取得
            if (BaseVertexID == null) { return 0d; }
            // Existence is checked first, so an unknown ID returns 0 instead of reaching GetByID.
            if (shp.Vertexes.IsExistByID(BaseVertexID) == false) { return 0d; }
            IVEVertex v = shp.Vertexes.GetByID(BaseVertexID);
            if (v is IHaveVertElems == false) { return 0d; }
            IHaveVertElems hv = (IHaveVertElems)v;
            if (hv.VertElems == null) { return 0d; }
            if (hv.VertElems.ElmRot == null) { return 0d; }
            // A chain of references that leads back to this element yields 0.
            if (resolving_angle) { return 0d; }
            resolving_angle = true;
            // The referenced element may itself be a reference, so resolution can pass through
            // several vertices before reaching a concrete angle.
            try { return hv.VertElems.ElmRot.GetAngleRad(shp); }
            finally { resolving_angle = false; }
        }


        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int VER = 1;
            w.Write((int)VER);

            // Written through NullSerialize, so an unset ID reads back as null.
            NullSerialize.Write(w, BaseVertexID);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int VER = r.ReadInt32();
            if (VER != 1)
            { throw new VerException(typeof(VEElemRotRef)); }

            BaseVertexID = NullSerialize.ReadString(r);
        }

        public override bool CopyMember(object src)
        {
            if (!(src is VEElemRotRef)) { return false; }
            base.CopyMember(src);
            VEElemRotRef src2 = (VEElemRotRef)src;

            this.BaseVertexID = src2.BaseVertexID;
            return true;
        }

        public override object Clone()
        {
            VEElemRotRef m = new VEElemRotRef();
            m.CopyMember(this);
            return m;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (this.GetType() != obj.GetType()) { return false; }
            return equals_impl(obj);
        }
        protected override bool equals_impl(object obj)
        {
            if (obj is VEElemRotRef == false) { return false; }
            if (base.equals_impl(obj) == false) { return false; }
            VEElemRotRef obj2 = (VEElemRotRef)obj;
            if (this.BaseVertexID != obj2.BaseVertexID) { return false; }

            return true;
        }
    }
}
