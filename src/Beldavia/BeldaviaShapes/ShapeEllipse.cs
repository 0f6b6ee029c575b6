/*
 * Ellipse shape with fixed vertices "sp" and "ep" and one edge stored under the key "body", which
 * is read as the ellipse edge type. The prototype and icon are loaded once from embedded resources
 * on the first CreateShape or SetupShape call, and every new ellipse is a clone of that prototype.
 * Reading and writing add a version number after the base data.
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
    /// <summary>
    /// 楕円 ellipseShape1
    /// </summary>
    public class ShapeEllipse :
        BeldaviaShapeCommons.ShapeBase
    {
        /// <summary>
        /// Prototype shared by all instances; it stays null until SetupShape succeeds, and callers
        /// only ever receive clones.
        /// </summary>
        protected static ShapeEllipse shape_data = null;
        public static Icon IconObj = null;
        public static string ShapeTypeName = "楕円";

        public const string vn_sp = "sp";
        public const string vn_ep = "ep";
        /// <summary>
        /// Key of the main edge; GetEdgeMain casts that edge to VEEdgeEllipseRC, so an edge of any
        /// other type throws InvalidCastException.
        /// </summary>
        public const string main_rect = "body";

        public ShapeEllipse() : base()
        {
        }

        public static ShapeEllipse CreateShape()
        {
            SetupShape();
            return (ShapeEllipse)(shape_data.Clone());
        }

        /// <summary>
        /// リソースからシェイプローディング
        /// </summary>
        public static void SetupShape()
        {
            // Loading happens only once; later calls return immediately.
            if (shape_data != null) return;

            Assembly asm = Assembly.GetExecutingAssembly();
            BinaryReader r = new BinaryReader(asm.GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.ellipse.shp"));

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

            shape_data = new ShapeEllipse();
            shape_data.CopyResource(vec);

            // The icon is read only after the shape has loaded, so a failed shape load leaves it
            // null.
            IconObj = new Icon(asm.GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.ellipse.ico"));
        }

        /// <summary>
        /// 種類ID
        /// </summary>
        public override int ShapeKind
        {
            get { return 6; }
        }

        /// <summary>
        /// 基本名
        /// </summary>
        public override string BaseName
        {
            get { return "ellipse"; }
        }

        /// <summary>
        /// 名前表示
        /// </summary>
        public override string ShapeDispName
        {
            get { return "楕円"; }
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

        public VEEdgeEllipseRC GetEdgeMain()
        {
            VEEdgeEllipseRC e = (VEEdgeEllipseRC)edges.Dic[main_rect];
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

        static public ShapeEllipse ReadCreate(BinaryReader r)
        {
            ShapeEllipse inst = new ShapeEllipse();
            inst.Read(r);
            return inst;
        }

        public override bool CopyMember(Object src)
        {
            // Any other type returns false without copying; otherwise the base class does all the
            // copying.
            if (!(src is ShapeEllipse)) return false;
            ShapeEllipse si = (ShapeEllipse)src;

            base.CopyMember(src);
            return true;
        }

        public override Object Clone()
        {
            ShapeEllipse newobj = new ShapeEllipse();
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
    }   //WelmeRex.Beldavia.BeldaviaShapes.ShapeEllipse
}
