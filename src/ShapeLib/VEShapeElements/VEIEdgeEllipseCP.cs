/*
 * Ellipse variant of the rectangle edge: it keeps all of the rectangle's pen, brush, fill and size
 * data and changes only the EdgeFeat code. Its stream record is the full rectangle record followed
 * by one more version int of 1, which Read checks after base.Read. Copying and equality add no
 * fields of their own.
 */
using System.Collections.Generic;
using System.IO;
using WelmeRex.DrawUtil.DrawParameters;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.ShapeLib.VEShapeElements
{
    public class VEIEdgeEllipseCP : VEIEdgeRectangleCP
    {
        public VEIEdgeEllipseCP(IEnumerable<string> idx, string id, IVEShape s) : base(idx, id, s) { }
        public VEIEdgeEllipseCP(string id) : base(id) { }
        public VEIEdgeEllipseCP() { }

        public override int EdgeFeat
        {
            get { return (int)VEConst.EdgeTypes.EllipseElemCP; }
        }

        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int VER = 1;
            w.Write((int)VER);
        }
        public override void Read(BinaryReader r)
        {
            base.Read(r);

            int VER = r.ReadInt32();
            if (VER != 1)
            { throw new VerException(typeof(VEIEdgeEllipseCP)); }
        }

        /// <summary>
        /// Builds an empty instance and lets Read fill it. The edge kind code must already have
        /// been consumed.
        /// </summary>
        public new static VEIEdgeEllipseCP ReadCreate(BinaryReader r)
        {
            VEIEdgeEllipseCP eiecp = new VEIEdgeEllipseCP();
            eiecp.Read(r);
            return eiecp;
        }


        public override bool CopyMember(object src)
        {
            return base.CopyMember(src);
        }

        public override object Clone()
        {
            // Creating the ellipse type here keeps Clone's result an ellipse, and the base
            // CopyMember then fills every inherited field.
            VEIEdgeEllipseCP m = new VEIEdgeEllipseCP(null);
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
            // The exact type check means an ellipse is never equal to a plain rectangle with the
            // same fields.
            if (GetType() != obj.GetType()) { return false; }
            return equals_impl(obj);
        }
        protected override bool equals_impl(object obj)
        {
            if (obj is VEIEdgeEllipseCP == false) { return false; }
            if (base.equals_impl(obj) == false) { return false; }
            VEIEdgeEllipseCP obj2 = (VEIEdgeEllipseCP)obj;

            return true;
        }
    }
}
