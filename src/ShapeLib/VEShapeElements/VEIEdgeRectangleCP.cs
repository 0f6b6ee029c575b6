/*
 * Rectangle edge carrying pen, brush and fill parameters on top of the edge element container.
 * SetDefault builds each parameter with starting values and sets a 500 x 500 width-and-height size
 * element in the container created by the base SetDefault. Write and Read handle the three
 * parameters in pen, brush, fill order after the base edge data. CopyMember clones them, so copies
 * do not share parameter objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using WelmeRex.DrawUtil.DrawParameters;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.ShapeLib.VEShapeElements
{
    public class VEIEdgeRectangleCP : VEIEdge, 
        IHavePenParam, IHaveFillParam, IHaveBrushParam
    {
        public VEIEdgeRectangleCP(IEnumerable<string> idx, string id, IVEShape s) : base(idx, id, s) { }
        public VEIEdgeRectangleCP(string id) : base(id) { }
        public VEIEdgeRectangleCP() { }

        public override int EdgeFeat
        {
            get { return (int)VEConst.EdgeTypes.RectangleElemCP; }
        }

        public PenParameter GdiPenParam { get; set; }
        public BrushParameter GdiBrushParam { get; set; }
        public WelmeRex.DrawUtil.DrawParameters.FillParameter FillParam { get; set; }

        public override void SetDefault()
        {
            base.SetDefault();

            GdiPenParam = new PenParameter();
            // The pen starts at width 10 and the brush fore color starts white.
            GdiPenParam.Width = 10f;
            GdiBrushParam = new BrushParameter();
            GdiBrushParam.ForeColor = Color.White;
            FillParam = new WelmeRex.DrawUtil.DrawParameters.FillParameter();
            // Both the fill and frame draw flags start enabled.
            FillParam.SetDrawFlagFill(true);
            FillParam.SetDrawFlagFrame(true);
            var r = new VEElemSizeWH();
            r.Size = new Size(500, 500);
            // Relies on base.SetDefault having created EdgeElems; without that step there would be
            // no container to set.
            this.EdgeElems.ElmSize = r;
        }

        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            // Writes version 2, while Read accepts both 1 and 2.
            int VER = 2;
            w.Write((int)VER);

            GdiPenParam.Write(w);
            GdiBrushParam.Write(w);
            FillParam.Write(w);
        }
        public override void Read(BinaryReader r)
        {
            base.Read(r);

            int VER = r.ReadInt32();
            // Versions 1 and 2 are read with the same field layout.
            if (VER != 1 && VER != 2)
            { throw new VerException(typeof(VEIEdgeRectangleCP)); }

            GdiPenParam = PenParameter.ReadCreate(r);
            GdiBrushParam = BrushParameter.ReadCreate(r);
            FillParam = WelmeRex.DrawUtil.DrawParameters.FillParameter.ReadCreate(r);
        }

        public new static VEIEdgeRectangleCP ReadCreate(BinaryReader r)
        {
            VEIEdgeRectangleCP eircp = new VEIEdgeRectangleCP();
            eircp.Read(r);
            return eircp;
        }


        public override bool CopyMember(object src)
        {
            if (!(src is VEIEdgeRectangleCP)) { return false; }
            VEIEdgeRectangleCP src2 = (VEIEdgeRectangleCP)src;

            base.CopyMember(src);

            // Each parameter is cloned, so the source must have all three set, as SetDefault or
            // Read leaves them.
            this.GdiPenParam = (PenParameter)src2.GdiPenParam.Clone();
            this.GdiBrushParam = (BrushParameter)src2.GdiBrushParam.Clone();
            this.FillParam = (WelmeRex.DrawUtil.DrawParameters.FillParameter)src2.FillParam.Clone();
            return true;
        }

        public override object Clone()
        {
            // Builds an edge with a null name, which CopyMember then fills from this instance.
            VEIEdgeRectangleCP m = new VEIEdgeRectangleCP(null);
            m.CopyMember(this);
            return m;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (GetType() != obj.GetType()) { return false; }
            return equals_impl(obj);
        }
        protected override bool equals_impl(object obj)
        {
            if (obj is VEIEdgeRectangleCP == false) { return false; }
            if (base.equals_impl(obj) == false) { return false; }
            VEIEdgeRectangleCP obj2 = (VEIEdgeRectangleCP)obj;

            if (object.Equals(GdiPenParam, obj2.GdiPenParam) == false) { return false; }
            if (object.Equals(GdiBrushParam, obj2.GdiBrushParam) == false) { return false; }
            if (object.Equals(FillParam, obj2.FillParam) == false) { return false; }
            return true;
        }
    }
}
