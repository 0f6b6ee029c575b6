/*
 * Represents one named point of a shape, made of an identifier, a position, a control value, a
 * cursor kind and a help message, with versioned binary storage, deep copies and value comparison.
 * All four position accessors read or write the single RawPos field and ignore the shape passed
 * in. Write emits a type tag before the versioned body. ReadCreate checks that the tag is 0 and
 * then Read parses the body, so Read on its own expects a stream positioned after the tag.
 */
using System;
using System.IO;
using System.Drawing;
using WelmeRex.ShapeLib.VEShapeCommons;
using WelmeRex.StdLib.UniqueIDs;
using WelmeRex.StdLib.BaseUtil;
using WelmeRex.StdLib.ExIOs;
using WelmeRex.DrawUtil.GdiUtils;
using WelmeRex.DrawUtil.DrawParameters;

namespace WelmeRex.ShapeLib.VEShapes {

	/// <summary>
	/// 図形の要素. IVEShape.Vertexesのプロパティで使用する
	/// ENT
	/// </summary>
	public class VEVertex 
		: IVEVertex, IUid<string>, ICloneable, ICopyMember {
		public const string DefaultName = "noname";

		#region 記録データ
		protected string uid;
		protected int vert_feat;
		protected string help_msg;
		/// <summary>0回の拡大縮小のスクリーン座標. </summary>
		protected Point raw_pos = new Point(0, 0);
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VEVertex() {
			this.CursorType = VEConst.CursorTypes.Default;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="p">見た目の初期座標</param>
		/// <param name="str">名前</param>
		/// <param name="s">シェイプ</param>
		public VEVertex(Point p, string str, IVEShape s) {
			// The shape argument is not stored; only the name and position are kept.
			Uid = str;
			raw_pos = p;
			this.CursorType = VEConst.CursorTypes.Default;
		}

		public VEVertex(Point p, string str) {
			Uid = str;
			raw_pos = p;
			this.CursorType = VEConst.CursorTypes.Default;
		}

		/// <summary>
		/// This is the type tag written ahead of each vertex, and ReadCreate accepts only 0.
		/// </summary>
		public virtual int VertexType { get { return 0; } }

		/// <summary>
		/// 名称
		/// </summary>
		public string Uid {
			get { return uid; }
			set {
				// A null identifier is kept as null; any other value is stored as a separate
				// string instance.
				if (value == null) {
					uid = null;
				} else {
					uid = string.Copy(value);
				}
			}
		}

		#region 編集

		/// <summary>
		/// 基準座標.
		/// ズームは考慮しない ビュー中心起点のスクリーン座標
		/// </summary>
		public virtual Point RawPos {
			get { return this.raw_pos; }
			set { this.raw_pos = value; }
		}

		/// <summary>
		/// 制御機能
		/// </summary>
		public int Controllable {
			get { return vert_feat; }
			set { vert_feat = value; }
		}
		/// <summary>
		/// マウスカーソル
		/// </summary>
		public VEConst.CursorTypes CursorType { get; set; }
		/// <summary>
		/// ヘルプメッセージ
		/// </summary>
		public string HelpMsg {
			get { return help_msg; }
			set {
				if (value == null) {
					help_msg = null;
				} else {
					help_msg = string.Copy(value);
				}
			}
		}
		#endregion

		#region IVEVertex を介した編集
		#region 内容変更操作 ビューを介す 元ベクトル/参照ベクトルのプロパティ操作
		/// <summary>
		/// 見た目の座標の取得
		/// </summary>
		public virtual Point GetPos(IVEShape shp) {
			// Here the shape is unused and the stored position is returned unchanged.
			return RawPos;
		}
		/// <summary>
		/// 見た目の座標の設定
		/// </summary>
		public virtual void SetPos(IVEShape shp, Point pt) {
			this.RawPos = pt;
		}
		#endregion
		#region 内容変更操作 ビューを介す 編集ベクトルのプロパティ操作
		/// <summary>
		/// 編集用見た目の座標の取得
		/// 変更ユーザーインターフェイス操作中
		/// </summary>
		public virtual Point GetEditPos(IVEShape shp) {
			// Edit positions share RawPos here, so an edit move changes the stored position
			// immediately.
			return RawPos;
		}
		/// <summary>
		/// 編集用見た目の座標の設定
		/// 変更ユーザーインターフェイス操作中
		/// </summary>
		public virtual void SetEditPos(IVEShape shp, Point pt) {
			this.RawPos = pt;
		}
		#endregion
		#endregion

		#region 入出力
		/// <summary>
		/// 書き出し
		/// </summary>
		/// <param name="w"></param>
		public virtual void Write(BinaryWriter w) {
			// The tag comes before the version so ReadCreate can check the type. The body is
			// version 3: identifier, X, Y, control value, cursor kind and help message.
			w.Write(this.VertexType);

			int ver = 3;
			w.Write(ver);
			NullSerialize.Write(w, this.uid);
			w.Write(raw_pos.X);
			w.Write(raw_pos.Y);
			w.Write(vert_feat);
			w.Write((int)this.CursorType);
			NullSerialize.Write(w, this.help_msg);
		}
		/// <summary>
		/// 読み込み
		/// </summary>
		/// <param name="r"></param>
		public virtual void Read(BinaryReader r) {
			int ver = r.ReadInt32();
			// Versions up to 3 are read; anything newer is refused before parsing.
			if (ver > 3) { throw new VerException(typeof(VEVertex)); }
			this.uid = NullSerialize.ReadString(r);
			int x = r.ReadInt32();
			int y = r.ReadInt32();
			raw_pos = new Point(x, y);
			vert_feat = r.ReadInt32();
			// Only the tail differs: version 1 carries a boolean that must be false, version 2
			// ends after the control value, and version 3 adds the cursor kind and help message.
			// For example, a version 2 record yields the Default cursor and leaves the help
			// message as it was.
			switch (ver) {
			case 1: {
					bool b = r.ReadBoolean();
					if (b) { throw new VerException(typeof(VEVertex)); }
					this.CursorType = VEConst.CursorTypes.Default;
				}
				break;
			case 2: {
					this.CursorType = VEConst.CursorTypes.Default;
				}
				break;
			case 3: {
					this.CursorType = (VEConst.CursorTypes)r.ReadInt32();
					this.help_msg = NullSerialize.ReadString(r);
				}
				break;
			// Versions of 0 or below get here after the identifier, position and control value
			// have already been consumed.
			default:
				throw new VerException(typeof(VEVertex));
			}
		}

		/// <summary>
		/// 読み込み
		/// </summary>
		public static VEVertex ReadCreate(BinaryReader r) {
			int idt = r.ReadInt32();
			if (idt != 0) { throw new VerException(typeof(VEVertex)); }
			VEVertex cvert = new VEVertex(); cvert.Read(r); return cvert;
		}
		#endregion

		#region ICopyMember ICloneable
		/// <summary>
		/// 値のコピー
		/// </summary>
		public virtual bool CopyMember(object src) {
			if (!(src is VEVertex)) { return false; }
			VEVertex cvert = (VEVertex)src;
			this.Uid = cvert.Uid;
			this.RawPos = cvert.RawPos;
			this.Controllable = cvert.Controllable;
			this.CursorType = cvert.CursorType;
			this.HelpMsg = cvert.HelpMsg;
			return true;
		}
		/// <summary>
		/// ディープコピー生成
		/// </summary>
		public virtual object Clone() {
			VEVertex ren = new VEVertex();
			ren.CopyMember(this);
			return ren;
		}

		/// <summary>
		/// ハッシュ値
		/// </summary>
		public override int GetHashCode() {
			// The hash depends on Uid alone, which Equals also compares, so equal vertices hash
			// alike.
			if (this.Uid == null) { return 0; }
			return this.Uid.GetHashCode();
		}
		/// <summary>
		/// 同値比較.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null || this.GetType() != obj.GetType()) { return false; }
			return this.equals_impl(obj);
		}
		/// <summary>
		/// 同値比較細則
		/// </summary>
		protected virtual bool equals_impl(object obj) {
			if (!(obj is VEVertex)) { return false; }
			VEVertex cv = (VEVertex)obj;
			// The string and Point comparisons here are by value, so two vertices with the same
			// name, coordinates, control value, cursor and help text are equal.
			if (this.Uid != cv.Uid) { return false; }
			if (this.raw_pos != cv.raw_pos) { return false; }
			if (this.Controllable != cv.Controllable) { return false; }
			if (this.CursorType != cv.CursorType) { return false; }
			if (this.HelpMsg != cv.HelpMsg) { return false; }
			return true;
		}
		#endregion

	} // class VEVertex

}
