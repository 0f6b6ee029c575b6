/*
 * Holds horizontal and vertical alignment, GDI+ format flags, a trimming mode and a swap flag as
 * plain values that can be copied, compared and written to a binary stream, and builds a new
 * System.Drawing.StringFormat from them on demand. Write emits a version tag of 4 followed by the
 * five values, and ReadCreate reads the tag and hands off to the reader for that layout, so
 * streams with tags 1 to 3 can still be loaded. CreateGdiObject maps the class's own enums onto
 * GDI+ values and exchanges the two alignments when vertical text and swapping are both on. Clone
 * and both SetAll overloads share one copy path, and Equals compares all five values.
 */
namespace WelmeRex.DrawUtil.GdiUtils {
    using System;
    using System.Drawing;
    using System.ComponentModel;


    /// <summary>
    /// 文字列書式の変更を容易にするためのクラス
    /// システムのものをクローン可能とするようにし、
    /// 系列にできるようにした。
    /// 違い：Alignmentの場合、AtEvenIntervalを定義している
    /// が、システムのものにはそれがないため変数を用意してある。
    /// </summary>
    public class StringFormatParameter : IGdiObjectCreator<StringFormat>, ICloneable {
        /// <summary> 文字列位置 </summary>
        public enum Alignments {
            Near,
            Center,
            Far,
            /// <summary>
            /// StringAlignment has no matching value, so CreateGdiObject sends this member through
            /// its default branches and it is drawn as Center.
            /// </summary>
            AtEvenInterval
        }

        /// <summary>
        /// 文字列のトリミング方式。
        /// </summary>
        public enum Trimmings {
            None,
            Character,
            Word,
            EllipsisCharacter,
            EllipsisWord,
            EllipsisPath,
            /// <summary>
            /// StringTrimming has no matching value, so CreateGdiObject's default branch turns this
            /// member into StringTrimming.None.
            /// </summary>
            AutoFontSizeReduction
        }

        // 内部情報
        private Alignments alignment;
        private Alignments line_alignment;
        /// <summary>
        /// Besides flags set directly, this field carries the bits behind Vertically, IsNoClip and
        /// IsNoWrap, which each set or clear only their own bits.
        /// </summary>
        private System.Drawing.StringFormatFlags fmt_flags;
        private Trimmings trim_param;

        /// <summary>
        /// ReadCreate1 and ReadCreate2 keep these defaults for the values their layouts do not
        /// store, for example trimming None and no swap.
        /// </summary>
        public StringFormatParameter() {
            this.alignment = Alignments.Center;
            this.line_alignment = Alignments.Center;
            this.fmt_flags = 0;
            this.trim_param = Trimmings.None;
            this.IsSwapVerticalAlignment = false;
        }

        /// <summary>
        /// 文字列位置（水平）
        /// </summary>
        [Description("テキスト位置、左・中央・右・幅に合わせる"), Category("文字列書式")]
        public Alignments Alignment {
            get { return this.alignment; }
            set { this.alignment = value; }
        }

        /// <summary>
        /// 文字列位置（垂直）
        /// </summary>
        [Description("テキスト位置、上・中央・下"), Category("文字列書式")]
        public Alignments LineAlignment {
            get { return this.line_alignment; }
            set { this.line_alignment = value; }
        }

        /// <summary> 文字列書式情報フラグ変数 </summary>
        [Description("書式情報。複数をorで指定する。"), Category("文字列書式")]
        public System.Drawing.StringFormatFlags FormatFlags {
            get { return this.fmt_flags; }
            set { this.fmt_flags = value; }
        }

        /// <summary> LineAlignmentとAlignmentを入れ替える
        /// </summary>
        public bool IsSwapVerticalAlignment { get; set; }

