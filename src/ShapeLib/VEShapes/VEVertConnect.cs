using System;
using System.IO;

namespace WelmeRex.ShapeLib.VEShapes {
	/// <summary>
	/// 要素間の接続情報
	/// ENT
	/// </summary>
	public abstract class VEVertConnect
		: System.ICloneable {
		/// <summary>
		/// 記録拡張分
		/// </summary>
		public abstract int ExtFeat { get; }

		/// <summary>
		/// 読み込み
		/// </summary>
		/// <param name="r"></param>
		public abstract void Read(BinaryReader r);

		/// <summary>
		/// 値のコピー
		/// </summary>
		public abstract bool CopyMember(object src);
		/// <summary>
		/// ディープコピー生成
		/// </summary>
		public abstract object Clone();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VEVertConnect() { }

		public virtual void Write(BinaryWriter w) {
			// Only the ExtFeat value is written here; derived classes append their own data after
			// it.
			w.Write(this.ExtFeat);
		}

		/// <summary>
		/// 読み込み
		/// </summary>
		public static VEVertConnect ReadCreate(BinaryReader r) {
			int ver = r.ReadInt32();
			// Every call throws after reading the leading int; no derived type is ever created by
			// this method.
			throw new System.Exception("不明な種別 VEVertConnect");
		}

		public enum Feat {
			Plug1, 
			Plug2Ratio, 
		}

	}
}
