/*
 * Defines an edge that carries a text label with font, enclosure and gravity settings, and a shape
 * serializer for shapes whose vertex sets may hold VEIVertex entries. SetDefault gives the edge
 * fresh parameter objects. Write and Read stream the base edge, then a version number, then the
 * two parameter blocks in a fixed order. CopyMember, Clone and Equals treat both blocks as part of
 * the edge's value. CalcDrawRect is a standalone helper that turns a measured text size, margins
 * and an alignment into an outer box and a text box placed around an origin. The serializer picks
 * classes from integer tags in the stream: a shape tag, then a vertex-set tag, then one tag per
 * vertex.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.DrawUtil.DrawParameters;
using WelmeRex.ShapeLib.VEShapes;
using WelmeRex.ShapeLib.VEShapeCommons;
namespace WelmeRex.ShapeLib.VEShapeElements
{
    /// <summary>
    /// エッジ中央にテキストが描画される、VEIEdgeのビジュアル拡張クラス
    /// テキスト描画系のクラスはWelmeRex.DrawUtil.GdiUtils,WelmeRex.DrawUtil.DrawParametersで提供される描画系のクラスを使用する
    /// テキストの枠線・塗りの描画も実装
    /// </summary>
    public class VEIEdgeTextCP : VEIEdge, IHaveTextParam, DrawUtil.DrawParameters.IHaveDrawGravityParam
    {
        /// <summary>
        /// None of these constructors assigns TextParam or DrawGravityParam itself; SetDefault,
        /// Read or CopyMember must do that before Write, CopyMember on another edge, or drawing
        /// uses them.
        /// </summary>
        public VEIEdgeTextCP(IEnumerable<string> idx, string id, IVEShape s) : base(idx, id, s) { }
        public VEIEdgeTextCP(string id) : base(id) { }
        public VEIEdgeTextCP() : base() { }

        //! 描画タイプはアプリケーション定義で203に拡張されている
        public override int EdgeFeat
        {
            get
            {
                return (int)VEConst.EdgeTypes.TextElemCP;
            }
        }
        //! テキストパラメータ
        public VETextParameter TextParam { get; set; }
        //! 描画重力
        public DrawGravityParameter DrawGravityParam { get; set; }
        //! パラメータのデフォルト化
        public override void SetDefault()
        {
            // Base defaults are applied first, so the text-specific settings below are set after
            // them and take precedence.
            base.SetDefault();

            // Each parameter object is created here, so a defaulted edge never shares its settings
            // with another instance.
            TextParam = new VETextParameter();
            TextParam.DispText = "TEXT";
            // The size is set to 500 in pixel units, not points.
            DrawUtil.GdiUtils.FontParameter fp = DrawUtil.GdiUtils.FontParameter.CreateDefaultMSM();
            fp.Size = 500f;
            fp.Unit = GraphicsUnit.Pixel;

            TextParam.GdiFontParam = fp;
            TextParam.GdiFontBrushParam = new DrawUtil.GdiUtils.BrushParameter();
            TextParam.TextFormat = new DrawUtil.GdiUtils.StringFormatParameter();
            TextParam.Margin = new Margins(0, 0, 0, 0);
            TextParam.Enclose = new VETpEnclose();
            // The enclosure starts as Nothing, but its pen (width 10), white brush and fill
            // settings are still filled in, so none of them is null if the type is changed later.
            TextParam.Enclose.EncloseType = VETpEnclose.Encloses.Nothing;
            TextParam.Enclose.GdiPenParam = new DrawUtil.GdiUtils.PenParameter();
            TextParam.Enclose.GdiPenParam.Width = 10f;
            TextParam.Enclose.GdiBrushParam = new DrawUtil.GdiUtils.BrushParameter(Color.White);
            TextParam.Enclose.FillParam = new FillParameter(true,true);

            DrawGravityParam = new DrawUtil.DrawParameters.DrawGravityParameter();
        }
        /// <summary>
        /// テキストパラメータ書き込み・バージョン情報付き
        /// </summary>
        /// <param name="w"></param>
        public override void Write(System.IO.BinaryWriter w)
        {
            base.Write(w);

            // v1
            int ver = 1;
            // The stream order is base edge, version 1, TextParam, DrawGravityParam, and Read
            // consumes exactly this sequence, so both methods must change together.
            w.Write(ver);
            // Both parameters must be non-null here, otherwise the member call throws.
            TextParam.Write(w);
            DrawGravityParam.Write(w);
        }
        /// <summary>
        /// テキストパラメータ読み込み
        /// </summary>
        /// <param name="r"></param>
        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);

            // Only version 1 is accepted; any other number throws VerException before either
            // parameter block is read.
            if (r.ReadInt32() != 1)
            {
                throw new VerException(typeof(VEIEdgeTextCP));
            }
            // Fresh instances replace any existing parameters rather than filling them in place.
            TextParam = VETextParameter.ReadCreate(r);
            DrawGravityParam = DrawUtil.DrawParameters.DrawGravityParameter.ReadCreate(r);
        }
        /// <summary>
        /// テキストパラメータ読み込み・インスタンス作成
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        static public VEIEdgeTextCP ReadCreate(System.IO.BinaryReader r)
        {
            // The reader must be positioned where Write starts, at the base edge data, because
            // Read begins with base.Read.
            VEIEdgeTextCP ret = new VEIEdgeTextCP();
            ret.Read(r);
            return ret;
        }

        //
        // ICloneable
        //
        /// <summary>
        /// ディープコピー、参照型のフィールドもクローンされて生成される。
        /// 参照型で一部Readonlyなものは、コピー先で非Readonlyフィールド扱いとなる点に注意。
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public override bool CopyMember(object src)
        {
            // A source of another type is refused with false, and nothing is copied, not even base
            // members.
            if (!(src is VEIEdgeTextCP))
            {
                return false;
            }
            VEIEdgeTextCP t = (VEIEdgeTextCP)src;
            // Base members are copied first, then each block is cloned so the copy can be edited
            // without touching the source; a source with a null block makes the Clone call throw.
            base.CopyMember(src);
            this.TextParam = (VETextParameter)t.TextParam.Clone();
            this.DrawGravityParam = (DrawUtil.DrawParameters.DrawGravityParameter)t.DrawGravityParam.Clone();
            return true;
        }

        /// <summary>
        /// オブジェクト複製
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The id given to the constructor is null; the rest of the state is filled in by
            // CopyMember.
            VEIEdgeTextCP ret = new VEIEdgeTextCP(null);
            ret.CopyMember(this);
            return ret;
        }

        //
        // equalable
        //
        public override int GetHashCode()
        {
            // Only the base hash is used, so the text and gravity settings do not affect it.
            return base.GetHashCode();
        }
        public override bool Equals(object obj) // Object.Equalsのオーバーライド
        {
            // Runtime types must match exactly, so a subclass instance never equals this class
            // even when every field agrees.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            return this.equals_impl(obj);
        }
        protected override bool equals_impl(object obj)
        {
            if (!(obj is VEIEdgeTextCP))
            {
                return false;
            }
            if (!base.equals_impl(obj))
            {
                return false;
            }

            VEIEdgeTextCP t = (VEIEdgeTextCP)obj;
            // object.Equals counts two null parameters as equal and otherwise calls the
            // parameter's own Equals.
            if (!object.Equals(this.TextParam, t.TextParam))
            {
                return false;
            }
            if (!object.Equals(this.DrawGravityParam, t.DrawGravityParam))
            {
                return false;
            }

            return true;
        }

        //
        // static methods
        //

        /// <summary>
        /// テキストのサイズから描画領域をMarginを考慮しつつ、回転適応で求める
        /// </summary>
        /// <param name="szf"></param>
        /// <param name="m"></param>
        /// <param name="ea"></param>
        /// <returns></returns>
        static public Pack2<Rectangle, Rectangle> CalcDrawRect(SizeF szf, Margins m, VEElemAlign ea)
        {
            // The text size is rounded up to whole pixels, and the outer size adds the margins.
            // Example: text 100.4 x 50 with margins left 10, right 20, top 5, bottom 15 gives a
            // text size of 101 x 50 and an outer size of 131 x 70.
            Size sz_txt = new Size((int)System.Math.Ceiling(szf.Width), (int)System.Math.Ceiling(szf.Height));
            Size sz = new Size(sz_txt.Width + m.Left + m.Right, sz_txt.Height + m.Top + m.Bottom);
            // p0 is the text box's top-left and offset the outer box's top-left, both measured
            // from the origin.
            Point p0 = new Point(0, 0);

            Point offset = new Point(0, 0);

            // Left puts the outer box's left edge on the origin, and Right puts its right edge
            // there. Every other X alignment falls to default and centres the text on the origin,
            // halving with integer division. Centred example: offset.X = -(50 + 10) = -60 and p0.X
            // = -50, so the text starts 10 inside the outer box and ends 20 before its right edge
            // at 71.
            switch (ea.AlignX)
            {
                case VEElemAlign.AlignXs.Left:
                    p0.X = m.Left;
                    break;
                default:
                    offset.X -= (sz_txt.Width / 2 + m.Left);
                    p0.X -= (sz_txt.Width / 2);
                    break;
                // Right example: offset.X = -131 and p0.X = -(101 + 20) = -121, so the text ends
                // at -20, one right margin short of the outer edge at 0.
                case VEElemAlign.AlignXs.Right:
                    offset.X -= sz.Width;
                    p0.X -= (sz_txt.Width + m.Right);
                    break;
            }
            // Y follows the same rules with Top and Bottom. Centred example: offset.Y = -(25 + 5)
            // = -30 and p0.Y = -25, so the outer box spans -30..40 and the text spans -25..25.
            switch (ea.AlignY)
            {
                case VEElemAlign.AlignYs.Top:
                    p0.Y = m.Top;
                    break;
                default:
                    offset.Y -= (sz_txt.Height / 2 + m.Top);
                    p0.Y -= sz_txt.Height / 2;
                    break;
                case VEElemAlign.AlignYs.Bottom:
                    offset.Y -= sz.Height;
                    p0.Y -= sz_txt.Height + m.Bottom;
                    break;
            }

            Rectangle rc = new Rectangle(offset, sz);
            Rectangle rctext = new Rectangle(p0, sz_txt);

            // The first item is the margin-inclusive outer box and the second is the text box; the
            // centred example yields (-60, -30, 131, 70) and (-50, -25, 101, 50).
            Pack2<Rectangle, Rectangle> pk = new Pack2<Rectangle, Rectangle>(rc, rctext);
            return pk;
        }
    }

    /// <summary>
    /// ShapeSerializer
    /// </summary>
    public class VEIShapeSerializer : VEShapeSerializer
    {
        public VEIShapeSerializer()
        {
        }
        /// <summary>
        /// シェイプ作成
        /// </summary>
        /// <param name="stype"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public override IVEShape CreateShape(int stype, string id)
        {
            // Whatever stype is, the result is a VEIShape whose vertex and edge collections create
            // new ids through UidStringTool.MakeUniqueID.
            VEIVertexes verts = new VEIVertexes();
            verts.UidCreator = StdLib.UniqueIDs.UidStringTool.MakeUniqueID;
            VEEdges egs = new VEEdges();
            egs.UidCreator = StdLib.UniqueIDs.UidStringTool.MakeUniqueID;


            VEShape ret = new VEIShape(verts, egs);
            ret.Uid = id;
            return ret;
        }

        /// <summary>
        /// シェイプ書き込み
        /// </summary>
        /// <param name="shp"></param>
        /// <param name="w"></param>
        public override void WriteShape(IVEShape shp, System.IO.BinaryWriter w)
        {
            // VEIShape instances are written here. Other shapes are written by the base
            // serializer.
            if (shp is VEIShape)
            {
               ((VEIShape)shp).Write(w);
            }
            else
            {
                base.WriteShape(shp, w);
            }
        }
        /// <summary>
        /// シェイプ読み込み
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public override IVEShape ReadShape(System.IO.BinaryReader r)
        {
            // Tag 0 reads a plain VEShape through the inherited reader and tag 1 reads a VEIShape;
            // any other value throws VerException.
            int shtype = r.ReadInt32();

            switch (shtype)
            {
                case 0:
                    VEShape shp = new VEShape();
                    readVEShape(shp, r);
                    return shp;
                case 1:
                    VEIShape shpi = new VEIShape();
                    readVEIShape(shpi, r);
                    return shpi;
            }
            throw new VerException(typeof(VEIShape));
        }
        protected void readVEIShape(VEIShape shp, System.IO.BinaryReader r)
        {
            // v1
            if (r.ReadInt32() != 1)
            {
                throw new VerException(typeof(VEShape));
            }
            // After version 1, the stream holds the uid, a vertex-set tag, an edge marker and then
            // the edges, read in that order.
            string uid = NullSerialize.ReadString(r);


            VEVertexes vs = null;
            {
                // Tag 0 means a plain vertex set and 1 a VEIVertexes set, matching the
                // VertexesType that VEIVertexes.Write puts first; anything else throws.
                int vs_uo = r.ReadInt32();
                switch (vs_uo)
                {
                    case 0:
                        vs = readVEVertexes(r);
                        break;
                    case 1:
                        vs = readVEIVertexes(r);
                        break;
                    default:
                        throw new VerException(typeof(VEIVertexes));
                }
            }

            VEEdges egs;
            {
                // Only 0 is accepted before the edges; any other value throws VerException.
                int eg_null = r.ReadInt32();
                if (eg_null != 0)
                {
                    throw new VerException(typeof(VEEdges));
                }
                egs = readVEEdges(r);
            }
            // Setup runs first, then Uid is set, and UpdateRefShape comes last, after the vertex
            // and edge sets are attached.
            shp.Setup(vs, egs);
            shp.Uid = uid;

            shp.UpdateRefShape();
        }
        protected VEIVertexes readVEIVertexes(System.IO.BinaryReader r)
        {
            // The version must be 1; the set's own type tag has already been consumed by the
            // caller.
            if (r.ReadInt32() != 1)
            {
                throw new VerException(typeof(VEVertexes));
            }
            // The count also sizes the list; a negative count makes the List constructor throw
            // ArgumentOutOfRangeException.
            int num = r.ReadInt32();
            List<IVEVertex> ls = new List<IVEVertex>(num);
            for (int ii = 0; ii < num; ++ii)
            {
                // Each vertex is preceded by its own tag, 0 for VEVertex and 1 for VEIVertex; any
                // other tag throws, so the whole shape read fails.
                int vt = r.ReadInt32();
                switch (vt)
                {
                    case 0:
                        VEVertex v0 = readVEVertex(r);

                        ls.Add(v0);
                        break;
                    case 1:
                        VEIVertex v1 = readVEIVertex(r);
                        ls.Add(v1);
                        break;
                    default:
                        throw new VerException(typeof(VEIVertex));
                }
            }
            return new VEIVertexes(ls);
        }

        /// <summary>
        /// Reads only the vertex body, because the caller has already consumed the type tag.
        /// </summary>
        protected VEIVertex readVEIVertex(System.IO.BinaryReader r)
        {
            VEIVertex ev = new VEIVertex();
            ev.Read(r);
            return ev;
        }
    }
}
