/*
 * Describes how an area is enclosed: the kind of enclosure plus pen, brush and fill parameters. It
 * also supports versioned binary storage, deep copying and value comparison. ReadCreate constructs
 * an instance and runs Read, which expects the exact order that Write produces, and Clone runs
 * CopyMember on a fresh instance.
 */
using System;
using System.IO;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.DrawUtil.DrawParameters;

namespace WelmeRex.ShapeLib.VEShapes {
	/// <summary>
	/// 閉領域描画
	/// ENT
	/// </summary>
	public class VETpEnclose 
		: ICloneable, ICopyMember {
		public VETpEnclose() {
			// A new enclosure starts as Nothing until a kind is set or read.
			this.EncloseType = Encloses.Nothing;
		}

		/// <summary>
		/// 囲み種別
		/// </summary>
		public Encloses EncloseType { get; set; }
		/// <summary>
		/// 枠線領域描画用ペンパラメータ
		/// </summary>
		public PenParameter GdiPenParam { get; set; }
		/// <summary>
		/// 閉領域描画用ブラシパラメータ
		/// </summary>
		public BrushParameter GdiBrushParam { get; set; }
		/// <summary>
		/// 閉領域描画オプション
		/// </summary>
		public FillParameter FillParam { get; set; }

		/// <summary>
		/// 囲み種別
		/// </summary>
		public enum Encloses {
			/// <summary>
			/// そのまま
			/// </summary>
			Nothing, 
			/// <summary>
			/// 矩形領域.
			/// </summary>
			Rect, 
		}

		/// <summary>
		/// 書き出し
		/// </summary>
		/// <param name="w"></param>
		public virtual void Write(BinaryWriter w) {
			// Layout: version 1, the enclosure kind as an int, then the pen, brush and fill
			// parameters, each written by its own Write.
			int ver = 1;
			w.Write(ver);
			w.Write((int)this.EncloseType);
			GdiPenParam.Write(w);
			GdiBrushParam.Write(w);
			FillParam.Write(w);
		}
		/// <summary>
		/// 読み込み
		/// </summary>
		/// <param name="r"></param>
		public virtual void Read(BinaryReader r) {
			int ver = r.ReadInt32();
			if (ver != 1) { throw new VerException(typeof(VETpEnclose)); }

			// The stored int is cast to Encloses as is, so Read and Write must agree on the enum's
			// numbering.
			this.EncloseType = (Encloses)(r.ReadInt32());
			GdiPenParam = PenParameter.ReadCreate(r);
			GdiBrushParam = BrushParameter.ReadCreate(r);
			FillParam = FillParameter.ReadCreate(r);
		}

		/// <summary>
		/// 読み込み
		/// </summary>
		public static VETpEnclose ReadCreate(BinaryReader r) {
			VETpEnclose sp = new VETpEnclose(); sp.Read(r); return sp;
		}

		/// <summary>
		/// 値のコピー
		/// </summary>
		public virtual bool CopyMember(object src) {
			if (!(src is VETpEnclose)) { return false; }
			VETpEnclose t = (VETpEnclose)src;
			this.EncloseType = t.EncloseType;
			// Each parameter object is cloned, so later changes to the source's pen, brush or fill
			// do not reach this copy.
			GdiPenParam = (PenParameter)t.GdiPenParam.Clone();
			GdiBrushParam = (BrushParameter)t.GdiBrushParam.Clone();
			FillParam = (FillParameter)t.FillParam.Clone();
			return true;
		}

		/// <summary>
		/// ディープコピー生成
		/// </summary>
		public virtual object Clone() {
			VETpEnclose ren = new VETpEnclose();
			ren.CopyMember(this); return ren;
		}

		/// <summary>
		/// ハッシュ値
		/// </summary>
		public override int GetHashCode() {
			// The hash is just the enclosure kind, so enclosures that compare equal always share
			// it.
			return (int)this.EncloseType;
		}

		/// <summary>
		/// 同値比較.
		/// MayBeオーバーライド
		/// </summary>
		public override bool Equals(object obj) {
			// Requires identical runtime types before equals_impl compares the kind and each
			// parameter with object.Equals.
			if (obj == null || this.GetType() != obj.GetType()) { return false; }
			return this.equals_impl(obj);
		}

		/// <summary>
		/// 同値比較細則
		/// </summary>
		protected virtual bool equals_impl(object obj) {
			if (!(obj is VETpEnclose)) { return false; }
			VETpEnclose r = (VETpEnclose)obj;
			if (this.EncloseType != r.EncloseType) { return false; }
			if (object.Equals(this.GdiPenParam, r.GdiPenParam) == false) { return false; }
			if (object.Equals(this.GdiBrushParam, r.GdiBrushParam) == false) { return false; }
			if (object.Equals(this.FillParam, r.FillParam) == false) { return false; }
			return true;
		}

	}
}
