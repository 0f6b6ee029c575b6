/*
 * Defines the metafile shape, which is loaded once from an embedded template resource into a
 * static field and handed out as clones by CreateShape. Unlike the line and polygon shapes here,
 * it derives from ShapeBase and loads no icon. Its main edge is the "mrect" edge, which callers
 * get typed as VEEdgeMetafile through GetEdgeMain, and its start and end vertices have the fixed
 * IDs "sp" and "ep".
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.ShapeLib.VEShapeElements;
using WelmeRex.Beldavia.BeldaviaCommons;
using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.Beldavia.BeldaviaShapes {
    using System.IO;
    using ShapeSetupException = Exception;

    public class ShapeMetafile : WelmeRex.Beldavia.BeldaviaShapeCommons.ShapeBase {
        /// <summary>
        /// Template shared by the type; it stays null until SetupShape succeeds, which is why
        /// CreateShape calls SetupShape first.
        /// </summary>
        protected static ShapeMetafile shape_data;

        public const string vn_sp = "sp";
        public const string vn_ep = "ep";
        public const string main_rect = "mrect";

        ///////////////////////////////////////////////////////////////////
        // construction

        public ShapeMetafile() {
        }

        //////////////////////////////////////////////////////////////
        // shape control

        public static ShapeMetafile CreateShape() {
            SetupShape();
            // Clone builds a new ShapeMetafile and fills it through CopyMember, so the template
            // object is never returned to callers.
            return (ShapeMetafile)shape_data.Clone();
        }

        public static void SetupShape() {
            if (shape_data != null)
                return;

            // The folowing values are set as Virtual Resource File on Project Properties.
            Stream bst  = Assembly.GetExecutingAssembly().GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.metafile.shp");
            BinaryReader r = new System.IO.BinaryReader(bst);

            ShapeEditorFileHeader header = new ShapeEditorFileHeader();

            if (header.ReadHeader(r) == false)
                throw new ShapeSetupException("コモンシェイプがリソースから読み込めません");
            if (header.GetResult() != ShapeFileLoadResult.SuccessBinary)
                throw new ShapeSetupException("コモンシェイプがリソースから読み込めません");

            // Reads a string, an int and a rectangle only to move past them; the shape data
            // follows them in the resource.
            NullSerialize.ReadString(r);
            r.ReadInt32();
            DrawingSerialize.ReadRectangle(r);
            VEShape src = VEIShape.ReadCreate(r);

            shape_data = new ShapeMetafile();
            shape_data.CopyResource(src);
        }

        public override int ShapeKind {
            get { return 101; }
        }

        public override string BaseName {
            get { return "metafile"; }
        }

        public override string ShapeDispName {
            get { return "メタファイル"; }
        }


        ///////////////////////////////////////////////////////////////
        // edge operations

        public override List<VEVertex> GetMainLineVertex() {
            // Builds the vertex list in the order of the "mrect" edge's vertex IDs, resolving each
            // ID in the vertex collection.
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
        public VEEdgeMetafile GetEdgeMain() {
            // The cast assumes the template's "mrect" edge is a VEEdgeMetafile; GetMainEdge
            // returns the same object typed as VEEdge.
            VEEdgeMetafile edge         = (VEEdgeMetafile)edges.Dic[main_rect];
            return edge;
        }
        public override VEEdge GetMainEdge() {
            return GetEdgeMain();
        }
         
        //////////////////////////////////////////////////////////////
        // serialize operations

        public override void Write(BinaryWriter w) {
            base.Write(w);
            int ver         = 1;
            // Version 1 is written after the base fields; Read below expects exactly one int at
            // this point.
            w.Write(ver);
        }
        
        public override void Read(BinaryReader r) {
            base.Read(r);
            r.ReadInt32();
        }
        
        /// <summary>
        /// Hides the base static ReadCreate: it creates an empty ShapeMetafile and lets the
        /// overridden Read fill it.
        /// </summary>
        public static new ShapeMetafile ReadCreate(BinaryReader r) {
            ShapeMetafile cs  = new ShapeMetafile();
            cs.Read(r);
            return cs;
        }

        //////////////////////////////////////////
        // clone interface

        public override bool CopyMember(object src) {
            // Returns false without copying when the source is not a ShapeMetafile; otherwise the
            // base class does all the copying.
            if ((src is ShapeMetafile) == false)
                return false;
            ShapeMetafile srcsl = (ShapeMetafile)src;
            // is no separated params.
            base.CopyMember(src);
            return true;
        }

        public override object Clone() {
            ShapeMetafile n     = new ShapeMetafile();
            n.CopyMember(this);
            return n;
        }

        //////////////////////////////////////////
        // equality

        public override bool Equals(object obj) {
            // Objects of a different runtime type, subclasses included, are never equal; objects
            // of the same type go to equals_impl.
            if ((obj == null)
                || (this.GetType() != obj.GetType())
            ) {
                return false;
            }

            return equals_impl(obj);
        }

        // Default ObjectHashCode
        public override int GetHashCode() {
            // Overridden alongside Equals but still uses the base hash.
            return base.GetHashCode();
        }

    }
}