        /// <summary> 垂直文字列指定 </summary>
        public bool Vertically {
            get {
                var bits = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
                // Both DirectionRightToLeft and DirectionVertical must be set; a value with only
                // one of them reads as false.
                if ((fmt_flags & bits) == bits) {
                    return true;
                }
                return false;
            }
            set {
                var bits = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
                if (value) {
                    // OR-ing in the mask adds both direction bits and keeps every other flag
                    // already present.
                    this.fmt_flags |= bits;
                }
                else {
                    // The mask is inverted through int so the AND clears only the two direction
                    // bits; NoWrap or NoClip set beforehand survive.
                    StringFormatFlags stripbits = (StringFormatFlags)~(int)bits;
                    this.fmt_flags &= stripbits;
                }
            }
        }

        /// <summary> クリップ指定 </summary>
        public bool IsNoClip {
            get {
                var bits = StringFormatFlags.NoClip;
                // True exactly when the NoClip bit is present, whatever other flags are set.
                if ((fmt_flags & bits) == bits) {
                    return true;
                }
                return false;
            }
            set {
                var bits = StringFormatFlags.NoClip;
                if (value) {
                    this.fmt_flags |= bits;
                }
                else {
                    // Same inverted-mask step as Vertically: only NoClip is cleared.
                    StringFormatFlags stripbits = (StringFormatFlags)~(int)bits;
                    this.fmt_flags &= stripbits;
                }
            }
        }

        /// <summary> ラップ指定 </summary>
        public bool IsNoWrap {
            get {
                var bits = StringFormatFlags.NoWrap;
                // True exactly when the NoWrap bit is present, whatever other flags are set.
                if ((fmt_flags & bits) == bits) {
                    return true;
                }
                return false;
            }
            set {
                var bits = StringFormatFlags.NoWrap;
                if (value) {
                    this.fmt_flags |= bits;
                }
                else {
                    // Only NoWrap is cleared; the other flags keep their state.
                    StringFormatFlags stripbits = (StringFormatFlags)~(int)bits;
                    this.fmt_flags &= stripbits;
                }
            }
        }

        /// <summary> Trim 位置指定。オブジェクトが、矩形に入りきらない場合の処理 </summary>
        public Trimmings Trim {
            get { return this.trim_param; }
            set { this.trim_param = value; }
        }

        /// <summary> ファイルに情報を書き出す </summary>
        public void Write(System.IO.BinaryWriter w) {
            // Layout for tag 4: the tag as Int32, then alignment, line alignment, flags and
            // trimming as Int32 each, then the swap flag as a one-byte bool; ReadCreate must map
            // this tag to a reader with the same order.
            const int vers = 4;

            w.Write(vers);
            int d = (int)this.alignment;
            w.Write(d);
            d = (int)this.line_alignment;
            w.Write(d);
            d = (int)this.fmt_flags;
            w.Write(d);
            d = (int)this.trim_param;
            w.Write(d);
            w.Write(this.IsSwapVerticalAlignment);
        }

        /// <summary> ファイルから情報を読み込み生成する </summary>
        public static StringFormatParameter ReadCreate(System.IO.BinaryReader r) {
            int version = r.ReadInt32();
            // Tags 3 and 4 share one layout, so both go to ReadCreate3; a new layout needs its own
            // tag, case and reader.
            switch (version) {
                case 1:
                    return ReadCreate1(r);
                case 2:
                    return ReadCreate2(r);
                case 3:
                    return ReadCreate3(r);
                case 4:
                    return ReadCreate3(r);
                default:
                    // Any other tag, including a stream that is not this data at all, ends here
                    // after the tag's four bytes have been consumed.
                    throw new System.Exception("バージョンの不一致 StringFormatParameter");
            }
        }

        /// <summary>
        /// Tag 1 stores only alignment, line alignment and flags, in that order; trimming and swap
        /// come from the constructor.
        /// </summary>
        protected static StringFormatParameter ReadCreate1(System.IO.BinaryReader r) {
            int d = r.ReadInt32();
            var al1 = (Alignments)d;
            d = r.ReadInt32();
            var al2 = (Alignments)d;
            d = r.ReadInt32();
            var tmp = (StringFormatFlags)d;
            var p = new StringFormatParameter();
            p.alignment = al1;
            p.line_alignment = al2;
            p.fmt_flags = tmp;
            return p;
        }

