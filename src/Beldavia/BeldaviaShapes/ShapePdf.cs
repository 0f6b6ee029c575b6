/*
 * Defines the PDF frame shape with the same pattern as the other shapes: SetupShape reads a
 * template from an embedded resource on the first call, and CreateShape returns clones of it.
 * Setup calls the overridden CopyResource, so the stored template already holds a BeldaviaEdgePdf
 * as its "mrect" edge and GetEdgeMain can cast to that type. Version-numbered serialization,
 * type-checked copying and exact-type equality complete the class.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.ShapeLib.VEShapeElements;
using WelmeRex.Beldavia.BeldaviaCommons;
using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.StdLib.UniqueIDs;

namespace WelmeRex.Beldavia.BeldaviaShapes {
    using System.IO;
    using ShapeSetupException = Exception;

    /// <summary>
    /// PDF frame shape. Its main rectangle edge is swapped for an BeldaviaEdgePdf when the template is
    /// copied.
    /// </summary>
    public class ShapePdf : WelmeRex.Beldavia.BeldaviaShapeCommons.ShapeBase {
        /// <summary>
        /// Template built once by SetupShape; its edges come from the CopyResource override below.
        /// </summary>
        protected static ShapePdf shape_data;

        public const string vn_sp = "sp";
        public const string vn_ep = "ep";
        public const string main_rect = "mrect";

        ///////////////////////////////////////////////////////////////////
        // construction

        public ShapePdf() {
        }

        //////////////////////////////////////////////////////////////
        // shape control

        public static ShapePdf CreateShape() {
            SetupShape();
            return (ShapePdf)shape_data.Clone();
        }

        public static void SetupShape() {
            if (shape_data != null)
                return;

            // The folowing values are set as Virtual Resource File on Project Properties.
            Stream bst  = Assembly.GetExecutingAssembly().GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.pdf.shp");
            BinaryReader r = new System.IO.BinaryReader(bst);

            ShapeEditorFileHeader header = new ShapeEditorFileHeader();

            if (header.ReadHeader(r) == false)
                throw new ShapeSetupException("コモンシェイプがリソースから読み込めません");
            if (header.GetResult() != ShapeFileLoadResult.SuccessBinary)
                throw new ShapeSetupException("コモンシェイプがリソースから読み込めません");

            // These three reads skip data that sits between the file header and the shape; their
            // order must match the resource.
            NullSerialize.ReadString(r);
            r.ReadInt32();
            DrawingSerialize.ReadRectangle(r);
            VEShape src = VEIShape.ReadCreate(r);

            shape_data = new ShapePdf();
            // Dispatches to this class's CopyResource, which replaces the main rectangle edge.
            shape_data.CopyResource(src);
        }

        public override int ShapeKind {
            get { return 103; }
        }

        public override string BaseName {
            get { return "pdf"; }
        }

        public override string ShapeDispName {
            get { return "PDF"; }
        }


        ///////////////////////////////////////////////////////////////
        // edge operations

        public override List<VEVertex> GetMainLineVertex() {
            // Vertices are listed in the "mrect" edge's ID order, each resolved in the vertex
            // collection.
            VEEdge edge         = (VEEdge)edges.Dic[main_rect];
            List<VEVertex> resv = new List<VEVertex>(edge.VertexIDs.Count);
            foreach (string key in edge.VertexIDs) {
                VEVertex vert   = (VEVertex)verts.Dic[key];
                resv.Add(vert);
            }
            return resv;
        }
        public override VEVertex GetVertexSP() {
            VEVertex vert       = (VEVertex)verts.Dic[vn_sp];
            return vert;
        }
        public override VEVertex GetVertexEP() {
            VEVertex vert       = (VEVertex)verts.Dic[vn_ep];
            return vert;
        }
        public BeldaviaEdgePdf GetEdgeMain() {
            // Only shapes whose "mrect" edge really is a BeldaviaEdgePdf pass this cast; the
            // template gets one from CopyResource.
            BeldaviaEdgePdf edge         = (BeldaviaEdgePdf)edges.Dic[main_rect];
            return edge;
        }
        public override VEEdge GetMainEdge() {
            return GetEdgeMain();
        }

        /// <summary>
        /// Copies vertices and edges from the resource, then swaps the plain rectangle edge for an
        /// BeldaviaEdgePdf with the same rectangle data.
        /// </summary>
        public override void CopyResource(VEShape src) {
            // Casts the source's collections to the concrete VEVertexes and VEEdges types before
            // cloning them.
            VEVertexes srcverts = (VEVertexes)src.Vertexes;
            VEEdges srcedges    = (VEEdges)src.Edges;

            // The clones replace whatever collections this shape held before.
            verts               = (VEVertexes)srcverts.Clone();
            edges               = (VEEdges)srcedges.Clone();

            // The resource's "mrect" edge must be a VEEdgeRectExtra; it is taken from the cloned
            // collection and removed before the new edge is added under the same key.
            VEEdgeRectExtra srcre   = (VEEdgeRectExtra)edges.Dic[main_rect];
            edges.Container.Remove(main_rect);

            BeldaviaEdgePdf destE = new BeldaviaEdgePdf();
            // create from src
            destE.CopyMemberRectExtra(srcre);
            // The new edge points back at this shape, as the cloned elements do after
            // UpdateAllRefShape below.
            destE.RefShape      = this;
            edges.Container.Add(main_rect, destE);

            // The shape keeps the source's Uid rather than creating a new one.
            Uid                 = src.Uid;

            // Re-points every cloned vertex and edge at this shape; it runs after the swap, so the
            // new edge is included.
            Vertexes.UpdateAllRefShape(this);
            Edges.UpdateAllRefShape(this);

            // IDs for vertices and edges added later come from UidStringTool.MakeUniqueID.
            verts.UidCreator    = UidStringTool.MakeUniqueID;
            edges.UidCreator    = UidStringTool.MakeUniqueID;
        }
         
        //////////////////////////////////////////////////////////////
        // serialize operations

        public override void Write(BinaryWriter w) {
            base.Write(w);
            int ver         = 1;
            // Trailing version 1; Read discards it.
            w.Write(ver);
        }
        
        public override void Read(BinaryReader r) {
            base.Read(r);
            r.ReadInt32();
        }
        
        /// <summary>
        /// Hides the base static ReadCreate so the result is a ShapePdf read by the overridden
        /// Read.
        /// </summary>
        public static new ShapePdf ReadCreate(BinaryReader r) {
            ShapePdf cs  = new ShapePdf();
            cs.Read(r);
            return cs;
        }

        //////////////////////////////////////////
        // clone interface

        public override bool CopyMember(object src) {
            // Non-ShapePdf sources return false and leave this object as it was.
            if ((src is ShapePdf) == false)
                return false;
            ShapePdf srcsl = (ShapePdf)src;
            // is no separated params.
            base.CopyMember(src);
            return true;
        }

        public override object Clone() {
            ShapePdf n     = new ShapePdf();
            n.CopyMember(this);
            return n;
        }

        //////////////////////////////////////////
        // equality

        public override bool Equals(object obj) {
            // The exact runtime type must match before equals_impl is used.
            if ((obj == null)
                || (this.GetType() != obj.GetType())
            ) {
                return false;
            }

            return equals_impl(obj);
        }

        // Default ObjectHashCode
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
