/*
 * Builds a composite mold for a whole shape by asking the edge mold creator for one mold per edge,
 * merging every edge region into one region and every edge bounds into one rectangle, and keying
 * the edge molds by their edge's Uid. EdgeMoldCreator has to be set before CreateMold runs, and it
 * is disposed together with this creator.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using WelmeRex.DrawUtil.DrawUtils;
using WelmeRex.StdLib.UniqueIDs;

namespace WelmeRex.ShapeLib.VEShapeMolds
{
    public class VEShapeMoldCreator : IDisposable
    {
        protected VEEdgeMoldCreator em_creator;

        public VEShapeMoldCreator() { }

        public VEEdgeMoldCreator EdgeMoldCreator
        {
            get
            {
                return em_creator;
            }
            set
            {
                em_creator = value;
            }
        }

        public virtual IVEShapeMold CreateMold(VEShapeCommons.IVEShape shp)
        {
            // The region starts empty so the union holds only edge areas; a shape with no edges
            // yields an empty region and empty bounds.
            var arg_rgn = new Region();
            arg_rgn.MakeEmpty();
            var ea_bounds = new Rectangle();
            var sh_comp_mold = new VEShapeCompositeMold();

            var dic_edge_mold = new Dictionary<string,IVEShapeMold>
                (shp.Edges.Count);

            foreach (var edge in shp.Edges.Members)
            {
                var u_edge = (IUid<string>)edge;
                var e_mold = CreateEdgeMold(shp, edge);
                e_mold.UnionRegion(arg_rgn);

                // An empty rectangle counts as not yet set, so the first edge's bounds replace it;
                // a union with (0,0,0,0) would instead stretch bounds (10,10,5,5) to (0,0,15,15).
                if (ea_bounds.IsEmpty)
                {
                    ea_bounds = e_mold.RectArea;
                }
                else
                {
                    ea_bounds = Rectangle.Union(ea_bounds, e_mold.RectArea);
                }
                // Dictionary.Add throws on a key already present, so the edges of one shape need
                // distinct Uids.
                dic_edge_mold.Add(string.Copy(u_edge.Uid), e_mold);
            }

            sh_comp_mold.SetMold(arg_rgn, ea_bounds, dic_edge_mold);
            return (sh_comp_mold);
        }

        protected virtual IVEShapeMold CreateEdgeMold(VEShapeCommons.IVEShape shp,
            VEShapeCommons.IVEEdge edge)
        {
            return EdgeMoldCreator.CreateMold(shp, edge);
        }

        public virtual void Dispose()
        {
            if (em_creator != null)
            {
                em_creator.Dispose();
                em_creator = null;
            }
        }
    }
}
