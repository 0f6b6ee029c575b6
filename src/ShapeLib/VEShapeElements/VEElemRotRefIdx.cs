/*
 * Extends the vertex-referenced rotation with a fixed offset: the result is the referenced angle
 * plus IndexAngleRad, wrapped back into the range −π to π. The offset is stored only in radians,
 * and IndexAngleDegree converts on each get and set. Serialization appends a version int of 1 and
 * the offset after the base reference data. Copying and equality add the offset to the base
 * checks.
 */
using System;
using System.IO;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.ShapeLib.VEShapeElements
{
    public class VEElemRotRefIdx : VEElemRotRef
    {
        public VEElemRotRefIdx() { }

        public override int ElemType
        {
            get { return 304; }
        }

        public double IndexAngleRad { get; set; }

        /// <summary>
        /// A degree view of IndexAngleRad. Setting it overwrites the radian value, and nothing
        /// separate is stored.
        /// </summary>
        public double IndexAngleDegree
        {
            get { return VEElemRotation.Rad2Deg(IndexAngleRad); }
            set { IndexAngleRad = VEElemRotation.Deg2Rad(value); }
        }


        public override double GetAngleRad(IVEShape shp)
        {
            // 基準とする値を取得
            double r = base.GetAngleRad(shp);
            // 指数分余分に加算する
            r += IndexAngleRad;
            // 規定範囲に補正する
            while (r > Math.PI) { r -= 2 * Math.PI; }
            // Example: a referenced angle of 3.0 plus an offset of 0.5 gives 3.5, which is above π
            // (about 3.1416), so one pass subtracts 2π and returns about −2.783. Values exactly at
            // π or −π are left unchanged.
            while (r < -Math.PI) { r += 2 * Math.PI; }

            return r;
        }


        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int VER = 1;
            w.Write((int)VER);
            // Written after the base reference ID, so Read must take the offset after base.Read.
            w.Write(IndexAngleRad);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int VER = r.ReadInt32();
            if (VER != 1)
            { throw new VerException(typeof(VEElemRotRefIdx)); }

            IndexAngleRad = r.ReadDouble();
        }

        public override bool CopyMember(object src)
        {
            if (!(src is VEElemRotRefIdx)) { return false; }
            base.CopyMember(src);
            VEElemRotRefIdx src2 = (VEElemRotRefIdx)src;

            this.IndexAngleRad = src2.IndexAngleRad;
            return true;
        }

        public override object Clone()
        {
            VEElemRotRefIdx m = new VEElemRotRefIdx();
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
            if (obj is VEElemRotRefIdx == false) { return false; }
            if (base.equals_impl(obj) == false) { return false; }
            VEElemRotRefIdx obj2 = (VEElemRotRefIdx)obj;
            double d1 = IndexAngleRad, d2 = obj2.IndexAngleRad;
            if (d1 != d2) { return false; }

            return true;
        }
    }
}
