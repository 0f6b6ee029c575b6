/*
 * Holds a rotation element whose angle is a fixed number of radians, and GetAngleRad returns it
 * unchanged for any shape. It serializes after the base element data as a version int of 1
 * followed by the angle as a double. Read consumes the same fields in the same order. CopyMember,
 * Clone and Equals extend the base versions with the angle, so copies and comparisons include it.
 */
using System.IO;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.ShapeLib.VEShapeElements
{
    public class VEElemRotFix : VEElemRotation
    {
        public VEElemRotFix() { }

        public override int ElemType
        {
            get { return 300; }
        }
        protected double angle_rad;
        public double AngleRad
        {
            get { return angle_rad; }
            set { angle_rad = value; }
        }

        /// <summary>
        /// The shape argument is ignored, and the stored angle is returned as is, with no wrapping
        /// into a range.
        /// </summary>
        public override double GetAngleRad(IVEShape shp)
        {
            return angle_rad;
        }

        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int VER = 1;
            w.Write((int)VER);
            w.Write(this.AngleRad);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int VER = r.ReadInt32();
            // Any version other than 1 throws, so a stream with a different layout fails here
            // rather than misreading the double.
            if (VER != 1)
            { throw new VerException(typeof(VEElemRotFix)); }

            AngleRad = r.ReadDouble();
        }

        public override bool CopyMember(object src)
        {
            // A source of another type returns false before any field is touched.
            if (!(src is VEElemRotFix)) { return false; }
            base.CopyMember(src);
            VEElemRotFix src2 = (VEElemRotFix)src;

            this.AngleRad = src2.AngleRad;
            return true;
        }

        public override object Clone()
        {
            VEElemRotFix m = new VEElemRotFix();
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
            if (this.GetType() != obj.GetType()) { return false; }
            return equals_impl(obj);
        }
        protected override bool equals_impl(object obj)
        {
            if (obj is VEElemRotFix == false) { return false; }
            if (base.equals_impl(obj) == false) { return false; }
            VEElemRotFix obj2 = (VEElemRotFix)obj;
            // Angles are compared as exact doubles, so angles that differ only by rounding or by a
            // full turn count as different.
            if (this.AngleRad != obj2.AngleRad) { return false; }

            return true;
        }
    }
}
