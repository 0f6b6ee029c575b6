/*
 * Holds the text attached to a shape together with its font, brush, string-format, margin and
 * optional enclosure settings, and moves them through binary streams, deep copies and value
 * comparison. Write and Read share one field order, so a stream written by Write is read back by
 * ReadCreate, which builds an empty instance and calls Read. Clone builds on CopyMember. Equal
 * objects always hash alike, because the hash uses DispText alone and Equals compares DispText
 * among its other members.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.DrawUtil.GdiUtils;

namespace WelmeRex.ShapeLib.VEShapes {

	/// <summary>
	/// 図形に付随する文字列パラメータ. IVEShapeのプロパティで使用する
	/// ENT
	/// </summary>
	public class VETextParameter
		: ICloneable, ICopyMember {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VETextParameter() {
		}

		/// <summary>
		/// The parameterless constructor also ends up Editable, since Editable is the enum's zero
		/// value.
		/// </summary>
		public VETextParameter(string txt) {
			this.DispText = txt;
			this.TextBehavior = TextBehaviors.Editable;
		}

		/// <summary>
		/// 表示文字列
		/// </summary>
		public string DispText {
			get { return this.disp_text; }
			set {
				// Null is stored as an empty string, so DispText never returns null; any other
				// value is kept as a separate string instance.
				if (value == null) {
					this.disp_text = "";
				} else {
					this.disp_text = string.Copy(value);
				}
			}
		}
		protected string disp_text = "";

		/// <summary>
		/// テキストの動作
		/// </summary>
		public TextBehaviors TextBehavior { get; set; }

		/// <summary>
		/// フォント
		/// </summary>
		public FontParameter GdiFontParam { get; set; }
		/// <summary>
		/// フォント描画用ブラシパラメータ
		/// </summary>
		public BrushParameter GdiFontBrushParam { get; set; }
		/// <summary>
		/// テキスト整形
		/// </summary>
		public StringFormatParameter TextFormat { get; set; }
		/// <summary>
		/// テキスト描画領域の Ref位置からのマージン
		/// </summary>
		public Margins Margin { get; set; }
		/// <summary>
		/// エンクロージャ. 囲みの色とかの
		/// </summary>
		public VETpEnclose Enclose { get; set; }

		/// <summary>
		/// Vertical指定されてるか
		/// </summary>
		public bool IsTextVertical {
			get {
				// Without a format there is no vertical flag to test, so the text counts as
				// horizontal.
				if (TextFormat == null) { return false; }
				return ((TextFormat.FormatFlags & StringFormatFlags.DirectionVertical) == StringFormatFlags.DirectionVertical);
			}
		}

		/// <summary>
		/// テキストの動作
		/// </summary>
		public enum TextBehaviors {
			/// <summary>
			/// 編集可能
			/// </summary>
			Editable, 
			/// <summary>
			/// ラベル
			/// </summary>
			Label, 
			/// <summary>
			/// 動的テキスト
			/// </summary>
			Dynamic, 
		}

		/// <summary>
		/// 書き出し
		/// </summary>
		/// <param name="w"></param>
		public virtual void Write(BinaryWriter w) {
			// Layout: version 1, the text, the behaviour as an Int32, then font, brush and format,
			// then a flag followed by the left, right, top and bottom margins, then a flag
			// followed by the enclosure; Read must consume the same order.
			Int32 ver = 1;
			w.Write(ver);
			NullSerialize.Write(w, this.DispText);
			w.Write((Int32)this.TextBehavior);
			GdiFontParam.Write(w);
			GdiFontBrushParam.Write(w);
			TextFormat.Write(w);
			// Margin and Enclose may be null, so each is preceded by a boolean that tells Read
			// whether its data follows.
			if (this.Margin != null) {
				w.Write(true);
				w.Write(Margin.Left);
				w.Write(Margin.Right);
				w.Write(Margin.Top);
				w.Write(Margin.Bottom);
			} else { 
				w.Write(false);
			}
			if (this.Enclose != null) {
				w.Write(true);
				this.Enclose.Write(w);
			} else {
				w.Write(false);
			}
		}

		/// <summary>
		/// 読み込み
		/// </summary>
		/// <param name="r"></param>
		public virtual void Read(BinaryReader r) {
			Int32 ver = r.ReadInt32();
			// Any version other than 1 is rejected before further bytes are consumed.
			if (ver != 1) { throw new VerException(typeof(VETextParameter)); }

			this.DispText = NullSerialize.ReadString(r);
			Int32 bnd = r.ReadInt32();
			this.TextBehavior = (TextBehaviors)bnd;
			this.GdiFontParam = FontParameter.ReadCreate(r);
			this.GdiFontBrushParam = BrushParameter.ReadCreate(r);
			TextFormat = StringFormatParameter.ReadCreate(r);
			if (r.ReadBoolean()) {
				// The four ints come back in the order they were written and go straight into the
				// Margins constructor's left, right, top, bottom parameters.
				Int32 left = r.ReadInt32(), right = r.ReadInt32(), top = r.ReadInt32(), bottom = r.ReadInt32();
				this.Margin = new Margins(left, right, top, bottom);
			} else { Margin = null; }
			if (r.ReadBoolean()) {
				Enclose = VETpEnclose.ReadCreate(r);
			} else { Enclose = null; }
		}

		/// <summary>
		/// 読み込み
		/// </summary>
		/// <param name="r"></param>
		/// <returns></returns>
		public static VETextParameter ReadCreate(BinaryReader r) {
			VETextParameter tp = new VETextParameter(); tp.Read(r); return tp;
		}

		/// <summary>
		/// 値のコピー
		/// </summary>
		public virtual bool CopyMember(object src) {
			// A source of another type returns false and leaves this instance unchanged.
			if (!(src is VETextParameter)) { return false; }
			VETextParameter r = (VETextParameter)src;
			this.DispText = r.DispText;
			this.TextBehavior = r.TextBehavior;
			// Font, brush and format are cloned, so the copy shares no parameter objects with the
			// source; margin and enclosure are cloned only when present and are otherwise cleared.
			GdiFontParam = (FontParameter)r.GdiFontParam.Clone();
			GdiFontBrushParam = (BrushParameter)r.GdiFontBrushParam.Clone();
			TextFormat = (StringFormatParameter)r.TextFormat.Clone();
			if (r.Margin != null) {
				Margin = (Margins)r.Margin.Clone();
			} else { Margin = null; }
			if (r.Enclose != null) {
				Enclose = (VETpEnclose)r.Enclose.Clone();
			} else { Enclose = null; }
			return true;
		}

		/// <summary>
		/// ディープコピー生成
		/// </summary>
		public virtual object Clone() {
			VETextParameter ren = new VETextParameter();
			ren.CopyMember(this);
			return ren;
		}

		/// <summary>
		/// ハッシュ値
		/// </summary>
		public override int GetHashCode() {
			if (this.DispText == null) { return 0; }
			return this.DispText.GetHashCode();
		}

		/// <summary>
		/// 同値比較.
		/// </summary>
		public override bool Equals(object obj) {
			// Objects of different runtime types never compare equal, even when one derives from
			// the other.
			if (obj == null || this.GetType() != obj.GetType()) { return false; }
			return this.equals_impl(obj);
		}

		/// <summary>
		/// 同値比較細則
		/// </summary>
		protected virtual bool equals_impl(object obj) {
			if (!(obj is VETextParameter)) { return false; }
			VETextParameter r = (VETextParameter)obj;
			// object.Equals treats two nulls as equal and otherwise calls the member's own Equals.
			if (object.Equals(this.DispText, r.DispText) == false) { return false; }
			if (this.TextBehavior != r.TextBehavior) { return false; }
			if (object.Equals(this.GdiFontParam, r.GdiFontParam) == false) { return false; }
			if (object.Equals(this.GdiFontBrushParam, r.GdiFontBrushParam) == false) { return false; }
			if (object.Equals(this.TextFormat, r.TextFormat) == false) { return false; }
			if (object.Equals(this.Margin, r.Margin) == false) { return false; }
			if (object.Equals(this.Enclose, r.Enclose) == false) { return false; }
			return true;
		}

	}

}
