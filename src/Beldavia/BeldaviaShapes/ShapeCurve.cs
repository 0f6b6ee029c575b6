/*
 * Open curve on the single edge "mline", whose vertex list grows and shrinks through the inherited
 * editing methods. Its endpoints are the fixed ids "sp" and "ep". ExtendVertex near either one
 * keeps that original vertex and inserts the clone beside it, and the inherited deletion rules
 * never return either id. The prototype and icon are loaded once from embedded resources, and each
 * CreateShape returns a clone of the prototype.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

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
    /// 曲線 curveShape1
    /// </summary>
    public class ShapeCurve :
        ShapeBaseExtendable
    {
        protected static ShapeCurve shape_data = null;
        /// <summary>
        /// Icon loaded together with the prototype; it stays null until SetupShape has completed.
        /// </summary>
        public static Icon IconObj = null;
        public static string ShapeTypeName = "曲線";

        public const string vn_sp = "sp";
        public const string vn_ep = "ep";

        public const string main_line = "mline";

        public ShapeCurve() : base()
        {
        }

        public static ShapeCurve CreateShape()
        {
            SetupShape();
            return (ShapeCurve)(shape_data.Clone());
        }

        /// <summary>
        /// リソースからシェイプローディング
        /// </summary>
        public static void SetupShape()
        {
            // Loading happens only once; later calls return immediately.
            if (shape_data != null) return;

            Assembly asm = Assembly.GetExecutingAssembly();
            BinaryReader r = new BinaryReader(asm.GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.curve.shp"));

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

            shape_data = new ShapeCurve();
            shape_data.CopyResource(vec);

            // The icon is read only after the shape has loaded, so a failed shape load leaves it
            // null.
            IconObj = new Icon(asm.GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.curve.ico"));
        }

        /// <summary>
        /// 種類ID
        /// </summary>
        public override int ShapeKind
        {
            get { return 2; }
        }

        /// <summary>
        /// 基本名
        /// </summary>
        public override string BaseName
        {
            get { return "curve"; }
        }

        /// <summary>
        /// 曲線種別名
        /// </summary>
        public override string ShapeDispName
        {
            get { return "曲線"; }
        }

        //=====================================

        /// <summary>
        /// 頂点の削除等
        /// </summary>
        /// <param name="vid"></param>
        /// <returns></returns>
        public override bool UpdateByVertex(string vid)
        {

            // Uses the inherited linear rules: neighbours do not wrap, a two-id list is left
            // alone, and both endpoints are protected. For example, in [sp,x,ep], dragging ep onto
            // x deletes x; returns true only when something was deleted.
            if (IsDeletableVertex())
            {
                IVEVertex v = Vertexes.GetByID(vid);
                string v2 = IsDeletableVertex(vid, v.GetPos(this));
                if (v2 != null)
                {
                    DeleteVertex(v2);
                    return true;
                }
            }

            return false;
        }

        public override List<VEVertex> GetMainLineVertex()
        {
            // Vertices are returned in the order of the line's id list; each id must exist in the
            // vertex store.
            VEEdge edge = (VEEdge)edges.Dic[main_line];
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

        //======================================================

        public override VEEdge GetMainEdge()
        {
            return (VEEdge)edges.Dic[main_line];
        }

        //---------

        public override VEEdgeExtendableVertex GetEdgeExtendable(string vid = null)
        {
            // Ignores vid; the line edge is always the one returned.
            return (VEEdgeExtendableVertex)edges.Dic[main_line];
        }

        public override bool IsExtendableSP(string vid)
        {
            // Compares against the fixed id rather than the list position, unlike the closed
            // curve.
            return (vid == vn_sp);
        }
        public override bool IsExtendableEP(string vid)
        {
            return (vid == vn_ep);
        }

        //========================================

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

        static public ShapeCurve ReadCreate(BinaryReader r)
        {
            ShapeCurve inst = new ShapeCurve();
            inst.Read(r);
            return inst;
        }
        public override bool CopyMember(Object src)
        {
            // Any other type returns false without copying; otherwise the base class does all the
            // copying.
            if (!(src is ShapeCurve)) return false;
            ShapeCurve si = (ShapeCurve)src;

            base.CopyMember(src);
            return true;
        }

        public override Object Clone()
        {
            ShapeCurve newobj = new ShapeCurve();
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
    }   //WelmeRex.Beldavia.BeldaviaShapes.ShapeCurve
}
