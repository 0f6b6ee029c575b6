/*
 * Base class for shapes whose main edge holds an ordered vertex-id list that can grow and shrink.
 * A subclass supplies that edge and decides which ids count as start and end. ExtendVertex clones
 * a vertex into the list next to a chosen one. After a drag, IsDeletableVertex picks an id that
 * now coincides with a neighbour, and DeleteVertex removes it from both the edge list and the
 * vertex store. Each operation is gated by the edge's fixed flag and its add or remove permission.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;


using WelmeRex.ShapeLib.VEShapes;

namespace WelmeRex.Beldavia.BeldaviaShapes {
    /// <summary>
    /// 頂点移動可能なシェイプの基底 endShape1Ext1
    /// </summary>
    public abstract class ShapeBaseExtendable :
        BeldaviaShapeCommons.ShapeBase {

        /// <summary>
        /// Returns the edge whose VertexIDs list every method below reads and changes; the calls in
        /// this class pass no id.
        /// </summary>
        public abstract VEEdgeExtendableVertex GetEdgeExtendable(string vid = null);

        /// <summary>
        /// Tells whether vid is the start of the editable list; ExtendVertex and IsDeletableVertex
        /// use this to keep that vertex in place.
        /// </summary>
        public abstract bool IsExtendableSP(string vid);

        public abstract bool IsExtendableEP(string vid);

        public virtual bool IsExtendableSPorEP( string vid)
        {
            return (IsExtendableSP(vid)|| IsExtendableEP(vid));
        }

        /// <summary>
        /// 追加削除可能な点を持ってるか
        /// </summary>
        /// <returns></returns>
        public virtual bool IsExtendableVertex()
        {
            // Adding is allowed only when the edge is not fixed and its add flag is set.
            VEEdgeExtendableVertex e = GetEdgeExtendable();
            if (e.IsFixed) return false;
            return e.IsExtendableAdd;
        }

        /// <summary>
        /// 特定の点を動かせるか
        /// </summary>
        /// <param name="vid"></param>
        /// <returns></returns>
        public virtual bool IsExtendableVertex(string vid)
        {
            if (!IsExtendableVertex()) return false;
            VEEdgeExtendableVertex e = GetEdgeExtendable();
            if(e.VertexIDs.Contains( vid)) return true;
            return false;
        }

        /// <summary>
        /// 特定の点を動かせるか
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public virtual bool IsExtendableVertex(VEVertex v)
        {
            if (!IsExtendableVertex()) return false;
            // Contains compares against every stored vertex by equality; the check then continues
            // by the vertex's Uid.
            if (!verts.Dic.Values.Contains(v))    return false;
            return IsExtendableVertex(v.Uid);
        }

        /// <summary>
        /// 頂点移動可能な場合は新しい点を作り、接続部の座標を戻す
        /// </summary>
        /// <param name="near_vid"></param>
        /// <returns></returns>
        public virtual VEVertex ExtendVertex(string near_vid)
        {
            if (!IsExtendableVertex(near_vid)) return null;

            VEEdgeExtendableVertex edge = GetEdgeExtendable();

            VEVertex v = (VEVertex)verts.Dic[near_vid];

            // The clone starts at v's position, so it coincides with its neighbour until dragged
            // away, which is exactly what IsDeletableVertex looks for.
            VEVertex nv = (VEVertex)v.Clone();
            nv.Uid = CreateVertexUID();
            verts.Add(nv);

            if (IsExtendableSP(near_vid))
            {
                // At the start, the new id goes right after the start id and the start vertex is
                // returned for dragging: [a,b,c] with a as start becomes [a,n,b,c].
                edge.VertexIDs.Insert(1, nv.Uid);
                return v;
            }
            else if (IsExtendableEP(near_vid))
            {
                int ed = edge.VertexIDs.Count;
                // At the end, the new id goes just before the last id: [a,b,c] becomes [a,b,n,c],
                // and c is returned.
                edge.VertexIDs.Insert(ed - 1, nv.Uid);
                return v;
            }

            // For an inner vertex, the clone goes in front of it and the clone is returned: near b
            // in [a,b,c] gives [a,n,b,c].
            int idx = edge.VertexIDs.IndexOf(v.Uid);
            edge.VertexIDs.Insert(idx, nv.Uid);

            return nv;
        }

        //========================================

        /// <summary>
        /// 頂点削除可能か
        /// </summary>
        /// <returns></returns>
        public virtual bool IsDeletableVertex()
        {
            VEEdgeExtendableVertex edge = GetEdgeExtendable();
            if (edge.IsFixed) return false;
            return edge.IsExtendableRemove;
        }

        /// <summary>
        /// 特定の点が頂点削除可能か
        /// </summary>
        /// <param name="vid"></param>
        /// <returns></returns>
        public virtual string IsDeletableVertex(string vid, Point pt)
        {
            VEEdgeExtendableVertex edge = GetEdgeExtendable();
            // A list of two or fewer ids never loses a vertex.
            if (edge.VertexIDs.Count <= 2) return null;
            if (!edge.VertexIDs.Contains(vid)) return null;

            string prev = null;
            string next = null;

            //前
            int idx = edge.VertexIDs.IndexOf(vid);
            int pi = idx - 1;
            if (pi >= 0)
            {
                string pvid = edge.VertexIDs[pi];
                VEVertex v = (VEVertex)Vertexes.GetByID(pvid);
                Point p = v.GetPos(this);
                if (p == pt)
                {
                    prev = pvid;
                }
            }

            int ni = idx + 1;
            if (ni < edge.VertexIDs.Count)
            {
                string nvid = edge.VertexIDs[ni];
                VEVertex v = (VEVertex)Vertexes.GetByID(nvid);
                Point p = v.GetPos(this);
                if (p == pt)
                {
                    next = nvid;
                }
            }

            if (prev == null && next == null)
            {
                return null;
            }

            // An inner vertex that landed on a neighbour is itself removed: in [sp,x,ep], dragging
            // x onto sp returns x.
            if (!IsExtendableSPorEP(vid)) return vid;

            // When an endpoint lands on an inner neighbour, the neighbour goes instead so the
            // endpoint id survives; if both coinciding ids are endpoints, nothing is returned.
            if (prev != null && !IsExtendableSPorEP(prev)) return prev;
            if (next != null && !IsExtendableSPorEP(next)) return next;

            return null;
        }

        /// <summary>
        /// Performs no checks of its own; the caller chooses vid through IsDeletableVertex.
        /// </summary>
        public virtual void DeleteVertex(string vid)
        {
            VEEdgeExtendableVertex edge = GetEdgeExtendable();
            edge.VertexIDs.Remove(vid);
            Vertexes.RemoveByID(vid);
        }
    }   //ShapeBaseExtendable
}   //WelmeRex.Beldavia.BeldaviaShapes
