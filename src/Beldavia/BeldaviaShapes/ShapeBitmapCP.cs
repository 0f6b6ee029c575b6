/*
 * Bitmap variant with an extra vertex "cp", whose main edge carries an import size and an edge
 * size. It is created like the plain bitmap: SetupShape loads a prototype once from an embedded
 * resource and CreateShape clones it, though frame drawing is left as stored. SetBitmapSize sets
 * both sizes to the same value. Each later update of "sp" recomputes only the edge size from the
 * distance between "sp" and "cp", so the import size keeps the value it was given.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Reflection;

using System.Drawing;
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
    public class ShapeBitmapCP :
        BeldaviaShapeCommons.ShapeBase
    {
        /// <summary>
        /// Prototype shared by all instances; it stays null until SetupShape succeeds, and callers
        /// only ever receive clones.
        /// </summary>
        protected static ShapeBitmapCP shape_data = null;

        public const string vn_sp = "sp";
        public const string vn_ep = "ep";
        public const string vn_cp = "cp";

        public const string vn_lp = "lp";
        public const string vn_rp = "rp";
        public const string vn_tp = "tp";
        public const string vn_bp = "bp";

        public const string main_rect = "mrect";

        public ShapeBitmapCP() : base()
        {
        }

        public static ShapeBitmapCP CreateShape()
        {
            SetupShape();
            return (ShapeBitmapCP)(shape_data.Clone());
        }

        /// <summary>
        /// リソースからシェイプローディング
        /// </summary>
        public static void SetupShape()
        {
            // Loading happens only once; later calls return immediately.
            if (shape_data != null) return;

            Assembly asm = Assembly.GetExecutingAssembly();
            BinaryReader r = new BinaryReader(asm.GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.bitmap_cp.shp"));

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

            shape_data = new ShapeBitmapCP();
            shape_data.CopyResource(vec);
        }

        /// <summary>
        /// 種類ID
        /// </summary>
        public override int ShapeKind
        {
            // Kind number reported for this shape type.
            get { return 0; }
        }

        /// <summary>
        /// 基本名
        /// </summary>
        public override string BaseName
        {
            get { return "bitmap_cp"; }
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

        /// <summary>
        /// The vertex that UpdateBySP measures the start point against.
        /// </summary>
        public VEVertex GetVertexCP()
        {
            VEVertex v = (VEVertex)verts.Dic[vn_cp];
            return v;
        }

        public VEEdgeBitmapCP GetEdgeMain()
        {
            VEEdgeBitmapCP e = (VEEdgeBitmapCP)edges.Dic[main_rect];
            return e;
        }
        public override VEEdge GetMainEdge()
        {
            return GetEdgeMain();
        }

        //==========================================

        public override bool UpdateByVertex(string vid)
        {
            // Only a change to "sp" triggers a recompute; any other id returns false and changes
            // nothing.
            if (vid == vn_sp)
            {
                UpdateBySP();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Bitmapのサイズを設定 combpCreateOpen1
        /// （IPS側からの鯖読み設定用）
        /// </summary>
        public void SetBitmapSize(Size s)
        {
            VEEdgeBitmapCP edge = GetEdgeMain();
            // Both sizes start out equal; afterwards only EdgeSize follows moves of "sp".
            edge.ImportSizeParam.ImportSize = s;
            edge.ImportSizeParam.EdgeSize = s;
        }

        public void UpdateBySP()
        {
            VEVertex vs = GetVertexSP();
            VEVertex vc = GetVertexCP();

            Point ss = vs.GetPos(this);
            Point sc = vc.GetPos(this);

            // Width and height are absolute differences, so it does not matter which side of "cp"
            // the start lies on: sp at (130,40) and cp at (100,100) give 30 by 60.
            int x = (int)Math.Abs(ss.X - sc.X);
            int y = (int)Math.Abs(ss.Y - sc.Y);

            VEEdgeBitmapCP edge = GetEdgeMain();
            edge.ImportSizeParam.EdgeSize = new Size(x, y);
        }

        public override void Write(BinaryWriter w)
        {
            base.Write(w);
            // The version is written after the base data and read back at the same point in Read;
            // the two must stay in step.
            int ver = 1;
            w.Write(ver);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int ver = r.ReadInt32();
        }

        static public ShapeBitmapCP ReadCreate(BinaryReader r)
        {
            ShapeBitmapCP inst = new ShapeBitmapCP();
            inst.Read(r);
            return inst;
        }
        public override bool CopyMember(Object src)
        {
            // Any other type returns false without copying; otherwise the base class does all the
            // copying.
            if (!(src is ShapeBitmapCP)) return false;
            ShapeBitmapCP si = (ShapeBitmapCP)src;

            base.CopyMember(src);
            return true;
        }

        public override Object Clone()
        {
            ShapeBitmapCP newobj = new ShapeBitmapCP();
            newobj.CopyMember(this);
            return newobj;
        }
        public override bool Equals(Object obj)
        {
            // Objects of different runtime types are never equal.
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return equals_impl(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        //==========================
    }   //ShapeBitmapCP
}
