/*
 * Defines an edge that carries a VEEdgeElems container and serves as the base for the rectangle,
 * ellipse and text edge kinds. SetDefault attaches an empty container. Write stores a presence
 * flag followed by the container when there is one, and Read restores it or leaves it null. The
 * static ReadCreate dispatches edge kind codes to the subclasses' own readers. Copying clones the
 * container, so the copy does not share it with the source.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WelmeRex.DrawUtil.DrawParameters;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;

// ガイドライン、補助線関連で必要なIエッジのフィールドを追加
// 形状機能タグを基底とし、型タグを派生に付加する

namespace WelmeRex.ShapeLib.VEShapeElements
{
    public class VEIEdge : VEEdge, IHaveEdgeElems
    {
        public VEIEdge(IEnumerable<string> idx, string n, IVEShape s) : base(idx, n, s) { }
        public VEIEdge(string n) : base(n) { }
        public VEIEdge() { }

        public override int EdgeType
        {
            get { return 1; }
        }

        /// <summary>
        /// Can be null, and Write, Read, CopyMember and Equals each handle the null case.
        /// </summary>
        public VEEdgeElems EdgeElems { get; set; }


        /// <summary>
        /// Subclass SetDefault overrides call this first and then set values inside the new
        /// container, so the container must be created here before they run.
        /// </summary>
        public override void SetDefault()
        {
            base.SetDefault();

            // 大きさ要素
            VEEdgeElems elems = new VEEdgeElems();
            this.EdgeElems = elems;

        }

        #region IWRFile メンバ

        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int VER = 1;
            w.Write((int)VER);

            // A boolean flag precedes the container so that Read knows whether one follows.
            if (EdgeElems == null) { w.Write(false); }
            else { w.Write(true); EdgeElems.Write(w); }
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int VER = r.ReadInt32();
            if (VER != 1)
            { throw new VerException(typeof(VEIEdge)); }

            if (r.ReadBoolean())
            { EdgeElems = VEEdgeElems.ReadCreate(r); }
            else { EdgeElems = null; }
        }

        /// <summary>
        /// Codes 200 to 203 are handled here; every other code is passed to VEEdge.ReadCreate.
        /// </summary>
        public static new VEEdge ReadCreate(BinaryReader r, int edge_kind)
        {
            // The caller has already read the edge kind code, and each subclass reader consumes
            // the rest of the record.
            switch (edge_kind)
            {
                case 200:
                    return VEIEdgeRectangleCP.ReadCreate(r);
                case 201:
                    return VEIEdgeEllipseCP.ReadCreate(r);
                case 202:
                    return VEIEdgeTextBoxCP.ReadCreate(r);
                case 203:
                    return VEIEdgeTextCP.ReadCreate(r);
                default:
                    break;
            }

            return VEEdge.ReadCreate(r, edge_kind);
        }

        #endregion

        #region ICopyMember メンバ

        public override bool CopyMember(object src)
        {
            if (!(src is VEIEdge)) { return false; }
            VEIEdge src2 = (VEIEdge)src;

            base.CopyMember(src);
            // Cloning gives the copy its own container. A null source container is copied as null.
            if (src2.EdgeElems != null)
            { this.EdgeElems = (VEEdgeElems)src2.EdgeElems.Clone(); }
            else { this.EdgeElems = null; }


            return true;
        }

        public override object Clone()
        {
            VEIEdge m = new VEIEdge();
            m.CopyMember(this);
            return m;
        }

        public override int GetHashCode()
        {
            // Hashes by Uid alone, with 0 for a null Uid.
            if (Uid == null) { return 0; }
            return Uid.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (GetType() != obj.GetType()) { return false; }
            return equals_impl(obj);
        }
        protected override bool equals_impl(object obj)
        {
            if (obj is VEIEdge == false) { return false; }
            if (base.equals_impl(obj) == false) { return false; }
            VEIEdge obj2 = (VEIEdge)obj;

            // object.Equals treats two null containers as equal, and a null against a non-null one
            // as unequal.
            if (object.Equals(EdgeElems, obj2.EdgeElems) == false) { return false; }

            return true;
        }
        #endregion
    }
}
