/*
 * Closed curve whose single edge "body" holds a ring of vertex ids that grows and shrinks through
 * the inherited editing methods. Start and end are not fixed ids but whatever ids sit first and
 * last in the list. Deletion treats the list as circular: the first and last ids are neighbours,
 * at least four ids must be present before one is removed, and only the first id is protected. The
 * prototype and its icon are loaded once from embedded resources, and CreateShape returns clones
 * of the prototype.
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
    /// 閉曲線 circleShape1
    /// </summary>
    public class ShapeClosedCurve :
        ShapeBaseExtendable
    {
        protected static ShapeClosedCurve shape_data = null;
        /// <summary>
        /// Icon loaded together with the prototype; it stays null until SetupShape has completed.
        /// </summary>
        public static Icon IconObj = null;
        public static string ShapeTypeName = "閉曲線";

        public const string main_body = "body";

        public ShapeClosedCurve() : base()
        {
        }

        public static ShapeClosedCurve CreateShape()
        {
            SetupShape();
            return (ShapeClosedCurve)(shape_data.Clone());
        }

        /// <summary>
        /// リソースからシェイプローディング
        /// </summary>
        public static void SetupShape()
        {
            // Loading happens only once; later calls return immediately.
            if (shape_data != null) return;

            Assembly asm = Assembly.GetExecutingAssembly();
            BinaryReader r = new BinaryReader(asm.GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.closedcurve.shp"));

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

            shape_data = new ShapeClosedCurve();
            shape_data.CopyResource(vec);

            // The icon is read only after the shape has loaded, so a failed shape load leaves the
            // icon null as well.
            IconObj = new Icon(asm.GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.closedcurve.ico"));
        }

        /// <summary>
        /// 種類ID
        /// </summary>
        public override int ShapeKind
        {
            get { return 4; }
        }

        /// <summary>
        /// 基本名
        /// </summary>
        public override string BaseName
        {
            get { return "closedcurve"; }
        }

        /// <summary>
        /// 名前表示
        /// </summary>
        public override string ShapeDispName
        {
            get { return "閉曲線"; }
        }

       
        //=====================================

        /// <summary>
        /// 頂点の削除等
        /// </summary>
        /// <param name="vid"></param>
        /// <returns></returns>
        public override bool UpdateByVertex(string vid)
        {

            // Runs after vertex vid has moved. If removal is allowed, its new position is tested
            // against its ring neighbours and the id that IsDeletableVertex chooses is removed;
            // returns true only when a vertex was deleted.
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

        //新型
        /// <summary>
        /// 新型始点
        /// </summary>
        public string GetVertexSpId()
        {
            // The start is whatever id comes first in the list, not a fixed name.
            return ((VEEdge)edges.Dic[main_body]).VertexIDs[0];
        }

        /// <summary>
        /// 新型終点
        /// </summary>
        public string GetVertexEpId()
        {
            VEEdge edge = (VEEdge)edges.Dic[main_body];
            return edge.VertexIDs[edge.VertexIDs.Count - 1];
        }

        //旧型
        public override List<VEVertex> GetMainLineVertex()
        {
            // Vertices are returned in ring order; each id must exist in the vertex store.
            VEEdge edge = (VEEdge)edges.Dic[main_body];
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
            //旧型
            string vid = ((VEEdge)edges.Dic[main_body]).VertexIDs[0];
            VEVertex v = (VEVertex)verts.Dic[vid];
            return v;
        }

        public override VEVertex GetVertexEP()
        {
            //旧型
            VEEdge e = ((VEEdge)edges.Dic[main_body]);
            string vid = e.VertexIDs[e.VertexIDs.Count - 1];
            VEVertex v = (VEVertex)verts.Dic[vid];
            return v;
        }

        public override VEEdge GetMainEdge()
        {
            return (VEEdge)edges.Dic[main_body];
        }

        public override VEEdgeExtendableVertex GetEdgeExtendable( string vid = null)
        {
            // Ignores vid; the ring edge is always the one returned.
            return (VEEdgeExtendableVertex)edges.Dic[main_body];
        }

        /// <summary>
        /// vidが始点になりうるか
        /// </summary>
        /// <param name="vid"></param>
        /// <returns></returns>
        public override bool IsExtendableSP(string vid)
        {
            // Because the start is the first id, ExtendVertex near it inserts the clone at index 1
            // and the first id stays first.
            return (vid == GetVertexSpId());
        }

        public override bool IsExtendableEP(string vid)
        {
            return (vid == GetVertexEpId());
        }

        //==========================================

        /// <summary>
        /// 特定の点が頂点削除可能か
        /// </summary>
        /// <param name="vid"></param>
        /// <returns></returns>
        public override string IsDeletableVertex(string vid, Point pt)
        {
            VEEdgeExtendableVertex edge = GetEdgeExtendable();
            // With three or fewer ids nothing is removed, so the ring never drops below three
            // vertices.
            if (edge.VertexIDs.Count <= 3) return null;
            if (!edge.VertexIDs.Contains(vid)) return null;

            string prev = null;
            string next = null;

            //前
            int idx = edge.VertexIDs.IndexOf(vid);
            int pi = idx - 1;
            // The neighbour before the first id wraps to the last: for [a,b,c,d] and vid a, d is
            // checked.
            if (pi < 0)
            {
                pi = edge.VertexIDs.Count - 1;
            }

            string pvid = edge.VertexIDs[pi];
            VEVertex v = (VEVertex)Vertexes.GetByID(pvid);
            Point p = v.GetPos(this);
            if (p == pt)
            {
                prev = pvid;
            }

            int ni = idx + 1;
            // The neighbour after the last id wraps to index 0.
            if (ni >= edge.VertexIDs.Count)
            {
                ni = 0;
            }
            string nvid = edge.VertexIDs[ni];
            v = (VEVertex)Vertexes.GetByID(nvid);
            p = v.GetPos(this);
            if (p == pt)
            {
                next = nvid;
            }

            if (prev == null && next == null)
            {
                return null;
            }

            // Only the start is protected, not the end: in [a,b,c,d], dragging a onto d returns d,
            // and dragging d onto a also returns d, so the first id survives either way.
            if (!IsExtendableSP(vid)) return vid;

            if (prev != null && !IsExtendableSP(prev)) return prev;
            if (next != null && !IsExtendableSP(next)) return next;

            return null;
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

        static public ShapeClosedCurve ReadCreate(BinaryReader r)
        {
            ShapeClosedCurve inst = new ShapeClosedCurve();
            inst.Read(r);
            return inst;
        }
        public override bool CopyMember(Object src)
        {
            // Any other type returns false without copying; otherwise the base class does all the
            // copying.
            if (!(src is ShapeClosedCurve)) return false;
            ShapeClosedCurve si = (ShapeClosedCurve)src;

            base.CopyMember(src);
            return true;
        }

        public override Object Clone()
        {
            ShapeClosedCurve newobj = new ShapeClosedCurve();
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
    }   //WelmeRex.Beldavia.BeldaviaShapes.ShapeClosedCurve
}
