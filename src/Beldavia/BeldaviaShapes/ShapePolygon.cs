/*
 * Defines the polygon shape, which is loaded once from an embedded template and icon and handed
 * out as clones by CreateShape. Unlike the other shapes, it has no fixed start or end vertex IDs:
 * the first and last entries of the "body" edge's vertex list serve as start and end. After a
 * vertex moves, UpdateByVertex calls the overridden IsDeletableVertex. That method checks the two
 * cyclic neighbours and picks a vertex to delete when the moved one lands exactly on one of them,
 * while keeping at least three vertices and sparing the start vertex.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.Beldavia.BeldaviaCommons;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.ShapeLib.VEShapeElements;
using WelmeRex.ShapeLib.VEShapeCommons;

namespace WelmeRex.Beldavia.BeldaviaShapes {
    using System.IO;
    using ShapeSetupException = Exception;

    public class ShapePolygon : ShapeBaseExtendable {
        /// <summary>
        /// Template shared by the type; CreateShape clones it after SetupShape fills it.
        /// </summary>
        protected static ShapePolygon shape_data = null;

        public static Icon IconObj = null;
        public static string ShapeTypeName = "多角形";

        public const string main_body = "body";

        ///////////////////////////////////////////////////////////////////
        // construction

        public ShapePolygon() {
        }

        //////////////////////////////////////////////////////////////
        // shape control

        public static ShapePolygon CreateShape() {
            SetupShape();
            return (ShapePolygon)shape_data.Clone();
        }
        
        public static void SetupShape() {
            if (shape_data != null)
                return;

            // The folowing values are set as Virtual Resource File on Project Properties.
            Stream st                   = Assembly.GetExecutingAssembly().GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.polygon.shp");

            Stream st_ico               = Assembly.GetExecutingAssembly().GetManifestResourceStream("WelmeRex.Beldavia.BeldaviaShapes.polygon.ico");

            BinaryReader r              = new System.IO.BinaryReader(st);

            ShapeEditorFileHeader header = new ShapeEditorFileHeader();

            if (header.ReadHeader(r) == false)
                throw new ShapeSetupException("コモンシェイプがリソースから読み込めません");
            if (header.GetResult() != ShapeFileLoadResult.SuccessBinary)
                throw new ShapeSetupException("コモンシェイプがリソースから読み込めません");

            // Reads and ignores the data stored between the file header and the shape, keeping the
            // reader aligned.
            NullSerialize.ReadString(r);
            r.ReadInt32();
            DrawingSerialize.ReadRectangle(r);
            VEShape src = VEIShape.ReadCreate(r);

            shape_data                  = new ShapePolygon();
            shape_data.CopyResource(src);

            // The icon is created from a second resource stream, which was opened before the
            // template was read.
            IconObj                     = new Icon(st_ico);
        }

        public override int ShapeKind {
            get { return 3; }
        }

        public override string BaseName {
            get { return "polygon"; }
        }

        public override string ShapeDispName {
            get { return "多角形"; }
        }


        ///////////////////////////////////////////////////////////////
        // edge operations

        public override bool UpdateByVertex(string vid) {
            // Asks the overridden IsDeletableVertex below which vertex to drop, using the moved
            // vertex's position; it deletes that vertex and returns true, or else returns false.
            if (IsDeletableVertex()) {
                IVEVertex vert                  = Vertexes.GetByID(vid);
                string delvid                   = IsDeletableVertex(vid, vert.GetPos(this));
                if (delvid != null) {
                    DeleteVertex(delvid);
                    return true;
                }
            }
            return false;
        }

        public string GetVertexSpId() {
            VEEdge edge                     = (VEEdge)edges.Dic[main_body];
            // The start ID is the first entry of the body edge's vertex list, so at least one
            // vertex is required.
            return edge.VertexIDs[0];
        }
        public string GetVertexEpId() {
            VEEdge edge                     = (VEEdge)edges.Dic[main_body];
            // The end ID is whichever ID is last in the list at call time.
            return edge.VertexIDs[edge.VertexIDs.Count - 1];
        }

        public override List<VEVertex> GetMainLineVertex() {
            VEEdge edge                     = (VEEdge)edges.Dic[main_body];
            List<VEVertex> resv             = new List<VEVertex>(edge.VertexIDs.Count);
            foreach (string key in edge.VertexIDs) {
                VEVertex vert               = (VEVertex)verts.Dic[key];
                resv.Add(vert);
            }
            return resv;
        }
        public override VEVertex GetVertexSP() {
            VEEdge edge                    = (VEEdge)edges.Dic[main_body];
            string spid                    = edge.VertexIDs[0];
            VEVertex vert                  = (VEVertex)verts.Dic[spid];
            return vert;
        }
        public override VEVertex GetVertexEP() {
            VEEdge edge                     = (VEEdge)edges.Dic[main_body];
            string epid                     = edge.VertexIDs[edge.VertexIDs.Count - 1];
            VEVertex vert                   = (VEVertex)verts.Dic[epid];
            return vert;
        }
        public override VEEdge GetMainEdge() {
            VEEdge edge                     = (VEEdge)edges.Dic[main_body];
            return edge;
        }
        /// <summary>
        /// The vid argument is ignored; the body edge is always returned.
        /// </summary>
        public override VEEdgeExtendableVertex GetEdgeExtendable(string vid = null) {
            VEEdgeExtendableVertex edge     = (VEEdgeExtendableVertex)edges.Dic[main_body];
            return edge;
        }
        public override bool IsExtendableSP(string vid) {
            // Compared against the current first ID rather than a fixed constant.
            return vid == GetVertexSpId();
        }
        public override bool IsExtendableEP(string vid) {
            return vid == GetVertexEpId();
        }
        public override string IsDeletableVertex(string vid, Point pt) {
            VEEdgeExtendableVertex edge     = GetEdgeExtendable();

            if (edge.VertexIDs.Count <= 3)  // 最低３点は残す
                return null;
            // A vid that is not on the body edge is never deleted.
            if (edge.VertexIDs.Contains(vid) == false)
                return null;

            string inc          = null;
            string dec          = null;

            // 初めと終わりの延長する点は保護する

            int pos              = edge.VertexIDs.IndexOf(vid);

            // The previous neighbour wraps to the last vertex when vid is first, which treats the
            // polygon as closed.
            int newdec          = pos - 1;
            if (newdec < 0)
                newdec          = edge.VertexIDs.Count - 1;

            string ddec        = edge.VertexIDs[newdec];
            // Exact Point equality: the neighbour counts only if it sits on the very same
            // coordinates as pt.
            if (Vertexes.GetByID(ddec).GetPos(this) == pt)     
                dec               = ddec;

            // The next neighbour wraps to index 0 when vid is last.
            int newinc          = pos + 1;
            if (newinc >= edge.VertexIDs.Count)
                newinc          = 0; 

            string dinc         = edge.VertexIDs[newinc];
            if (Vertexes.GetByID(dinc).GetPos(this) == pt)    
                inc               = dinc;
 
            // Nothing coincides with the moved vertex, so nothing is deleted.
            if (inc == null && dec == null)
                return null;

            // Normally the moved vertex itself is removed. Example: with IDs [a,b,c,d], dragging c
            // onto b gives dec = b and returns c.
            if (IsExtendableSP(vid) == false)
                return vid;

            // When vid is the start vertex, it is kept and the coincident neighbour goes instead.
            // Example: dragging a (index 0) onto d wraps newdec to 3, so dec = d and d is
            // returned.
            if (dec != null && IsExtendableSP(dec) == false)
                return dec;

            if (inc != null && IsExtendableSP(inc) == false)
                return inc;

            // Reached when no candidate other than the start vertex remains.
            return null;
        }
        //////////////////////////////////////////////////////////////
        // serialize operations

        public override void Write(BinaryWriter w) {
            base.Write(w);
            int ver         = 1;
            // Version 1 follows the base data, matching the int that Read skips.
            w.Write(ver);
        }
        
        public override void Read(BinaryReader r) {
            base.Read(r);
            r.ReadInt32();
        }
        
        /// <summary>
        /// Hides the base static ReadCreate and returns a ShapePolygon filled by Read.
        /// </summary>
        public static new ShapePolygon ReadCreate(BinaryReader r) {
            ShapePolygon cs  = new ShapePolygon();
            cs.Read(r);
            return cs;
        }

        //////////////////////////////////////////
        // clone interface

        public override bool CopyMember(object src) {
            // Rejects sources that are not ShapePolygon with false.
            if ((src is ShapePolygon) == false)
                return false;
            ShapePolygon srcsl = (ShapePolygon)src;
            // is no separated params.
            base.CopyMember(src);
            return true;
        }

        public override object Clone() {
            ShapePolygon n     = new ShapePolygon();
            n.CopyMember(this);
            return n;
        }

        //////////////////////////////////////////
        // equality

        public override bool Equals(Object obj) {
            // Different runtime types never compare equal.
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
