/*
 * Defines the text-on-line shape, whose main edge is the "text" edge typed as VEEdgeTextP2. As
 * with the other shapes, SetupShape reads a template and an icon from embedded resources only on
 * the first call, and CreateShape clones that template. Its start and end vertices use the fixed
 * IDs "sp" and "ep", and serialization writes a version number after the base data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.Beldavia.BeldaviaCommons;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.ShapeLib.VEShapeElements;
using WelmeRex.Beldavia.BeldaviaShapeCommons;

namespace WelmeRex.Beldavia.BeldaviaShapes {
    using System.IO;

    public class ShapeTextLine : WelmeRex.Beldavia.BeldaviaShapeCommons.ShapeBase {
        /// <summary>
        /// Null until SetupShape assigns the template.
        /// </summary>
        protected static ShapeTextLine shape_data = null;

        public const string vn_sp = "sp";
        public const string vn_ep = "ep";
        public const string main_text = "text";

        public static Icon IconObj = null;
        public static string ShapeTypeName = "線上テキスト";

        ///////////////////////////////////////////////////////////////////
        // construction

        public ShapeTextLine() {
        }

        //////////////////////////////////////////////////////////////
        // shape control

        public static ShapeTextLine CreateShape() {
            SetupShape();
            return (ShapeTextLine)shape_data.Clone();
        }
        
        public static void SetupShape() {
            // Subsequent calls return immediately, leaving the loaded template and icon in place.
            if (shape_data != null)
                return;

            // The folowing values are set as Virtual Resource File on Project Properties.
            Assembly myAssembly         = Assembly.GetExecutingAssembly();
            Stream bst                  = Assembly.GetExecutingAssembly().GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.textline.shp");
            BinaryReader r              = new System.IO.BinaryReader(bst);
            Stream stream               = myAssembly.GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.textline.ico");

            ShapeEditorFileHeader header = new ShapeEditorFileHeader();

            // A header read failure and a non-binary result both raise an exception, leaving
            // shape_data null.
            if (header.ReadHeader(r) == false)
                throw new Exception("コモンシェイプがリソースから読み込めません");
            if (header.GetResult() != ShapeFileLoadResult.SuccessBinary)
                throw new Exception("コモンシェイプがリソースから読み込めません");

            // These reads only move past the data ahead of the shape; their order matches the
            // resource layout.
            NullSerialize.ReadString(r);
            r.ReadInt32();
            DrawingSerialize.ReadRectangle(r);
            VEShape src = VEIShape.ReadCreate(r);

            shape_data                  = new ShapeTextLine();
            // CopyResource fills the new template from the shape just read.
            shape_data.CopyResource(src);

            IconObj                     = new Icon(stream);
        }

        public override int ShapeKind {
            get { return 8; }
        }

        public override string BaseName {
            get { return "textline"; }
        }

        public override string ShapeDispName {
            get { return "線上テキスト"; }
        }


        ///////////////////////////////////////////////////////////////
        // edge operations

        public override List<VEVertex> GetMainLineVertex() {
            // Returns the vertices in the order the "text" edge lists their IDs.
            VEEdge edge             = (VEEdge)edges.Dic[main_text];
            List<VEVertex> resv     = new List<VEVertex>(edge.VertexIDs.Count);
            foreach (string key in edge.VertexIDs) {
                VEVertex vert       = (VEVertex)verts.Dic[key];
                resv.Add(vert);
            }
            return resv;
        }
        public override VEVertex GetVertexSP() {
            VEVertex vert           = (VEVertex)verts.Dic[vn_sp];
            return vert;
        }
        public override VEVertex GetVertexEP() {
            VEVertex vert           = (VEVertex)verts.Dic[vn_ep];
            return vert;
        }
        public VEEdgeTextP2 GetEdgeMain() {
            // Casts the "text" edge to VEEdgeTextP2; this holds only if the template stores that
            // edge type.
            VEEdgeTextP2 edge     = (VEEdgeTextP2)edges.Dic[main_text];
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
            // The version number is written after base.Write and read back after base.Read.
            w.Write(ver);
        }
        
        public override void Read(BinaryReader r) {
            base.Read(r);
            // Reads and discards the version number that Write appended.
            r.ReadInt32();
        }
        
        /// <summary>
        /// Hides the base static ReadCreate so the overridden Read runs on a new ShapeTextLine.
        /// </summary>
        public static new ShapeTextLine ReadCreate(BinaryReader r) {
            ShapeTextLine cs                = new ShapeTextLine();
            cs.Read(r);
            return cs;
        }

        //////////////////////////////////////////
        // clone interface

        public override bool CopyMember(object src) {
            // Other types are rejected with false before the base class copies anything.
            if ((src is ShapeTextLine) == false)
                return false;
            ShapeTextLine srcsl             = (ShapeTextLine)src;
            // is no separated params.
            base.CopyMember(src);
            return true;
        }

        public override object Clone() {
            // Clone creates an empty instance and fills it through CopyMember.
            ShapeTextLine n                 = new ShapeTextLine();
            n.CopyMember(this);
            return n;
        }

        //////////////////////////////////////////
        // equality

        public override bool Equals(Object obj) {
            // Equal only to objects of exactly the same runtime type that equals_impl accepts.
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