        /// <summary>
        /// Tag 2 adds trimming after the flags; the swap flag stays false.
        /// </summary>
        protected static StringFormatParameter ReadCreate2(System.IO.BinaryReader r) {
            int d = r.ReadInt32();
            var al1 = (Alignments)d;
            d = r.ReadInt32();
            var al2 = (Alignments)d;
            d = r.ReadInt32();
            var tmp = (StringFormatFlags)d;
            d = r.ReadInt32();
            Trimmings sw = (Trimmings)d;
            var p = new StringFormatParameter();
            p.alignment = al1;
            p.line_alignment = al2;
            p.fmt_flags = tmp;
            p.trim_param = sw;
            return p;
        }

        /// <summary>
        /// Reads the five values in exactly the order Write writes them, with the swap flag last as
        /// a bool.
        /// </summary>
        protected static StringFormatParameter ReadCreate3(System.IO.BinaryReader r) {
            int d = r.ReadInt32();
            var al1 = (Alignments)d;
            d = r.ReadInt32();
            var al2 = (Alignments)d;
            d = r.ReadInt32();
            var tmp = (StringFormatFlags)d;
            d = r.ReadInt32();
            Trimmings sw = (Trimmings)d;
            var p = new StringFormatParameter();
            p.alignment = al1;
            p.line_alignment = al2;
            p.fmt_flags = tmp;
            p.trim_param = sw;
            p.IsSwapVerticalAlignment = r.ReadBoolean();
            return p;
        }

        /// <summary> パラメータをコピーする </summary>
        public void SetAll(Alignments a, Alignments la, 
                StringFormatFlags f, Trimmings t, bool isSwapAlign) {
            // Writes the fields directly, so no flag bits are recombined or checked here.
            this.alignment = a;
            this.line_alignment = la;
            this.fmt_flags = f;
            this.trim_param = t;
            this.IsSwapVerticalAlignment = isSwapAlign;
        }

        /// <summary> パラメータをコピーする </summary>
        public void SetAll(StringFormatParameter a) {
            // Reads through the public properties; a null argument throws NullReferenceException
            // on the first getter.
            this.SetAll(a.Alignment, a.LineAlignment, a.FormatFlags, a.Trim, a.IsSwapVerticalAlignment);
        }

