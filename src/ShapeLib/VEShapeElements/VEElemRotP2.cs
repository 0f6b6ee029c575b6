/*
 * Computes a rotation angle from the direction between two vertices of a shape, named by the start
 * and end vertex IDs. UpdateAngle looks both vertices up in the shape, takes Atan2 of the vector
 * from start to end, and caches the result in calc_angle_rad. GetAngleRad and the rotate methods
 * call it first, so the cache follows the shape's current vertex positions. When an ID is unset or
 * not found, or the two points coincide, the cached angle falls back to 0. Only the two IDs are
 * serialized, copied and compared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.ShapeLib.VEShapeElements
{
    public class VEElemRotP2 : VEElemRotation
    {
        public VEElemRotP2() { }

        public override int ElemType
        {
            get { return 301; }
        }

        protected string sp_id;
        /// <summary>
        /// 始点頂点ID
        /// </summary>
        public string SVertexID
        {
            get { return sp_id; }
            set
            {
                if (value == null) { sp_id = null; return; }

                // string.Copy stores a separate string instance. A null value clears the ID, which
                // makes UpdateAngle fall back to an angle of 0.
                sp_id = string.Copy(value);
            }
        }
        protected string ep_id;
        /// <summary>
        /// 終点頂点ID
        /// </summary>
        public string EVertexID
        {
            get { return ep_id; }
            set
            {
                if (value == null) { ep_id = null; return; }

                ep_id = string.Copy(value);
            }
        }

        public override double GetAngleRad(IVEShape shp)
        {
            UpdateAngle(shp);
            return this.calc_angle_rad;
        }

        /// <summary>
        /// Rotates about the origin with the standard 2D rotation matrix and rounds to integers.
        /// Example: angle π/2 and point (10, 0) give x2 ≈ 0 and y2 = 10, so the result is (0, 10).
        /// </summary>
        public override Point RotatePos(Point ptSrc, IVEShape shp)
        {
            UpdateAngle(shp);
            double r = Math.Cos(GetAngleRad(shp));
            double s = Math.Sin(GetAngleRad(shp));

            double x = ptSrc.X, y = ptSrc.Y;
            double x2 = x * r - y * s;
            double y2 = x * s + y * r;

            return new Point((int)Math.Round(x2), (int)Math.Round(y2));
        }
        /// <summary>
        /// Applies the rotation with the negated angle, which undoes RotatePos up to integer
        /// rounding. The angle still comes from GetAngleRad, which refreshes it from the shape.
        /// </summary>
        public override Point ReverseRotatePos(Point ptSrc, IVEShape shp)
        {
            double r = Math.Cos(-GetAngleRad(shp));
            double s = Math.Sin(-GetAngleRad(shp));

            double x = ptSrc.X, y = ptSrc.Y;
            double x2 = x * r - y * s;
            double y2 = x * s + y * r;
            return new Point((int)Math.Round(x2), (int)Math.Round(y2));
        }

        protected double calc_angle_rad = 0d;
        /// <summary>
        /// 始点終点が設定されている場合、始点終点を元に角度を求める。
        /// それ以外は現在の角度を変化させない。
        /// </summary>
        /// <returns>角度変更：true、変更なし：false</returns>
        public bool UpdateAngle(IVEShape shp)
        {
            // Missing IDs do not keep the last angle: updateJudge() resets it to 0 and reports
            // whether that changed anything.
            if (SVertexID == null || EVertexID == null) { return updateJudge(); }

            // shpから情報を得る
            IVEVertex v1 = null, v2 = null;
            // If the lookup for either ID throws KeyNotFoundException, the angle resets to 0
            // instead of the exception propagating.
            try
            {
                v1 = shp.Vertexes.GetByID(SVertexID);
                v2 = shp.Vertexes.GetByID(EVertexID);
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                return updateJudge();
            }

            // v1→v2の向きを取得
            Point p1 = v1.GetPos(shp);
            Point p2 = v2.GetPos(shp);

            // Example: p1 = (0, 0) and p2 = (0, 10) give d_x = 0 and d_y = 10, and Atan2(10, 0) =
            // π/2. Results lie between −π and π.
            int d_x = p2.X - p1.X;
            int d_y = p2.Y - p1.Y;

            // Coincident vertices have no direction, so the angle falls back to 0 rather than
            // using Atan2(0, 0).
            if (d_x == 0 && d_y == 0) { return updateJudge(); }
            double a = Math.Atan2(d_y, d_x);

            return updateJudge(a);

        }
        /// <summary>
        /// Resets the cached angle to 0 and returns true only when it was nonzero before.
        /// </summary>
        protected bool updateJudge()
        {
            if (calc_angle_rad == 0d) { return false; }
            calc_angle_rad = 0d;
            return true;
        }
        /// <summary>
        /// Stores d and returns true only when it differs exactly from the cached angle.
        /// </summary>
        protected bool updateJudge(double d)
        {
            if (calc_angle_rad == d) { return false; }
            calc_angle_rad = d;
            return true;
        }

        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int VER = 1;
            w.Write((int)VER);

            // NullSerialize lets a null ID survive a write and read round trip. Read takes the two
            // IDs back in the same start-then-end order.
            NullSerialize.Write(w, SVertexID);
            NullSerialize.Write(w, EVertexID);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int VER = r.ReadInt32();
            if (VER != 1)
            { throw new VerException(typeof(VEElemRotP2)); }

            SVertexID = NullSerialize.ReadString(r);
            EVertexID = NullSerialize.ReadString(r);
        }

        public override bool CopyMember(object src)
        {
            if (!(src is VEElemRotP2)) { return false; }
            base.CopyMember(src);
            VEElemRotP2 src2 = (VEElemRotP2)src;

            // Only the IDs are copied. calc_angle_rad is left as is and is refreshed on the next
            // UpdateAngle.
            this.SVertexID = src2.SVertexID;
            this.EVertexID = src2.EVertexID;
            return true;
        }

        public override object Clone()
        {
            VEElemRotP2 m = new VEElemRotP2();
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
            if (obj is VEElemRotP2 == false) { return false; }
            if (base.equals_impl(obj) == false) { return false; }
            VEElemRotP2 obj2 = (VEElemRotP2)obj;
            if (this.SVertexID != obj2.SVertexID) { return false; }
            if (this.EVertexID != obj2.EVertexID) { return false; }

            return true;
        }
    }
}
