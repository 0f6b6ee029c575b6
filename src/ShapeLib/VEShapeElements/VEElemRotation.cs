/*
 * Supplies a rotation angle for a shape and rotates points about the origin by that angle. Derived
 * kinds, built by ReadCreate from a stored code, provide GetAngleRad; the base converts the angle
 * to degrees and applies the standard 2D rotation in RotatePos, while ReverseRotatePos returns its
 * input unless a kind overrides it. Persistence, copying and equality follow the same pattern as
 * the other element classes: Write emits ElemType and then a version, and ReadCreate consumes the
 * code and calls Read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.ShapeLib.VEShapeElements
{
    /// <summary>
    /// 回転の方法を指定する関数が定義された基底クラス
    /// </summary>
    public abstract class VEElemRotation : ICopyMember, ICloneable
    {
        /// <summary>
        /// 回転角をラジアンで取得する
        /// </summary>
        public abstract double GetAngleRad(IVEShape shp);

        /// <summary>
        /// Radianをdegreeに直す
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static double Rad2Deg(double r)
        {
            // Dividing by π and then multiplying by 180 turns π/2 into 90.
            r = r / Math.PI;
            r = r * 180.0;
            return r;
        }
        /// <summary>
        /// Degreeをradianに直す
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static double Deg2Rad(double r)
        {
            // Dividing by 180 and then multiplying by π turns 90 into π/2.
            r = r / 180.0;
            r = r * Math.PI;
            return r;
        }

        /// <summary>
        /// 回転角を度で取得する
        /// </summary>
        public double GetAngleDegree(IVEShape shp)
        {
            double rad = GetAngleRad(shp);
            // This is the same arithmetic as Rad2Deg, applied to the current angle from
            // GetAngleRad.
            return rad / Math.PI * 180d;
        }


        /// <summary>
        /// 指定された座標ptSrcを回転させます。
        /// </summary>
        public virtual Point RotatePos(Point ptSrc, IVEShape shp)
        {
            // GetAngleRad is called once for each trig function, so it runs twice per call and is
            // evaluated afresh for every point.
            double cosTheta = Math.Cos(GetAngleRad(shp));
            double sinTheta = Math.Sin(GetAngleRad(shp));
            double x0 = (double)ptSrc.X;
            double y0 = (double)ptSrc.Y;

            // Rotation is about (0,0), so a point must be given relative to the intended centre.
            // Positive angles turn +X toward +Y, which looks clockwise when Y points down as in
            // System.Drawing. Example: π/2 turns (10,0) into (0,10).
            double dblXrot = x0 * cosTheta - y0 * sinTheta;
            double dblYrot = x0 * sinTheta + y0 * cosTheta;

            // Math.Round rounds halves to even, and it also removes tiny residues such as
            // cos(π/2), which is not exactly zero in doubles.
            return new Point((int)Math.Round(dblXrot), (int)Math.Round(dblYrot));
        }


        /// <summary>
        /// 指定された座標ptSrcを逆回転させます。
        /// 図形の頂点の位置（変位）を、回転角で指定された回転した位置に基づいて元に戻す処理に使用します。
        /// </summary>
        /// <param name="ptSrc"></param>
        /// <param name="shp"></param>
        /// <returns></returns>
        public virtual Point ReverseRotatePos(Point ptSrc, IVEShape shp)
        {
            // 派生クラスで実装する。
            return ptSrc;
        }

        /// <summary>
        /// 要素のタイプを返す。
        /// </summary>
        public virtual int ElemType { get { return 0; } }

        /// <summary>
        /// 図形に登録されている頂点が変更された場合に通知される。
        /// </summary>
        /// <param name="uid_old"></param>
        /// <param name="uid_new"></param>
        public virtual void UpdateShapeVertID(string uid_old, string uid_new)
        {
        }

        /// <summary>
        /// 参照している頂点を指定されたリストから探す。
        /// </summary>
        /// <param name="vids"></param>
        public virtual void UpdateRefVertex(List<string> vids)
        { 
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="w"></param>
        public virtual void Write(BinaryWriter w)
        {
            // The kind code goes first so ReadCreate can choose the class before any version is
            // read.
            w.Write(this.ElemType);
            int version = 1;
            w.Write(version);
        }
        /// <summary>
        /// 復元
        /// </summary>
        /// <param name="r"></param>
        public virtual void Read(BinaryReader r)
        {
            // Reading starts at the version because ReadCreate has already consumed the kind code.
            int version = r.ReadInt32();
            if (version != 1) throw new VerException(typeof(VEElemRotation));
        }
        /// <summary>
        /// 復元
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static VEElemRotation ReadCreate(BinaryReader r)
        {
            // Codes 300, 301, 302 and 304 select the rotation kinds; any other code throws.
            int tp = r.ReadInt32();
            switch (tp)
            {
                case 300:
                    VEElemRotFix rf = new VEElemRotFix();
                    rf.Read(r);
                    return rf;

                case 301:
                    VEElemRotP2 rp2 = new VEElemRotP2();
                    rp2.Read(r);
                    return rp2;

                case 302:
                    VEElemRotRef rr = new VEElemRotRef();
                    rr.Read(r);
                    return rr;

                case 304:
                    VEElemRotRefIdx rri = new VEElemRotRefIdx();
                    rri.Read(r);
                    return rri;

                default:
                    throw new VerException(typeof(VEElemRotation));
            }
        }

        //
        // ICopyMember
        //  
        /// <summary>
        /// 違いをコピーする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public virtual bool CopyMember(object src)
        {
            // Null or an object of another family returns false. The base copies nothing, so true
            // only confirms the type for derived overrides.
            if (!(src is VEElemRotation))
                return false;

            VEElemRotation elemSrc = (VEElemRotation)src;

            return true;
        }

        //
        // Object
        //
        public override int GetHashCode()
        {
            // Equal objects share ElemType because Equals requires the same runtime type, so this
            // hash agrees with Equals.
            return ElemType;
        }
        public override bool Equals(object obj)
        {
            // The exact runtime-type test keeps different rotation kinds from comparing equal.
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return this.equals_impl(obj);
        }
        protected virtual bool equals_impl(object obj)
        {
            if (!(obj is VEElemRotation)) return false;

            VEElemRotation svi = (VEElemRotation)obj;
            if (this.ElemType != svi.ElemType) return false;
            return true;
        }


        #region ICloneable メンバー
        public abstract object Clone();
        #endregion
    }
}
