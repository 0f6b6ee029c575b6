/*
 * Holds how a shape is enclosed: a kind (none, rectangle or ellipse), an inflate size and a
 * priority-default flag. Write stores these after a format ID of 1, and ReadCreate reads them back
 * in the same order to build a new instance. Clone copies all three values, and Equals compares
 * all three.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.DrawUtil.DrawParameters {
public class DrawEncloseParameter : ICloneable {
	public enum EncloseKind {
		Nothing,
		Rect,
		Elippse
	}

	private EncloseKind	enc_kind;
	private Size		inflate_size;
	/// <summary>
	/// Starts true, so a new instance has the flag set until the property is changed.
	/// </summary>
	private bool		priority_default = true;

	public DrawEncloseParameter() {}


	public EncloseKind Kind {
		get { return enc_kind; }
		set { enc_kind = value; }
	}

	public Size InflateSize {
		get { return inflate_size; }
		set { inflate_size = value; }
	}

	public bool PriorityDefault {
		get { return priority_default; }
		set { priority_default = value; }
	}

	/// <summary>
	/// Field order is the stream contract: format ID, Kind as int, width, height, PriorityDefault.
	/// ReadCreate must read them in exactly this order.
	/// </summary>
	public virtual void Write( BinaryWriter w) {
		// Format ID
		int fmt_id = 1;

		w.Write( fmt_id);
		w.Write( (int)Kind);
		w.Write( InflateSize.Width);
		w.Write( InflateSize.Height);
		w.Write( PriorityDefault);
	}

	public static DrawEncloseParameter ReadCreate( BinaryReader r) {
		// Any format ID other than 1 throws VerException before the rest of the record is read.
		if( r.ReadInt32() != 1) {
			throw new VerException( typeof(DrawEncloseParameter));
		}

		int kd = r.ReadInt32();
		int iw = r.ReadInt32();
		int ih = r.ReadInt32();

		DrawEncloseParameter dep = new DrawEncloseParameter();
		// The cast does not check the range, so an unknown stored int becomes an undefined
		// EncloseKind value instead of an error.
		dep.Kind = (EncloseKind)kd;
		dep.InflateSize = new Size( iw, ih);;
		dep.PriorityDefault = r.ReadBoolean();

		return dep;
	}

	#region ICloneable メンバ
	public virtual Object Clone() {
		DrawEncloseParameter dep = new DrawEncloseParameter();

		dep.Kind = Kind;
		dep.InflateSize = InflateSize;
		dep.PriorityDefault = PriorityDefault;

		return dep;
	}
	#endregion

	/// <summary>
	/// Only InflateSize is hashed, and equal instances always share it. Instances that differ only
	/// in Kind or PriorityDefault therefore get the same hash.
	/// </summary>
	public override int GetHashCode() {
		return InflateSize.GetHashCode();
	}

	public override bool Equals( Object obj) {
		// The is check also accepts subclasses. A null argument fails it and returns false.
		if( obj is DrawEncloseParameter) {
			DrawEncloseParameter r = (DrawEncloseParameter)obj;

			if( Kind == r.Kind
			&& InflateSize == r.InflateSize
			&& PriorityDefault == r.PriorityDefault) {
				return true;
			}
		}

		return false;
	}
}
}
