/*
 * Bitmap shape built from a prototype that is read once from an embedded resource and then cloned
 * for every new instance. SetupShape reads the resource's file header and skips three leading
 * fields. It then reads the vector shape, copies it into a fresh instance and turns off frame
 * drawing on the main edge. CreateShape runs that setup if needed and returns a clone. Geometry
 * lookups use fixed vertex ids and the edge key "mrect", and persistence appends a version number
 * after the base data.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Reflection;



using System.Windows.Forms;

using WelmeRex.StdLib.ExIOs;
using WelmeRex.StdLib.ExCollections;

using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.ShapeLib.VEShapeElements;

using WelmeRex.Beldavia.BeldaviaFileIO;
using WelmeRex.Beldavia.BeldaviaCommons;

namespace WelmeRex.Beldavia.BeldaviaShapes
{
    public class ShapeBitmap :
        BeldaviaShapeCommons.ShapeBase
    {
        /// <summary>
        /// Prototype shared by all instances; it stays null until SetupShape succeeds, and
        /// CreateShape hands out clones so callers never modify it.
        /// </summary>
        protected static ShapeBitmap shape_data = null;

        public const string vn_sp = "sp";
        public const string vn_ep = "ep";
        public const string vn_cp = "cp";

        public const string vn_lp = "lp";
        public const string vn_rp = "rp";
        public const string vn_tp = "tp";
        public const string vn_bp = "bp";

        public const string main_rect = "mrect";

        public ShapeBitmap() : base()
        {
        }

        public static ShapeBitmap CreateShape()
        {
            SetupShape();
            return (ShapeBitmap)(shape_data.Clone());
        }

        /// <summary>
        /// リソースからシェイプローディング
        /// </summary>
        public static void SetupShape()
        {
            // Loading happens only once; later calls return immediately.
            if (shape_data != null) return;

            Assembly asm = Assembly.GetExecutingAssembly();
            BinaryReader r = new BinaryReader(asm.GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.bitmap.shp"));

            ShapeEditorFileHeader hed = new ShapeEditorFileHeader();
            // If the header cannot be read, or reports anything but FILERES_OK, setup throws and
            // the prototype stays null.
            if (!hed.ReadHeader(r))
            {
                throw new Exception("コモンシェイプがリソースから読み込めません");
            }
            if (hed.GetResult() != FileHeaderBase.FILERES_OK)
            {
                throw new Exception("コモンシェイプがリソースから読み込めません");
            }
            // These fields are read only to move the stream past them to the stored shape.
            NullSerialize.ReadString(r);
            r.ReadInt32();

            DrawingSerialize.ReadRectangle(r);

            VEShape vec = VEIShape.ReadCreate(r);

            shape_data = new ShapeBitmap();
            shape_data.CopyResource(vec);

            VEEdgeBitmap edge = shape_data.GetEdgeMain();
            // Frame drawing is switched off on the prototype, so every clone starts without a
            // frame.
            edge.FillParam.SetDrawFlagFrame(false);
        }

        /// <summary>
        /// 種類ID
        /// </summary>
        public override int ShapeKind
        {
            get { return 102; }
        }

        /// <summary>
        /// 基本名
        /// </summary>
        public override string BaseName
        {
            get { return "bitmap"; }
        }

        /// <summary>
        /// 種別名
        /// </summary>
        public override string ShapeDispName
        {
            get { return "ビットマップ"; }
        }

        /// <summary>
        /// 描画図形の辺と頂点描画用
        /// </summary>
        /// <returns></returns>
        public override List<VEVertex> GetMainLineVertex()
        {
            // Vertices are returned in the order of the edge's id list; each id must exist in the
            // vertex store.
            VEEdge edge = (VEEdge)edges.Dic[main_rect];
            List<VEVertex> li = new List<VEVertex>(edge.VertexIDs.Count);
            foreach (string vid in edge.VertexIDs)
            {
                VEVertex v = (VEVertex)verts.Dic[vid];
                li.Add(v);
            }
            return li;
        }

        public override VEVertex GetVertexSP()
        {
            VEVertex v = (VEVertex)verts.Dic[vn_sp];
            return v;
        }

        public override VEVertex GetVertexEP()
        {
            VEVertex v = (VEVertex)verts.Dic[vn_ep];
            return v;
        }

        public VEEdgeBitmap GetEdgeMain()
        {
            VEEdgeBitmap e = (VEEdgeBitmap)edges.Dic[main_rect];
            return e;
        }
        public override VEEdge GetMainEdge()
        {
            return GetEdgeMain();
        }

        //==========================================

        public override void Write(BinaryWriter w)
        {
            base.Write(w);
            // The version is written after the base data, and Read consumes it at the same point,
            // so the two methods must stay in step.
            int ver = 1;
            w.Write(ver);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int ver = r.ReadInt32();
        }

        static public ShapeBitmap ReadCreate(BinaryReader r)
        {
            ShapeBitmap inst = new ShapeBitmap();
            inst.Read(r);
            return inst;
        }
        public override bool CopyMember(Object src)
        {
            // Any other type returns false without copying; otherwise the base class does all the
            // copying.
            if (!(src is ShapeBitmap)) return false;
            ShapeBitmap si = (ShapeBitmap)src;

            base.CopyMember(src);
            return true;
        }

        public override Object Clone()
        {
            ShapeBitmap newobj = new ShapeBitmap();
            newobj.CopyMember(this);
            return newobj;
        }
        public override bool Equals(Object obj)
        {
            // Objects of different runtime types, derived ones included, are never equal.
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return equals_impl(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        //==========================
    }   //ShapeBitmap
}
