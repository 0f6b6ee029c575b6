/*
 * Defines the rectangle shape: SetupShape loads a template shape and an icon from embedded
 * resources on the first call, and CreateShape returns clones of the template. The main edge is
 * stored under the key "body" and is exposed typed as VEEdgeRectangleRC, while the start and end
 * vertices use the fixed IDs "sp" and "ep". Serialization, copying and equality follow the same
 * version-number, type-check and exact-type rules as the sibling shape classes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.ShapeLib.VEShapeElements;
using WelmeRex.Beldavia.BeldaviaCommons;
using WelmeRex.Beldavia.BeldaviaShapeCommons;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.Beldavia.BeldaviaShapes {
    using System.IO;
    using ShapeSetupException = Exception;

    public class ShapeRectangle : WelmeRex.Beldavia.BeldaviaShapeCommons.ShapeBase {
        protected static ShapeRectangle shape_data = null;

        public const string vn_sp = "sp";
        public const string vn_ep = "ep";
        /// <summary>
        /// The constant is named main_rect but its key is "body"; every lookup of the main edge
        /// goes through it.
        /// </summary>
        public const string main_rect = "body";

        public static Icon IconObj = null;
        public static string ShapeTypeName = "矩形";

        ///////////////////////////////////////////////////////////////////
        // construction

        public ShapeRectangle() {
        }

        //////////////////////////////////////////////////////////////
        // shape control

        public static ShapeRectangle CreateShape() {
            SetupShape();
            return (ShapeRectangle)shape_data.Clone();
        }

        public static void SetupShape() {
            // After the first successful setup, the template and icon are reused as they are.
            if (shape_data != null)
                return;

            // The folowing values are set as Virtual Resource File on Project Properties.
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            Stream bst  = Assembly.GetExecutingAssembly().GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.rectangle.shp");
            BinaryReader r = new System.IO.BinaryReader(bst);
            // The icon stream is opened here but read only after the template is loaded.
            Stream stream = myAssembly.GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.rectangle.ico");

            ShapeEditorFileHeader header = new ShapeEditorFileHeader();

            if (header.ReadHeader(r) == false)
                throw new ShapeSetupException("コモンシェイプがリソースから読み込めません");
            if (header.GetResult() != ShapeFileLoadResult.SuccessBinary)
                throw new ShapeSetupException("コモンシェイプがリソースから読み込めません");

            // Skips the values stored between the header and the shape so the next read starts at
            // the shape.
            NullSerialize.ReadString(r);
            r.ReadInt32();
            DrawingSerialize.ReadRectangle(r);
            VEShape src = VEIShape.ReadCreate(r);

            shape_data = new ShapeRectangle();
            shape_data.CopyResource(src);

            // IconObj is assigned last, after the template is in place.
            IconObj = new Icon(stream);
        }

        public override int ShapeKind {
            get { return 5; }
        }

        public override string BaseName {
            get { return "rectangle"; }
        }

        public override string ShapeDispName {
            get { return "矩形"; }
        }


        ///////////////////////////////////////////////////////////////
        // edge operations

        public override List<VEVertex> GetMainLineVertex() {
            // Vertices follow the order of the "body" edge's ID list.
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
        public VEEdgeRectangleRC GetEdgeMain() {
            // Relies on the template's "body" edge being a VEEdgeRectangleRC; GetMainEdge returns
            // the same object.
            VEEdgeRectangleRC edge         = (VEEdgeRectangleRC)edges.Dic[main_rect];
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
            // Version 1 is appended after the base data.
            w.Write(ver);
        }
        
        public override void Read(BinaryReader r) {
            base.Read(r);
            // Consumes that version number; the value itself is not checked.
            r.ReadInt32();
        }
        
        /// <summary>
        /// Hides the base static ReadCreate so callers get a ShapeRectangle.
        /// </summary>
        public static new ShapeRectangle ReadCreate(BinaryReader r) {
            ShapeRectangle cs  = new ShapeRectangle();
            cs.Read(r);
            return cs;
        }

        //////////////////////////////////////////
        // clone interface

        public override bool CopyMember(object src) {
            // Returns false and copies nothing for sources of another type.
            if ((src is ShapeRectangle) == false)
                return false;
            ShapeRectangle srcsl = (ShapeRectangle)src;
            // is no separated params.
            base.CopyMember(src);
            return true;
        }

        public override object Clone() {
            // The copy is built from an empty ShapeRectangle filled by CopyMember.
            ShapeRectangle n     = new ShapeRectangle();
            n.CopyMember(this);
            return n;
        }

        //////////////////////////////////////////
        // equality

        public override bool Equals(object obj) {
            // Requires an identical runtime type before delegating to equals_impl.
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
