/*
 * Computes the base point a shape vertex is positioned from, using one of four kinds: one
 * reference vertex (VEElemPosP1), the midpoint of two vertices (VEElemPosP2Center), the start,
 * midpoint or end of two vertices (VEElemPosP2Sce), or a point at a stored ratio along the line
 * through two vertices (VEElemPosP2Ratio). Vertices are referenced by string ID and looked up in
 * shp.Vertexes on every call, and every kind falls back to the vertex's own RawPos when an ID is
 * null or not found. SetBasePos lets an edit feed back: the ratio kind derives a new ratio from
 * the given point, while the others either move RawPos when unreferenced or keep their computed
 * point. The stream holds the kind code, then one version per class level from the base down, then
 * fields, and ReadCreate reads the code and dispatches.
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
    /// 図形頂点の座標原点の設定
    /// </summary>
    public abstract class VEElemPosition : ICloneable, ICopyMember
    {
        /// <summary>
        /// 基準となる座標を返す
        /// </summary>
        /// <param name="shp"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public abstract Point GetBasePos(IVEShape shp, IVEVertex v);

        /// <summary>
        /// 基準となる座標を設定する
        /// </summary>
        /// <param name="shp"></param>
        /// <param name="v"></param>
        /// <param name="pt"></param>
        /// <returns>規定では、座標変更は行わない</returns>
        public virtual Point SetBasePos(IVEShape shp, IVEVertex v, Point pt)
        {
            // This default suits kinds whose base point cannot be moved: nothing is stored and the
            // current base point is returned, so a caller can see the point did not follow pt.
            return GetBasePos(shp, v);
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
        { }


        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="w"></param>
        public virtual void Write(BinaryWriter w)
        {
            // The kind code goes first so ReadCreate can select the class; each derived Write
            // calls this and then appends its own version and fields.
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
            // ReadCreate consumes the kind code, so Read starts at the base version; a stream read
            // directly from the code would fail this check.
            int version = r.ReadInt32();
            if (version != 1) throw new VerException(typeof(VEElemPosition));
        }
        /// <summary>
        /// 復元
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static VEElemPosition ReadCreate(BinaryReader r)
        {
            // Codes 200, 201, 202 and 203 select P1, P2Center, P2Sce and P2Ratio; any other code
            // throws before anything is built.
            int tp = r.ReadInt32();
            switch (tp)
            {
                case 200:
                    VEElemPosP1 srcP1 = new VEElemPosP1();
                    srcP1.Read(r);
                    return srcP1;

                case 201:
                    VEElemPosP2Center res2Center = new VEElemPosP2Center();
                    res2Center.Read(r);
                    return res2Center;

                case 202:
                    VEElemPosP2Sce res2Sce = new VEElemPosP2Sce();
                    res2Sce.Read(r);
                    return res2Sce;

                case 203:
                    VEElemPosP2Ratio res2Ratio = new VEElemPosP2Ratio();
                    res2Ratio.Read(r);
                    return res2Ratio;

                default:
                    throw new VerException(typeof(VEElemPosition));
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
            // Null or an object of another family returns false. The base has no fields, so true
            // only confirms the type for derived overrides.
            if (!(src is VEElemPosition))
                return false;

            VEElemPosition elemSrc = (VEElemPosition)src;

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
            // The exact runtime-type test keeps different kinds, and base and derived types, from
            // ever comparing equal.
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return this.equals_impl(obj);
        }
        protected virtual bool equals_impl(object obj)
        {
            if (!(obj is VEElemPosition)) return false;

            VEElemPosition svi = (VEElemPosition)obj;
            if (this.ElemType != svi.ElemType) return false;
            return true;
        }

        //
        // ICloneable
        //
        /// <summary>
        /// 複製を作成する
        /// </summary>
        /// <returns></returns>
        public abstract object Clone();
    }

    /// <summary>
    /// 1頂点を基準とする位置を設定する。
    /// </summary>
    public class VEElemPosP1 : VEElemPosition
    {
        public VEElemPosP1()
        {
        }
        public override int ElemType
        {
            get { return 200; }
        }
        /// <summary>
        /// Backing field of BaseVertexID; null means there is no reference vertex.
        /// </summary>
        protected string base_vert_id;
        public string BaseVertexID
        {
            get { return this.base_vert_id; }
            set
            {
                // The setter keeps null as null and stores a fresh copy of any other string.
                if (value == null)
                    base_vert_id = null;
                else
                    base_vert_id = String.Copy(value);
            }
        }

        public Point IndexPos { get; set; }

        public override Point GetBasePos(IVEShape shp, IVEVertex v)
        {
            // With no reference vertex, or an ID the shape does not contain, the vertex's own
            // RawPos is the base, so a dangling reference acts like no reference instead of
            // throwing.
            if (BaseVertexID == null)
                return v.RawPos;

            if (!shp.Vertexes.IsExistByID(BaseVertexID))
                return v.RawPos;

            // The reference vertex's position is resolved through its own GetPos with the same
            // shape, so whatever placement applies to that vertex applies here too.
            return shp.Vertexes.GetByID(BaseVertexID).GetPos(shp);
        }
        /// <summary>
        /// 図形に登録されている頂点が変更された場合に通知される。
        /// </summary>
        /// <param name="uid_old"></param>
        /// <param name="uid_new"></param>
        public override void UpdateShapeVertID(string uid_old, string uid_new)
        {
            // The reference is renamed only when it equals uid_old; other IDs and a null reference
            // are left as they are.
            if (BaseVertexID == null) return;
            if (BaseVertexID == uid_old)
                BaseVertexID = uid_new;
        }

        /// <summary>
        /// 参照している頂点を指定されたリストから探す。
        /// </summary>
        /// <param name="vids"></param>
        public override void UpdateRefVertex(List<string> vids)
        { }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="w"></param>
        public override void Write(BinaryWriter w)
        {
            // After the base's code and version come this class's version and then BaseVertexID,
            // written through NullSerialize and read back by its ReadString in the same position.
            base.Write(w);
            int version = 1;
            w.Write(version);

            StdLib.ExIOs.NullSerialize.Write(w, BaseVertexID);
        }
        /// <summary>
        /// 復元
        /// </summary>
        /// <param name="r"></param>
        public override void Read(BinaryReader r)
        {
            // The base version is checked before this class's version, and both must be 1.
            base.Read(r);
            int version = r.ReadInt32();
            if (version != 1) throw new VerException(typeof(VEElemPosP1));

            BaseVertexID = StdLib.ExIOs.NullSerialize.ReadString(r);
        }

        //
        // ICopyMember
        //  
        /// <summary>
        /// 違いをコピーする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public override bool CopyMember(object src)
        {
            // The type test precedes the base call, so a wrong source leaves this object
            // unchanged.
            if (!(src is VEElemPosP1))
                return false;

            base.CopyMember(src);

            VEElemPosP1 elemSrc = (VEElemPosP1)src;

            // Assigning through the property stores a fresh copy of the source's string instead of
            // sharing its instance.
            BaseVertexID = elemSrc.BaseVertexID;
            this.IndexPos = elemSrc.IndexPos;

            return true;
        }

        //
        // ICloneable
        //
        public override object Clone()
        {
            VEElemPosP1 cp = new VEElemPosP1();
            cp.CopyMember(this);
            return cp;
        }

        //
        // Object
        //
        public override int GetHashCode()
        {
            return ElemType;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return this.equals_impl(obj);
        }
        protected override bool equals_impl(object obj)
        {
            if (!(obj is VEElemPosP1)) return false;
            if (!base.equals_impl(obj)) return false;

            VEElemPosP1 p1 = (VEElemPosP1)obj;
            // String inequality compares by value, so IDs copied with String.Copy still compare
            // equal.
            if (this.BaseVertexID != p1.BaseVertexID) return false;
            if (this.IndexPos != p1.IndexPos) return false;

            return true;
        }
    }

    /// <summary>
    /// 2頂点を基準とする位置の基底クラス
    /// </summary>
    public abstract class VEElemPosP2Base : VEElemPosition
    {

        public VEElemPosP2Base()
        {
        }

        /// <summary>
        /// Start vertex ID; null means no start vertex, which makes every derived GetBasePos fall
        /// back to RawPos.
        /// </summary>
        protected string svert_id;
        /// <summary>
        /// 開始点
        /// </summary>
        public string SVertexID
        {
            get { return this.svert_id; }
            set
            {
                if (value == null)
                    svert_id = null;
                else
                    svert_id = String.Copy(value);
            }
        }
        /// <summary>
        /// End vertex ID; null has the same fallback effect as a null start ID.
        /// </summary>
        protected string evert_id;
        /// <summary>
        /// 終点
        /// </summary>
        public string EVertexID
        {
            get { return this.evert_id; }
            set
            {
                if (value == null)
                    evert_id = null;
                else
                    evert_id = String.Copy(value);
            }
        }

        /// <summary>
        /// 図形に登録されている頂点が変更された場合に通知される。
        /// </summary>
        /// <param name="uid_old"></param>
        /// <param name="uid_new"></param>
        public override void UpdateShapeVertID(string uid_old, string uid_new)
        {
            // Both ends are checked independently, so when both reference uid_old, both are
            // renamed.
            if (SVertexID != null && SVertexID == uid_old)
                SVertexID = uid_new;
            if (EVertexID != null && EVertexID == uid_old)
                EVertexID = uid_new;
        }

        /// <summary>
        /// 参照している頂点を指定されたリストから探す。
        /// </summary>
        /// <param name="vids"></param>
        public override void UpdateRefVertex(List<string> vids)
        { }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="w"></param>
        public override void Write(System.IO.BinaryWriter w)
        {
            // After the base layout come this level's version, the start ID and the end ID;
            // derived kinds append their own version and fields after these.
            base.Write(w);
            int version = 1;
            w.Write(version);

            StdLib.ExIOs.NullSerialize.Write(w, SVertexID);
            StdLib.ExIOs.NullSerialize.Write(w, EVertexID);
        }
        /// <summary>
        /// 復元
        /// </summary>
        /// <param name="r"></param>
        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);
            int version = r.ReadInt32();
            if (version != 1) throw new VerException(typeof(VEElemPosP2Base));

            // Start is read before end, matching the order Write uses.
            SVertexID = StdLib.ExIOs.NullSerialize.ReadString(r);
            EVertexID = StdLib.ExIOs.NullSerialize.ReadString(r);
        }

        //
        // ICopyMember
        //  
        /// <summary>
        /// 違いをコピーする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public override bool CopyMember(object src)
        {
            if (!(src is VEElemPosP2Base))
                return false;

            base.CopyMember(src);

            VEElemPosP2Base elemSrc = (VEElemPosP2Base)src;

            SVertexID = elemSrc.SVertexID;
            EVertexID = elemSrc.EVertexID;

            return true;
        }

        //
        // Object
        //
        public override int GetHashCode()
        {
            return ElemType;
        }
        /// <summary>
        /// No Equals override exists at this level; each concrete kind's Equals performs the
        /// runtime-type check before reaching this shared ID comparison.
        /// </summary>
        protected override bool equals_impl(object obj)
        {
            if (!(obj is VEElemPosP2Base)) return false;
            if (!base.equals_impl(obj)) return false;

            VEElemPosP2Base p2 = (VEElemPosP2Base)obj;
            if (this.SVertexID != p2.SVertexID) return false;
            if (this.EVertexID != p2.EVertexID) return false;

            return true;
        }
    }

    /// <summary>
    /// 2頂点の中央に配置する
    /// </summary>
    public class VEElemPosP2Center : VEElemPosP2Base
    {
        public VEElemPosP2Center()
        {
        }
        public override int ElemType
        {
            get { return 201; }
        }

        public override Point GetBasePos(IVEShape shp, IVEVertex v)
        {
            // Either ID null, or either vertex missing from the shape, gives the vertex's own
            // RawPos.
            if (SVertexID == null || EVertexID == null)
                return v.RawPos;

            if (!shp.Vertexes.IsExistByID(SVertexID) ||
                !shp.Vertexes.IsExistByID(EVertexID))
                return v.RawPos;

            Point pt1 = shp.Vertexes.GetByID(SVertexID).GetPos(shp);
            Point pt2 = shp.Vertexes.GetByID(EVertexID).GetPos(shp);

            // Integer division truncates toward zero, so an odd difference rounds the midpoint
            // toward pt1. Example: pt1 (5,0) and pt2 (0,3) give dx = -5/2 = -2 and dy = 3/2 = 1,
            // so the result is (3,1) and not (2.5,1.5).
            int dx = pt2.X - pt1.X;
            int dy = pt2.Y - pt1.Y;
            if (dx != 0) dx /= 2;
            if (dy != 0) dy /= 2;
            return new Point(pt1.X + dx, pt1.Y + dy);
        }

        /// <summary>
        /// 設定はサポートしない
        /// </summary>
        /// <param name="shp"></param>
        /// <param name="v"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public override Point SetBasePos(IVEShape shp, IVEVertex v, Point pt)
        {
            // With no pair of references, the vertex itself moves: RawPos takes pt and pt is
            // returned.
            if (SVertexID == null || EVertexID == null)
            {
                v.RawPos = pt;
                return pt;
            }

            // GetByID is called only to test that both vertices exist; a KeyNotFoundException from
            // either lookup moves RawPos to pt, as in the unreferenced case.
            try
            {
                shp.Vertexes.GetByID(SVertexID);
                shp.Vertexes.GetByID(EVertexID);
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                v.RawPos = pt;
                return pt;
            }

            // With both vertices present, pt is ignored and the computed midpoint is returned, so
            // the base point stays between the two vertices.
            return GetBasePos(shp, v);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="w"></param>
        public override void Write(System.IO.BinaryWriter w)
        {
            // Only this level's version follows the base layout; the two IDs are written by
            // VEElemPosP2Base.
            base.Write(w);
            int version = 1;
            w.Write(version);

        }
        /// <summary>
        /// 復元
        /// </summary>
        /// <param name="r"></param>
        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);
            int version = r.ReadInt32();
            if (version != 1) throw new VerException(typeof(VEElemPosP2Center));

        }

        //
        // ICopyMember
        //  
        /// <summary>
        /// 違いをコピーする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public override bool CopyMember(object src)
        {
            if (!(src is VEElemPosP2Center))
                return false;

            base.CopyMember(src);

            return true;
        }

        //
        // ICloneable
        //
        public override object Clone()
        {
            VEElemPosP2Center cp = new VEElemPosP2Center();
            cp.CopyMember(this);
            return cp;
        }

        //
        // Object
        //
        public override int GetHashCode()
        {
            return ElemType;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return this.equals_impl(obj);
        }
        protected override bool equals_impl(object obj)
        {
            if (!(obj is VEElemPosP2Center)) return false;
            if (!base.equals_impl(obj)) return false;

            return true;
        }
    }

    /// <summary>
    /// 2頂点のある点の線上に配置する
    /// </summary>
    public class VEElemPosP2Ratio : VEElemPosP2Base
    {
        public VEElemPosP2Ratio()
        {
            // A ratio of 0.5 starts at the midpoint; the bounds 0 and 1 apply only once their
            // enable flags, which start false, are set.
            FarRatio = 0.5;
            RatioRangeStart = 0.0;
            RatioRangeEnd = 1.0;
        }
        public override int ElemType
        {
            get { return 203; }
        }

        /// <summary>
        /// Fraction of the vector from the start vertex to the end vertex that is added to the
        /// start: 0 is the start, 1 the end, and values outside 0..1 land on the line beyond either
        /// end.
        /// </summary>
        public double FarRatio { get; set; }

        public bool IsEnableRangeStart { get; set; }
        public double RatioRangeStart { get; set; }

        public bool IsEnableRangeEnd { get; set; }
        public double RatioRangeEnd { get; set; }

        public override Point GetBasePos(IVEShape shp, IVEVertex v)
        {
            // Either ID null, or either vertex missing, gives the vertex's own RawPos.
            if (SVertexID == null || EVertexID == null)
                return v.RawPos;

            if (!shp.Vertexes.IsExistByID(SVertexID) ||
                !shp.Vertexes.IsExistByID(EVertexID))
                return v.RawPos;

            Point pt1 = shp.Vertexes.GetByID(SVertexID).GetPos(shp);
            Point pt2 = shp.Vertexes.GetByID(EVertexID).GetPos(shp);

            // Offsets are scaled in doubles and rounded by Math.Round's default round-half-to-even
            // rule. Example: pt1 (0,0), pt2 (10,4) and FarRatio 0.25 give dx 2.5, which rounds to
            // 2, and dy 1.0, so the result is (2,1).
            double dx = pt2.X - pt1.X;
            double dy = pt2.Y - pt1.Y;
            dx = dx * FarRatio;
            dy = dy * FarRatio;
            return new Point((int)pt1.X + (int)Math.Round(dx), (int)pt1.Y + (int)Math.Round(dy));
        }

        /// <summary>
        /// 指定座標から2頂点間の比率を設定する
        /// </summary>
        /// <param name="shp"></param>
        /// <param name="v"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public override Point SetBasePos(IVEShape shp, IVEVertex v, Point pt)
        {
            // With no pair of references, the vertex itself moves to pt and FarRatio is left
            // unchanged.
            if (SVertexID == null || EVertexID == null)
            {
                v.RawPos = pt;
                return pt;
            }

            IVEVertex vs = null;
            IVEVertex ve = null;
            // A KeyNotFoundException from either lookup falls back to moving RawPos to pt.
            try
            {
                vs = shp.Vertexes.GetByID(SVertexID);
                ve = shp.Vertexes.GetByID(EVertexID);
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                v.RawPos = pt;
                return pt;
            }

            Point pt1 = vs.GetPos(shp);
            Point pt2 = ve.GetPos(shp);
            // When both vertices coincide no line is defined, so pt is returned and neither
            // FarRatio nor RawPos changes.
            if (DrawUtil.DrawUtils.PointUtil.Equal(pt1, pt2))
            {// 2. pt1 == pt2 は座標変更しない。
                return pt;
            }

            PointF dirPt = new PointF();
            // If CrossDirection reports failure, pt is returned and FarRatio is kept.
            if (!DrawUtil.DrawUtils.PointUtil.CrossDirection(pt1, pt2, ref dirPt))
            {// 2. CrossDirectionの失敗（結果がゼロ）
                return pt;
            }

            // The float direction is scaled by 10000 before rounding to whole units, so the
            // integer offset keeps its angle; a fractional direction rounded without scaling would
            // lose most of it.
            Point dp = new Point((int)Math.Round((double)(dirPt.X * 10000f)),
                                 (int)Math.Round((double)(dirPt.Y * 10000f)));

            // pt and ptEnd define the line through the given point along that direction.
            Point ptEnd = new Point(pt.X + dp.X, pt.Y + dp.Y);

            Point pt2_cross = new Point();
            // The ratio is measured where that line crosses the line through pt1 and pt2; if no
            // crossing is found, pt is returned and FarRatio is kept.
            if (!DrawUtil.DrawUtils.PointUtil.CalcIntersectionPoint(pt1, pt2, pt, ptEnd, ref pt2_cross))
            {// 3. 交点計算の失敗（結果がゼロ）
                return pt;
            }
            // The ratio's size is the distance from pt1 to the crossing over the distance from pt1
            // to pt2. Example: pt1 (0,0), pt2 (10,0) and a crossing at (4,0) give 4 / 10 = 0.4.
            double w1 = DrawUtil.DrawUtils.PointUtil.Distance(pt1, pt2);
            double w2 = DrawUtil.DrawUtils.PointUtil.Distance(pt1, pt2_cross);

            Point vec1 = DrawUtil.DrawUtils.PointUtil.Minus(pt2, pt1);
            Point vec3 = DrawUtil.DrawUtils.PointUtil.Minus(pt2_cross, pt1);

            // The sign of the dot product puts the foot on the pt2 side of pt1 or behind it, giving
            // a positive or negative ratio. Example: pt1 (0,0), pt2 (10,0), foot (-5,0) gives -0.5.
            if ((long)vec1.X * vec3.X + (long)vec1.Y * vec3.Y >= 0)
            {// 4. 交点がオリジナルと同じ向きに存在
                FarRatio = w2 / w1;
            }
            else
            {// 4. 交点がオリジナルと、逆の向きに存在
                FarRatio = -(w2 / w1);
            }

            // Each bound clamps only when its own flag is set; with both set at the defaults, -0.5
            // becomes 0 and 1.3 becomes 1.
            if (IsEnableRangeStart)
            {
                if (FarRatio < RatioRangeStart)
                {
                    FarRatio = RatioRangeStart;
                }
            }
            if (IsEnableRangeEnd)
            {
                if (FarRatio > RatioRangeEnd)
                {
                    FarRatio = RatioRangeEnd;
                }
            }

            // The returned point is recomputed from the new ratio, so it lies on the pt1-pt2 line
            // after rounding instead of at pt; in the 0.4 example it is (4,0).
            return GetBasePos(shp, v);

        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="w"></param>
        public override void Write(System.IO.BinaryWriter w)
        {
            base.Write(w);
            int version = 1;
            w.Write(version);

            // All five fields are written whatever the enable flags are, in the order Read
            // consumes them.
            w.Write(FarRatio);
            w.Write(IsEnableRangeStart);
            w.Write(RatioRangeStart);
            w.Write(IsEnableRangeEnd);
            w.Write(RatioRangeEnd);
        }
        /// <summary>
        /// 復元
        /// </summary>
        /// <param name="r"></param>
        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);
            int version = r.ReadInt32();
            if (version != 1) throw new VerException(typeof(VEElemPosP2Ratio));

            FarRatio = r.ReadDouble();

            IsEnableRangeStart = r.ReadBoolean();
            RatioRangeStart = r.ReadDouble();
            IsEnableRangeEnd = r.ReadBoolean();
            RatioRangeEnd = r.ReadDouble();
        }

        //
        // ICopyMember
        //  
        /// <summary>
        /// 違いをコピーする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public override bool CopyMember(object src)
        {
            if (!(src is VEElemPosP2Ratio))
                return false;

            base.CopyMember(src);

            VEElemPosP2Ratio elemSrc = (VEElemPosP2Ratio)src;

            FarRatio = elemSrc.FarRatio;
            IsEnableRangeStart = elemSrc.IsEnableRangeStart;
            RatioRangeStart = elemSrc.RatioRangeStart;
            IsEnableRangeEnd = elemSrc.IsEnableRangeEnd;
            RatioRangeEnd = elemSrc.RatioRangeEnd;

            return true;
        }

        //
        // ICloneable
        //
        public override object Clone()
        {
            VEElemPosP2Ratio cp = new VEElemPosP2Ratio();
            cp.CopyMember(this);
            return cp;
        }

        //
        // Object
        //
        public override int GetHashCode()
        {
            return ElemType;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return this.equals_impl(obj);
        }
        protected override bool equals_impl(object obj)
        {
            if (!(obj is VEElemPosP2Ratio)) return false;
            if (!base.equals_impl(obj)) return false;

            VEElemPosP2Ratio p2 = (VEElemPosP2Ratio)obj;

            // The ratio is compared as an exact double, with no tolerance.
            if (this.FarRatio != p2.FarRatio) return false;

            // A bound's value is compared only when it is enabled, so two instances that differ
            // only in a disabled bound are equal even though Write stores different values for
            // them.
            if (this.IsEnableRangeStart != p2.IsEnableRangeStart) return false;
            if (this.IsEnableRangeStart)
            {
                if (this.RatioRangeStart != p2.RatioRangeStart) return false;
            }
            if (this.IsEnableRangeEnd != p2.IsEnableRangeEnd) return false;
            if (this.IsEnableRangeEnd)
            {
                if (this.RatioRangeEnd != p2.RatioRangeEnd) return false;
            }

            return true;
        }
    }

    /// <summary>
    /// 2頂点のどこかに配置する
    /// </summary>
    public class VEElemPosP2Sce : VEElemPosP2Base
    {
        public VEElemPosP2Sce()
        {
            // Center is set explicitly because the enum's zero value, and thus the default, is
            // Start.
            this.BaseVertex = PosSce.Center;
        }
        public override int ElemType
        {
            get { return 202; }
        }
        /// <summary>
        /// Values are written to the stream as ints, so these numbers are part of the stored
        /// format.
        /// </summary>
        public enum PosSce
        {
            Start = 0,            // 開始点
            Center = 1,           // 中央
            End = 2,              // 終点
        }
        public PosSce BaseVertex { get; set; }

        public override Point GetBasePos(IVEShape shp, IVEVertex v)
        {
            if (SVertexID == null || EVertexID == null)
                return v.RawPos;

            if (!shp.Vertexes.IsExistByID(SVertexID) ||
                !shp.Vertexes.IsExistByID(EVertexID))
                return v.RawPos;

            Point pt1 = shp.Vertexes.GetByID(SVertexID).GetPos(shp);
            Point pt2 = shp.Vertexes.GetByID(EVertexID).GetPos(shp);

            // Only Start and End return a vertex directly; Center and any other value, including
            // an unlisted number read from a stream, fall through to the midpoint.
            switch (this.BaseVertex)
            {
                case PosSce.Start:
                    return pt1;

                case PosSce.End:
                    return pt2;
            }
            // Centerの場合
            int dx = pt2.X - pt1.X;
            // This is the same truncating midpoint as VEElemPosP2Center, so an odd difference
            // rounds toward pt1.
            int dy = pt2.Y - pt1.Y;
            if (dx != 0) dx /= 2;
            if (dy != 0) dy /= 2;
            return new Point(pt1.X + dx, pt1.Y + dy);
        }

        /// <summary>
        /// 設定はサポートしない
        /// </summary>
        /// <param name="shp"></param>
        /// <param name="v"></param>
        /// <param name="pt"></param>
        public override Point SetBasePos(IVEShape shp, IVEVertex v, Point pt)
        {
            // With no pair of references, the vertex itself moves: RawPos takes pt and pt is
            // returned.
            if (SVertexID == null || EVertexID == null)
            {
                v.RawPos = pt;
                return pt;
            }

            // The lookups only test that both vertices exist; a KeyNotFoundException moves RawPos
            // to pt.
            try
            {
                shp.Vertexes.GetByID(SVertexID);
                shp.Vertexes.GetByID(EVertexID);
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                v.RawPos = pt;
                return pt;
            }

            // With both vertices present, pt is ignored and the base point stays at the chosen
            // vertex or the midpoint.
            return GetBasePos(shp, v);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="w"></param>
        public override void Write(System.IO.BinaryWriter w)
        {
            base.Write(w);
            int version = 1;
            w.Write(version);

            // The enum is stored as its int value after this level's version.
            w.Write((int)BaseVertex);
        }
        /// <summary>
        /// 復元
        /// </summary>
        /// <param name="r"></param>
        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);
            int version = r.ReadInt32();
            if (version != 1) throw new VerException(typeof(VEElemPosP2Sce));

            int tmpBase = r.ReadInt32();
            // The int is cast without a range check; a number outside the enum yields the midpoint
            // in GetBasePos.
            this.BaseVertex = (PosSce)tmpBase;
        }

        //
        // ICopyMember
        //  
        /// <summary>
        /// 違いをコピーする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public override bool CopyMember(object src)
        {
            if (!(src is VEElemPosP2Sce))
                return false;

            base.CopyMember(src);

            VEElemPosP2Sce elemSrc = (VEElemPosP2Sce)src;

            BaseVertex = elemSrc.BaseVertex;

            return true;
        }

        //
        // ICloneable
        //
        public override object Clone()
        {
            VEElemPosP2Sce cp = new VEElemPosP2Sce();
            cp.CopyMember(this);
            return cp;
        }

        //
        // Object
        //
        public override int GetHashCode()
        {
            return ElemType;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return this.equals_impl(obj);
        }
        protected override bool equals_impl(object obj)
        {
            if (!(obj is VEElemPosP2Sce)) return false;
            if (!base.equals_impl(obj)) return false;

            VEElemPosP2Sce sce = (VEElemPosP2Sce)obj;
            // Two instances with the same IDs but a different chosen point are not equal.
            if (this.BaseVertex != sce.BaseVertex) return false;

            return true;
        }
    }
}