        /// <summary> パラメータから System.Drawing.StringFormat を生成する
        /// System.Drawing.StringFormat 側が固定なため、
        /// 全体の揃え方指定である、Alignmentは、交換して代入する。
        /// </summary>
        public StringFormat CreateGdiObject() {
            // Each call returns a new StringFormat, which is IDisposable, so disposing it falls to
            // the caller.
            var fmt = new StringFormat();

            // 垂直指定で、上下左右が逆になってているというか回転後だと混乱する。
            if (this.Vertically && this.IsSwapVerticalAlignment) {
                // 縦書きの場合は、Alignment と LineAlignment を入れ替える。
                switch (this.LineAlignment) {
                    // With vertical text and swapping on, the stored line alignment feeds the
                    // horizontal GDI+ alignment unchanged.
                    case Alignments.Near:
                        fmt.Alignment = StringAlignment.Near;
                        break;
                    case Alignments.Far:
                        fmt.Alignment = StringAlignment.Far;
                        break;
                    default:
                        fmt.Alignment = StringAlignment.Center;
                        break;
                }
                // The stored horizontal alignment feeds LineAlignment inverted: Alignment Near
                // with LineAlignment Far yields fmt.Alignment Far and fmt.LineAlignment Far.
                switch (this.Alignment) {
                    case Alignments.Near:
                        fmt.LineAlignment = StringAlignment.Far;
                        break;
                    case Alignments.Far:
                        fmt.LineAlignment = StringAlignment.Near;
                        break;
                    default:
                        fmt.LineAlignment = StringAlignment.Center;
                        break;
                }
            }
            else {
                // Used for horizontal text and for vertical text without swapping; Near and Far
                // map straight across, Center and AtEvenInterval become Center.
                switch (this.Alignment) {
                    case Alignments.Near:
                        fmt.Alignment = StringAlignment.Near;
                        break;
                    case Alignments.Far:
                        fmt.Alignment = StringAlignment.Far;
                        break;
                    default:
                        fmt.Alignment = StringAlignment.Center;
                        break;
                }
                switch (this.LineAlignment) {
                    case Alignments.Near:
                        fmt.LineAlignment = StringAlignment.Near;
                        break;
                    case Alignments.Far:
                        fmt.LineAlignment = StringAlignment.Far;
                        break;
                    default:
                        fmt.LineAlignment = StringAlignment.Center;
                        break;
                }
            }

            // Copied as is, so the direction bits behind Vertically reach GDI+ and rotate the
            // text.
            fmt.FormatFlags = this.FormatFlags;
            // Trimmings.None and AutoFontSizeReduction both reach the default branch and give
            // StringTrimming.None.
            switch (this.Trim) {
                case StringFormatParameter.Trimmings.Character:
                    fmt.Trimming = StringTrimming.Character;
                    break;
                case StringFormatParameter.Trimmings.Word:
                    fmt.Trimming = StringTrimming.Word;
                    break;
                case StringFormatParameter.Trimmings.EllipsisCharacter:
                    fmt.Trimming = StringTrimming.EllipsisCharacter;
                    break;
                case StringFormatParameter.Trimmings.EllipsisWord:
                    fmt.Trimming = StringTrimming.EllipsisWord;
                    break;
                case StringFormatParameter.Trimmings.EllipsisPath:
                    fmt.Trimming = StringTrimming.EllipsisPath;
                    break;
                default:
                    fmt.Trimming = StringTrimming.None;
                    break;
            }
            // With no hotkey prefix processing, an ampersand in the text is drawn as a plain
            // character.
            fmt.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;

            return fmt;
        }

        /// <summary> クローン操作 </summary>
        public object Clone() {
            // All fields are enums, a flags value and a bool, so the clone shares no state with
            // the source.
            var r = new StringFormatParameter();
            r.SetAll(this);
            return r;
        }

        /// <summary> ハッシュ関数 </summary>
        public override int GetHashCode() {
            // Uses only the line alignment, e.g. Far (2) gives 32; objects that Equals accepts
            // always have the same line alignment, so equal objects hash alike.
            int d2 = (int)this.line_alignment;
            return (d2 << 4);
        }

        /// <summary> オブジェクト比較 </summary>
        public override bool Equals(object obj) {
            // Demands the exact same runtime type, so a base instance never equals an instance of
            // a derived class.
            if (obj == null ||
                this.GetType() != obj.GetType()) {
                return false;
            }
            return this.equals_impl(obj);
        }

        /// <summary> オブジェクト比較実体 </summary>
        virtual protected bool equals_impl(object obj) {
            // This type check matters when a derived class calls the method directly; after it,
            // all five values must match.
            if (!(obj is StringFormatParameter)) {
                return false;
            }
            var o = (StringFormatParameter)obj;
            if (Alignment != o.Alignment) {
                return false;
            }
            if (LineAlignment != o.LineAlignment) {
                return false;
            }
            if (FormatFlags != o.FormatFlags) {
                return false;
            }
            if (Trim != o.Trim) {
                return false;
            }
            if (IsSwapVerticalAlignment != o.IsSwapVerticalAlignment) {
                return false;
            }
            return true;
        }

    } // End of StringFormatParameter

} // End of Namespace
