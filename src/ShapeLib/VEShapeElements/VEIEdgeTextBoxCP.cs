/*
 * Text box edge: a rectangle edge that also carries a text parameter and a draw gravity parameter.
 * SetDefault runs the rectangle defaults first, then builds the text with sample content, a
 * 500-pixel font, zero margins and swapped vertical alignment, plus a default gravity parameter.
 * The record is the rectangle record followed by a version int of 1, the text parameter and the
 * gravity parameter, in that order for both Write and Read. CopyMember clones both added
 * parameters, and equality compares them after the rectangle fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using WelmeRex.DrawUtil.DrawParameters;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.ShapeLib.VEShapeElements
{
    public class VEIEdgeTextBoxCP : VEIEdgeRectangleCP, 
        IHaveDrawGravityParam, IHaveTextParam
    {
        public VEIEdgeTextBoxCP(IEnumerable<string> idx, string id, IVEShape s) : base(idx, id, s) { }
        public VEIEdgeTextBoxCP(string id) : base(id) { }
        public VEIEdgeTextBoxCP() { }

        public override int EdgeFeat
        {
            get { return (int)VEConst.EdgeTypes.TextBoxElemCP; }
        }

        #region IVEString メンバ

        public VETextParameter TextParam { get; set; }

        #endregion

        public DrawGravityParameter DrawGravityParam {get; set;}

        public override void SetDefault()
        {
            base.SetDefault();

            TextParam = new VETextParameter();
            this.TextParam.DispText = "TEXT";
            // The font size is 500 in pixel units, the same number as each side of the default 500
            // x 500 box.
            var font_gdi = WelmeRex.DrawUtil.GdiUtils.FontParameter.CreateDefaultMSM();
            font_gdi.Size = 500;
            font_gdi.Unit = GraphicsUnit.Pixel;
            TextParam.GdiFontParam = font_gdi;
            TextParam.GdiFontBrushParam = new BrushParameter();
            TextParam.TextFormat = new StringFormatParameter();
            // Vertical alignment is swapped in the string format, and the margins start at zero on
            // all four sides.
            TextParam.TextFormat.IsSwapVerticalAlignment = true;
            this.TextParam.Margin = new Margins(0, 0, 0, 0);

            // 描画重心
            DrawGravityParam = new DrawGravityParameter();

        }


        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int VER = 1;
            w.Write((int)VER);

            // Writes text then gravity, and Read restores them in the same order after the
            // rectangle fields.
            TextParam.Write(w);
            this.DrawGravityParam.Write(w);
        }
        public override void Read(BinaryReader r)
        {
            base.Read(r);

            int VER = r.ReadInt32();
            if (VER != 1)
            { throw new VerException(typeof(VEIEdgeTextBoxCP)); }

            this.TextParam = VETextParameter.ReadCreate(r);
            this.DrawGravityParam = WelmeRex.DrawUtil.DrawParameters.DrawGravityParameter.ReadCreate(r);
        }

        /// <summary>
        /// Reads into a new instance. VEIEdge.ReadCreate must already have consumed the kind code.
        /// </summary>
        public new static VEIEdgeTextBoxCP ReadCreate(BinaryReader r)
        {
            VEIEdgeTextBoxCP v = new VEIEdgeTextBoxCP();
            v.Read(r);
            return v;
        }


        public override bool CopyMember(object src)
        {
            if (!(src is VEIEdgeTextBoxCP)) { return false; }
            VEIEdgeTextBoxCP src2 = (VEIEdgeTextBoxCP)src;

            base.CopyMember(src);

            // Both added parameters are cloned, so the source must have them set, as SetDefault or
            // Read leaves them.
            this.TextParam = (VETextParameter)src2.TextParam.Clone();
            this.DrawGravityParam = (DrawGravityParameter)src2.DrawGravityParam.Clone();
            return true;
        }

        public override object Clone()
        {
            // Creating a text box instance keeps the clone's type. Equals requires equal runtime
            // types, so this lets a box and its clone compare equal.
            VEIEdgeTextBoxCP m = new VEIEdgeTextBoxCP(null);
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
            if (obj is VEIEdgeTextBoxCP == false) { return false; }
            if (base.equals_impl(obj) == false) { return false; }
            VEIEdgeTextBoxCP obj2 = (VEIEdgeTextBoxCP)obj;

            if (object.Equals(this.TextParam, obj2.TextParam) == false) { return false; }
            if (object.Equals(this.DrawGravityParam, obj2.DrawGravityParam) == false) { return false; }
            return true;
        }
    }
}
