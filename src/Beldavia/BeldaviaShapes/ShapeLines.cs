/*
 * Defines the continuous line shape. SetupShape reads a template shape and an icon from embedded
 * resources into static fields on the first call, and CreateShape hands out clones of that
 * template. The start vertex, the end vertex and the main line edge are looked up by fixed IDs,
 * and only the two end vertices are extendable. UpdateByVertex may delete a vertex after a move,
 * and serialization adds a version number after the base data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.IO;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.ShapeLib.VEShapeElements;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.Beldavia.BeldaviaCommons;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.Beldavia.BeldaviaShapes {

    using ShapeSetupException = Exception;

    public class ShapeLines : WelmeRex.Beldavia.BeldaviaShapes.ShapeBaseExtendable {
        /// <summary>
        /// Template loaded once by SetupShape and shared across the type; CreateShape only ever
        /// returns clones of it.
        /// </summary>
        protected static ShapeLines shape_data = null;

        /// <summary>
        /// Vertex and edge IDs as stored in the template resource; every lookup below depends on
        /// the resource using exactly these keys.
        /// </summary>
        public const string vn_sp = "sp";
        public const string vn_ep = "ep";
        public const string main_line = "mline";

        public static Icon IconObj = null;
        public static string ShapeTypeName = "連続直線";

        ///////////////////////////////////////////////////////////////////
        // construction

        public ShapeLines() {
        }

        //////////////////////////////////////////////////////////////
        // shape control

        public static ShapeLines CreateShape() {
            SetupShape();
            return (ShapeLines)shape_data.Clone();
        }
        
        public static void SetupShape() {
            // Later calls return here, so the resources are read only on the first call.
            if (shape_data != null)
                return;

            // The folowing values are set as Virtual Resource File on Project Properties.
            System.IO.Stream st        = Assembly.GetExecutingAssembly().GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.lines.shp");
            System.IO.Stream st_ico     = Assembly.GetExecutingAssembly().GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.lines.ico");

            BinaryReader r = new System.IO.BinaryReader(st);

            ShapeEditorFileHeader header = new ShapeEditorFileHeader();

            // Setup needs both a readable header and a binary format; anything else aborts it with
            // an exception.
            if (header.ReadHeader(r) == false)
                throw new ShapeSetupException("コモンシェイプがリソースから読み込めません");
            if (header.GetResult() != ShapeFileLoadResult.SuccessBinary)
                throw new ShapeSetupException("コモンシェイプがリソースから読み込めません");

            // A string, an int and a rectangle come before the shape in the resource; they are
            // read only to advance the reader, so these reads must stay in this order for
            // VEIShape.ReadCreate to start at the shape.
            NullSerialize.ReadString(r);
            r.ReadInt32();
            DrawingSerialize.ReadRectangle(r);
            VEShape src = VEIShape.ReadCreate(r);

            shape_data          = new ShapeLines();
            shape_data.CopyResource(src);

            IconObj             = new Icon(st_ico);
        }

        public override int ShapeKind {
            get { return 1; }
        }

        public override string BaseName {
            get { return "lines"; }
        }

        public override string ShapeDispName {
            get { return "連続直線"; }
        }


        ///////////////////////////////////////////////////////////////
        // edge operations

        public override bool UpdateByVertex(string vid) {
            // Only when the parameterless deletability check passes, this asks the overload which
            // vertex, if any, should go given the moved vertex's current position; it deletes that
            // one and returns true, and otherwise leaves the shape as is and returns false.
            if (IsDeletableVertex()) {
                IVEVertex vert      = Vertexes.GetByID(vid);
                string delvid       = IsDeletableVertex(vid, vert.GetPos(this));
                if (delvid != null) {
                    DeleteVertex(delvid);
                    return true;
                }
            }
            return false;
        }

        public override List<VEVertex> GetMainLineVertex() {
            // The list keeps the order of the edge's vertex IDs; each ID is resolved through the
            // vertex collection and cast to VEVertex.
            VEEdge edge         = (VEEdge)edges.Dic[main_line];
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
        public override VEEdge GetMainEdge() {
            VEEdge edge         = (VEEdge)edges.Dic[main_line];
            return edge;
        }
        /// <summary>
        /// The vid argument is ignored; the main line edge is the only extendable edge.
        /// </summary>
        public override VEEdgeExtendableVertex GetEdgeExtendable(string vid = null) {
            VEEdgeExtendableVertex edge = (VEEdgeExtendableVertex)edges.Dic[main_line];
            return edge;
        }
        /// <summary>
        /// Only the vertex with ID "sp" (and "ep" below) counts as extendable; inner vertices of
        /// the line return false.
        /// </summary>
        public override bool IsExtendableSP(string vid) {
            return vid == vn_sp;
        }
        public override bool IsExtendableEP(string vid) {
            return vid == vn_ep;
        }
        //////////////////////////////////////////////////////////////
        // serialize operations

        public override void Write(BinaryWriter w) {
            base.Write(w);
            int ver         = 1;
            w.Write(ver);
        }
        
        public override void Read(BinaryReader r) {
            base.Read(r);
            // The version number written by Write is read and discarded; it must follow base.Read
            // to stay aligned with the stream.
            r.ReadInt32();
        }
        
        public static new ShapeLines ReadCreate(BinaryReader r) {
            ShapeLines cs       = new ShapeLines();
            cs.Read(r);
            return cs;
        }

        //////////////////////////////////////////
        // clone interface

        public override bool CopyMember(object src) {
            if ((src is ShapeLines) == false)
                return false;
            ShapeLines srcsl    = (ShapeLines)src;
            // is no separated params.
            base.CopyMember(src);
            return true;
        }

        public override object Clone() {
            ShapeLines n        = new ShapeLines();
            n.CopyMember(this);
            return n;
        }

        //////////////////////////////////////////
        // equality

        public override bool Equals(Object obj) {
            // Requires the exact same runtime type before delegating to equals_impl.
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
