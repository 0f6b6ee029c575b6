/*
 * Describes pens, brushes and fonts as plain parameter objects that a property grid can edit, and
 * that can be compared, cloned and saved to a binary stream; on demand it turns them into live
 * System.Drawing objects. GdiParams keeps one list per kind of parameter, and CreateGdiObjects
 * walks those lists to fill a new GdiObjects whose lists line up, index for index, with the
 * parameter lists at the moment of the call. GdiObjects owns the created objects and releases them
 * all in Dispose. Each parameter class has a static UseOldFileFormat switch, shared by all its
 * instances, that decides whether Write emits and ReadCreate expects a leading version number.
 * Both sides of a save and load must therefore run with the same setting.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;

namespace WelmeRex.DrawUtil.GdiUtils
{
    /// <summary>
    /// Gdi オブジェクトを纏めて保持する
    /// </summary>
    public class GdiObjects : System.IDisposable
    {
        /// <summary>
        /// GdiObjects
        /// </summary>
        public GdiObjects()
        {
            // All four lists are created here and start empty, so the properties return non-null
            // lists that callers fill directly.
            pen_lst = new List<System.Drawing.Pen>();
            brs_lst = new List<System.Drawing.Brush>();
            font_lst = new List<System.Drawing.Font>();
            sf_lst = new List<System.Drawing.StringFormat>();
        }

        /// <summary>
        /// Pen だよ
        /// </summary>
        public List<System.Drawing.Pen> Pens
        {
            get
            {
                // Returns the live list, not a copy; anything a caller adds through it is later
                // disposed by Dispose, so only objects this instance should own belong here.
                return pen_lst;
            }
        }

        /// <summary>
        /// Brush だよ
        /// </summary>
        public List<System.Drawing.Brush> Brushes
        {
            get
            {
                // Same live-list rule as Pens; entries may be SolidBrush or HatchBrush instances
                // from BrushParameter, and both are released through the Brush base type.
                return brs_lst;
            }
        }

        /// <summary>
        /// Font だよ
        /// </summary>
        public List<System.Drawing.Font> Fonts
        {
            get
            {
                return font_lst;
            }
        }

        /// <summary>
        /// StringFormat だよ
        /// </summary>
        public List<System.Drawing.StringFormat> StringFormats
        {
            get
            {
                return sf_lst;
            }
        }

        /// <summary>
        /// Dispose だよ
        /// </summary>
        public void Dispose()
        {
            // Each kind is disposed and then its list is cleared, so a second Dispose call finds
            // empty lists and disposes nothing twice, and the instance can be refilled afterwards.
            foreach (Pen p in pen_lst) p.Dispose();
            pen_lst.Clear();
            foreach (Brush b in brs_lst) b.Dispose();
            brs_lst.Clear();
            foreach (Font f in font_lst) f.Dispose();
            font_lst.Clear();
            foreach (StringFormat s in sf_lst) s.Dispose();
            sf_lst.Clear();
        }

        /// <summary>
        /// Protected so derived classes can reach the lists directly; Dispose iterates them without
        /// a null check.
        /// </summary>
        protected List<Pen> pen_lst;
        protected List<Brush> brs_lst;
        protected List<Font> font_lst;
        protected List<StringFormat> sf_lst;



    }

    /// <summary>
    /// Gdi オブジェクトその生成パラメータを纏めて保持する
    /// </summary>
    public class GdiParams
    {
        /// <summary>
        /// GdiParams
        /// </summary>
        public GdiParams()
        {
            // A fresh instance has no parameters, so CreateGdiObjects on it yields a GdiObjects
            // with four empty lists.
            pen_res_lst = new List<PenParameter>();
            brs_res_lst = new List<BrushParameter>();
            font_res_lst = new List<FontParameter>();
            strfmt_res_lst = new List<StringFormatParameter>();
        }
        /// <summary>
        /// PenParameter
        /// </summary>
        public List<PenParameter> PenParams
        {
            get
            {
                // Returned by reference: callers edit this list in place, and its order decides
                // the order of the pens in the GdiObjects that CreateGdiObjects returns.
                return pen_res_lst;
            }
        }
        /// <summary>
        /// BrushParameter
        /// </summary>
        public List<BrushParameter> BrushParams
        {
            get
            {
                return brs_res_lst;
            }
        }
        /// <summary>
        /// FontParameter
        /// </summary>
        public List<FontParameter> FontParams
        {
            get
            {
                return font_res_lst;
            }
        }
        /// <summary>
        /// StringFormatParameter
        /// </summary>
        public List<StringFormatParameter> StringFormatParams
        {
            get
            {
                return strfmt_res_lst;
            }
        }

        /// <summary>
        /// Gdi オブジェクトを生成する
        /// </summary>
        /// <returns>生成したオブジェクト群</returns>
        public GdiObjects CreateGdiObjects()
        {
            // Creates one object per parameter, kind by kind and in list order, so Pens[i] of the
            // result comes from PenParams[i]; with two pen parameters and one brush parameter, the
            // result holds two pens and one brush. Objects already created do not follow later
            // edits to the parameters, so call again to pick up changes. The returned GdiObjects
            // owns everything created here, and disposing it releases those objects.
            GdiObjects retv = new GdiObjects();
            foreach (PenParameter res in pen_res_lst) retv.Pens.Add(res.CreateGdiObject());
            foreach (BrushParameter res in brs_res_lst) retv.Brushes.Add(res.CreateGdiObject());
            foreach (FontParameter res in font_res_lst) retv.Fonts.Add(res.CreateGdiObject());
            foreach (StringFormatParameter res in strfmt_res_lst) retv.StringFormats.Add(res.CreateGdiObject());
            return retv;
        }

        /// <summary>
        /// Protected so derived classes can reach the parameter lists; CreateGdiObjects iterates
        /// them without a null check.
        /// </summary>
        protected List<PenParameter> pen_res_lst;
        protected List<BrushParameter> brs_res_lst;
        protected List<FontParameter> font_res_lst;
        protected List<StringFormatParameter> strfmt_res_lst;
    }



    /// <summary>
    /// Describes a pen through seven settings, with equality and hashing over all of them, a fixed
    /// binary layout, and CreateGdiObject to build a System.Drawing.Pen from the current values.
    /// </summary>
    [System.Serializable]
    public class PenParameter : WelmeRex.DrawUtil.GdiUtils.IGdiObjectCreator<System.Drawing.Pen>, System.ICloneable
    {
        #region カスタマイズ
        /// <summary>
        /// Static, so one setting covers every PenParameter in the process; when true, Write omits
        /// the leading version integer and ReadCreate does not read one.
        /// </summary>
        public static bool UseOldFileFormat;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Stores the values exactly as given, with no range checks on width or the enum arguments.
        /// </summary>
        public PenParameter(System.Drawing.Drawing2D.DashStyle s, float w, System.Drawing.Color c,
                    System.Drawing.Drawing2D.LineCap s_cap, System.Drawing.Drawing2D.LineCap e_cap, System.Drawing.Drawing2D.DashCap line_cap,
                    System.Drawing.Drawing2D.PenAlignment al)
        {
            style = s;
            width = w;
            col = c;
            start_cap = s_cap;
            end_cap = e_cap;
            dash_cap = line_cap;
            alignment = al;
        }
        /// <summary>
        /// Defaults to a solid, opaque black line of width 1, with flat caps at both ends and on
        /// dashes, centred on the outline; the enum values match the DefaultValue attributes on the
        /// properties below.
        /// </summary>
        public PenParameter()
            : this(System.Drawing.Drawing2D.DashStyle.Solid, 1.0f, System.Drawing.Color.FromArgb(255, 0, 0, 0),
                    System.Drawing.Drawing2D.LineCap.Flat, System.Drawing.Drawing2D.LineCap.Flat, System.Drawing.Drawing2D.DashCap.Flat,
                    System.Drawing.Drawing2D.PenAlignment.Center)
        {
        }
        #endregion
        #region 属性
        /// <summary>
        /// Category, Description and DefaultValue are read by a property grid to group the setting,
        /// show help text and decide whether the current value differs from the default.
        /// </summary>
        [
        System.ComponentModel.Category("ペン"),
        System.ComponentModel.Description("閉じられた曲線および多角形の描画方法を決定する。Center はペンの幅が曲線または多角形のアウトラインの中心に設定されるよう指定する。Inset は、ペンの幅が曲線または多角形のアウトラインの内側に設定されるよう指定する。それら以外は、Center と同様。"),
        System.ComponentModel.DefaultValue(System.Drawing.Drawing2D.PenAlignment.Center)
        ]
        public System.Drawing.Drawing2D.PenAlignment Alignment
        {
            get
            {
                return alignment;
            }
            set
            {
                alignment = value;
            }
        }
        /// <summary>
        /// Carries no DefaultValue attribute, so a property grid has no default to compare the
        /// colour against.
        /// </summary>
        [
        System.ComponentModel.Category("ペン"),
        System.ComponentModel.Description("線の色。")
        ]
        public System.Drawing.Color Color
        {
            get
            {
                return col;
            }
            set
            {
                col = value;
            }
        }
        [
        System.ComponentModel.Category("ペン"),
        System.ComponentModel.Description("描画される線のスタイル。Solid 実線、Dot 点線、Dash 破線、DashDot 一点鎖線、DashDotDot 二点鎖線。"),
        System.ComponentModel.DefaultValue(System.Drawing.Drawing2D.DashStyle.Solid)
        ]
        public System.Drawing.Drawing2D.DashStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }
        [
        System.ComponentModel.Category("ペン"),
        System.ComponentModel.Description("描画する破線・点線で使用するキャップスタイル。Flat 直角、Round 丸、Triangle 三角形。Alignment プロパティが Inset に設定されている場合は Triangle に設定しないでください。"),
        System.ComponentModel.DefaultValue(System.Drawing.Drawing2D.DashCap.Flat)
        ]
        public System.Drawing.Drawing2D.DashCap DashCap
        {
            get
            {
                return dash_cap;
            }
            set
            {
                dash_cap = value;
            }
        }
        [
        System.ComponentModel.Category("ペン"),
        System.ComponentModel.Description("線の始点のキャップスタイル。ArrowAnchor 矢印形のアンカ キャップ、DiamondAnchor 菱形のアンカ キャップ、Flat 平坦なライン キャップ、NoAnchor アンカなし、Round 丸いライン キャップ、RoundAnchor 丸いアンカ キャップ、Square 四角形のライン キャップ、SquareAnchor 四角形のアンカ ライン キャップ、Triangle 三角形のライン キャップ。"),
        System.ComponentModel.DefaultValue(System.Drawing.Drawing2D.LineCap.Flat)
        ]
        public System.Drawing.Drawing2D.LineCap StartCap
        {
            get
            {
                return start_cap;
            }
            set
            {
                start_cap = value;
            }
        }
        [
        System.ComponentModel.Category("ペン"),
        System.ComponentModel.Description("線の終点のキャップスタイル。ArrowAnchor 矢印形のアンカ キャップ、DiamondAnchor 菱形のアンカ キャップ、Flat 平坦なライン キャップ、NoAnchor アンカなし、Round 丸いライン キャップ、RoundAnchor 丸いアンカ キャップ、Square 四角形のライン キャップ、SquareAnchor 四角形のアンカ ライン キャップ、Triangle 三角形のライン キャップ。"),
        System.ComponentModel.DefaultValue(System.Drawing.Drawing2D.LineCap.Flat)
        ]
        public System.Drawing.Drawing2D.LineCap EndCap
        {
            get
            {
                return end_cap;
            }
            set
            {
                end_cap = value;
            }
        }
        [
        System.ComponentModel.Category("ペン"),
        System.ComponentModel.Description("線幅。"),
        System.ComponentModel.DefaultValue(1)
        ]
        public float Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
        #endregion

        #region ファクトリ
        /// <summary>
        /// Produces the same values as the parameterless constructor, set explicitly through the
        /// properties.
        /// </summary>
        public static PenParameter CreateDefaultPenAttribute()
        {
            return new PenParameter()
            {
                Alignment = System.Drawing.Drawing2D.PenAlignment.Center,
                Color = System.Drawing.Color.FromArgb(255, 0, 0, 0),
                Style = System.Drawing.Drawing2D.DashStyle.Solid,
                DashCap = System.Drawing.Drawing2D.DashCap.Flat,
                StartCap = System.Drawing.Drawing2D.LineCap.Flat,
                EndCap = System.Drawing.Drawing2D.LineCap.Flat,
                Width = 1.0f
            };
        }
        #endregion

        #region 入出力
        /// <summary>
        /// Writes a fixed layout with no field names: an optional Int32 version of 1, then the
        /// style, the width as a 4-byte float, the colour as a 32-bit ARGB value, the start cap,
        /// end cap, dash cap and alignment, each enum written as an Int32. That is 28 bytes, or 32
        /// with the version. ReadCreate reads the same fields in the same order, so any change here
        /// must be mirrored there.
        /// </summary>
        public void Write(System.IO.BinaryWriter w)
        {
            #region カスタマイズ
            if (!UseOldFileFormat)
            {
                int VERSION = 1;
                w.Write(VERSION);
            }
            #endregion

            int iStyle = (int)Style;
            w.Write(iStyle);
            w.Write(Width);

            // ToArgb keeps only the 32-bit value, so a named colour such as Color.Black comes back
            // from ReadCreate as an unnamed colour with the same ARGB. Color's == treats those two
            // as different, which affects Equals after a round trip.
            int iArgb = Color.ToArgb();
            w.Write(iArgb);

            int iStart = (int)StartCap;
            w.Write(iStart);

            int iEnd = (int)EndCap;
            w.Write(iEnd);

            int iDash = (int)DashCap;
            w.Write(iDash);

            int iAlign = (int)Alignment;
            w.Write(iAlign);
        }

        /// <summary>
        /// Reads exactly the fields Write produces, in the same order. With UseOldFileFormat false,
        /// a leading version other than 1 throws, and a stream that ends early makes BinaryReader
        /// throw EndOfStreamException.
        /// </summary>
        public static PenParameter ReadCreate(System.IO.BinaryReader r)
        {
            #region カスタマイズ
            if (!UseOldFileFormat)
            {
                int version = r.ReadInt32();
                if (version != 1) throw new System.Exception("バージョンの不一致 PenParameter");
            }
            #endregion

            int istyle = r.ReadInt32();
            float w = r.ReadSingle();

            int ari = r.ReadInt32();
            // FromArgb(int) unpacks the stored value with alpha in the top byte, then red, green
            // and blue; for example, 0xFF0000FF gives opaque blue.
            System.Drawing.Color c = System.Drawing.Color.FromArgb(ari);

            int ist = r.ReadInt32();
            int ien = r.ReadInt32();
            int idash = r.ReadInt32();
            int ial = r.ReadInt32();

            // The stored ints are cast straight back to the enum types, so the settings take
            // whatever numbers the stream held.
            return new PenParameter((System.Drawing.Drawing2D.DashStyle)istyle, w, c,
                    (System.Drawing.Drawing2D.LineCap)ist, (System.Drawing.Drawing2D.LineCap)ien, (System.Drawing.Drawing2D.DashCap)idash,
                    (System.Drawing.Drawing2D.PenAlignment)ial);
        }
        #endregion

        #region 一括設定
        /// <summary>
        /// Overwrites all seven settings on this instance in place, whereas Clone returns a new
        /// instance.
        /// </summary>
        public void SetAll(System.Drawing.Drawing2D.DashStyle s, float w, System.Drawing.Color c,
                        System.Drawing.Drawing2D.LineCap s_cap, System.Drawing.Drawing2D.LineCap e_cap, System.Drawing.Drawing2D.DashCap line_cap,
                        System.Drawing.Drawing2D.PenAlignment al)
        {
            style = s;
            width = w;
            col = c;
            start_cap = s_cap;
            end_cap = e_cap;
            dash_cap = line_cap;
            alignment = al;
        }
        /// <summary>
        /// Copies every setting from another instance into this one; passing null throws
        /// NullReferenceException when its properties are read.
        /// </summary>
        public void SetAll(PenParameter a)
        {
            SetAll(a.Style, a.Width, a.Color, a.StartCap, a.EndCap, a.DashCap, a.Alignment);
        }
        #endregion

        #region IGdiObjectCreator 実装
        /// <summary>
        /// Builds a new Pen from the current values on every call, and the caller owns it unless it
        /// is placed in a GdiObjects. The Pen(Color) constructor starts at width 1, and the
        /// initializer then applies each setting in turn, with Width assigned last.
        /// </summary>
        public System.Drawing.Pen CreateGdiObject()
        {
            return new System.Drawing.Pen(Color)
            {
                Alignment = Alignment,
                Color = Color,
                DashStyle = Style,
                DashCap = DashCap,
                StartCap = StartCap,
                EndCap = EndCap,
                Width = Width
            };
        }
        #endregion

        #region ICloneable 実装
        /// <summary>
        /// Returns a separate instance with the same seven values; every field is a value type, so
        /// later edits to either instance leave the other unchanged.
        /// </summary>
        public object Clone()
        {
            return new PenParameter()
            {
                Alignment = Alignment,
                Color = Color,
                Style = Style,
                DashCap = DashCap,
                StartCap = StartCap,
                EndCap = EndCap,
                Width = Width
            };
        }
        #endregion
        #region object override
        /// <summary>
        /// Packs the five enum values into 4-bit slots at bits 0, 4, 8, 12 and 16, then XORs in the
        /// colour hash and the width scaled by 100. An enum value of 16 or more spills into the
        /// next slot, which only makes collisions more likely, since equal instances still hash the
        /// same. For the default pen every enum is 0, so int6 is 0.
        /// </summary>
        public override int GetHashCode()
        {
            int int1 = (int)Alignment;
            int int2 = ((int)Style) << 4;
            int int3 = ((int)DashCap) << 8;
            int int4 = ((int)StartCap) << 12;
            int int5 = ((int)EndCap) << 16;
            int int6 = int1 | int2 | int3 | int4 | int5;
            // Only scaled widths above 0 and below 2e9 are truncated into the hash: a width of 1.5
            // gives 150, and 0.004 gives 0. Zero, negative, NaN or very large widths all
            // contribute 0, so the cast stays within int range.
            float wfloat = Width * 100.0f;
            int hashedwfloat = 0;
            if ((float)2e+9 > wfloat && 0 < wfloat)
            {
                hashedwfloat = (int)wfloat;
            }
            int hash1 = Color.GetHashCode() ^ int6 ^ hashedwfloat;
            return hash1;
        }
        /// <summary>
        /// Compares all seven settings; null or an object of another type returns false. Width uses
        /// float ==, so two NaN widths are unequal, and Color == also looks at whether a colour is
        /// named.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is PenParameter)
            {
                PenParameter a = (PenParameter)obj;
                if (Alignment == a.Alignment && Color == a.Color && Style == a.Style &&
                    DashCap == a.DashCap &&
                    StartCap == a.StartCap &&
                    EndCap == a.EndCap &&
                    Width == a.Width)
                    return true;
            }
            return false;
        }
        #endregion

        #region メンバ
        /// <summary>
        /// Backing fields for the seven settings, all value types.
        /// </summary>
        private System.Drawing.Drawing2D.DashStyle style;
        private float width;
        private System.Drawing.Color col;
        private System.Drawing.Drawing2D.LineCap start_cap;
        private System.Drawing.Drawing2D.LineCap end_cap;
        private System.Drawing.Drawing2D.DashCap dash_cap;
        private System.Drawing.Drawing2D.PenAlignment alignment;
        #endregion
    }

    /// <summary>
    /// Describes a solid or hatch brush by kind, two colours and a hatch style, following the same
    /// clone, equality, binary and factory pattern as PenParameter.
    /// </summary>
    [System.Serializable]
    public class BrushParameter : WelmeRex.DrawUtil.GdiUtils.IGdiObjectCreator<System.Drawing.Brush>, System.ICloneable
    {
        #region カスタマイズ
        /// <summary>
        /// Static, shared by every BrushParameter; it governs the leading version integer in Write
        /// and ReadCreate, independently of the pen and font switches.
        /// </summary>
        public static bool UseOldFileFormat;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Defaults to a solid, opaque black brush; the white back colour and BackwardDiagonal
        /// style only take effect once Kind is Hatch.
        /// </summary>
        public BrushParameter()
        {
            brush_kind = BrushKind.Solid;
            fore_col = System.Drawing.Color.FromArgb(255, 0, 0, 0);
            back_col = System.Drawing.Color.FromArgb(255, 255, 255, 255);
            hatch_style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
        }
        /// <summary>
        /// Same defaults as the parameterless constructor, but with the given fore colour.
        /// </summary>
        public BrushParameter(System.Drawing.Color col)
        {
            brush_kind = BrushKind.Solid;
            fore_col = col;
            back_col = System.Drawing.Color.FromArgb(255, 255, 255, 255);
            hatch_style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
        }
        #endregion
        #region プロパティ
        [
        System.ComponentModel.Category("ブラシ"),
        System.ComponentModel.Description("ソリッドブラシかハッチブラシかを指定する。"),
        System.ComponentModel.DefaultValue(BrushKind.Solid)
        ]
        public BrushKind Kind
        {
            get
            {
                return brush_kind;
            }
            set
            {
                brush_kind = value;
            }
        }
        [
        System.ComponentModel.Category("ブラシ"),
        System.ComponentModel.Description("色、ソリッドブラシの場合は前景色。")
        ]
        public System.Drawing.Color ForeColor
        {
            get
            {
                return fore_col;
            }
            set
            {
                fore_col = value;
            }
        }
        [
        System.ComponentModel.Category("ブラシ"),
        System.ComponentModel.Description("ハッチブラシの背景色。")
        ]
        public System.Drawing.Color BackColor
        {
            get
            {
                return back_col;
            }
            set
            {
                back_col = value;
            }
        }
        [
        System.ComponentModel.Category("ブラシ"),
        System.ComponentModel.Description("ハッチスタイル。")
        ]
        public System.Drawing.Drawing2D.HatchStyle HatchStyle
        {
            get
            {
                return hatch_style;
            }
            set
            {
                hatch_style = value;
            }
        }
        #endregion

        #region ブラシ生成
        /// <summary>
        /// Uses only ForeColor; BackColor and HatchStyle play no part in a solid brush.
        /// </summary>
        protected System.Drawing.SolidBrush CreateSolidBrush()
        {
            System.Drawing.SolidBrush retv = new System.Drawing.SolidBrush(ForeColor);
            return retv;
        }
        /// <summary>
        /// HatchBrush draws the pattern lines in ForeColor over a BackColor background.
        /// </summary>
        protected System.Drawing.Drawing2D.HatchBrush CreateHatchBrush()
        {
            System.Drawing.Drawing2D.HatchBrush retv = new System.Drawing.Drawing2D.HatchBrush(HatchStyle, ForeColor, BackColor);
            return retv;
        }
        #endregion

        #region ファクトリ
        /// <summary>
        /// Produces the same values as the parameterless constructor, set explicitly through the
        /// properties.
        /// </summary>
        public static BrushParameter CreateDefaultBrushAttribute()
        {
            return new BrushParameter()
            {
                Kind = BrushParameter.BrushKind.Solid,
                ForeColor = System.Drawing.Color.FromArgb(255, 0, 0, 0),
                BackColor = System.Drawing.Color.FromArgb(255, 255, 255, 255),
                HatchStyle = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal
            };
        }
        #endregion

        #region 入出力
        /// <summary>
        /// Layout: an optional Int32 version of 1, then kind, fore colour ARGB, back colour ARGB
        /// and hatch style, four Int32 values in all, so 16 bytes, or 20 with the version. Back
        /// colour and hatch style are written even for a solid brush, so a later switch to Hatch
        /// survives a save and load.
        /// </summary>
        public void Write(System.IO.BinaryWriter w)
        {
            #region カスタマイズ
            if (!UseOldFileFormat)
            {
                int VERSION = 1;
                w.Write(VERSION);
            }
            #endregion

            int iKind = (int)brush_kind;
            w.Write(iKind);

            int iFore = fore_col.ToArgb();
            w.Write(iFore);

            int iBack = back_col.ToArgb();
            w.Write(iBack);

            int iStyle = (int)hatch_style;
            w.Write(iStyle);
        }

        /// <summary>
        /// Reads the fields in the order Write produces them; with UseOldFileFormat false, a
        /// version other than 1 throws before any field is read.
        /// </summary>
        public static BrushParameter ReadCreate(System.IO.BinaryReader r)
        {
            #region カスタマイズ
            if (!UseOldFileFormat)
            {
                int version = r.ReadInt32();
                if (version != 1) throw new System.Exception("バージョンの不一致 BrushParameter");
            }
            #endregion

            int ik = r.ReadInt32();

            int iColF = r.ReadInt32();
            System.Drawing.Color f = System.Drawing.Color.FromArgb(iColF);

            int iColB = r.ReadInt32();
            System.Drawing.Color b = System.Drawing.Color.FromArgb(iColB);

            int ihs = r.ReadInt32();

            // All four properties are overwritten, so none of the constructor defaults remain;
            // named colours come back unnamed, as with pens.
            return new BrushParameter()
            {
                Kind = (BrushKind)ik,
                ForeColor = f,
                BackColor = b,
                HatchStyle = (System.Drawing.Drawing2D.HatchStyle)ihs
            };
        }
        #endregion

        #region 一括設定
        /// <summary>
        /// Overwrites all four settings on this instance in place.
        /// </summary>
        public void SetAll(BrushParameter.BrushKind bk, System.Drawing.Color fcol, System.Drawing.Color bcol, System.Drawing.Drawing2D.HatchStyle s)
        {
            brush_kind = bk;
            fore_col = fcol;
            back_col = bcol;
            hatch_style = s;
        }
        public void SetAll(BrushParameter a)
        {
            SetAll(a.Kind, a.ForeColor, a.BackColor, a.HatchStyle);
        }
        #endregion

        #region IGdiObjectCreator 実装
        /// <summary>
        /// Picks the brush type from Kind. Any other value, which ReadCreate can produce from a
        /// stored int, falls back to a solid brush of ForeColor. A new brush is made on every call
        /// and belongs to the caller.
        /// </summary>
        public System.Drawing.Brush CreateGdiObject()
        {
            switch (Kind)
            {
                case BrushKind.Solid:
                    return CreateSolidBrush();
                case BrushKind.Hatch:
                    return CreateHatchBrush();
                default:
                    return CreateSolidBrush();
            }
        }
        #endregion

        #region ICloneable 実装
        public object Clone()
        {
            return new BrushParameter()
            {
                Kind = Kind,
                ForeColor = ForeColor,
                BackColor = BackColor,
                HatchStyle = HatchStyle
            };
        }
        #endregion

        #region object override
        /// <summary>
        /// HatchStyle shifted left by 4 sits above Kind, which is 0 or 1 for the declared members;
        /// Hatch with HatchStyle 3 packs to 48 | 1 = 49. XORing the two colour hashes means that
        /// swapping the fore and back colours gives the same hash, while Equals still tells the two
        /// apart.
        /// </summary>
        public override int GetHashCode()
        {
            BrushKind A = Kind;
            int a = ((int)HatchStyle) << 4;
            int b = ((int)A) | a;
            int hashc = ForeColor.GetHashCode() ^ BackColor.GetHashCode() ^ b;
            return hashc;
        }
        /// <summary>
        /// Equal only when all four settings match; null or another type returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is BrushParameter)
            {
                BrushParameter a = (BrushParameter)obj;
                if (Kind == a.Kind && ForeColor == a.ForeColor && BackColor == a.BackColor && HatchStyle == a.HatchStyle)
                    return true;
            }
            return false;
        }

        #endregion

        #region 列挙型
        /// <summary>
        /// Solid is 0 and Hatch is 1. Write stores these numbers, so reordering or inserting
        /// members changes what existing data reads back as.
        /// </summary>
        public enum BrushKind
        {
            Solid, Hatch
        }
        #endregion

        #region メンバ
        /// <summary>
        /// Backing fields for the four settings.
        /// </summary>
        private BrushKind brush_kind;
        private System.Drawing.Color fore_col;
        private System.Drawing.Color back_col;
        private System.Drawing.Drawing2D.HatchStyle hatch_style;
        #endregion
    }

    /// <summary>
    /// Describes a font by face name, size, unit and four style flags; CreateGdiObject folds the
    /// flags into one FontStyle and builds a Font.
    /// </summary>
    [System.Serializable]
    public class FontParameter : WelmeRex.DrawUtil.GdiUtils.IGdiObjectCreator<System.Drawing.Font>, System.ICloneable
    {
        #region カスタマイズ
        /// <summary>
        /// Static, shared by every FontParameter. When true, Write omits both the version and the
        /// underline and strikeout flags, and ReadCreate assumes the version 1 layout.
        /// </summary>
        public static bool UseOldFileFormat;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Default is a 10-pixel face with all four style flags off.
        /// </summary>
        public FontParameter()
        {
            name = "ＭＳ 明朝";
            size = 10.0f;
            unit = System.Drawing.GraphicsUnit.Pixel;
            bold = false;
            italic = false;
            under_line = false;
            strike_out = false;
        }
        #endregion
        #region ファクトリ
        /// <summary>
        /// The four factories differ only in face name, and all use 10 pixels with no style; this
        /// one repeats the parameterless constructor's values.
        /// </summary>
        public static FontParameter CreateDefaultMSM()
        {
            return new FontParameter()
            {
                name = "ＭＳ 明朝",
                size = 10.0f,
                unit = System.Drawing.GraphicsUnit.Pixel,
                bold = false,
                italic = false,
                under_line = false,
                strike_out = false
            };
        }
        public static FontParameter CreateDefaultMSG()
        {
            return new FontParameter()
            {
                name = "ＭＳ ゴシック",
                size = 10.0f,
                unit = System.Drawing.GraphicsUnit.Pixel,
                bold = false,
                italic = false,
                under_line = false,
                strike_out = false
            };
        }
        public static FontParameter CreateDefaultMSPM()
        {
            return new FontParameter()
            {
                name = "ＭＳ Ｐ明朝",
                size = 10.0f,
                unit = System.Drawing.GraphicsUnit.Pixel,
                bold = false,
                italic = false,
                under_line = false,
                strike_out = false
            };
        }
        public static FontParameter CreateDefaultMSPG()
        {
            return new FontParameter()
            {
                name = "ＭＳ Ｐゴシック",
                size = 10.0f,
                unit = System.Drawing.GraphicsUnit.Pixel,
                bold = false,
                italic = false,
                under_line = false,
                strike_out = false
            };
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// FontNameConverter offers installed family names as a closed drop-down in a property
        /// grid, but code can still assign any string through the setter.
        /// </summary>
        [
        System.ComponentModel.Category("フォント"),
        System.ComponentModel.TypeConverterAttribute(typeof(FontNameConverter)),
        System.ComponentModel.Description("フォント名")
        ]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// Measured in the unit held by Unit; with the default Pixel unit, 10 means ten pixels.
        /// </summary>
        [
        System.ComponentModel.Category("フォント"),
        System.ComponentModel.Description("サイズ。実数値を指定。")
        ]
        public float Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }
        /// <summary>
        /// Has no Category, Description or DefaultValue attribute, unlike its neighbours; it is
        /// passed as the GraphicsUnit argument of the Font constructor and decides how Size is
        /// read.
        /// </summary>
        public System.Drawing.GraphicsUnit Unit
        {
            get
            {
                return unit;
            }
            set
            {
                unit = value;
            }
        }
        [
        System.ComponentModel.Category("フォント"),
        System.ComponentModel.Description("太字"),
        System.ComponentModel.DefaultValue(false)
        ]
        public bool Bold
        {
            get
            {
                return bold;
            }
            set
            {
                bold = value;
            }
        }
        [
        System.ComponentModel.Category("フォント"),
        System.ComponentModel.Description("斜体"),
        System.ComponentModel.DefaultValue(false)
        ]
        public bool Italic
        {
            get
            {
                return italic;
            }
            set
            {
                italic = value;
            }
        }
        [
        System.ComponentModel.Category("フォント"),
        System.ComponentModel.Description("下線"),
        System.ComponentModel.DefaultValue(false)
        ]
        public bool UnderLine
        {
            get
            {
                return under_line;
            }
            set
            {
                under_line = value;
            }
        }
        [
        System.ComponentModel.Category("フォント"),
        System.ComponentModel.Description("打消し線"),
        System.ComponentModel.DefaultValue(false)
        ]
        public bool StrikeOut
        {
            get
            {
                return strike_out;
            }
            set
            {
                strike_out = value;
            }
        }
        #endregion

        #region 入出力
        /// <summary>
        /// Version 2 layout: an Int32 version, the name as a length-prefixed string, the size as a
        /// float, the unit as an Int32, then bold, italic, underline and strikeout as one byte
        /// each. With UseOldFileFormat true, neither the version nor the last two flags are
        /// written, so underline and strikeout are lost on such a save.
        /// </summary>
        public void Write(System.IO.BinaryWriter w)
        {
            #region カスタマイズ
            if (!UseOldFileFormat)
            {
                int VERSION = 2;
                w.Write(VERSION);
            }
            #endregion

            // BinaryWriter.Write(string) writes a 7-bit encoded length followed by the bytes in
            // the writer's encoding, so the reader must use the same encoding.
            w.Write(name);
            w.Write(size);
            int iu = (int)unit;
            w.Write(iu);
            w.Write(bold);
            w.Write(italic);
            #region カスタマイズ
            if (!UseOldFileFormat)
            {
                w.Write(under_line);
                w.Write(strike_out);
            }
            #endregion
        }

        /// <summary>
        /// Starts at version 1 so that old-format data, which has no version field, is read with
        /// the version 1 layout; otherwise the stored version picks the layout.
        /// </summary>
        public static FontParameter ReadCreate(System.IO.BinaryReader r)
        {
            int version = 1;
            #region カスタマイズ
            if (!UseOldFileFormat)
            {
                version = r.ReadInt32();
            }
            #endregion

            switch (version)
            {
                // Version 1 data holds no underline or strikeout, so those stay at the
                // constructor's false.
                case 1:
                    {
                        string fnm = r.ReadString();
                        float size = r.ReadSingle();
                        int iun = r.ReadInt32();
                        bool b = r.ReadBoolean();
                        bool i = r.ReadBoolean();
                        return new FontParameter()
                        {
                            Name = fnm,
                            Size = size,
                            Unit = (System.Drawing.GraphicsUnit)iun,
                            Bold = b,
                            Italic = i
                        };
                    }
                case 2:
                    {
                        string fnm = r.ReadString();
                        float size = r.ReadSingle();
                        int iun = r.ReadInt32();
                        bool b = r.ReadBoolean();
                        bool i = r.ReadBoolean();
                        // Initializer assignments run in order, so underline is read before
                        // strikeout, matching Write.
                        return new FontParameter()
                        {
                            Name = fnm,
                            Size = size,
                            Unit = (System.Drawing.GraphicsUnit)iun,
                            Bold = b,
                            Italic = i,
                            UnderLine = r.ReadBoolean(),
                            StrikeOut = r.ReadBoolean()
                        };
                    }
                // Any version other than 1 or 2 throws, leaving the reader positioned just after
                // the version field.
                default:
                    throw new System.Exception("バージョンの不一致 FontParameter");
            }
        }
        #endregion
        #region 一括設定
        /// <summary>
        /// Sets the five version 1 settings and clears underline and strikeout, so calling it on an
        /// underlined font drops that flag.
        /// </summary>
        public void SetAll(string fnm, float fsize, System.Drawing.GraphicsUnit gu, bool b, bool i)
        {
            name = fnm;
            size = fsize;
            unit = gu;
            bold = b;
            italic = i;
            under_line = false;
            strike_out = false;
        }
        /// <summary>
        /// Overwrites all seven settings on this instance in place.
        /// </summary>
        public void SetAll(string fnm, float fsize, System.Drawing.GraphicsUnit gu, bool b, bool i,
            bool u, bool s)
        {
            name = fnm;
            size = fsize;
            unit = gu;
            bold = b;
            italic = i;
            under_line = u;
            strike_out = s;
        }
        /// <summary>
        /// Copies every setting from another instance; passing null throws NullReferenceException.
        /// </summary>
        public void SetAll(FontParameter a)
        {
            SetAll(a.Name, a.Size, a.Unit, a.Bold, a.Italic, a.UnderLine, a.StrikeOut);
        }
        #endregion

        #region IGdiObjectCreator 実装
        /// <summary>
        /// Folds the flags into one FontStyle: bold plus underline gives Bold | Underline, the
        /// value 5. A new Font is made on every call and belongs to the caller.
        /// </summary>
        public System.Drawing.Font CreateGdiObject()
        {
            System.Drawing.FontStyle fs = System.Drawing.FontStyle.Regular;
            if (bold) fs |= System.Drawing.FontStyle.Bold;
            if (italic) fs |= System.Drawing.FontStyle.Italic;
            if (under_line) fs |= System.Drawing.FontStyle.Underline;
            if (strike_out) fs |= System.Drawing.FontStyle.Strikeout;
            return new System.Drawing.Font(name, size, fs, unit);
        }
        #endregion

        #region ICloneable 実装
        /// <summary>
        /// String.Copy gives the clone its own string instance with the same characters; every
        /// other field is a value type.
        /// </summary>
        public object Clone()
        {
            return new FontParameter()
            {
                name = System.String.Copy(name),
                size = size,
                unit = unit,
                bold = bold,
                italic = italic,
                under_line = under_line,
                strike_out = strike_out
            };
        }
        #endregion

        #region object override
        /// <summary>
        /// Bits 0 to 3 hold bold, italic, underline and strikeout, and the unit starts at bit 4. A
        /// bold, italic font in pixels (GraphicsUnit 2) packs to 1 | 2 | 32 = 35, which is then
        /// XORed with the name and size hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int bi = (bold ? 1 : 0) << 0;
            int ii = (italic ? 1 : 0) << 1;
            int ui = (under_line ? 1 : 0) << 2;
            int si = (strike_out ? 1 : 0) << 3;
            int iu = ((int)unit) << 4;
            int hf = bi | ii | ui | si | iu;
            int hs = name.GetHashCode() ^ size.GetHashCode() ^ hf;
            return hs;
        }
        /// <summary>
        /// Name is compared with string.Equals, which is ordinal and case-sensitive. Size is
        /// compared with float.Equals, which, unlike ==, treats two NaN sizes as equal and so
        /// agrees with the size hash.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is FontParameter)
            {
                FontParameter arg = (FontParameter)obj;
                if (
                    (bold == arg.bold) &&
                    (italic == arg.italic) &&
                    (under_line == arg.under_line) &&
                    (strike_out == arg.strike_out) &&
                    (unit == arg.unit) &&
                    (name.Equals(arg.name)) &&
                    (size.Equals(arg.size))
                )
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region メンバ
        /// <summary>
        /// Backing fields for the seven settings; the object initializers in this class set them
        /// directly.
        /// </summary>
        private string name;
        private float size;
        private System.Drawing.GraphicsUnit unit;
        private bool bold;
        private bool italic;
        private bool under_line;
        private bool strike_out;
        #endregion
    }

    /// <summary>
    /// Gives a string property a drop-down of installed font family names in a property grid.
    /// </summary>
    public class FontNameConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // True tells the grid that GetStandardValues supplies a list to offer.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Installed fonts are enumerated on each call, so the list reflects the fonts present
            // at that moment, in the order of the Families array.
            System.Drawing.Text.InstalledFontCollection f = new InstalledFontCollection();
            List<string> vals = new List<string>(f.Families.Length);
            foreach (System.Drawing.FontFamily ff in f.Families)
            {
                vals.Add(ff.Name);
            }

            StandardValuesCollection valuesCollection = new StandardValuesCollection(vals);
            return valuesCollection;
        }

        public override bool GetStandardValuesExclusive(
            ITypeDescriptorContext context)
        {
            // True makes the list exclusive: the grid offers only these names and accepts no free
            // text.
            return true;
        }
    }
}
