/*
 * Describes how a shape is drawn: frame and fill bits combined in one flag, plus the FillMode used
 * for polygons. The constructors build the flag from booleans, from a given flag or from defaults,
 * and every one of them sets a fill mode. Write stores format 2 (flag, then fill mode). ReadCreate
 * also accepts format 1, which holds only the flag. Equals needs the exact same runtime type and
 * then calls the virtual equals_impl, so a subclass can add its own fields to the comparison.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using WelmeRex.StdLib.ExIOs;

namespace WelmeRex.DrawUtil.DrawParameters {
public class FillParameter : ICloneable {
	public enum DrawFlag {
		/// <summary>
		/// Invisible is zero, meaning neither bit is set. Frame | Fill gives 3.
		/// </summary>
		Invisible	= 0x00,
		Frame		= 0x01,
		Fill		= 0x02,
	};

	private	DrawFlag	draw_flag;

	private FillMode	polygon_fillmode;


	public FillParameter() {
		draw_flag = DrawFlag.Frame | DrawFlag.Fill;

		PolygonFillMode = FillMode.Alternate;
	}

	public FillParameter( bool frm, bool fill) {
		// Starts from zero so only the requested bits end up set; for example, (true, false) gives
		// Frame alone.
		draw_flag = DrawFlag.Invisible;

		SetDrawFlagFrame( frm);
		SetDrawFlagFill( fill);

		PolygonFillMode = FillMode.Alternate;
	}

	public FillParameter( DrawFlag f) {
		draw_flag = f;

		PolygonFillMode = FillMode.Alternate;
	}

	public FillParameter( DrawFlag df, FillMode fm) {
		draw_flag = df;
		PolygonFillMode = fm;
	}

	public DrawFlag Flag {
		get { return draw_flag; }
	    set { draw_flag = value; }
	}

	public FillMode PolygonFillMode {
		get { return polygon_fillmode; }
	    set { polygon_fillmode = value; }
	}

	public bool IsDrawFlagFrame {
		get { return (Flag & DrawFlag.Frame) == DrawFlag.Frame; }
	}

	public void SetDrawFlagFrame( bool b) {
		if( b) {
		    Flag |= DrawFlag.Frame;
		}
		else {
			// AND with the complement clears only the Frame bit and leaves Fill unchanged.
			Flag &= ~DrawFlag.Frame;
		}
	}

	public bool IsDrawFlagFill {
		get { return (Flag & DrawFlag.Fill) == DrawFlag.Fill; }
	}

	public void SetDrawFlagFill( bool b) {
		if( b) {
		    Flag |= DrawFlag.Fill;
		}
		else {
			Flag &= ~DrawFlag.Fill;
		}
	}

	public void Write( BinaryWriter w) {
		// Format ID
		int fmt_id = 2;

		w.Write( fmt_id);
		w.Write( (int)draw_flag);
		w.Write( (int)polygon_fillmode);
	}

	public static FillParameter ReadCreate( BinaryReader r) {
		// Format ID
		int fmt_id = r.ReadInt32();

		DrawFlag df;
		FillMode fm;

		switch( fmt_id) {
		  // Format 1 records have no fill mode, so Alternate is assumed.
		  case 1:
			df = (DrawFlag)r.ReadInt32();
			fm = FillMode.Alternate;
			break;

		  case 2:
			df = (DrawFlag)r.ReadInt32();
			fm = (FillMode)r.ReadInt32();
			break;
		  default:
			throw new VerException( typeof(FillParameter));
		}

		return new FillParameter( df, fm);
	}

	#region ICloneable メンバ
	public Object Clone() {
		// The default constructor's values are overwritten at once by the copied Flag and
		// PolygonFillMode.
		FillParameter fp = new FillParameter();

		fp.Flag = Flag;
		fp.PolygonFillMode = PolygonFillMode;

		return fp;
	}
	#endregion

	/// <summary>
	/// Only Flag is hashed; instances that differ only in fill mode share a hash.
	/// </summary>
	public override int GetHashCode() {
		return Flag.GetHashCode();
	}

	public override bool Equals( Object obj) {
		// An exact type check makes equality symmetric: a base instance never equals a subclass
		// instance, in either direction.
		if( null == obj || GetType() != obj.GetType()) {
			return false;
		}

		return equals_impl( obj);
	}

	protected virtual bool equals_impl( Object obj) {
		if( !(obj is FillParameter)) {
			return false;
		}

		FillParameter r = (FillParameter)obj;

		if( Flag != r.Flag) {
			return false;
		}

		if( PolygonFillMode != r.PolygonFillMode) {
			return false;
		}

		return true;
	}
}
}
